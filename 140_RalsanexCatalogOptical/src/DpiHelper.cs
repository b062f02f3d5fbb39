using System;
using System.Drawing;

namespace Ralsanex.Catalog.Optical
{
    /// <summary>
    /// Helpers to adapt pixel sizes to the screen DPI.
    /// </summary>
    public static class DpiHelper
    {
        /// <summary>
        /// Ratio of physical on logical pixel on screen.
        /// </summary>
        public static float PixelRatio { get; private set; }

        /// <summary>
        /// Provide the factor to resize checkboxes in order to see them properly.
        /// </summary>
        public static float CheckBoxScale { get; private set; }

        /// <summary>
        /// Indicates whether the application is running under Windows 8
        /// </summary>
        public static bool IsWin8
        {
            get { return EnvironmentHelper.IsWin8; }
        }

        /// <summary>
        /// DPI status of the current screen
        /// </summary>
        static DpiHelper()
        {
            // A graphics context on the zero window handle reads the desktop DPI, read once for
            // the whole process.
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                // 96 DPI is the 100% baseline, so 144 DPI gives a ratio of 1.5.
                PixelRatio = g.DpiX / 96.0f;
            }
            // Checkboxes grow by a tenth of the extra ratio: a ratio of 1.5 gives a scale of 1.05.
            CheckBoxScale = 1.0f + (PixelRatio - 1) / 10.0f;
        }

        /// <summary>
        /// Adjust a pixel count for UI purpose.
        /// </summary>
        /// <param name="pixelCount">Pixel count</param>
        /// <returns>The physical pixel count on the current screen</returns>
        public static int FixPixels(int pixelCount)
        {
            // Truncates toward zero: 15 pixels at ratio 1.25 gives 18, not 19.
            return (int) (pixelCount * PixelRatio);
        }

        /// <summary>
        /// Adjust a pixel count for UI purpose.
        /// </summary>
        /// <param name="pixelCount">Pixel count</param>
        /// <returns>The adjusted pixel count</returns>
        /// <remarks>Under win8 the count is divided by the pixel ratio, otherwise it is returned unchanged</remarks>
        public static int FixFormPixels(int pixelCount)
        {
            if (EnvironmentHelper.IsWin8)
            {
                // Truncates toward zero: 100 pixels at ratio 1.5 gives 66.
                return (int)(pixelCount / PixelRatio);
            }
            return pixelCount;
        }
    }
}
