using System.Drawing;

namespace Ralsanex.Olm.UI.LinkView
{
    internal class LinearViewPositionA : IPosition
    {
        public void DesignPosition(Graphics graphics, Rectangle clientSize)
        {
            // The start marker is drawn at the bottom left, 21 pixels above the bottom edge, at
            // its own size.
            graphics.DrawImage(Properties.Resources.OTDR_SpanStart, 5,
                clientSize.Height - 21,
                Properties.Resources.OTDR_SpanStart.Width, Properties.Resources.OTDR_SpanStart.Height);
        }
    }
}
