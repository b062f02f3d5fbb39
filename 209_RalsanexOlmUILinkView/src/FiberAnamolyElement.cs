using Ralsanex.Olm.UI.LinkView.Properties;
using System.Drawing;

namespace Ralsanex.Olm.UI.LinkView
{
    class FiberAnamolyElement : IDiagnosed
    {
        #region IDiagnosed Members

        /// <summary>
        /// Draws the unknown-fiber overlay 14 pixels in from the right edge, at the top of the
        /// element area.
        /// </summary>
        public void DesignDiagnosed(Graphics graphics, Rectangle clientSize)
        {
            graphics.DrawImage(Resources.TYPE_OVERLAY_UNKNOWN___Fiber, clientSize.Width - 14, 0, Resources.TYPE_OVERLAY_UNKNOWN___Fiber.Width, Resources.TYPE_OVERLAY_UNKNOWN___Fiber.Height);
        }
        #endregion
    }
}
