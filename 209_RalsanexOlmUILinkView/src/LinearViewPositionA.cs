/*
 * Implements IPosition by drawing the span-start marker at native size, 5 pixels from the left and
 * 21 above the bottom.
 */
using System.Drawing;

namespace Ralsanex.Olm.UI.LinkView
{
    internal class LinearViewPositionA : IPosition
    {
        public void DesignPosition(Graphics graphics, Rectangle clientSize)
        {
            using (var startMarker = Properties.Resources.OTDR_SpanStart)
            {
                graphics.DrawImage(startMarker, 5,
                    clientSize.Height - 21,
                    startMarker.Width, startMarker.Height);
            }
        }
    }
}
