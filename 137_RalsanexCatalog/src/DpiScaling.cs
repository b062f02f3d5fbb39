using System;
using System.Drawing;

namespace Ralsanex.Catalog
{
	/// <summary>
    /// Utility class to support different DPI resolutions
	/// </summary>
    public static class DpiScaling
    {
        /// <summary>
        /// Read once from the screen device context the first time the class is used; later DPI
        /// changes are not picked up.
        /// </summary>
        private static SizeF scaleFactor;
        static DpiScaling()
        {
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                // Design-time layouts assume 96 DPI, so 120 DPI gives a factor of 1.25 and 144 DPI
                // gives 1.5.
                scaleFactor.Width = g.DpiX / 96.0F;
                scaleFactor.Height = g.DpiY / 96.0F;
            }
        }

        /// <summary>
        /// Scale factor (96 DPI is default)
        /// </summary>
        public static SizeF ScaleFactor { get { return scaleFactor; } }
		
		/// <summary>
		/// Get how many 'physical' pixels are in 1 'logical' pixel
        /// compared with a 96
        /// </summary>
        public static float PixelRatio
        {
            get
            {
                // Only the horizontal factor is returned; it assumes the screen has the same DPI
                // in both directions.
                return scaleFactor.Width;
            }
        }

        /// <summary>
        /// Scale an integer of 'logical' pixels into 'physical' pixels
        /// based on the 'PixelRatio' property.
        /// and assumes a 96 DPI for design
        /// </summary>
        /// <param name="pixels"></param>
        /// <returns></returns>
        public static int ScaleX(int pixels)
        {
            // The result is rounded to the nearest pixel; Math.Round uses banker's rounding, so at
            // 1.25 a size of 10 becomes 12.5 and rounds to 12.
            return (int)Math.Round((double)(pixels * scaleFactor.Width));
        }

        /// <summary>
        /// Scale an integer of 'logical' pixels into 'physical' pixels
        /// based on the 'PixelRatio' property.
        /// and assumes a 96 DPI for design
        /// </summary>
        /// <param name="pixels"></param>
        /// <returns></returns>
        public static int ScaleY(int pixels)
        {
            return (int)Math.Round((double)(pixels * scaleFactor.Height));
        }

        /// <summary>
        /// Scale a point in 'logical' pixels into 'physical' pixels
        /// based on the 'PixelRatio' property.
        /// and assumes a 96 DPI for design
        /// </summary>
        public static Point Scale(Point point)
        {
            return new Point(
                ScaleX(point.X),
                ScaleY(point.Y));
        }

        /// <summary>
        /// Scale a size in 'logical' pixels into 'physical' pixels
        /// based on the 'PixelRatio' property.
        /// and assumes a 96 DPI for design
        /// </summary>
        public static Size Scale(Size size)
        {
            return new Size(
                 ScaleX(size.Width),
                 ScaleY(size.Height));
        }

        /// <summary>
        /// Scale a size in 'logical' pixels into 'physical' pixels
        /// based on the 'PixelRatio' property.
        /// and assumes a 96 DPI for design
        /// </summary>
        public static SizeF Scale(SizeF sizeF)
        {
            return new SizeF(
                    sizeF.Width * scaleFactor.Width,
                    sizeF.Height * scaleFactor.Height);
        }

        /// <summary>
        /// Scale a rectangle in 'logical' pixels into 'physical' pixels
        /// based on the 'PixelRatio' property.
        /// and assumes a 96 DPI for design
        /// </summary>
        public static Rectangle Scale(Rectangle rect)
        {
            // Each edge value is scaled on its own, so rounding can make Right differ by one pixel
            // from the scaled right edge.
            return new Rectangle(
                ScaleX(rect.Left),
                ScaleY(rect.Top),
                ScaleX(rect.Width),
                ScaleY(rect.Height));
        }

        /// <summary>
        /// Converts (downscales) a 'physical' integer value into a 'logical' one.
        /// </summary>
        /// <param name="pixels"></param>
        /// <returns></returns>
        public static int DownscaleX(int pixels)
        {
            // This is the inverse of ScaleX but is not always an exact round trip: 12 at 1.25
            // gives 9.6, which rounds to 10.
            return (int)Math.Round((double)(pixels / scaleFactor.Width));
        }

        /// <summary>
        /// Converts (downscales) a 'physical' integer value into a 'logical' one.
        /// </summary>
        /// <param name="pixels"></param>
        /// <returns></returns>
        public static int DownscaleY(int pixels)
        {
            return (int)Math.Round((double)(pixels / scaleFactor.Height));
        }

        /// <summary>
        /// Converts (downscales) a 'physical' Rectangle value into a 'logical' one.
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        public static Rectangle Downscale(Rectangle rect)
        {
            return new Rectangle(
                (int)Math.Round((double)(rect.Location.X / scaleFactor.Width)),
                (int)Math.Round((double)(rect.Location.Y / scaleFactor.Height)),
                (int)Math.Round((double)(rect.Width / scaleFactor.Width)),
                (int)Math.Round((double)(rect.Height / scaleFactor.Height)));
        }

        /// <summary>
        /// Converts (downscales) a 'physical' Point value into a 'logical' one.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public static Point Downscale(Point point)
        {
            return new Point(
                (int)Math.Round((double)(point.X / scaleFactor.Width)),
                (int)Math.Round((double)(point.Y / scaleFactor.Height)));
        }

        /// <summary>
        /// Converts (downscales) a 'physical' SizeF value into a 'logical' one.
        /// </summary>
        /// <param name="sizeF"></param>
        /// <returns></returns>
        public static SizeF Downscale(SizeF sizeF)
        {
            return new SizeF(
                sizeF.Width / scaleFactor.Width,
                sizeF.Height / scaleFactor.Height);
        }

        private static Font Tahoma10FontRegular = new Font("Tahoma", 10, FontStyle.Regular);
        private static Font Tahoma9FontRegular = new Font("Tahoma", 9, FontStyle.Regular);

        /// <summary>
        /// Font to use in custom comboboxes (combobox styled with a buttonstyle DropDownButton)
        /// </summary>
        public static Font CustomComboboxFont
        {
            get
            {
                // An exact float comparison: only a factor of exactly 1.25 on both axes (120 DPI)
                // gets the larger font; every other factor falls back to 9 pt.
                if (ScaleFactor == new SizeF(1.25f, 1.25f))
                {
                    return Tahoma10FontRegular;
                }
                else
                {
                    return Tahoma9FontRegular;
                }
            }
        }
	}
}
