/*
 * Implements IPosition with the span-stop marker, drawn at native size in the same bottom-left
 * spot as the start marker.
 */
using System.Drawing;

namespace Ralsanex.Olm.UI.LinkView
{
    internal class LinearViewPositionB : IPosition
    {
        public void DesignPosition(Graphics graphics, Rectangle clientSize)
        {
            using (Bitmap stop = Properties.Resources.OTDR_SpanStop)
            {
                graphics.DrawImage(stop, 5,
                    clientSize.Height - 21,
                    stop.Width, stop.Height);
            }
        }
    }
}
