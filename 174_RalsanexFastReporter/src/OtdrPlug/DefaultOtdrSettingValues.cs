/*
 * Holds default fiber parameters keyed by core size and wavelength. It gives the index of
 * refraction and backscatter for 9 µm fiber at 1310, 1550 and 1625 nm and for 50 and 62.5 µm fiber
 * at 850 and 1300 nm. It also holds wavelength labels and end-of-fiber detection defaults.
 */
namespace Ralsanex.FastReporter.OtdrPlug
{
    internal static class DefaultOtdrSettingValues
    {
        public const double DEFAULT_IOR_9_ΜM_1310_NM = 1.4677;
        public const double DEFAULT_IOR_9_ΜM_1550_NM = 1.468325;
        public const double DEFAULT_IOR_9_ΜM_1625_NM = 1.468734;
        public const double DEFAULT_IOR_50_ΜM_850_NM = 1.482;
        public const double DEFAULT_IOR_50_ΜM_1300_NM = 1.477;
        public const double DEFAULT_IOR_62_5_ΜM_850_NM = 1.496;
        public const double DEFAULT_IOR_62_5_ΜM_1300_NM = 1.491;
        /// <summary>
        /// The backscatter defaults are negative; for 9 µm fiber they fall as wavelength rises,
        /// from -79.45 to -82.59.
        /// </summary>
        public const double DEFAULT_BACKSCATTER_9_ΜM_1310_NM = -79.45;
        public const double DEFAULT_BACKSCATTER_9_ΜM_1550_NM = -81.87;
        public const double DEFAULT_BACKSCATTER_9_ΜM_1625_NM = -82.59;
        public const double DEFAULT_BACKSCATTER_50_ΜM_850_NM = -66.3;
        public const double DEFAULT_BACKSCATTER_50_ΜM_1300_NM = -63.1;
        public const double DEFAULT_BACKSCATTER_62_5_ΜM_850_NM = -73.10;
        public const double DEFAULT_BACKSCATTER_62_5_ΜM_1300_NM = -70.30;
        /// <summary>
        /// Each label separates the number from "nm" with a non-breaking space (U+00A0), so the two
        /// parts do not wrap onto separate lines.
        /// </summary>
        public const string WAVELENGTH_1310_NM = "1310\u00A0nm";
        public const string WAVELENGTH_1550_NM = "1550\u00A0nm";
        public const string WAVELENGTH_1625_NM = "1625\u00A0nm";
        public const string WAVELENGTH_850_NM = "850\u00A0nm";
        public const string WAVELENGTH_1300_NM = "1300\u00A0nm";
        /// <summary>
        /// The BDR wavelengths are the same values written in metres in exponent form; for example,
        /// 1310 nm becomes 1.31E-06.
        /// </summary>
        public const string BDR_WAVELENGTH_1310_NM = "1.31E-06";
        public const string BDR_WAVELENGTH_1550_NM = "1.55E-06";
        public const string BDR_WAVELENGTH_1625_NM = "1.625E-06";
        /// <summary>
        /// The CWD_MAND_DWDM default (15.0) is three times the S_MAND_MM default (5.0).
        /// </summary>
        public const double DEFAULT_END_OF_FIBER_DETECTION_S_MAND_MM = 5.0;
        public const double DEFAULT_END_OF_FIBER_DETECTION_CWD_MAND_DWDM = 15.0;
    }
}
