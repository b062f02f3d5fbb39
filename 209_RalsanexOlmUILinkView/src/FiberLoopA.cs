/*
 * Implements IPosition by drawing a resource bitmap at its pixel size on the left edge, its top 15
 * pixels above the rectangle's bottom, then disposing it.
 */
using Ralsanex.Olm.UI.LinkView.Properties;
using System.Drawing;

namespace Ralsanex.Olm.UI.LinkView
{
    class FiberLoopA : IPosition
    {
        #region IPosition Members

        public void DesignPosition(Graphics graphics, Rectangle clientSize)
        {
            using (Bitmap loopStart = Resources.Fiber_LoopStart)
                graphics.DrawImage(loopStart, 0, clientSize.Height - 15, loopStart.Width, loopStart.Height);
        }
        #endregion
    }
}
