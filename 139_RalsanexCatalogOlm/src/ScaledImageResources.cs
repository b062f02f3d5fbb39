/*
 * Picks each bitmap from one of two resource sets by the display pixel ratio: the base set when
 * the ratio is exactly 1, and the 125 set for any other value. Every property repeats the same
 * check, so a new image needs an entry in both resource sets and a property following the same
 * pattern.
 */
using System.Drawing;
using Ralsanex.Catalog.Olm.Properties;

namespace Ralsanex.Catalog.Olm 
{
    internal static class ScaledImageResources
    {

        public static Bitmap Daisy_Chain
        {
            get
            {
                // The comparison is exact, so ratios such as 1.5 or 2 also get the 125 images. The
                // ratio is read on every access, so a scaling change takes effect on the next
                // read.
                if (DpiScaling.PixelRatio == 1f)
                {
                    return PlatformDependentResources.Daisy_Chain;
                }

                return PlatformDependentResources125.Daisy_Chain;
            }
        }

        /// <summary>
        /// The MPO_TJ images come in Connect and Results pairs for Golden, Launch and Receive, and
        /// each is chosen by the same ratio check.
        /// </summary>
        public static Bitmap MPO_TJ_Golden_Connect
        {
            get
            {
                if (DpiScaling.PixelRatio == 1f)
                {
                    return PlatformDependentResources.MPO_TJ_Golden_Connect;
                }

                return PlatformDependentResources125.MPO_TJ_Golden_Connect;
            }
        }

        public static Bitmap MPO_TJ_Golden_Results
        {
            get
            {
                if (DpiScaling.PixelRatio == 1f)
                {
                    return PlatformDependentResources.MPO_TJ_Golden_Results;
                }

                return PlatformDependentResources125.MPO_TJ_Golden_Results;
            }
        }

        public static Bitmap MPO_TJ_Launch_Connect
        {
            get
            {
                if (DpiScaling.PixelRatio == 1f)
                {
                    return PlatformDependentResources.MPO_TJ_Launch_Connect;
                }

                return PlatformDependentResources125.MPO_TJ_Launch_Connect;
            }
        }
        public static Bitmap MPO_TJ_Launch_Results
        {
            get
            {
                if (DpiScaling.PixelRatio == 1f)
                {
                    return PlatformDependentResources.MPO_TJ_Launch_Results;
                }

                return PlatformDependentResources125.MPO_TJ_Launch_Results;
            }
        }

        public static Bitmap MPO_TJ_Receive_Connect
        {
            get
            {
                if (DpiScaling.PixelRatio == 1f)
                {
                    return PlatformDependentResources.MPO_TJ_Receive_Connect;
                }

                return PlatformDependentResources125.MPO_TJ_Receive_Connect;
            }
        }

        public static Bitmap MPO_TJ_Receive_Results
        {
            get
            {
                if (DpiScaling.PixelRatio == 1f)
                {
                    return PlatformDependentResources.MPO_TJ_Receive_Results;
                }

                return PlatformDependentResources125.MPO_TJ_Receive_Results;
            }
        }
    }
}
