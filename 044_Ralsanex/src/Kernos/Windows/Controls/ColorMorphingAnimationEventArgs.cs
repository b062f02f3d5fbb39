/*
 * Holds a single Color passed in at construction and exposes it through a read-only property.
 */
using System.Drawing;

namespace Ralsanex.Kernos.Windows.Controls
{
	public class ColorMorphingAnimationEventArgs
	{
    public ColorMorphingAnimationEventArgs(Color color)
    {
      this.m_color = color;
    }

    public Color Color
    {
      get{return m_color;}
    }

    private Color m_color;
  }
}
