using System.Drawing;

namespace Ralsanex.Olm.UI.LinkView
{
    internal class AnamolyElement:IDiagnosed
    {
        public void DesignDiagnosed(Graphics graphics, Rectangle clientSize)
        {
            // The icon sits 18 pixels in from the right edge and 6 pixels from the top, at its own
            // size.
            graphics.DrawImage(Properties.Resources.TYPE_OVERLAY_UNKNOWN___Fiber, 
                clientSize.Width - 18,
                6, Properties.Resources.TYPE_OVERLAY_UNKNOWN___Fiber.Width,
                Properties.Resources.TYPE_OVERLAY_UNKNOWN___Fiber.Height);
        }
    }
}
