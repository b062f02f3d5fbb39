/*
 * Implements IDiagnosed by drawing the diagnosed bitmap at native size, 21 pixels in from the
 * right edge and 5 down.
 */
using System.Drawing;

namespace Ralsanex.Olm.UI.LinkView
{
    internal class DiagnosedElement:IDiagnosed
    {
        public void DesignDiagnosed(Graphics graphics, Rectangle clientSize)
        {
            using (Bitmap diagnosed = Properties.Resources.Diagnosed)
                graphics.DrawImage(diagnosed, clientSize.Width - 21, 5);
        }
    }
}
