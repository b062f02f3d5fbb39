using System.Drawing;
using System.Drawing.Drawing2D;

namespace Ralsanex.Protocol.Application.Core.Properties
{
    /// <summary>
    /// The part's images. No image resource file came with the part, so the zoom-out glyph of the
    /// zoom-in box header is drawn here: a magnifying glass with a minus sign, white on transparent,
    /// 24 by 24 pixels.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap s_zoomOut24x24;

        internal static Bitmap ZoomOut24x24
        {
            get
            {
                if (s_zoomOut24x24 == null)
                {
                    s_zoomOut24x24 = CreateZoomOut24x24();
                }
                return s_zoomOut24x24;
            }
        }

        private static Bitmap CreateZoomOut24x24()
        {
            Bitmap bitmap = new Bitmap(24, 24);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (Pen lensPen = new Pen(Color.White, 2f))
            using (Pen handlePen = new Pen(Color.White, 4f))
            {
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.Clear(Color.Transparent);
                graphics.DrawEllipse(lensPen, 2, 2, 14, 14);
                graphics.DrawLine(lensPen, 5, 9, 13, 9);
                handlePen.StartCap = LineCap.Round;
                handlePen.EndCap = LineCap.Round;
                graphics.DrawLine(handlePen, 15, 15, 21, 21);
            }
            return bitmap;
        }
    }
}
