/*
 * Implements IDiagnosed by drawing one resource bitmap at its pixel size, 14 pixels left of the
 * rectangle's right edge at the top, then disposing it.
 */
using Ralsanex.Olm.UI.LinkView.Properties;
using System.Drawing;

namespace Ralsanex.Olm.UI.LinkView
{
    class FiberAnamolyElement : IDiagnosed
    {
        #region IDiagnosed Members

        public void DesignDiagnosed(Graphics graphics, Rectangle clientSize)
        {
            using (Bitmap overlay = Resources.TYPE_OVERLAY_UNKNOWN___Fiber)
                graphics.DrawImage(overlay, clientSize.Width - 14, 0, overlay.Width, overlay.Height);
        }
        #endregion
    }
}
