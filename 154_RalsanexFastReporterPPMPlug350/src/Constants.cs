/*
 * Gathers the plugin's shared literal values in one place: report table and column keys, file
 * extensions, wildcard patterns and file-dialog filter strings, verdict and unit labels, numeric
 * format strings, wavelength groupings, and power and loss limits with their defaults. Nearly
 * every member is a compile-time const, so its value is copied into each place that uses it when
 * the assembly is built, and a change here takes effect everywhere on the next rebuild. The only
 * runtime state is the static lists and arrays, which every reader shares. No call order matters,
 * since consts and static initializers need no setup calls.
 */
using System.Collections.Generic;
namespace Ralsanex.FastReporter.PPMPlug350
{
    /// <summary>
    /// Having no access modifier, the class is internal to its assembly. It is not declared static,
    /// so it can still be instantiated even though every member is a const or a static field.
    /// </summary>
    class Constants
    {
        #region Constants

        /// <summary>
        /// These are control names rather than display text. A lookup by name only finds an item
        /// whose Name property is exactly this string, including the m_ prefix and the separator's
        /// numeric suffix.
        /// </summary>
        public const string FILE_TOOLSTRIP_MENU_ITEM = "m_fileToolStripMenuItem";
        public const string NEW_TOOLSTRIP_MENU_ITEM = "newToolStripMenuItem";
        public const string TOOLBAR_SEPERATOR_VIEW_MENUITEM = "toolStripSeparator11";
        
        /// <summary>
        /// Holds only the parenthesised pattern and the pattern after the pipe, with no description
        /// in front. Prefixing CONFIGIGURATIONFILES gives "Configuration
        /// Files(*.iolmcfg)|*.iolmcfg", the description|pattern pair that a file dialog filter
        /// expects.
        /// </summary>
        public const string OLM_CONFIGURATIONFILE = "(*.iolmcfg)|*.iolmcfg";
        public const string OLM_CONFIGURATIONFILE_EXTENSION = ".iolmcfg";
       public const string CONFIGIGURATIONFILES = "Configuration Files";

        /// <summary>
        /// These are wildcard patterns, not numeric indexes. Unlike the extension constants they
        /// carry a leading asterisk, so the two forms are not interchangeable: a search pattern
        /// needs the asterisk and an extension comparison does not.
        /// </summary>
        public const string FILTER_INDEX_OLM = "*.iolm";
        public const string FILTER_INDEX_OLM_CONFIG = "*.iolmcfg";
        public const string FILTER_INDEX_OLMBDR = "*.iolmbdr";

        public const string PX1_MEASUREMENT_TYPE = "PX1";
        public const string PPM1_MEASUREMENT_TYPE = "PPM";
        /// <summary>
        /// The wildcard comes before the direction suffix, so "*.A_B" matches any name ending in
        /// ".A_B". The arrow forms in PPM_A_B_DIRECTION and PPM_B_A_DIRECTION are different text
        /// and would not match these patterns.
        /// </summary>
        public const string PPMA_B = "*.A_B";
        public const string PPMB_A = "*.B_A";
        public const string PPMBDR_MEASUREMENT_TYPE = "PPMBDR";

        public const string SEMI_COLAN = ";";
        
        public const string PPM_A_B_DIRECTION = "A->B";
        public const string PPM_B_A_DIRECTION = "B->A";
        public const string DIRECTION = "Direction";
        public const string MEASUREMENT_MATCHEDID = "MeasurementMatchedId";
        public const string MATCHED_MEASUREMENT = "MatchedMeasurements";

        public const string MATCHED_ID = "matchid";

        public const string OLM_PPM_REPORT = "OLM+PPM Report";
        public const string OLM_ID = "OLMID";
        public const string PPM_DATASET = "PPMDataSet";
        public const string OLTS = "OLTS";
        public const string OPM = "OPM";

        public const string PPM = "PPM";
        public const string LOW = "Low";
        public const string HIGH = "High";

        public const string PPM_FILE_EXTENSION = ".ppm";
        public const string PPM_FILTER_INDEX = "*.ppm";

        public const string FIP = "FIP";
        public const string FIP_FILE_EXTENSION = ".cmax2";
        public const string FIP_FILTER_INDEX = "*.cmax2";

        public const string OPM_FILE_EXTENSION = ".opm";
        public const string OPM_FILTER_INDEX = "*.opm";

        public const string OLTS_FILE_EXTENSION = ".oltsx";

        public const string OLTS_EXTENSION = ".olts";
        public const string OLTS_FILTER_INDEX = "*.oltsx";

        public const string PIPE_SEPARATOR = "|";

         
       
        public const string TEST_SETTINGS = "Test Settings";
        public const string MAXIMUM_POWER = "Maximum Power";
        public const string MINIMUM_POWER = "Minimum Power";
        public const string POWER_UNIT = "dBm";
        
        /// <summary>
        /// PASS, WARNING and FAIL hold the same text as PASS_ATTRIBUTE, WARNING_ATTRIBUTE and
        /// FAIL_ATTRIBUTE, so an exact comparison treats either constant alike. NOT_APPLICABLE is
        /// the short form "NA".
        /// </summary>
        public const string FAIL = "Fail";
        public const string PASS = "Pass";
        public const string WARNING = "Warning";
        public const string UNDETERMINED = "Undetermined";
        public const string NOT_APPLICABLE = "NA";
       
        public const string MEASUREMENT_ID = "MeasurementID";
        public const string MEASUREMENT_TYPE = "MeasurementType";
        public const string FULLFILENAME = "FullFileName";

        /// <summary>
        /// A digit count of 2. Passed to ToString as "F" + 2, it produces the same formatting as
        /// DOUBLE_FORMAT_FOR_SIGNIFICANTDIGITTWO.
        /// </summary>
        public const int CORRECTIONFACTOR_SIGNIFICANTDIGIT = 2;
        
        public const string UNIT_MODEL = "UnitModel";
        /// <summary>
        /// Holds "UnitSerialNo." with a trailing period, whereas OLM_REPORT_UNIT_SERIAL_NO is
        /// "UnitSerialNo" without it, so the two keys never match. UNIT_MODEL and
        /// OLM_REPORT_UNIT_MODEL, by contrast, are equal.
        /// </summary>
        public const string UNIT_SERIAL_NUMBER = "UnitSerialNo.";

        public const string NM = "nm";

        public const string PPM_TABLE = "PPMTablePage";
        public const string OPM_TABLE = "OPMTablePage";
        
        public const string WAVELENGTH = "Wavelength";
        public const string POWER = "Power";
        public const string RELATIVEPOWER = "RelativePower";
        public const string DB = "dB";
        public const string DBM = "dBm";
        public const string WATT = "W";
        public const string DT_SING_LOSS_AB = "lossab";
        /// <summary>
        /// readonly only fixes which List each field points to. The contents stay mutable, so an
        /// Add or Remove anywhere changes what every reader sees for the rest of the process. The
        /// string lists here and the double lists below hold the same numbers in two types: 1310,
        /// then 1490 and 1577, then 1550.
        /// </summary>
        public static readonly List<string> Upstream = new List<string> { "1310" };
        public static readonly List<string> Downstream = new List<string> { "1490", "1577" };
        public static readonly List<string> Video = new List<string> { "1550" };

        public static readonly List<double> UpstreamWavelength = new List<double> { 1310 };
        public static readonly List<double> VideoWavelength = new List<double> { 1550 };
        public static readonly List<double> DownstreamWavelength = new List<double> { 1490, 1577 };


        /// <summary>
        /// Entries carry an " nm" suffix, so comparing them with the bare numbers in Upstream or
        /// UpstreamWavelength needs the suffix stripped or appended first. 1550 nm and 1610 nm
        /// appear in both lists.
        /// </summary>
        public static readonly List<string> DownstreamWavelengths = new List<string> { "1490 nm", "1550 nm", "1578 nm", "1600 nm", "1610 nm", "1625 nm" };
        public static readonly List<string> UpstreamWavelengths = new List<string> { "1270 nm", "1310 nm", "1534 nm", "1550 nm", "1610 nm" };

        /// <summary>
        /// Every value in each restricted group also appears in the matching list above with " nm"
        /// added. That leaves 1490 nm as the only downstream choice outside a group and 1310 nm as
        /// the only such upstream choice. Unlike the lists, these array fields are not readonly.
        /// </summary>
        public static int[] DownstreamRestrictedWavelengthGroup1 = new int[] { 1578, 1600, 1610, 1625 }; //Wavelengths cannot be selected at the same time
        public static int[] UpstreamRestrictedWavelengthGroup1 = new int[] { 1270, 1534, 1550, 1610 }; //Wavelengths cannot be selected at the same time
        
        public const string UPSTREAMCORRECTIONFACTOR = "Upstream Correction factor";
        public const string DOWNSTREAMCORRECTIONFACTOR = "Downstream Correction factor";
        public const string VIDEOCORRECTIONFACTOR = "Video Correction factor";
        public const string CORRECTIONFACTOR = "Correction factor";
        public const string VIDEO_PREDEFINED = "Video";
        public const string UPSTREAM_PREDEFINED = "Upstream";
        public const string DOWNSTREAM_PREDEFINED = "Downstream";

        public const string APPLY_ATTRIBUTE = "Apply";
        public const string PASS_ATTRIBUTE = "Pass";
        public const string WARNING_ATTRIBUTE = "Warning";
        public const string FAIL_ATTRIBUTE = "Fail";
        public const string THRESHOLD = "Threshold";

        public const string APPLY_CONFIG = "APPLYCONFIG";
       
        public const string POWERUNIT = "Power Unit";

        public const string THRESHOLD_FILE_EXTENSION = "*.thr";

        public const string FTTX = "FTTx";

        public const string OPMPPM = "OPMPPM";
        public const string PPMOPM = "PPMOPM";

        public const string FILE_TYPE_OPMPPM = "OPM, PPM";
        public const string FILE_TYPE_PPMOPM = "PPM, OPM";
        public const string FILE_TYPE_OLTSOPM = "OLTS, OPM";
        public const string FILE_TYPE_OLTSPPM = "OLTS, PPM";
        public const string FILE_TYPE_OLTSOPMPPM = "OLTS, OPM, PPM";
        public const string FILE_TYPE_OPM = "OPM";
        public const string FILE_TYPE_PPM = "PPM";

        /// <summary>
        /// These are aliases defined through other constants, so OPMFTTXLIST is "OPM" and
        /// PPMFTTXLIST below is "PPM". Editing OPM or PPM changes them too.
        /// </summary>
        public const string OPMFTTXLIST = OPM;
        public const string OLM = "iOLM";
        public const string OLMBDR_MEASUREMENT_TYPE = "iOLM BDR";
        public const string PPMFTTXLIST = PPM;

        public const string NONE = "None";
        public const string OLM_FILE_EXTN = ".iolm";
        public const string OLMBDR_FILE_EXTN = ".iolmbdr";

        /// <summary>
        /// The default fail limits, -45 and 15, equal DEFAULT_MINIMUM_POWER_THRESHOLD and
        /// DEFAULT_MAXIMUM_POWER_THRESHOLD further down. They are separate constants, though, so
        /// changing one pair does not move the other.
        /// </summary>
        public const double FAILMINIMUMPOWER = -45;
        public const bool DEFAULT_THRESHOLD_APPLY = true;
        public const double FAILMAXIMUMPOWER = 15;
        public const double WARNINGMINIMUMPOWER = -1;
        /// <summary>
        /// NaN compares unequal to every value, itself included, so a test such as x ==
        /// WARNINGMAXIMUMPOWER is always false. double.IsNaN is the way to detect this value.
        /// </summary>
        public const double WARNINGMAXIMUMPOWER = double.NaN;
        public const string MIMIMUMRELATIVEPOWER = "Minimum Relative Power";
        public const string OPM_FAIL_MIMIMUM_POWER = "OPM Fail Minimum Power";
        public const string OPM_FAIL_MAXIMUM_POWER = "OPM Fail Maximum Power";
        public const string OPM_WARNING_MIMIMUM_POWER = "OPM Warning Minimum Power";
        public const string UNKNOWN = "Unknown";
        public const string PPM_GENERALINFO_TABLE = "PPMGeneralInformation";

        public const string OPMGENERALINFOTABLE = "OPMGeneralInformation";
        public const string DUPLICATEMEASUREMENTS = "DuplicateMeasurements";
       
        public const string PPMRESULTSTABLE ="PPMResults";
        public const string OPMRESULTSTABLE = "OPMResults";
        public const string PPMTHRESHOLDSTABLE = "PPMThresholds";
        public const string OLMPPMTHRESHOLDSTABLE = "OLMPPMThresholds";
        public const string THREEDASHES = "---";
        /// <summary>
        /// These are standard .NET fixed-point specifiers that round to one, two or three digits
        /// after the decimal point. For example, (-12.3456).ToString("F2") yields "-12.35" and "F1"
        /// yields "-12.3", using the current culture's decimal separator.
        /// </summary>
        public const string DOUBLE_FORMAT_FOR_SIGNIFICANTDIGITONE = "F1";
        public const string DOUBLE_FORMAT_FOR_SIGNIFICANTDIGITTWO = "F2";
        public const string DOUBLE_FORMAT_FOR_SIGNIFICANTDIGITTHREE = "F3";
      
        public const string FAILMAXPOWER = "FailMaxPower";
        public const string FAILMINPOWER = "FailMinPower";
        public const string STRWARNINGMAXPOWER = "WarningMaxPower";
        public const string STRWARNINGMINPOWER = "WarningMinPower";
        public const string FAIL_MIN_REL_POWER = "FailMaxPower";
        public const string THRESHOLDNAME = "ThresholdName";
        public const string THRESHOLDTYPE = "ThresholdType";
        public const string MINIMUMPOWER = "MinimumPower";
        public const string FILE_STATUS = "FileStatus";
        public const string SPACE = " ";
        public const string OPENING_BRACKET = "(";
        public const string SEMI_COLON = ";";
        public const string SEMI_COLON_SPACE = "; ";
        public const string CLOSING_BRACKET = ")";
        /// <summary>
        /// These are the same pairs as FILE_TYPE_OPMPPM and FILE_TYPE_PPMOPM but without the space
        /// after the comma. An exact string comparison tells "OPM,PPM" and "OPM, PPM" apart.
        /// </summary>
        public const string OPMPPM_FOR_IDENTIFICATION = "OPM,PPM";
        public const string PPMOPM_FOR_IDENTIFICATION = "PPM,OPM";

       
        public const string TIME_FORMAT = "TIMEFORMAT";
        public const string SHOW_TIME_DIFFERENCE = "SHOWTIMEDIFFERENCE";
        public const string MEASUREMENT_WINDOW = "MEASUREMENTWINDOW";
        public const string IDENTIFICATION_WINDOW = "IDENTIFICATIONWINDOW";
        public const string FILE_WINDOW = "FILEWINDOW";
        public const string GMT = "GMT";
        public const string PLUS = "+";
        public const string UTC = "UTC";
        public const string DASH = "-";
        public const string CUSTOM = "Custom";

        public const string FILE_NAME = "File Name";

        public const int SELECTED_MEASUREMENTS_COUNT = 60;

        public const string IS_APPLY = "Is Apply";

        /// <summary>
        /// A digit count of 3. Passed to ToString as "F" + 3, it matches
        /// DOUBLE_FORMAT_FOR_SIGNIFICANTDIGITTHREE, so -45 is written as "-45.000".
        /// </summary>
        public const int THRESHOLD_SIGNIFICANTDIGIT = 3;
        public const string OPMPOWERFIELD = "opm power field";
        public const string OPMRELATIVEFIELD = "opm relative field";
        public const string OPMREFERENCEFIELD = "opm reference field";
        public const string FTTX_FOR_IDENTIFICATIONTITLE = " (FTTx)";
        public const string COMMA_SPACE = ", ";

        public const string PPMSUMMARYTABPAGE = "PPM Summary Tab Page";
        public const string PPMTABLETABPAGE = "PPM Result Table Tab Page";
        public const string OPMTABLETABPAGE = "OPM Result Table Tab Page";

        /// <summary>
        /// Built at compile time from OPM, COMMA_SPACE and PPM, so it reads "OPM, PPM", the same
        /// text as FILE_TYPE_OPMPPM.
        /// </summary>
        public const string SUMMARYTABPAGEOPMPPMTITLE = OPM + COMMA_SPACE + PPM;
        public const string REFERENCE = "Reference";
        public const string MINIMUM_RELATIVE_POWER = "MinimumRelativePower";
        public const string POWER_STATUS = "PowerStatus";

        public const string POWER_VERDICT = "Power_Verdict";
        
        public const string MIN_POWER_STATUS = "MinPowerStatus";
        public const string MAX_POWER_STATUS = "MaxPowerStatus";
        public const string RELATIVE_POWER_STATUS = "RelativePowerStatus";

        public const string MPO_FLAG = "MPO_Flag";
        public const string CABLE_FLAG = "C";
        public const string FIBER_FLAG = "F";
        public const string EXPAND = "Expand";
        public const string SORT_ORDER = "SortOrder";
        public const string CUSTOM_FROM_FILE = "Custom from file";

        public const string FTTX_SUMMARY_INFO_TABLE = "FTTxSummaryInfo";

        public const string CURRENT_CORRECTION_FACTOR = "CurrentCorrectionFactor";
        public const string ORIGINAL_CORRECTION_FACTOR = "OriginalCorrectionFactor";

        public const string TAHOMA = "Tahoma";
        
        public const string GENERAL_INFO_TEST_DATE = "GeneralInfoTestDate";

        public const string SUMMARY_TABPAGE_NAME = "Summary";
        public const string THRESHOLD_TABPAGE_NAME = "Thresholds";

        /// <summary>
        /// The IDs are aliased: the PPM summary page shares 1 with the OLM+PPM threshold page, and
        /// the PPM result page shares 3 with the OPM result page. Only 1, 2 and 3 exist, and a
        /// switch cannot give aliased IDs separate case labels because C# rejects duplicate
        /// constant case values.
        /// </summary>
        public const int TAB_PAGE_ID_OLMPPMTHRESHOLD = 1;
        public const int TAB_PAGE_ID_PPMSUMMARY = TAB_PAGE_ID_OLMPPMTHRESHOLD;
        public const int TAB_PAGE_ID_OPMRESULT = 3;
        public const int TAB_PAGE_ID_PPMRESULT = TAB_PAGE_ID_OPMRESULT;
        public const int TAB_PAGE_ID_PPMTHRESHOLD = 2;

        public const string OLM_GENERAL_INFORMATION = "OLMGeneralInformation";
        /// <summary>
        /// Holds the same text, "FullFileName", as FULLFILENAME, so either constant names the same
        /// key.
        /// </summary>
        public const string OLM_REPORT_FULL_FILENAME = "FullFileName";
        public const string OLM_REPORT_OPMPPMRESULTS_TABLE = "OLMOPMPPMResults";
        public const string OLM_REPORT_OPMPPMTHRESHOLDS_TABLE = "OPMPPMThresholds";

        public const string OLM_REPORT_MAXIMUM_POWER = "Maximum power";
        public const string OLM_REPORT_MINIMUM_POWER = "Minimum power";
        

        public const string OLM_REPORT_CAPTION = "Caption";

        public const string OLM_REPORT_CUSTOMIDENTIFICATION_TABLE = "CustomIdentification";
        public const string OLM_REPORT_IDENTIFIER = "Identifier";
        public const string OLM_REPORT_IDENTIFIER_NAME = "Name";
        public const string OLM_REPORT_IDENTIFIER_VALUE = "Value";

        public const string OLM_REPORT_THRESHOLDID = "ThresholdID";

        public const string OLM_REPORT_WAVELENGTH_1 = "Wavelength1";
        public const string OLM_REPORT_WAVELENGTH_2 = "Wavelength2";
        /// <summary>
        /// Concatenated at compile time to "Wavelength1Value" and "Wavelength2Value", so renaming
        /// the base wavelength keys renames these as well.
        /// </summary>
        public const string OLM_REPORT_WAVELENGTH1_VALUE = OLM_REPORT_WAVELENGTH_1 + "Value";
        public const string OLM_REPORT_WAVELENGTH2_VALUE = OLM_REPORT_WAVELENGTH_2 + "Value";

        public const string OLM_REPORT_TEST_DATE = "TestDate";
        public const string OLM_REPORT_COMMENTS = "Comments";
        public const string OLM_REPORT_FILENAME = "FileName";
        public const string OLM_REPORT_TESTTIME = "TestTime";
        public const string OLM_REPORT_JOB_ID = "JobID";
        public const string OLM_REPORT_COMPANY = "Company";
        public const string OLM_REPORT_CUSTOMER = "Customer";
        public const string OLM_REPORT_OPERATOR = "Operator";
        public const string OLM_REPORT_UNIT_MODEL = "UnitModel";
        public const string OLM_REPORT_UNIT_SERIAL_NO = "UnitSerialNo";

        public const string OLM_REPORT_CUSTOMIDENTIFIER_CONFIGURATION = "CustomIdentifiersConfiguration";

        public const string OLM_REPORT_CUSTOM_IDENTIFIER_NAME = "IdentifierName";
        public const string OLM_REPORT_CUSTOM_IDENTIFIER_VALUE = "IdentifierValue";
        public const string OLM_REPORT_CUSTOM_IDENTIFIER_AUTOINCREMENT = "IdentifierAutoIncrement";
        public const string OLM_REPORT_CUSTOM_IDENTIFIER_START = "IdentifierIncrementStart";
        public const string OLM_REPORT_CUSTOM_IDENTIFIER_STOP = "IdentifierIncrementStop";
        public const string OLM_REPORT_CUSTOM_IDENTIFIER_STEP = "IdentifierIncrementStep";
        /// <summary>
        /// The C# escape "\\" is a single backslash character, so this string has length one.
        /// </summary>
        public const string DOUBLE_SLASH = "\\";
        
        /// <summary>
        /// These two carry fixed descriptions and are complete filters as they stand.
        /// OLM_FILE_SAVE_AS_FILTER below has a {0} placeholder and must go through string.Format
        /// first.
        /// </summary>
        public const string OLM_FILE_SAVEAS_FILTER = "iOLM File(*.iolm)|*.iolm";
        public const string OLMBDR_FILE_SAVEAS_FILTER = "iOLM File(*.iolmbdr)|*.iolmbdr";
       
        public const string APPLY_CONFIGURATION_CONTEXT_MENU = "Apply configuration";
        
        public const string UPDATE_FROM_CONFIGURATION = "ConfigData";

      

        public const string GLOBAL_PASSFAIL_FLAG = "GlobalPassFailStatus";
        public const string GLOBAL_PASS_FAIL_STATUS = "GlobalPassFailStatusIcon";
        public const string OPMOLM = "opmolm";
        public const string PPMOLM = "ppmolm";
        public const string NAME = "Name";
        public const string VALUE = "Value";
        public const string OLMMENUITEM = "olmUnderTools";
        public const int POWER_METER_SUPPORTED_COUNT = 1000;
        public const int POWER_METER_SUPPORTED_COUNT_64_BIT = 2000;



        /// <summary>
        /// These are composite format strings: string.Format(PPM_FILE_SAVEAS_FILTER, "PPM File")
        /// gives "PPM File(*.ppm)|*.ppm". Used unformatted, the literal {0} would remain in the
        /// text.
        /// </summary>
        public const string PPM_FILE_SAVEAS_FILTER = "{0}(*.ppm)|*.ppm";

        public const string OLTS_FILE_SAVEAS_FILTER = "{0}(*.oltsx)|*.oltsx";

        public const string OLM_FILE_SAVE_AS_FILTER = "{0}(*.iolm)|*.iolm";

        public const int RIBBON_INDEX = 7;
        
        /// <summary>
        /// string.Format(THRESHOLD_STRING_FORMAT, -45, "dBm") gives "-45 dBm". THRESHOLD_FORMAT
        /// needs three arguments, and supplying fewer than its placeholders require throws
        /// FormatException.
        /// </summary>
        public const string THRESHOLD_STRING_FORMAT = "{0} {1}";
        public const string THRESHOLD_FORMAT = "{0} {1} {2}";
        public const string THREE_DOT = "...";

        public const string PPM_350D_EXTENSION = ".ppmc";

       
       /// <summary>
       /// Power runs from -89 to 40 with a default of -45 to 15, and loss runs from 0 to 50 with a
       /// default of 0 to 5, so each default pair lies inside its bounds.
       /// DEFAULT_MAXIMUM_VALUE_POWER is 10, not 15, so it differs from the default maximum
       /// threshold.
       /// </summary>
       public const double MINIMUM_POWER_THRESHOLD = -89;
       public const double MINIMUM_LOSS_THRESHOLD = 0;
       public const double MAXIMUM_POWER_THRESHOLD = 40;
       public const double MAXIMUM_LOSS_THRESHOLD = 50;
       public const double DEFAULT_MINIMUM_POWER_THRESHOLD = -45;
       public const double DEFAULT_MINIMUM_LOSS_THRESHOLD = 0;
       public const double DEFAULT_MAXIMUM_POWER_THRESHOLD = 15;
       public const double DEFAULT_MAXIMUM_LOSS_THRESHOLD = 5;
       public const double DEFAULT_MAXIMUM_VALUE_POWER = 10;
       public const double DEFAULT_MINIMUM_VALUE_POWER = -45;
       /// <summary>
       /// PX1 spans -60 to 30, which is narrower than the -89 to 40 power bounds above.
       /// </summary>
       public const double PX1_POWER_MIN_VALUE = -60;
       public const double PX1_POWER_MAX_VALUE = 30;

        /// <summary>
        /// PPM1 has the same -60 to 30 span as PX1 but is held in separate constants.
        /// </summary>
        public const double PPM1_POWER_MIN_VALUE =-60;
        public const double PPM1_POWER_MAX_VALUE = 30;

        public const string NETWORK_STANDARD_GPON = "G-PON";
        public const string NETWORK_STANDARD_EPON = "E-PON";
        public const string NETWORK_STANDARD_BPON = "B-PON";
        public const string NETWORK_STANDARD_XGS_PON = "XGS-PON";
        public const string NETWORK_STANDARD_10_G_EPON = "10G-EPON";
        public const string NETWORK_STANDARD_RF_VIDEO = "RFvideo";
        public const string NETWORK_STANDARD_RFOG = "RFoG";

       
        /// <summary>
        /// These are default minimum and maximum pairs per network standard. G-PON, E-PON and B-PON
        /// share -28 to -1, XGS-PON and 10G-EPON share -28 to -9, and each minimum is below its
        /// maximum.
        /// </summary>
        public const double NETWORK_STANDARD_GPON_DEFAULT_MIN = -28;
        public const double NETWORK_STANDARD_GPON_DEFAULT_MAX = -1;

        public const double NETWORK_STANDARD_EPON_DEFAULT_MIN = -28;
        public const double NETWORK_STANDARD_EPON_DEFAULT_MAX = -1;

        public const double NETWORK_STANDARD_BPON_DEFAULT_MIN = -28;
        public const double NETWORK_STANDARD_BPON_DEFAULT_MAX = -1;

        public const double NETWORK_STANDARD_XGS_PON_DEFAULT_MIN = -28;
        public const double NETWORK_STANDARD_XGS_PON_DEFAULT_MAX = -9;

        public const double NETWORK_STANDARD_10_G_EPON_DEFAULT_MIN = -28;
        public const double NETWORK_STANDARD_10_G_EPON_DEFAULT_MAX = -9;

        /// <summary>
        /// RF video and RFoG share -18.3 to 13.8. These fractional values are not exact in binary
        /// double, so an equality check against a computed value can miss by a tiny amount.
        /// </summary>
        public const double NETWORK_STANDARD_RF_VIDEO_DEFAULT_MIN = -18.3;
        public const double NETWORK_STANDARD_RF_VIDEO_DEFAULT_MAX = 13.8;

        public const double NETWORK_STANDARD_RFOG_DEFAULT_MIN = -18.3;
        public const double NETWORK_STANDARD_RFOG_DEFAULT_MAX = 13.8;
       
       /// <summary>
       /// The wavelength-suffixed keys "Upstream_1310", "Downstream_1490" and "Video_1550" embed
       /// the single entries of Upstream and Video and the first entry of Downstream.
       /// </summary>
       public const string DOWNSTREM_POWER = "DownstreamPower";
       public const string UPSTREM_POWER = "UpstreamPower";
       public const string DOWNSTREM_LOSS = "DownstreamLoss";
       public const string UPSTREAM_1310 = "Upstream_1310";
       public const string DOWNSTREAM_1490 = "Downstream_1490";
       public const string VIDEO_1550 = "Video_1550";
       /// <summary>
       /// Because these are consts, they are substituted as the literals 0, 3 and 2 at each use.
       /// </summary>
       public const int ZERO = 0;
       public const int THREE = 3;
       public const int TWO = 2;
       
        #endregion Constants
    }
}
