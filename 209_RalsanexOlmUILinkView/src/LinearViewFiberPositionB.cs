using System.Drawing;
using Ralsanex.Olm.UI.LinkView.Properties;

namespace Ralsanex.Olm.UI.LinkView
{
    /// <summary>
    /// Draws the span stop marker.
    /// </summary>
    internal class LinearViewFiberPositionB : IPosition
    {
        public void DesignPosition(Graphics graphics, Rectangle clientSize)
        {
            // Pinned 16 pixels above the bottom edge.
            graphics.DrawImage(Resources.OTDR_SpanStop, 0, clientSize.Height - 16, Resources.OTDR_SpanStop.Width, Resources.OTDR_SpanStop.Height);
        }
    }
}
