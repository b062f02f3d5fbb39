/*
 * Gathers string constants shared by the iOLM code: fiber core size labels, configuration keys,
 * file filters, splitter ratio text and measurement type labels.
 */
using Ralsanex.FastReporter.iOLM.Properties;

namespace Ralsanex.FastReporter.iOLM.Classes
{
    public class CommonOlmConstants
    {
        #region fiber type
        public const string OTDR_SINGLE_MODE_9_ΜM = "9 µm";
        public const string OTDR_MULTI_MODE_50_ΜM = "50 µm";
        public const string OTDR_MULTI_MODE_62_5_ΜM = "62.5 µm";
        #endregion

        #region Constants
        public const string UPDATE_FROM_CONFIGURATION = "ConfigData";
        public const string ONLY_THRESHOLDS_FROM_CONFIG = "OnlyThresholdsFromConfig";
        public const string CONFIG_NAME = "Config Name";
        public const string CONFIGURATION_DATA_TABLE = "ConfigFileDataTable";
        public const string CONFIGURATION_FILE_PATH = "Configuration Files";
        public const string TWO_BY_QUESTION_MARK = "2:?";
        public const string VISUAL_CLUE = "VisualClue";
        public const string SEMICOLON = ";";
        public const string SPACE = " ";
        public const string SPLITTER_LOSS_RATIO_2_N = "2:";
        public const string SPLITTER_LOSS_RATIO = "1:";

        /// <summary>
        /// Declared static readonly instead of const because the last entry comes from a localized
        /// resource. The ratios double from 1:2 to 1:128, followed by the unknown ratio 1:? and
        /// then the localized none choice.
        /// </summary>
        public static readonly string[] SplitterRatiosWithUnknownAndNone = { "1:2", "1:4", "1:8", "1:16", "1:32", "1:64", "1:128", "1:?", Resources.None };
        public const string MULTI_MODE = "MM";
        public const string SINGLE_MODE = "SM";
        public const string OLM_CONFIGURATION_FILE_EXTENSION = ".iolmcfg";
        /// <summary>
        /// File dialog filter in the description|pattern form.
        /// </summary>
        public const string OLM_CONFIGURATION_FILE = "(*.iolmcfg)|*.iolmcfg";
        public const string OLM = "iOLM";
        /// <summary>
        /// Evaluates at compile time to "iOLM BDR".
        /// </summary>
        public const string OLM_BDR_MEASUREMENT_TYPE = "iOLM" + " BDR";
        #endregion
    }
}
