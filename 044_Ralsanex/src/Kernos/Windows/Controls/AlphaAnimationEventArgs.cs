/*
 * Carries an integer alpha level as event data, fixed at construction and exposed read-only.
 */
using System;

namespace Ralsanex.Kernos.Windows.Controls
{
	public class AlphaAnimationEventArgs : System.EventArgs
	{
    public AlphaAnimationEventArgs(int alphaLevel)
    {
      this.m_alphaLevel = alphaLevel;
    }

    public int AlphaLevel
    {
      get{return m_alphaLevel;}
    }

    private int m_alphaLevel;
  }
}
