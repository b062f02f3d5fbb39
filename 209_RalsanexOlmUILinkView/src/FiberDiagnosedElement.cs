/*
 * Implements IDiagnosed by drawing a resource bitmap at its pixel size, 15 pixels left of the
 * right edge and one pixel above the top, then disposing it.
 */
using Ralsanex.Olm.UI.LinkView.Properties;
using System.Drawing;

namespace Ralsanex.Olm.UI.LinkView
{
    class FiberDiagnosedElement : IDiagnosed
    {
        #region IDiagnosed Members

        public void DesignDiagnosed(Graphics graphics, Rectangle clientSize)
        {
            using (Bitmap diagnosed = Resources.Diagnosed__Fiber)
                graphics.DrawImage(diagnosed, clientSize.Width - 15, -1, diagnosed.Width, diagnosed.Height);
        }
        #endregion
    }
}
