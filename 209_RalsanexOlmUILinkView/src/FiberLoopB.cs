using Ralsanex.Olm.UI.LinkView.Properties;
using System.Drawing;

namespace Ralsanex.Olm.UI.LinkView
{
    class FiberLoopB : IPosition
    {
        #region IPosition Members

        /// <summary>
        /// Draws the loop-end marker at the left edge, 15 pixels up from the bottom of the element
        /// area.
        /// </summary>
        public void DesignPosition(Graphics graphics, Rectangle clientSize)
        {
            graphics.DrawImage(Resources.Fiber_LoopEnd, 0, clientSize.Height - 15, Resources.Fiber_LoopEnd.Width, Resources.Fiber_LoopEnd.Height);
        }

        #endregion
    }
}
