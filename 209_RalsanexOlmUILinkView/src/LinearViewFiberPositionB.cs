/*
 * Draws the span-stop icon at the left edge, 16 pixels above the bottom of the client area.
 */
using System.Drawing;
using Ralsanex.Olm.UI.LinkView.Properties;

namespace Ralsanex.Olm.UI.LinkView
{
    internal class LinearViewFiberPositionB : IPosition
    {
        public void DesignPosition(Graphics graphics, Rectangle clientSize)
        {
            using (var spanStop = Resources.OTDR_SpanStop)
            {
                graphics.DrawImage(spanStop, 0, clientSize.Height - 16, spanStop.Width, spanStop.Height);
            }
        }
    }
}
