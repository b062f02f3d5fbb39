using System.Drawing;

namespace Ralsanex.Olm.UI.LinkView
{
  internal interface IZOrder
  {
    /// <summary>
    /// How are we going to draw where the elements are in relation to one another?
    /// </summary>
    /// <param name="graphics"></param>
    /// <param name="clientSize">The size of the area we are drawing</param>
    void DesignZOrder(Graphics graphics
      , Rectangle clientSize);
  }
}
