/*
 * Serves four arrow bitmaps, each cached in two variants: one from PlatformDependantResources when
 * the pixel ratio is exactly 1.0, and one from PlatformDependantResources125 for any other ratio.
 * Each getter loads its bitmap on the first request, sets its DPI with SetResolution and keeps it
 * in a static field. Later calls return that same instance. GetArrowImage maps a ControlDirection
 * to one of the four getters, so callers usually need only that method.
 */
using Ralsanex.Renderer.Interfaces;
using Ralsanex.Renderer.Layers;
using System.Drawing;
using Ralsanex.Renderer.Properties;
namespace Ralsanex.Renderer.Gdi
{
    public static class ScaledImageResources
    {
        /// <summary>
        /// Cached bitmaps stay null until first requested; each field is filled at most once and
        /// then shared by every caller.
        /// </summary>
        private static Bitmap arrow_0;
        /// <summary>
        /// The _125 fields hold the variant used for every pixel ratio other than exactly 1.0, so
        /// ratios such as 1.25, 1.5 or 2.0 all get this same bitmap.
        /// </summary>
        private static Bitmap arrow_0_125;
        private static Bitmap arrow_1;
        private static Bitmap arrow_1_125;
        private static Bitmap arrow_2;
        private static Bitmap arrow_2_125;
        private static Bitmap arrow_3;
        private static Bitmap arrow_3_125;

        public static Bitmap GetARROW_0(IDpiScaling dpiScaling)
        {
            // This is an exact float comparison, so a ratio of 1.0001 takes the else branch.
            if (dpiScaling.PixelRatio == 1.0f)
            {
                if (arrow_0 == null)
                {
                    // SetResolution runs only on the first load, using the caller's DpiX and DpiY.
                    // A later call with a different DPI gets the bitmap with the first caller's
                    // resolution.
                    arrow_0 = PlatformDependantResources.ARROW_0;
                    arrow_0.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }

                // Every caller gets the same Bitmap object, so a caller that disposes or changes
                // it affects all later users.
                return arrow_0;
            }
            else
            {
                if (arrow_0_125 == null)
                {
                    arrow_0_125 = PlatformDependantResources125.ARROW_0;
                    arrow_0_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }

                return arrow_0_125;
            }
        }

        public static Bitmap GetARROW_1(IDpiScaling dpiScaling)
        {
            if (dpiScaling.PixelRatio == 1.0f)
            {
                if (arrow_1 == null)
                {
                    arrow_1 = PlatformDependantResources.ARROW_1;
                    arrow_1.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }

                return arrow_1;
            }
            else
            {
                if (arrow_1_125 == null)
                {
                    arrow_1_125 = PlatformDependantResources125.ARROW_1;
                    arrow_1_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }

                return arrow_1_125;
            }
        }

        public static Bitmap GetARROW_2(IDpiScaling dpiScaling)
        {
            if (dpiScaling.PixelRatio == 1.0f)
            {
                if (arrow_2 == null)
                {
                    arrow_2 = PlatformDependantResources.ARROW_2;
                    arrow_2.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }

                return arrow_2;
            }
            else
            {
                if (arrow_2_125 == null)
                {
                    arrow_2_125 = PlatformDependantResources125.ARROW_2;
                    arrow_2_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }

                return arrow_2_125;
            }
        }

        public static Bitmap GetARROW_3(IDpiScaling dpiScaling)
        {
            if (dpiScaling.PixelRatio == 1.0f)
            {
                if (arrow_3 == null)
                {
                    arrow_3 = PlatformDependantResources.ARROW_3;
                    arrow_3.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }

                return arrow_3;
            }
            else
            {
                if (arrow_3_125 == null)
                {
                    arrow_3_125 = PlatformDependantResources125.ARROW_3;
                    arrow_3_125.SetResolution(dpiScaling.DpiX, dpiScaling.DpiY);
                }

                return arrow_3_125;
            }
        }

        /// <summary>
        /// Down, Left and Right have their own cases; the default case returns ARROW_0 for any
        /// other direction value.
        /// </summary>
        public static Bitmap GetArrowImage(IDpiScaling dpiScaling, ControlDirection controlDirection)
        {
            switch (controlDirection)
            {
                default:
                    return GetARROW_0(dpiScaling);
                case ControlDirection.Down:
                    return GetARROW_1(dpiScaling);
                case ControlDirection.Left:
                    return GetARROW_2(dpiScaling);
                case ControlDirection.Right:
                    return GetARROW_3(dpiScaling);
            }
        }
    }
}
