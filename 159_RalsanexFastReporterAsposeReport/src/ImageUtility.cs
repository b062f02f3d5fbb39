/*
 * Scales an image to an exact size by drawing it with bicubic interpolation onto a new bitmap.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Ralsanex.FastReporter.AsposeReports
{
    internal static class ImageUtility
    {
        public static Image ResizeImage(Image imgToResize, Size size)
        {
            int destWidth = size.Width;
            int destHeight = size.Height;

            // The given size is used as is, so the aspect ratio is not kept; the caller owns the
            // returned bitmap.
            Bitmap b = new Bitmap(destWidth, destHeight);
            Graphics g = Graphics.FromImage((Image)b);
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;

            g.DrawImage(imgToResize, 0, 0, destWidth, destHeight);
            g.Dispose();

            return (Image)b;
        }
    }
}
