/*
 * Converts pixel values between 96-DPI layout units and the screen's actual DPI. The static
 * constructor runs once: it reads the desktop DPI from a Graphics made for the zero window handle
 * and stores one ratio per axis. The Scale methods multiply by those ratios and round to whole
 * pixels, except the SizeF overload. The Downscale methods divide by them. The ratios are never
 * refreshed, so a DPI change after first use is not picked up.
 */
namespace Ralsanex.Olm.UI.LinkView.HelperClasses
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;

    [SuppressMessage("Microsoft.Style", "CC002:DoNotUseAbbreviationsMethods", Justification = "Accepted code style exception for clarity.")]
    [SuppressMessage("Microsoft.Style", "US003:DoNotUseAbbreviationsParameters", Justification = "Accepted code style exception for clarity.")]
    [SuppressMessage("Microsoft.Style", "US004:DoNotUseAbbreviationsProperties", Justification = "Accepted code style exception for clarity.")]
    public static class DpiScaling
    {
        /// <summary>
        /// Width holds the horizontal ratio and Height the vertical one; at 144 DPI each is 144 /
        /// 96 = 1.5.
        /// </summary>
        private static SizeF scaleFactor;

        static DpiScaling()
        {
            using (var graphicsReference = Graphics.FromHwnd(IntPtr.Zero))
            {
                scaleFactor.Width = graphicsReference.DpiX / 96;
                scaleFactor.Height = graphicsReference.DpiY / 96;
            }
        }

        public static float PixelRatio { get { return scaleFactor.Width; } }

        public static int ScaleX(int pixels)
        {
            // Math.Round rounds midpoints to even: 10 px at 1.5 gives 15, 5 px at 1.5 gives 7.5
            // and rounds to 8, and 3 px at 1.5 gives 4.5 and rounds to 4.
            return (int)Math.Round((pixels * scaleFactor.Width));
        }

        public static int ScaleY(int pixels)
        {
            return (int)Math.Round((pixels * scaleFactor.Height));
        }

        public static Point Scale(Point point)
        {
            return new Point(ScaleX(point.X), ScaleY(point.Y));
        }

        public static Size Scale(Size size)
        {
            return new Size(ScaleX(size.Width), ScaleY(size.Height));
        }

        public static SizeF Scale(SizeF sizeF)
        {
            // No rounding here, so fractional sizes keep their precision.
            return new SizeF(sizeF.Width * scaleFactor.Width, sizeF.Height * scaleFactor.Height);
        }

        public static Rectangle Scale(Rectangle rect)
        {
            // Each of the four values is rounded on its own, so the scaled right edge can be one
            // pixel away from ScaleX(rect.Right).
            return new Rectangle(ScaleX(rect.Left), ScaleY(rect.Top), ScaleX(rect.Width), ScaleY(rect.Height));
        }

        public static int DownscaleX(int pixels)
        {
            return (int)Math.Round(pixels / scaleFactor.Width);
        }

        public static int DownscaleY(int pixels)
        {
            return (int)Math.Round(pixels / scaleFactor.Height);
        }

        public static Rectangle Downscale(Rectangle rect)
        {
            // Applies the DownscaleX/DownscaleY arithmetic to each component; at 1.5, a width of
            // 15 becomes 10.
            return new Rectangle((int)Math.Round(rect.Location.X / scaleFactor.Width), (int)Math.Round(rect.Location.Y / scaleFactor.Height), (int)Math.Round(rect.Width / scaleFactor.Width), (int)Math.Round(rect.Height / scaleFactor.Height));
        }
    }
}
