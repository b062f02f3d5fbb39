using Ralsanex.Olm.UI.LinkView.Properties;
using System.Drawing;

namespace Ralsanex.Olm.UI.LinkView
{
    class FiberLoopAB : IPosition
    {
        #region IPosition Members

        /// <summary>
        /// Draws the loop-middle marker at the left edge, 15 pixels up from the bottom of the
        /// element area.
        /// </summary>
        public void DesignPosition(Graphics graphics, Rectangle clientSize)
        {
            graphics.DrawImage(Resources.Fiber_LoopMiddle, 0, clientSize.Height - 15, Resources.Fiber_LoopMiddle.Width, Resources.Fiber_LoopMiddle.Height);
        }

        #endregion
    }
}
