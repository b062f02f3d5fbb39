/*
 * Draws the PositionA resource bitmap at x 5, y clientSize.Height - 21, then disposes it.
 */
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Olm.UI.LinkView.Properties;

namespace Ralsanex.Olm.UI.LinkView
{
    internal class PositionA : IPosition
    {
        public void DesignPosition(Graphics graphics, Rectangle clientSize)
        {
            using (Bitmap positionA = Resources.PositionA)
                graphics.DrawImage(positionA, 5, clientSize.Height - 21);
        }
    }
}
