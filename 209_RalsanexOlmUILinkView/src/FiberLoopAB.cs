/*
 * Implements IPosition by drawing its own resource bitmap at pixel size on the left edge, its top
 * 15 pixels above the rectangle's bottom, then disposing it.
 */
using Ralsanex.Olm.UI.LinkView.Properties;
using System.Drawing;

namespace Ralsanex.Olm.UI.LinkView
{
    class FiberLoopAB : IPosition
    {
        #region IPosition Members

        public void DesignPosition(Graphics graphics, Rectangle clientSize)
        {
            using (Bitmap loopMiddle = Resources.Fiber_LoopMiddle)
                graphics.DrawImage(loopMiddle, 0, clientSize.Height - 15, loopMiddle.Width, loopMiddle.Height);
        }

        #endregion
    }
}
