/*
 * Shared string constants for OLTS and OPM handling: measurement type names, data and resource
 * keys, separators, unit and frequency labels, fiber grade and core size labels, wavelength
 * labels, and Save As dialog filters.
 */
namespace Ralsanex.FastReporter.Olts
{
    public class OltsConstants
    {
        public const string OLTS = "OLTS";
        public const string OLTS_BIDIR = "OLTS Bidir";
        public const string OLTS_DUPLEX = "OLTS Duplex";
        public const string FILE_TYPE_OPM = "OPM";
        public const string FILE_FULL_NAME = "FullFileName";
        public const string POWER = "Power";
        /// <summary>
        /// Two separators: one with a trailing space for display joins, one without for plain
        /// splitting or joining.
        /// </summary>
        public const string SEMI_COLON_SPACE = "; ";
        public const string SEMI_COLON = ";";
        public const string MATCH = "Match";
        public const string POWER_UNIT = "dB";
        /// <summary>
        /// Each filter has a {0} slot for a description, to be filled by string.Format, giving the
        /// "Description(*.ext)|*.ext" form that a FileDialog Filter expects.
        /// </summary>
        public const string OLTS_FILE_SAVE_AS_FILTER = "{0}(*.olts)|*.olts";
        public const string J_OLTS_FILE_SAVE_AS_FILTER = "{0}(*.jolts)|*.jolts";
        public const string FILE_EXTN_J_OLTS = ".jolts";
        public const string JSON_FILE_SAVE_AS_FILTER = "{0}(*.json)|*.json";
        public const string OPM_FILE_SAVE_AS_FILTER = "{0}(*.opm)|*.opm";
        public const string ITU = "itu";
        public const string KHZ = "kHz";
        public const string HZ = "Hz";
        public const string OM1 = "OM1";
        public const string OM2 = "OM2";
        public const string OM3 = "OM3";
        public const string OM4 = "OM4";
        public const string OM5 = "OM5";
        public const string OS1 = "OS1";
        public const string OS2 = "OS2";
        public const string MULTIMODE_50_ΜM = "50 µm";
        public const string MULTIMODE_62_5_ΜM = "62.5 µm";

        public const string MULTIMODE_1300_MM = "1300 nm";
        public const string MULTIMODE_850_MM = "850 nm";

        public const string IS_DUPLEX_MEASUREMENT = "IsDuplexMeasurement";

        public const string LOSS = "Loss";
    }

   
}
