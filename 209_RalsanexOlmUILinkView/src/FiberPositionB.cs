/*
 * Implements IPosition by drawing a resource bitmap on the left edge, 15 pixels above the bottom,
 * sized by GDI+ from the image's resolution.
 */
using Ralsanex.Olm.UI.LinkView.Properties;
using System.Drawing;

namespace Ralsanex.Olm.UI.LinkView
{
    class FiberPositionB : IPosition
    {
        #region IPosition Members

        public void DesignPosition(Graphics graphics, Rectangle clientSize)
        {
            using (Bitmap positionB = Resources.PositionB_Fiber)
                graphics.DrawImage(positionB, 0, clientSize.Height - 15);
        }
        #endregion
    }
}
