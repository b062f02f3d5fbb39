/*
 * Draws the POSITION_AB resource bitmap at x 5, y clientSize.Height - 21, then disposes it.
 */
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Olm.UI.LinkView.Properties;

namespace Ralsanex.Olm.UI.LinkView
{
    internal class PositionAB : IPosition
    {
        public void DesignPosition(Graphics graphics, Rectangle clientSize)
        {
            using (Bitmap positionAB = Resources.POSITION_AB)
                graphics.DrawImage(positionAB, 5, clientSize.Height - 21);
        }
    }
}
