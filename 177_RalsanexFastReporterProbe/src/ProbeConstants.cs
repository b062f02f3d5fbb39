/*
 * Holds shared string constants for FIP probe files: type tags, property keys, file extensions,
 * save-dialog filters and relative image folders.
 */
namespace Ralsanex.FastReporter.Probe
{
    public static class ProbeConstants
    {
        public const string FILE_TYPE = "FIP";
        public const string FILE_FULL_NAME = "FullFileName";
        public const string MATCH = "Match";
        public const string IMAGE = "Image";
        /// <summary>
        /// Dialog filters use the description|pattern form that file dialogs split on the bar.
        /// </summary>
        public const string PROBE_FILES_SAVEAS_CMAX2_FILTER_OPTION = "(*.cmax2)|*.cmax2";
        public const string PROBE_FILES_SAVEAS_CMAX2_COMBOBOX_OPTION = "(*.cmax2)";
        public const string FILE_EXTN_CMAX2_PROBE = ".cmax2";
        public const string FILE_EXTN_PROBE = ".cmax";
        /// <summary>
        /// Despite its name, this holds a single backslash: the escaped Windows path separator.
        /// </summary>
        public const string DOUBLE_SLASH = "\\";
        /// <summary>
        /// The {0} placeholder takes a label through string.Format before the filter is used.
        /// </summary>
        public const string FIP_FILE_SAVEAS_FILTER = "{0}(*.cmax2)|*.cmax2";

        public const string FILE_EXTENSION_JSON = ".json";
        public const string FILE_EXTENSION_TGZ = ".tar.gz";
        public const string FILE_EXTENSION_GZ = ".gz";
        public const string FILE_EXTENSION_JSON_GZ = ".json.gz";
        public const string FILE_EXTENSION_FIP = ".fip";

        /// <summary>
        /// Image paths are relative and end in a backslash, so a file name can be appended
        /// directly. The report path also needs its {0} segment filled first.
        /// </summary>
        public const string FIP_IMAGES1_PATH = @"FIP500\Images1\";
        public const string FIP_IMAGES2_PATH = @"FIP500\Images2\";
        public const string FIP_IMAGES_PATH_FOR_REPORT = @"FIP500\Images\{0}\";

        public const string IS_DUPLEX_MEASUREMENT = "IsDuplexMeasurement";

    }
}
