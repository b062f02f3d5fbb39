/*
 * Draws the span-start icon at the left edge, 16 pixels above the bottom of the client area.
 */
using System.Drawing;
using Ralsanex.Olm.UI.LinkView.Properties;

namespace Ralsanex.Olm.UI.LinkView
{
    internal class LinearViewFiberPositionA : IPosition
    {
        public void DesignPosition(Graphics graphics, Rectangle clientSize)
        {
            using (Bitmap spanStart = Resources.OTDR_SpanStart)
            {
                graphics.DrawImage(spanStart, 0, clientSize.Height - 16, spanStart.Width, spanStart.Height);
            }
        }
    }
}
