/*
 * Contract for drawing an element's position into a rectangle on a Graphics surface.
 */
using System.Drawing;

namespace Ralsanex.Olm.UI.LinkView
{
  internal interface IPosition
  {
    void DesignPosition(Graphics graphics, Rectangle clientSize);
  }
}
