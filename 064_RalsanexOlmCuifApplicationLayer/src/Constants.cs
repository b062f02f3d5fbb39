/*
 * Holds the fixed values that the application layer shares: the keys under which preferences,
 * setup entries and grid XML fields are stored and looked up, the display text of combo-box items,
 * and the lower and upper limits that input checks compare against. All members are const or
 * static readonly fields of one static class, so callers read them by name and need no instance
 * and no set-up call. The one value computed at run time is PREFERENCE_IDENTIFIER_DEFAULT, which
 * is read from the resource strings. String keys are compared by their exact text, so changing a
 * value changes which stored entry is found.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Ralsanex.Otdr;
using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;

namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    /// <summary>
    /// Being static and internal, the class cannot be instantiated and is visible only inside its
    /// own assembly.
    /// </summary>
    internal static class Constants
    {
        #region Help_Constants

        /// <summary>
        /// The help id is kept as text, not as a number, so it can be handed on as a string.
        /// </summary>
        public const string HELP_ID_MAIN_PAGE = "10000";

        #endregion

        #region Constants

        public const string SEPARATOR_DASH = "-";

        public const string SYMBOL_THREE_DOTS = "...";

        public const string OLM_DEFAULT_SETUP_FILE_NAME = "DefaultSetup";

        public const int FILE_NAME_LENGTH = 210;

        // Characters a file name may not hold (the preferences replace each with a space)
        public const string FILENAME_INVALID_CHARACTERS = "[\\\\/:*?\"<>|]";

        public readonly static Color CELL_ENABLE_COLOR = Color.White;

        /// <summary>
        /// Uses the same RGB triple (49, 106, 197) as GRID_ENABLE_COLOR. The two are separate
        /// fields, so changing one leaves the other as it is.
        /// </summary>
        public readonly static Color CELL_SELECTED_COLOR = Color.FromArgb(49, 106, 197);

        public readonly static Color GRID_ENABLE_COLOR = Color.FromArgb(49, 106, 197);

        public readonly static Color GRID_DISABLE_COLOR = Color.Gray;

        public readonly static Color IDENTIFIER_BOX_COLOR = Color.DarkBlue;

        #endregion

        #region Preference_Constants

        #region IOR

        /// <summary>
        /// 1. Menu Setup tab of the OLM Module
        /// 2. .stp format file
        /// </summary>
        public const string IOR = "IOR";
        /// <summary>
        /// Bounds for the IOR entry; the lower bound is 1 and the upper bound is 2.
        /// </summary>
        public const Double MIN_IOR = 1;
        public const Double MAX_IOR = 2;

        #endregion

        #region Backscatter Coefficient

        /// <summary>
        /// 1. Menu Setup tab of the OLM Module
        /// 2. .stp format file
        /// </summary>
        public const string BACKSCATTER = "BackScatter";
        /// <summary>
        /// Both backscatter bounds are negative: MIN (-91.87) is the more negative one, and
        /// together they span a range 20 wide.
        /// </summary>
        public const Double MIN_BACKSCATTER = -91.87;
        public const Double MAX_BACKSCATTER = -71.87;

        #endregion


        #region Stage Splitter Ratio

        /// <summary>
        /// One preference key for each of the three splitter stages, matching the labels #1 to #3
        /// further down.
        /// </summary>
        public const string STAGE_1_SPLITTER_RATIO = "Stage1SplitterRatio";
        public const string STAGE_2_SPLITTER_RATIO = "Stage2SplitterRatio";
        public const string STAGE_3_SPLITTER_RATIO = "Stage3SplitterRatio";


        /// <summary>
        /// Combo-box item text. "None" appears here and again as NONE below as two separate
        /// constants, so each can change on its own.
        /// </summary>
        public const string CMB_SPLITTER_RAITIO_NONE = "None";
        public const string CMB_SPLITTER_RAITIO_TWO = "1:2";
        public const string CMB_SPLITTER_RAITIO_FOUR = "1:4";
        public const string CMB_SPLITTER_RAITIO_EIGHT = "1:8";
        public const string CMB_SPLITTER_RAITIO_SIXTEEN = "1:16";
        public const string CMB_SPLITTER_RAITIO_THIRTY_TWO = "1:32";
        public const string CMB_SPLITTER_RAITIO_SIXTY_FOUR = "1:64";
        public const string CMB_SPLITTER_RAITIO_ONT_TWENTY_EIGHT = "1:128";
        /// <summary>
        /// Unlike the other ratios, "1:0" has no entry in the minimum-loss or default-loss tables
        /// below.
        /// </summary>
        public const string CMB_SPLITTER_RATIO_ZERO = "1:0";
        public const string SPLITTER_CONTROL = "SplitterControl";

        #endregion

        #endregion

        #region MeterRangeTab Constants

        #region General

        public const string SPLICE_LOSS = "Splice Loss";
        public const string CONNECTER_LOSS = "Connector Loss";
        public const string CONNECTOR_REFLECTANCE = "Connector Reflectance";
        public const string SPLITTER_LOSS = "Splitter Loss";
        public const double MIN_SPLICE_LOSS = 0.015;
        public const double MAX_SPLICE_LOSS = 5;
        public const double MIN_CONNECTOR_LOSS = 0.015;
        public const double MAX_CONNECTOR_LOSS = 5;
        /// <summary>
        /// The overall splitter-loss floor of 2.5 equals the 1:2 minimum. The ceiling of 26 sits
        /// just above the largest default, 25.5 for 1:128.
        /// </summary>
        public const double MIN_SPLITTER_LOSS = 2.5;
        public const double MAX_SPLITTER_LOSS = 26;

        #region Minimum default value for Splitter Loss Range


        /// <summary>
        /// Minimum loss for each splitter ratio. Each default in the next region lies 2 to 3 above
        /// its minimum; for example, 1:4 has a minimum of 6 and a default of 8.5.
        /// </summary>
        public const double MIN_SPLITTER_LOSS_TWO = 2.5;
        public const double MIN_SPLITTER_LOSS_FOUR = 6;
        public const double MIN_SPLITTER_LOSS_EIGHT = 9;
        public const double MIN_SPLITTER_LOSS_SIXTEEN = 12.5;
        public const double MIN_SPLITTER_LOSS_THIRTY_TWO = 15.5;
        public const double MIN_SPLITTER_LOSS_SIXTY_FOUR = 19;
        public const double MIN_SPLITTER_LOSS_ONT_TWENTY_EIGHT = 22.5;


        #endregion

        #region Default value for splitter ratios.


        /// <summary>
        /// Defaults rise with the ratio, from 4.5 at 1:2 to 25.5 at 1:128, and all of them stay
        /// inside the 2.5 to 26 splitter-loss range.
        /// </summary>
        public const double DEFAULT_SPLITTER_RAITIO_TWO = 4.5;
        public const double DEFAULT_SPLITTER_RAITIO_FOUR = 8.5;
        public const double DEFAULT_SPLITTER_RAITIO_EIGHT = 12;
        public const double DEFAULT_SPLITTER_RAITIO_SIXTEEN = 15;
        public const double DEFAULT_SPLITTER_RAITIO_THIRTY_TWO = 18.5;
        public const double DEFAULT_SPLITTER_RAITIO_SIXTY_FOUR = 22;
        public const double DEFAULT_SPLITTER_RAITIO_ONT_TWENTY_EIGHT = 25.5;


        #endregion

        #endregion

        #region Selected items

        public const string WAVELENGTHS_SUPPORTED = "Wavelength Supported";
        public const string SPLICE_LOSS_ACTIVATED = "Splice Loss Activated";
        public const string CONNECTER_LOSS_ACTIVATED = "Connector Loss Activated";
        public const string CONNECTOR_REFLECTANCE_ACTIVATED = "Connector Reflectance Activated";
        public const string SPLITTER_LOSS_ACTIVATED = "Splitter Loss Activated";
        public const string ELEMENT_THRESHOLD_ACTIVATED = "Element Threshold Activated";
        public const string SPLITTER_RATIO = "Splitter Ratios";
        /// <summary>
        /// Text of the threshold-mode choices: only the maximum, only the minimum, both, or none.
        /// </summary>
        public const string MAX_ONLY = "Max. only";
        public const string MIN_ONLY = "Min. only";
        public const string MIN_MAX = "Min. and Max.";
        public const string NONE = "None";

        public const string SEMICOLON = ";";
        #endregion

        #region Range values

        /// <summary>
        /// Connector reflectance is accepted from -80 up to 0, so no positive value is in range.
        /// </summary>
        public const double MIN_CONNECTOR_REFLECTANCE = -80;
        public const double MAX_CONNECTOR_REFLECTANCE = 0;

        #endregion

        #endregion

        #region GridXmlReading

        //Element Type Constants
        //Unchangeable Constants.Values in the xml.So should not be changed.

        public const string ELEMENT_POSITION = "Position";
        public const string ELEMENT_TYPE = "Type";
        public const string ELEMENT_WAVELENGTH = "Wavelength";
        public const string ELEMENT_LOSS = "Loss";
        public const string GROUP_LOSS = "GroupLoss";
        public const string ELEMENT_REFLECTANCE = "Reflectance";
        public const string GROUP_REFLECTANCE = "GroupReflectance";
        /// <summary>
        /// Each loss or reflectance value key has a matching status key, at both group and element
        /// level.
        /// </summary>
        public const string GROUP_LOSS_STATUS = "GroupLossStatus";
        public const string GROUP_REFLECTANCE_STATUS = "GroupReflectanceStatus";
        public const string ELEMENT_LOSS_STATUS = "LossStatus";
        public const string ELEMENT_REFLECTANCE_STATUS = "ReflectanceStatus";
        public const string SUB_ELEMENT = "SubElement";
        public const string CHANGED_ELEMENT = "ChangedElement";
        public const int MAX_LINK_LENGTH_DIGIT = 5;


        #endregion

        #region Category_List_Constants

        public const string PORT = "Port";
        public const string OLM_WAVELENGTH = "OLMWavelength";
        /// <summary>
        /// These keys keep their spelling as given; because lookups compare exact text, the
        /// spelling is part of the key.
        /// </summary>
        public const string LAUNCH_FIBER_LENGTH = "Launchfiberlength";
        public const string RECIEVE_FIBER_LENGTH = "Recievefiberlength";
        public const string LAUNCH_FIBERLENGTH_ACTIVATATION = "LaunchfiberlengthActivatation";
        public const string RECIEVE_FIBERLENGTH_ACTIVATION = "RecievefiberlengthActivation";
        /// <summary>
        /// The default fiber length of 100 lies inside the accepted range of 0 to 5000.
        /// </summary>
        public const double MIN_LAUNCH_FIBER_LENGTH = 0;
        public const double MAX_LAUNCH_FIBER_LENGTH = 5000;
        public const double DEFAULT_FIBER_LENGTH = 100;
        public const string PlUS = "+";

        #endregion

        #region OLM Module

        #region Custom_Icons

        public const string NM = "nm";

        #endregion

        #region SPLITTER_RATIO_STAGE

        public const string SPLITTER_RATIO_STAGE = "iOLM";
		
        public const string SPLITTER_RATIO_STAGE1 = "#1";
        public const string SPLITTER_RATIO_STAGE2 = "#2";
        public const string SPLITTER_RATIO_STAGE3 = "#3";

        #endregion

        /// <summary>
        /// The placeholder is three dashes, which is distinct from the single-dash SEPARATOR_DASH.
        /// </summary>
        public const string DEFAULT_VALUE = "---";


        #endregion

        #region PASS / FAIL Constants

        #region Link_Length_Constants

        /// <summary>
        /// 1. Menu Setup tab
        /// 2. .stp format file
        /// </summary>

        public const string LINK_LENGTH_THRESHOLD = "LinkLengthThreshold";

        /// <summary>
        /// The minimum and maximum link length are stored under separate keys, each checked against
        /// the 0 to 300000 range below.
        /// </summary>
        public const string LINK_LENGTH_MIN = "LinkLengthMin";

        public const string LINK_LENGTH_MAX = "LinkLengthMax";

        public const double MIN_LINK_LENGTH = 0.0;

        public const double MAX_LINK_LENGTH = 300000.0;

        #endregion

        #region ORL_Threshold Constants

        public const string LINK_ORL = "LinkOrl";

        public const string LINK_ORL_ACTIVATED = "LinkOrlActivated";

        /// <summary>
        /// ORL thresholds are accepted only from 15 to 40.
        /// </summary>
        public const double MIN_ORL = 15.0;

        public const double MAX_ORL = 40.0;

        #endregion

        #region LinkLoss Constants

        public const string LINK_LOSS_MIN = "LinkLossMin";

        public const string LINK_LOSS_MAX = "LinkLossMax";

        public const string LINK_LOSS_ACTIVATED = "LinkLossActivated";

        public const double MIN_LINK_LOSS = 0.0;

        /// <summary>
        /// An upper limit of 99.999 keeps a link loss to two digits before the decimal point, with
        /// three after it.
        /// </summary>
        public const double MAX_LINK_LOSS = 99.999;

        #endregion

        #endregion

        #region Preference Constants

        public const bool PREFRENCE_AUTOINCREMENT = false;
        public const int PREFRENCE_AUTOINCREMENT_DEFAULT = -1;

        public const string PREF_VALIDATION_SPECIAL_CHAR = "SPECIAL_CHARACTERS";
        /// <summary>
        /// This is static readonly rather than const because it is read from the resources at run
        /// time. It is read once, when the class is first used, so a later change of the resource
        /// culture does not update it.
        /// </summary>
        public static readonly string PREFERENCE_IDENTIFIER_DEFAULT = Properties.Resources.CMB_ITEM_NONE;
        public const string PREF_VALIDATION_NUM_RANGE = "NUMERICS";

        public const string DISTANCE_UNIT = "DISTANCE_UNIT";

        #region Preference File Constants


        public const string FILE_SAVE_PATH = "File Save Path";

        public const string ENABLE_FILE = "Enable File Functionality";

        public const string ENABLE_REPORT_SAVING = "Enable File Functionality";

        public const string ENABLE_SOUND_NOTIFICATIONS = "Enable File Functionality";

        /// <summary>
        /// Column names for the grid of file-name components; the Bool, Image, Pass and Fail
        /// columns each hold one setting per component.
        /// </summary>
        public const string FILE_NAME_COL_BOOL = "BoolColumn";
        public const string FILE_NAME_COL_IMG = "ImageColumn";
        public const string FILE_NAME_COL_PASS = "PassColumn";
        public const string FILE_NAME_COL_FAIL = "FailColumn";
        public const string FILE_NAME_COL_ORDER = "FileNameComponentColumnOrder";
        public const string FILE_NAME_COL_NAME = "Name";
        public const string FILE_NAME_COL_COLUMN_NAME = "ColumnName";
        public const string RESULT_COL_BOOL = "BoolColumn";

        /// <summary>
        /// Keys for the parts that can make up a generated file name.
        /// </summary>
        public const string FILE_NAME_COMPONENT_JOB_ID = "FileNameJobId";

        public const string FILE_NAME_COMPONENT_IDENTIFIERS = "FileNameIdentifiers";


        public const string FILE_NAME_COMPONENT_WAVELENGTHS = "FileNameWavelengths";

        #endregion

        #endregion

        #region Test Config Constants

        /// <summary>
        /// This extension includes its leading dot, while OLM_FILE_EXT, BELLCORE_FILE_EXT and
        /// OLM_REPORT_EXT do not, so code that builds names must add the dot only for those three.
        /// </summary>
        public const string TEST_CONFIG_FILE_EXTENSION = ".iolmcfg";

        /// <summary>
        /// Column and list names for the grid of test configurations.
        /// </summary>
        public const string TEST_CONFIG_COL_NAME = "ColName";
        public const string TEST_CONFIG_COL_IDENTIFIERS = "ColIdentifiers";
        public const string TEST_CONFIG_COL_SPLITTER_RATIO = "ColSplitterRatio";
        public const string TEST_CONFIG_LIST = "TestConfigList";
        public const string TEST_CONFIG_COL_PREDEFINED = "ColPredefined";

        #endregion


        #region File ExtensionNames

        public const string LICENSE_AGREEMENT_RTF_FILE_NAME = "License.rtf";
        public const string FILE_WITHOUT_DOT_REG_EXPRN = "";
        public const string FILE_REG_EXPRN = "";

        /// <summary>
        /// Extensions are stored without the dot; a file name is built as name + "." + extension.
        /// </summary>
        public const string OLM_FILE_EXT = "iolm";           
        public const string BELLCORE_FILE_EXT = "sor";
        public const string OLM_REPORT_EXT = "mht";

        #endregion


        #region Powermeter Parameters

        public const string MINIMUM_POWER = "Minimum Power";
        public const string MAXIMUM_POWER = "Maximum Power";
        /// <summary>
        /// Any power-meter limit entered must lie between these two bounds. The defaults below,
        /// about 3.16E-08 and 0.0316, both fall inside this range.
        /// </summary>
        public const double MINIMUM_THRESHOLD = 1.0023052380779025E-13;
        public const double MAXIMUM_THRESHOLD = 1;

        /// <summary>
        /// The default maximum is one million times the default minimum.
        /// </summary>
        public const double PM_DEFAULT_MIN_VALUE = 3.16227766016838E-08;
        public const double PM_DEFAULT_MAX_VALUE = 0.03162277660168379;

        public const string POWERMETER_WAVELENGTH = "POWERMETER_WAVELENGTH";
        public const string POWERMETER_THRESHOLD = "POWERMETER_THRESHOLD";
        public const string POWER_METER_MIN = "POWER_METER_MIN";
        public const string POWER_METER_MAX = "POWER_METER_MAX";
        /// <summary>
        /// NaN never compares equal to anything, itself included, so code that tests for this
        /// warning value has to use double.IsNaN and not ==.
        /// </summary>
        public const double PM_WARNING = double.NaN;

        /// <summary>
        /// By default, both the minimum-power limit and the maximum-power limit are applied.
        /// </summary>
        public const bool PM_DEFAULT_MIN_POWER_APPLY = true;
        public const bool PM_DEFAULT_MAX_POWER_APPLY = true;
        #endregion

        #region AutoDiagnostics Parameters
        
        public const string AUTODIAGNOSTICS = "Auto_Diagnostics";

        #endregion

        #region Report Constants

        public const string SPACE = " ";
        /// <summary>
        /// The line break is fixed at carriage return plus line feed, whatever the platform's
        /// Environment.NewLine is.
        /// </summary>
        public const string NEWLINE = "\r\n";

        #endregion

        #region Measure Information

        /// <summary>
        /// FILENAME; ACQ_DATE; ACQ_TIME; ACQ_STATUS; MODULE_MODEL; MODULE_SRNO
        /// </summary>
        public const string MEASURE_INFO_FILE_NAME = "FILENAME";
        /// <summary>
        /// Keys for the measurement-information fields, read as pairs of key and value.
        /// </summary>
        public const string MEASURE_INFO_ACQ_DATE = "ACQ_DATE";
        public const string MEASURE_INFO_ACQ_TIME = "ACQ_TIME";
        public const string MEASURE_INFO_ACQ_STATUS = "ACQ_STATUS";
        public const string MEASURE_INFO_MODULE_MODEL = "MODULE_MODEL";
        public const string MEASURE_INFO_MODULE_SERIAL_NO = "MODULE_SRNO";
        public const string MEASURE_INFO_MODULE_CALIBRATION_DATE = "MODULE_CALIBRATION_DATE";

        #endregion

        #region XML Reading

        public const string TABLE_COLUMN_KEY = "Key";
		
		public const string OLMFolder = "iOLM";
        /// <summary>
        /// A verbatim string, so the single backslash is the path separator between the two folder
        /// names.
        /// </summary>
        public const string OLMFolderConfiguration = @"iOLM\Configuration";

        /// <summary>
        /// RegExp for validations and to trim special characters
        /// </summary>
        public const string REGEXP = @"^(a-z|A-Z|0-9)*[^|*?://""<>]*$";

        /// <summary>
        /// At most five identifiers are allowed; three of them are shown by default.
        /// </summary>
        public const int IDENTIFIERS_COUNT = 5;
        public const int DEFAULT_IDENTIFIERS_COUNT = 3;

        /// <summary>
        /// Ends in a backslash, so a file name can be appended to it directly.
        /// </summary>
        public const string OLMTestParamtersFolder = @"DORLEREX\iOLM\";

        #endregion

        #region Free Trial Constants

        public const string ENABLE_EXPORT_SOR = "Enable File Functionality";

        #endregion

        #region Incomplete Data Constants

        public const string ENABLE_OTDR_GRAPHIC = "Enable Otdr Graphic";
        public const string SYMBOL_USER_ADDED_EVENT = "*";
        /// <summary>
        /// The two error-type keys tell a trace with insufficient OTDR data apart from an
        /// acquisition that did not complete.
        /// </summary>
        public const string ERRORTYPE_INSUFFICIENT_OTDR_DATA = "InsufficientData";
        public const string ERRORTYPE_INCOMPLETE_ACQUISITION = "InCompleteAcquisition";

        #endregion
    }
}
