/*
 * Implements IDiagnosed by drawing an overlay bitmap at native size near the top-right corner; for
 * a 200-pixel-wide client its left edge lands at x=182, y=6.
 */
using System.Drawing;

namespace Ralsanex.Olm.UI.LinkView
{
    internal class AnamolyElement:IDiagnosed
    {
        public void DesignDiagnosed(Graphics graphics, Rectangle clientSize)
        {
            using (Bitmap overlay = Properties.Resources.TYPE_OVERLAY_UNKNOWN___Fiber)
            {
                graphics.DrawImage(overlay, 
                    clientSize.Width - 18,
                    6, overlay.Width,
                    overlay.Height);
            }
        }
    }
}
