/*
 * Collects the key names, display fragments, unit labels and numeric limits shared by the OTDR and
 * iOLM reporting code, so the conversion and element helpers build the same text from one place.
 * Every member is a compile-time constant except the two wavelength fields, which are static and
 * set once when the class is first used. C# copies a const value into each assembly that uses it,
 * so a changed value only reaches other assemblies once they are rebuilt.
 */
namespace Ralsanex.FastReporter.OtdrOlm
{
    public static class OtdrOlmConstants
    {
        public const string LINK_LENGTH = "LinkLength";

        /// <summary>
        /// Composite format with two placeholders: string.Format(LINKDATA, "12.3", "km") yields
        /// "12.3 (km)".
        /// </summary>
        public const string LINKDATA = "{0} ({1})";

        public const string LINK_LOSS = "LinkLoss";

        public const string LINK_ORL = "LinkORL";

        public const string SP_VERSION = "SPVersion";

        public const string VERSION = "Version";

        public const string OLM_THRESHOLD_TABPAGE = "OLM ThresholdTabPage";

        public const string OLM_RESULT_TABPAGE = "OlmResultTable";

        /// <summary>
        /// Labels for fiber core sizes; the text carries a non-ASCII micro sign, so the file
        /// encoding must keep it intact for these strings to match.
        /// </summary>
        public const string OTDR_SINGLEMODE_9_ΜM = "9 µm";

        public const string OTDR_MULTIMODE_50_ΜM = "50 µm";

        public const string OTDR_MULTIMODE_62_5_ΜM = "62.5 µm";

        /// <summary>
        /// Digit counts are typed ushort, the same type the conversion helper returns for digit
        /// counts, so the two compare without casts.
        /// </summary>
        public const ushort TWO_SIGNIFICANT_DIGIT = 2;

        public const ushort THREE_SIGNIFICANT_DIGIT = 3;

        public const string SPAN_CHANGE = "SpanChange";

        public const int TEN_LACS = 1000000;

        /// <summary>
        /// Launch and receive fiber lengths both default to zero; LAUNCH_VALUE and RECEIVE_VALUE
        /// are separate figures, not these defaults.
        /// </summary>
        public const double LAUNCH_FIBER_LENGTH_DEFAULTVAL = 0;

        public const double RECEIVE_FIBER_LENGTH_DEFAULTVAL = 0;

        public const double LAUNCH_VALUE = 5;

        public const double RECEIVE_VALUE = 500;

        public const double MIN_VALUE_RECEIVE_FIBER = 0;

        public const string LAUNCH_FIBER_LENGTH = "LaunchFiberLength";

        public const string RECEIVE_FIBER_LENGTH = "ReceiveFiberLength";

        public const string THRESHOLD = "threshold";

        public const string OTDR_MEASUREMENT_TYPE = "OTDR";

        public const string OTDRX_TELEMETRY_TYPE = "OTDRx";

        public const string SEMI_COLAN = ";";

        public const string OLMBDR_MEASUREMENT_TYPE = "iOLM BDR";

        public const string KILOMETER = "km";

        public const string METERS = "m";

        public const string MILES = "mi";

        public const string FEET = "ft";

        public const string KILOFEET = "kft";

        public const double WAVELENGTH_FIXED_VALUE_MM_850 = 850.0;

        public const double WAVELENGTH_FIXED_VALUE_MM_1550 = 1550.0;

        /// <summary>
        /// IOR1550 is a key string; the numeric IOR bounds follow.
        /// </summary>
        public const string IOR1550 = "IOR1550";

        /// <summary>
        /// The IOR default sits at its minimum, 1.0, inside the 1.0 to 2.0 span, and
        /// SIGNIFICANT_DIGIT_FOR_IOR keeps six digits.
        /// </summary>
        public const double IOR_MINVALUE = 1.0;

        public const double IOR_MAXVALUE = 2.0;

        public const double IOR_DEFAULT_VALUE = 1.0;

        public const int SIGNIFICANT_DIGIT_FOR_IOR = 6;

        public const ushort ONE_SIGNIFICANT_DIGIT = 1;

        public const string BACKSCATTER1550 = "Backscatter1550";

        /// <summary>
        /// The backscatter span is exactly 20 wide, from -91.87 to -71.87; the default of -91 lies
        /// 0.87 above the minimum, so it falls inside the span.
        /// </summary>
        public const double BACKSCATTER_MINVALUE = -91.87;

        public const double BACKSCATTER_MAXVALUE = -71.87;

        public const double BACKSCATTER_DEFAULTVAL = -91;

        public const int SIGNIFICANT_DIGIT_FOR_BACK_SCATTER = 2;

        /// <summary>
        /// Macrobend threshold limits run from 0.0 to 20.0, with a default of 0.5 near the low end.
        /// </summary>
        public const double MACROBEND_DETECTION_THRESHOLD_MINIMUM_VALUE = 0.0;

        public const double MACROBEND_DETECTION_THRESHOLD_MAXIMUM_VALUE = 20.0;

        public const double MACROBEND_DETECTION_THRESHOLD_DEFAULT_VALUE = 0.5;

        public const string MACROBEND_DETECTION_THRESHOLD = "MacrobendDetectionThreshold";

        public const string DISTANCE_UNIT = "DISTANCEUNIT";

        public const string RESULTS = "Results";

        public const string OLM_COMPLETION_STATUS = "Acquisition status";

        public const string ANALYSIS_VERSION = "AnalysisVersion";

        public const string PROPAGATION_DELAY = "PropagationDelay";

        public const string SPLICE_LOSS = "Splice Loss";

        public const string CONNECTOR_LOSS = "Connector Loss";

        public const string CONNECTOR_REFLECTANCE = "Connector Reflectance";

        public const string SECTION = "Section";

        public const string OTDR_WAVELENGTH_AND_FIBER_CODE = "WavelengthAndFiberCode";

        /// <summary>
        /// Unlike SEMI_COLAN, this separator carries a trailing space, so joined text reads "a; b".
        /// </summary>
        public const string SEMI_COLON_AND_SPACE = "; ";

        public const string OTDR_SUMMARY_TAB_PAGE = "Otdr SummaryTabPage";

        public const string IS_SECTION_COLUMN = "IsSection";

        public const string MEASUREMENT_ID = "MeasurementID";

        public const string EVENT_ID = "EventID";

        public const string NODE_INDEX = "NodeIndex";

        public const string ELEMENTLISTINDEX_COLUMN_NAME = "ElementIndex";

        public const string GROUP_ID = "GroupID";

        public const string INDEX_IN_GROUP = "IndexGroupID";

        public const string DIRECTION = "Direction";

        public const string ELEMENT_NUMBER_COLUMN = "ElementNumber";

        public const string HIDDEN_ELEMENT_NUMBER_COLUMN = "HiddenElementNumber";

        public const string IS_GROUP_ELEMENT_COLUMN = "IsGroupElement";

        public const string IS_SUB_ELEMENT_COLUMN = "IsSubElement";

        public const string IS_LINK_START_ELEMENT_COLUMN = "IsLinkStartElement";

        public const string IS_LINK_END_ELEMENT_COLUMN = "IsLinkEndElement";

        public const string ELEMENT_STATUS_COLUMN = "ElementStatus";

        public const string ELEMENT_LOCATION = "ElementLocation";

        public const string IS_DIAGNOSED_COLUMN = "IsDiagnosed";

        public const string FIRST_NODE_NUMBER_IN_GROUP_COLUMN = "FirstNodeNumberInGroup";

        public const string MEASUREMENT_OBJECT = "Measurement_Object";

        public const string IDENTIFIERS = "Identifiers";

        public const string STATUS = "Status";

        public const string MEASUREMENT_DIAGNOSTICS_COLUMN = "MeasurementDiagnostics";

        public const string IS_REFERENCE_MEASUREMENT_COLUMN = "IsReferanceMeasurement";

        public const string OLM_MEASUREMENT_TYPE = "iOLM";

        public const string SPACE = " ";

        public const string TYPE = "Type";

        public const string POSITION = "position";

        public const string IELEMENT_COLUMN_NAME = "IElement";

        public const string ELEMENT_ADDED_COLUMN_NAME = "ElementAdded";

        public const string ELEMENT_CHANGED_COLUMN_NAME = "ElementChanged";

        public const string ELEMENT_TYPE_FOR_CABLE_VIEW = "ElementTypeForCableView";

        public const string DIAGNOSTICS = "Diagnostics";

        public const string BIDIRECTIONAL_LOSS_TYPE = "BidirectionalLossType";

        public const string SECTION_NUMBER_COLUMN = "SectionNumber";

        public const string LOSS_COLUMN_NAME = "Loss";

        public const string LOSS_UNIT = "dB";

        public const string REFFLECTANCE_COLUMN_NAME = "Reflectance";

        public const string LOSS_STATUS_COLUMN_NAME = "Loss_Status";

        public const string REFFLECTANCE_STATUS_COLUMN_NAME = "Reflectance_Status";

        public const string BIDIR_LOSS_STATUS_COLUMN_NAME = "Bidir_Loss_Status";

        public const string WAVELENGTH = "Wavelength";

        public const string SECTION_ID = "SectionID";

        public const string ATTENUATION_COLUMN_NAME = "Attenuation";

        public const string ATTENUATION_STATUS = "Attenuation_Status";

        /// <summary>
        /// Prefixes that GetSplitterRatio joins to the ratio: 8 gives "1:8", or "2:8" for a
        /// two-by-N splitter, and a ratio of 0 gives "1:?".
        /// </summary>
        public const string SPLITTER_LOSS_RATIO = "1:";

        public const string SPLITTER_LOSS_RATIO_2_N = "2:";

        public const string SPLITTER_LOSS = "Splitter Loss";

        public const string OLM = "iOLM";

        public const string ELEMENT_TYPE_UNBALANCED_SPLITTER = "Unbal. Spl.";

        public const string ELEMENT_TYPE_UNBALANCED_SPLITTER_PORT = "(port)";

        public const string NEWLINE = "\n";

        public const string GROUP = "Group";

        public const string CONNECTOR = "Connector";

        public const string SPLICE = "Splice";

        public const string SPLITTER = "Splitter";

        public const string OUT_OF_RANGE = "Out of range";

        public const string MACROBEND = "Macrobend";

        public const string FAULT = "Fault";

        public const string SWITCH = "Switch";

        public const string COUPLER = "Coupler";

        /// <summary>
        /// Suffixes that GetElementType appends from the span bits: both directions give " (A B)",
        /// only A to B gives " (A)", only B to A gives " (B)". Each begins with a space so it stays
        /// apart from the type text.
        /// </summary>
        public const string OLM_REPORT_LINK_ELEMENT_A = " (A)";

        public const string OLM_REPORT_LINK_ELEMENT_B = " (B)";

        public const string OLM_REPORT_LINK_ELEMENT_AB = " (A B)";

        public const string IS_CONTAINS_STATISTICS_COLUMN = "IsContainsStatistics";

        public const string IS_BDR_MEASUREMENT = "IsBdrMeasurement";

        public const string OPENING_BRACKET = "(";

        public const string CLOSING_BRACKET = ")";

        public const string COLON = ":";

        public const string PIPE_SEPARATOR = "|";

        public const string ATRATE = "@";

        public const string FORWARD_SLASH = "\\"; 

        public const string TITLE_COLUMN = "Title";

        public const string SECTION_COLUMN = "Section";

        public const string ELEMENT_COLUMN = "Element";

        public const string ATTENUATION_UNIT = "dB/km";

        public const string UNDERSCORE = "_";

        public const string THREEDASHES = "---";

        #region OTDR Summary

        /// <summary>
        /// A->B
        /// </summary>
        public const string A_B = "AB";

        /// <summary>
        /// B->A
        /// </summary>
        public const string B_A = "BA";

        public const char ZERO = '0';

        public const string SEPARATOR = ".";

        public const ushort FOUR_SIGNIFICANT_DIGIT = 4;

        #endregion // OTDR Summary

        /// <summary>
        /// Two display modes for element type, as text or as an icon.
        /// </summary>
        public const string ELEMENTYPE_AS_TEXT = "Text";

        public const string ELEMENTYPE_AS_ICON = "Icon";

        /// <summary>
        /// Char forms of ATRATE and FORWARD_SLASH holding the same characters, for calls that take
        /// a char rather than a string.
        /// </summary>
        public const char ATRATE_CHAR = '@';

        public const char FORWARD_SLASH_CHAR = '\\';

        /// <summary>
        /// Arrow-form direction labels, separate from the two-letter A_B and B_A codes in the OTDR
        /// Summary region.
        /// </summary>
        public const string OLM_A_B_DIRECTION = "A->B";

        public const string OLM_B_A_DIRECTION = "B->A";

        public const string LINK_START = "LinkStart";

        public const string SECTION_LENGTH = "SectionLength";

        public const string CHANGE_ELEMENT_TYPE = "ChangeElementType";

        public const string IS_MULTI_WAVELENGTH = "IsMultiWavelength";

        //Showing linkview element details tooltip frequently
        public const int RE_SHOW_TOOLTIP_DISTANCE = 5;

        public const string OTDR_OLM_RESULT_TABLE = "OtdrOlmResultTable";

        /// <summary>
        /// WavelengthUnit must stay declared above WavelengthColumnCaption: static initializers run
        /// in text order, and the caption reads the unit only once.
        /// </summary>
        public static string WavelengthUnit = "nm";

        /// <summary>
        /// Built once when the type initializes: the lambda symbol, the platform newline, then the
        /// unit in parentheses, giving a two-line caption. Assigning WavelengthUnit later does not
        /// change this text.
        /// </summary>
        public static string WavelengthColumnCaption = "λ" + System.Environment.NewLine + "(" + WavelengthUnit + ")";

        #region OTDR & OLM BDR Results

        /// <summary>
        /// Verdict keys for length, ORL, loss and power results; POWER_UNIT supplies the dBm label
        /// shown with power.
        /// </summary>
        public const string VERDICT_LENGTH = "VerdictLength";

        public const string VERDICT_ORL = "VerdictORL";

        public const string VERDICT_LOSS = "VerdictLoss";

        public const string VERDICT_POWER = "VerdictPower";

        public const string POWER_UNIT = "dBm";

        public const string VERDICT = "Verdict";

        #endregion // OTDR & OLM BDR Results
    }
}
