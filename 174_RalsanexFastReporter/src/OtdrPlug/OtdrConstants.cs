/*
 * Holds the compile-time strings, numbers and one enum value that the OTDR code shares. They serve
 * as data-table and column names, XML element and attribute names, control and menu keys, unit
 * suffixes, .NET format strings, row-filter templates and input ranges with their defaults.
 * Nothing here has behaviour; the nested SelectQueries class only adds composite format templates.
 * Because these are const fields, C# copies each value into every assembly compiled against it, so
 * changing one means rebuilding those assemblies too. Only the static readonly threshold defaults
 * at the end are created at run time.
 */
using System;
using Ralsanex.FastReporter.ContractLayer;
using static Ralsanex.FastReporter.OtdrPlug.OtdrConstants;

namespace Ralsanex.FastReporter.OtdrPlug
{
    /// <summary>
    /// Being static, the class cannot be instantiated, and members are reached as
    /// OtdrConstants.NAME or, after a using static import, by bare name. Several fields below hold
    /// the same text under different names. Editing one of them leaves its twins unchanged, and a
    /// search for one name will not find uses of the others.
    /// </summary>
    public static class OtdrConstants
    {
        /// <summary>
        /// These two limits hold the same value, 200, but are separate fields, so the
        /// single-direction and bidirectional limits can be changed independently.
        /// </summary>
        public const int MEASUREMENTS_LIMIT_IN_SUMMARY_UNI = 200;

        public const int MEASUREMENTS_LIMIT_IN_SUMMARY_BIDIR = 200;

        /// <summary>
        /// The value starts with a backslash and holds only a file name, so plain concatenation
        /// onto a folder without a trailing separator gives a full path: a folder of C:\Data
        /// becomes C:\Data\FastReporter3.ini. Passing it as the second argument of Path.Combine
        /// would not do this, because Path.Combine drops earlier parts when a later part is rooted,
        /// and a leading backslash makes it rooted.
        /// </summary>
        public const string INI_FILE_NAME = @"\FastReporter3.ini";
        public const string MACROBEND_GRID_NAME = "grdMacrobendTolerance";

        public const string ORDER = "Order";
        /// <summary>
        /// DB, UNIT_DECIBEL and MACROBEND_UNIT all hold "dB", and DB_PER_KM equals
        /// UNIT_DECIBEL_PER_KILOMETER. Because these are independent constants with equal text,
        /// each has to be kept in step by hand if the unit text changes.
        /// </summary>
        public const string DB = "dB";
        // Table and column names of the report data set the OTDR Excel reports read (the host fills MatchedFilesDetails).
        public const string MatchedFilesDetails = "MatchedFilesDetails";
        /// <summary>
        /// MatchID and MeasurementID have twins further down, MATCH_ID and MEASUREMENT_ID, with
        /// identical values. Code using either name therefore addresses the same column.
        /// </summary>
        public const string MatchID = "MatchID";
        public const string MeasurementID = "MeasurementID";
        public const string UniqueID = "UniqueID";
        public const string SectionNumber = "SectionNumber";
        public const string DB_PER_KM = "dB/km";
        public const string FIBER_ID = "FiberId";
        public const string ONLY_B_A = "OnlyB_A";
        public const string IS_BIDIRECTIONAL_ROW = "IsBidirectionalRow";
        /// <summary>
        /// As with every key here, the quoted text is what ends up in a table or gets compared; the
        /// field name matters only to code. A table carrying this column must use exactly the
        /// spelling in the value.
        /// </summary>
        public const string IS_STATISTIC_ROW = "IsStatasticRow";
        /// <summary>
        /// This value contains spaces. In an ADO.NET row-filter or Compute expression, a column
        /// name with spaces must sit inside square brackets, which is why several SelectQueries
        /// templates bracket their column placeholder.
        /// </summary>
        public const string CONSIDER_FOR_SAME_TYPE = "Consider For Selected Same Type";
        public const string TYPE = "Type";
        public const string SHORT_SHOT = "Short_Shot";
        public const string S_S = "S_S";
        // Shared Constants.
        public const string DASH = "-";
        /// <summary>
        /// F is the .NET fixed-point format specifier with the culture's default number of
        /// decimals. F0, F3 and F4 further down fix that count: 2.71828 formatted with F3 gives
        /// 2.718 and with F0 gives 3. The decimal separator comes from the current culture unless a
        /// culture is passed.
        /// </summary>
        public const string F = "F";
        public const string NM = "nm";
        public const string JOB_ID = "JobID";
        // OTDR Constants.
        public const string OTDR_FILE_EXTENSION = "*.trc,*.trcx,*.sor,*.bdr,*.ftb100,*.ftb300,*.A_B,*.B_A";

        /// <summary>
        /// COMMA, SPACE, SEMI_COLON and PIPE_SEPARATOR are one-character strings rather than char
        /// values. That makes them fit String.Join and the String.Split overloads that take a
        /// string array.
        /// </summary>
        public const string COMMA = ",";

        public const string SPACE = " ";

        public const string SEMI_COLON = ";";
        public const string PIPE_SEPARATOR = "|";
        /// <summary>
        /// These values equal OTDR and BDR further down. OTDR_BDR and BDR_OTDR are exactly these
        /// two joined with COMMA, in either order.
        /// </summary>
        public const string OTDR_MEASUREMENT_TYPE = "OTDR";
        public const string BDR_MEASUREMENT_TYPE = "BDR";
        public const string LAUNCH_FIBER_LENGTH = "LaunchFiberLength";

        public const string RECEIVE_FIBER_LENGTH = "ReceiveFiberLength";

        /// <summary>
        /// These captions contain spaces. Their space-free twins used as report keys are the
        /// *_FOR_REPORT fields, such as "Span length" beside "SpanLength". The
        /// OTDR_THRESHOLD_SPAN_* captions repeat the same three span texts.
        /// </summary>
        public const string SPAN_LENGTH = "Span length";
        public const string SPAN_LOSS = "Span loss";
        public const string AVERAGE_LOSS = "Average loss";
        public const string AVERAGE_SPLICE_LOSS = "Average splice loss";
        public const string MAXIMUM_SPLICE_LOSS = "Maximum splice loss";
        public const string MAX_SPLICE_LOSS = "MaxSpliceLoss";
        public const string SPAN_ORL = "Span ORL";
        /// <summary>
        /// The meter symbol "m" appears in UNIT_METER, UNIT_METERS, METERS and
        /// EVENT_TOLERANCE_UNIT, and "nm" appears in NM, UNIT_NANOMETER and NANOMETER. Each is a
        /// separate constant.
        /// </summary>
        public const string UNIT_KILOMETER = "km";
        public const string UNIT_DECIBEL = "dB";
        public const string UNIT_DECIBEL_PER_KILOMETER = "dB/km";
        public const string UNIT_NANOMETER = "nm";
        /// <summary>
        /// The micro sign is a non-ASCII character, so the source encoding must preserve it. Text
        /// compared against it must use the same code point, because the micro sign and the Greek
        /// small letter mu look alike but are different characters.
        /// </summary>
        public const string UNIT_MICRO_SECOND = "µs";
        public const string UNIT_NANOSECOND = "ns";
        public const string UNIT_SECOND = "s";
        public const string UNIT_METER = "m";
        public const string UNIT_PERCENTAGE = "%";
        public const string UNIT = "unit";
        public const string AT_RATE = "@";
        public const string UNIT_METERS = "m";
        public const string UNIT_MILES = "mi";
        public const string UNIT_FEET = "ft";
        /// <summary>
        /// UNIT_KILO_FEET is "Kft" while KILO_FEET further down is "kft". The two differ only in
        /// letter case, so an ordinal or other case-sensitive comparison treats them as different
        /// strings.
        /// </summary>
        public const string UNIT_KILO_FEET = "Kft";
        public const string UNIT_HOUR = "hour";
        public const string UNIT_MINUTE = "min";
        public const string REAL = "Real";
        public const string EMPTY = "";
        /// <summary>
        /// WAVELENGTH and WAVELENGTH1 differ only in the case of the L. Any case-sensitive lookup
        /// or comparison sees them as two distinct keys.
        /// </summary>
        public const string WAVELENGTH = "Wavelength";
        public const string WAVELENGTH1 = "WaveLength";
        public const string RANGE = "Range";
        public const string PULSE = "Pulse";
        public const string PULSE_BY_DISTANCE = "PulseByDistance";
        public const string PULSE_BY_TIME = "PulseByTime";
        public const string DURATION = "Duration";
        public const string HIGH_RESOLUTION = "High Resolution";
        public const string RESOLUTION = "Resolution";
        public const string IOR = "IOR";
        public const string BACK_SCATTER = "Backscatter";
        public const string HELIX_FACTOR_WITH_SPACE = "Helix factor";
        public const string SPLICE_LOSS_THRESHOLD = "Splice loss threshold";
        public const string REFLECTANCE_THRESHOLD = "Reflectance threshold";
        /// <summary>
        /// The display caption has spaces, and the key form has none.
        /// OTDR_SPLITTER_DETECTION_THRESHOLD_XML further down holds the same text as
        /// SPLITTER_DETECTION_THRESHOLD.
        /// </summary>
        public const string SPLITTER_DETECTION_THRESHOLD_VALUE = "Splitter Detection Threshold Value";
        public const string SPLITTER_DETECTION_THRESHOLD = "SplitterDetectionThreshold";
        public const string END_OF_FIBER_THRESHOLD = "End-of-fiber threshold";

        public const string MEASUREMENT_ID = "MeasurementID";
        public const string EVENT = "Event";
        /// <summary>
        /// These seven measurement captions run in the same order as the seven CONTEXT_MENU_ITEM_*
        /// keys further down. The seven COMPUTE_* keys cover the same measurements by name but in a
        /// different order, so they cannot be paired with these by position.
        /// </summary>
        public const string FOUR_POINT_EVENT_LOSS = "4-points event loss";
        public const string A_B_LSA_LOSS = "A-B LSA loss";
        public const string TWO_POINT_SECTION_ATTENUATION = "2-points section attnuation";
        public const string A_B_LSA_ATTENUATION = "A-B LSA attnuation";
        public const string THREE_POINT_REFLECTANCE = "3-points reflectance";
        public const string THREE_POINT_MAX_REFLECTANCE = "3-points maximum distance";
        public const string A_B_ORL = "A-B ORL";
        public const string TEST_DATE = "TestDate";
        public const string TEST_TIME = "TestTime";

        public const string IS_DISPLAY = "isDisplay";

        public const int SUMMARY_MINIMUM_ROWS = 8;
        /// <summary>
        /// These table names contain spaces. The per-direction variants further down are these same
        /// texts with "Trace A To B " or "Trace B To A " prefixed, and the sub-events table follows
        /// the same pattern.
        /// </summary>
        public const string MEASUREMENT_DETAILS_TABLE = "Measurement Details Table";
        public const string MEASUREMENT_EVENTS_TABLE = "Measurement Events Table";
        public const string MEASUREMENT_SECTIONS_TABLE = "Measurement Sections Table";
        public const string EVENT_ID = "Event ID";
        public const string EVENT_TYPE = "Event Type";
        public const string LENGTH = "Length";
        public const string SECTION_ID = "Section ID";
        public const string SECTION = "Section";
        public const string MARKER = "Marker";
        public const string POSITION = "Position";
        public const string VALUE = "Value";
        /// <summary>
        /// The direction labels "A-&gt;B" and "B-&gt;A" here have no spaces. DIRECTION_A_B and its
        /// siblings use "A -&gt; B" with spaces, and A_TO_B uses "A To B". These are all different
        /// strings and do not compare equal.
        /// </summary>
        public const string OTDR_A_B_DIRECTION = "A->B";
        public const string OTDR_B_A_DIRECTION = "B->A";
        public const string OTDR_BI_DIRECTION = "Bidir";
        public const string OPENING_BRACKET = "(";
        public const string CLOSING_BRACKET = ")";
        public const string STATUS_PASS = "Pass";
        public const string CONTRACTOR = "Contractor";
        public const string LOCATION_A = "LocationA";
        public const string LOCATION_B = "LocationB";
        public const string OPERATOR_A = "OperatorA";
        public const string OPERATOR_B = "OperatorB";
        public const string SERIAL_NUMBER = "SerialNumber";
        public const string MODEL = "Model";
        public const string SPAN_LENGTH_FOR_REPORT = "SpanLength";
        public const string SPAN_LOSS_FOR_REPORT = "SpanLoss";
        public const string AVERAGE_LOSS_FOR_REPORT = "AverageLoss";
        public const string AVERAGE_SPLICE_LOSS_FOR_REPORT = "AverageSpliceLoss";
        public const string MAXIMUM_SPLICE_LOSS_FOR_REPORT = "MaximumSpliceLoss";
        public const string SPAN_ORL_FOR_REPORT = "SpanORL";
        public const string HIGH_RESOLUTION_FOR_REPORT = "HighResolution";
        public const string RBS = "RBS";
        public const string HELIX_FACTOR_FOR_REPORT = "HelixFactor";
        public const string SPLICE_LOSS_THRESHOLD_FOR_REPORT = "SpliceLossThreshold";
        public const string REFLECTANCE_THRESHOLD_FOR_REPORT = "ReflectanceThreshold";
        public const string END_OF_FIBER_THRESHOLD_FOR_REPORT = "EndofFiberThreshold";
        public const string GRAPH_IMAGE = "OtdrGraph";
        /// <summary>
        /// The seven computation keys are plain identifiers without spaces, which lets them serve
        /// as names and keys without quoting.
        /// </summary>
        public const string COMPUTE_4_PT_LOSS = "Compute4PtLoss";
        public const string COMPUTE_LSA_LOSS = "ComputeLSALoss";
        public const string COMPUTE_ATTENUATION = "ComputeAttenuation";
        public const string COMPUTE_REFLECTANCE = "ComputeReflectance";
        public const string COMPUTE_MAX_REFLECTANCE = "Compute3ptMaxReflectance";
        public const string COMPUTE_ORL = "ComputeOrl";
        public const string COMPUTE_2_PT_SECT_ATT = "Compute2PtSectAtt";
        public const string IS_A2_B = "IsAtoB";
        public const string OTDR_ID = "OTDRID";
        public const string EVENT_ID_FOR_REPORTS = "EventID";
        public const string LOSS = "Loss";
        public const string REFLECTANCE = "Refl";
        public const string SECTION_LENGTH = "SectionLength";
        public const string ATTENUATION = "Attenuation";
        public const string EVENT_NUMBER = "EventNumber";
        /// <summary>
        /// Marker columns come in pairs, a position and a value for each of a, A, B, b and the A-B
        /// span. The A and B position keys use the shorter suffix "Pos", while the sub-marker keys
        /// spell out "Position", so each must be used as written.
        /// </summary>
        public const string MARKER_SUB_A_POSITION = "MarkerSubAPosition";
        public const string MARKER_A_POSITION = "MarkerAPos";
        public const string MARKER_B_POSITION = "MarkerBPos";
        public const string MARKER_SUB_B_POSITION = "MarkerSubBPosition";
        public const string MARKER_AB_DISTANCE = "MarkerABDistance";
        public const string MARKER_SUB_A_VALUE = "MarkerSubAValue";
        public const string MARKER_A_VALUE = "MarkerAValue";
        public const string MARKER_B_VALUE = "MarkerBValue";
        public const string MARKER_SUB_B_VALUE = "MarkerSubBValue";
        public const string MARKER_AB_VALUE = "MarkerABValue";
        public const string ATTENUATION_STATUS = "AttenuationStatus";
        public const string EVENT_CHANGED = "EventChanged";
        public const string EVENT_MODIFIED = "EventModified";
        public const string LOSS_STATUS = "LossStatus";
        public const string REFL_STATUS = "ReflStatus";
        public const string SEPARATOR = "ContextSeperator";
        public const string COMMENT = "Comment";
        public const string FIBER_CORE = "FiberCore";
        /// <summary>
        /// The single-trace table names have direction-specific twins further down, formed by
        /// appending AB or BA, such as OtdrSingleTraceEventAB.
        /// </summary>
        public const string OTDR_SINGLE_TRACE_TABLE = "OtdrSingleTrace";
        public const string OTDR_SINGLE_TRACE_EVENT_TABLE = "OtdrSingleTraceEvent";
        public const string OTDR_SINGLE_TRACE_SECTION_EVENT_TABLE = "OtdrSingleTraceSectionEvent";
        public const string OTDR_MARKER_INFO = "OtdrMarkerInfo";
        public const string CUMULATIVE = "Cumulative";
        /// <summary>
        /// These are XML element names, and XML names are case-sensitive. Several of them are
        /// reused under different parents: Loss, Reflectance and Attenuation appear both here and
        /// as ordinary column keys, and Reflectance appears again under the thresholds group. Such
        /// nodes are told apart only by their parent element.
        /// </summary>
        public const string OTDR_NODE_XML = "OTDR";
        public const string OTDR_PULSE_BASELINE_NODE_XML = "PulseBaseline";
        public const string OTDR_EVENT_MATCHING_METHOD_NODE_XML = "EventMatchingMethod";
        public const string OTDR_INCLUDE_SPAN_START_NODE_XML = "IncludeSpanStart";
        public const string OTDR_INCLUDE_SPAN_END_NODE_XML = "IncludeSpanEnd";
        public const string OTDR_KEEP_SPAN_START_NODE_XML = "KeepSpanStart";
        public const string OTDR_KEEP_SPAN_END_NODE_XML = "KeepSpanEnd";
        public const string OTDR_PRECISION_NODE_XML = "Precision";
        public const string OTDR_DISTANCE_NODE_XML = "Distance";
        public const string OTDR_LOSS_NODE_XML = "Loss";
        public const string OTDR_REFLECTANCE_NODE_XML = "Reflectance";
        public const string OTDR_ATTENUATION_NODE_XML = "Attenuation";
        public const string OTDR_ORL_NODE_XML = "ORL";
        public const string OTDR_FILE_MATCH_NODE_XML = "FileMatching";
        public const string OTDR_AUTO_FILE_MATCH_NODE_XML = "AutoFileMatchingRule";
        public const string OTDR_IGNORED_EXPRESSIONS_NODE_XML = "IgnoredExpressions";
        public const string OTDR_MACROBEND_NODE_XML = "Macrobend";
        /// <summary>
        /// The macrobend and event-tolerance entries each take three attribute names, and both use
        /// "Value" for the third. Attribute names need to be unique only within their own element,
        /// so the two can share it.
        /// </summary>
        public const string OTDR_MACROBEND_FIRST_ATTRIBUTE_XML = "FirstWavelength";
        public const string OTDR_MACROBEND_SECOND_ATTRIBUTE_XML = "SecondWavelength";
        public const string OTDR_MACROBEND_THIRD_ATTRIBUTE_XML = "Value";
        /// <summary>
        /// The element name is used exactly as spelled. Files written with this text can be read
        /// back only by code that looks for the same text.
        /// </summary>
        public const string OTDR_EVENT_TOLERANCE_NODE_XML = "EvnetTolerances";
        public const string OTDR_EVENT_TOLERANCE_FIRST_ATTRIBUTE_XML = "PulseValue";
        public const string OTDR_EVENT_TOLERANCE_SECOND_ATTRIBUTE_XML = "PulseUnit";
        public const string OTDR_EVENT_TOLERANCE_THIRD_ATTRIBUTE_XML = "Value";
        public const string OTDR_THRESHOLDS_NODE_XML = "Thresholds";
        public const string OTDR_THRESHOLDS_SPLICE_LOSS_XML = "SpliceLoss";
        public const string OTDR_THRESHOLDS_CONNECTOR_LOSS_XML = "ConnectorLoss";
        public const string OTDR_THRESHOLDS_BIDIR_CONNECTOR_LOSS_XML = "BidirConnectorLoss";
        public const string OTDR_THRESHOLDS_SPLITTER_LOSS_XML = "SplitterLoss";
        public const string OTDR_THRESHOLDS_REFLECTANCE_XML = "Reflectance";
        public const string OTDR_THRESHOLDS_FIBER_ATTENUATION_XML = "FiberSectionAttenuation";
        public const string OTDR_THRESHOLDS_MINIMUM_FIBER_SECTION_LENGTH_XML = "MinimumFiberSectionLength";
        public const string OTDR_THRESHOLDS_SPAN_LOSS_XML = "SpanLoss";
        public const string OTDR_THRESHOLDS_SPAN_LENGTH_XML = "SpanLength";
        public const string OTDR_THRESHOLDS_SPAN_ORL_XML = "SpanORL";
        public const string OTDR_DYNAMIC_SPAN_LOSS_THRESHOLD_XML = "DynamicSpanLossThreshold";
        public const string OTDR_WAVELENGTH_DEPENDENT_ITEMS_XML = "WavelengthDependentItems";
        public const string OTDR_WAVELENGTH_INDEPENDENT_ITEMS_XML = "WavelengthIndependentItems";
        public const string OTDR_NO_OF_EVENTS_XML = "NoOfEvents";
        public const string OTDR_FAIL_VALUE_XML = "FailValue";
        public const string OTDR_LINK_SECTION_ATTENUATION_XML = "LinkSectionAttenuation";
        /// <summary>
        /// The attribute names Fail and Warning have equal-text twins in FAIL, WARNING and the
        /// threshold-table column keys OTDR_THRESHOLD_TABLE_COL_FAIL and
        /// OTDR_THRESHOLD_TABLE_COL_WARNING.
        /// </summary>
        public const string FAIL_ATTRIBUTE_XML = "Fail";
        public const string APPLY_ATTRIBUTE_XML = "Apply";
        public const string WARNING_ATTRIBUTE_XML = "Warning";
        public const string GRID_STYLE = "GridStyle";
        public const string YES = "Yes";
        public const string NO = "No";
        public const string DELTA_LOSS = "delta:";
        public const string F3 = "F3";
        public const string LOSS_1 = "Loss1";
        public const string LOSS_2 = "Loss2";
        public const string WAVELENGTH_1 = "WaveLength1";
        public const string WAVELENGTH_2 = "WaveLength2";
        public const string DELTA = "Delta";
        public const string ID = "ID";
        public const double SPLICE_LOSS_VALUE = 0.02;

        public const double REFLECTANCE_VALUE = -72;

        public const double END_OF_FIBER_VALUE = 5;

        public const string OUTSIDE_SPAN = "Outside Span";

        public const string INVERT_B_TO_A_DB_AXIS = "Invert B->A dB Axis";

        public const string APPLY_REFERENCE_AS_TEMPLATE_MENU_ITEM = "Apply Reference as Template";

        public const string CREATE_BIDIRECTIONAL_FILES_MENU_ITEM = "Create Bidirectional Files";

        public const string ANALYZE_MENU_ITEM = "Analyze";
        //CMN - Common strings
        public const string STATISTICS = "Statistics";
        public const string MACRO_BENDS = "Macrobend";
        /// <summary>
        /// These digit counts are plain integers. Appending one to F builds a fixed-point format
        /// string: F plus 3 gives "F3", and 1.23456 formatted that way gives 1.235.
        /// </summary>
        public const int SIGNIFICANT_DIGIT_FOR_END_OF_FIBER_THRESHOLD = 3;
        public const int SIGNIFICANT_DIGIT_FOR_REFLECTANCE_THRESHOLD = 1;
        public const int SIGNIFICANT_DIGIT_FOR_SPLICE_LOSS_THRESHOLD = 3;
        public const int SIGNIFICANT_DIGIT_FOR_HELIX_FACTOR = 2;
        public const int SIGNIFICANT_DIGIT_FOR_BACK_SCATTER = 2;
        public const int SIGNIFICANT_DIGIT_FOR_IOR = 6;
        public const int SIGNIFICANT_DIGIT_FOR_SPAN_LENGTH = 4;
        public const int SIGNIFICANT_DIGIT_FOR_AVERAGE_LOSS = 3;
        public const int SIGNIFICANT_DIGIT_FOR_MAX_SPAN_LOSS = 3;
        public const int SIGNIFICANT_DIGIT_FOR_AVERAGE_SPLICE_LOSS = 3;
        public const int SIGNIFICANT_DIGIT_FOR_RANGE = 4;
        public const int SIGNIFICANT_DIGIT_FOR_RESOLUTION = 3;
        public const string DISTANCE_UNIT = "DISTANCEUNIT";
        public const string MEASUREMENT_WINDOW = "MEASUREMENTWINDOW";
        public const string IDENTIFICATION_WINDOW = "IDENTIFICATIONWINDOW";
        public const string FILE_WINDOW = "FILEWINDOW";
        public const string GMT = "GMT";
        public const string PLUS = "+";
        public const string UTC = "UTC";
        public const string LESS_THAN = "<";
        public const string THREE_DASHES = "---";
        public const string SINGLE_BACK_SLASH = "/";
        public const string NANOMETER = "nm";
        public const string METERS = "m";
        public const string KILO_FEET = "kft";
        public const string BIDIR_TRACE_TABLE = "BidirTrace";
        public const string BIDIR_TRACE_ID = "BIDIRTraceID";
        public const string FILE_DATE = "FileDate";
        public const string FILE_TIME = "FileTime";
        public const string BIDIR_GRAPH = "BidirGraph";
        public const string FIBER_CHARACTERIZATION_INFO = "FiberCharacterisationInformation";
        public const string SPAN_LENGTH_STATUS = "SpanLengthStatus";
        public const string SPAN_LOSS_STATUS = "SpanLossStatus";
        public const string SPAN_ORL_STATUS = "SpanORLStatus";
        public const string OTDR_SINGLE_TRACE_AB = "OtdrSingleTraceAB";
        public const string OTDR_SINGLE_TRACE_BA = "OtdrSingleTraceBA";
        public const string OTDR_TRACE_AB_ID = "OtdrTraceABID";
        public const string MATCH_ID_LIST = "MatchIDList";
        public const string MATCH_ID = "MatchID";
        public const string WAVELENGTH_LIST_TABLE = "WavelengthList";
        public const string MEASUREMENT_OBJECT = "Measurement_Object";
        public const string EVENT_OBJECT = "Event_Object";
        public const string FIBER_CODE = "Fiber Code";
        /// <summary>
        /// This column name contains a space, so an ADO.NET filter expression needs it in square
        /// brackets, as in [is Refrence].
        /// </summary>
        public const string IS_REFERENCE = "is Refrence";
        public const string IS_SATURATED = "Is_Saturated";
        public const string TYPE_A_B = "Type_A_B";
        public const string TYPE_B_A = "Type_B_A";
        /// <summary>
        /// The EXTENSION_* values carry a leading dot in the same form Path.GetExtension returns,
        /// while FTB100 and FTB300 have none. Path.GetExtension keeps the file's letter case, so a
        /// file named X.SOR matches ".sor" only under a case-insensitive comparison.
        /// SOR_FILE_EXTENSION repeats EXTENSION_SOR.
        /// </summary>
        public const string FTB100 = "ftb100";
        public const string FTB300 = "ftb300";
        public const string EXTENSION_TRC = ".trc";
        public const string EXTENSION_TRCX = ".trcx";
        public const string EXTENSION_SOR = ".sor";
        public const string EXTENSION_BDR = ".bdr";
        public const string EVENT_TOLERANCE_UNIT = "m";
        public const string MACROBEND_UNIT = "dB";
        /// <summary>
        /// Each of these two fragments is a complete, empty XML element that XmlDocument.LoadXml
        /// accepts as it stands. The inner element name equals OTDR_NODE_XML.
        /// </summary>
        public const string PROJECT_ROOT_NODE_XML = "<Project></Project>";
        public const string PROJECT_OTDR_NODE_XML = "<OTDR></OTDR>";
        public const string TOLERANCE = "Tolerance";
        public const string EXPRESSION = "Expression";
        public const string EVENT_GRID_NAME = "grdEventMatching";
        public const string TRACE_A_TO_B_IDENTIFICATION = "Trace A To B Identification";
        public const string TRACE_B_TO_A_IDENTIFICATION = "Trace B To A Identification";
        public const string TRACE_A_TO_B_SUMMARY = "Trace A To B Summary";
        public const string TRACE_B_TO_A_SUMMARY = "Trace B To A Summary";
        /// <summary>
        /// Each name here is a base table name with a direction prefix. For example, "Trace A To B
        /// " plus MEASUREMENT_EVENTS_TABLE gives TRACE_A_TO_B_MEASUREMENT_EVENTS_TABLE exactly.
        /// </summary>
        public const string TRACE_A_TO_B_MEASUREMENT_DETAILS_TABLE = "Trace A To B Measurement Details Table";
        public const string TRACE_A_TO_B_MEASUREMENT_EVENTS_TABLE = "Trace A To B Measurement Events Table";
        public const string TRACE_A_TO_B_MEASUREMENT_SECTIONS_TABLE = "Trace A To B Measurement Sections Table";
        public const string TRACE_B_TO_A_MEASUREMENT_DETAILS_TABLE = "Trace B To A Measurement Details Table";
        public const string TRACE_B_TO_A_MEASUREMENT_EVENTS_TABLE = "Trace B To A Measurement Events Table";
        public const string TRACE_B_TO_A_MEASUREMENT_SECTIONS_TABLE = "Trace B To A Measurement Sections Table";
        public const string TRACE_A_TO_B_MARKERS_SUMMARY = "Trace A To B Markers Summary";
        public const string TRACE_B_TO_A_MARKERS_SUMMARY = "Trace B To A Markers Summary";
        /// <summary>
        /// The two sub-key paths carry no hive, so they must be opened under a base key such as
        /// Registry.LocalMachine. The second path inserts Wow6432Node after SOFTWARE, which is
        /// where 64-bit Windows exposes the 32-bit view of that branch. PATH_KEY and NAME_KEY hold
        /// value-name texts.
        /// </summary>
        public const string OTDR_SUB_KEY = @"SOFTWARE\Dorlerex\Platform\1.0\Installed Products\Products\OTDR";
        public const string OTDR_SUB_KEY_64 = @"SOFTWARE\Wow6432Node\Dorlerex\Platform\1.0\Installed Products\Products\OTDR";

        public const string PATH_KEY = "LocalPath";
        public const string NAME_KEY = "MainExecutable";
        public const string SINGLE_FORWARD_SLASH = @"\";
        public const string DOUBLE_FORWARD_SLASH = @"\";
        /// <summary>
        /// BIDIRECTIONAL ("BIDIR"), BDR ("BDR") and OTDR_BI_DIRECTION ("Bidir") are three distinct
        /// strings, and none of them equals another under a case-sensitive comparison.
        /// </summary>
        public const string BIDIRECTIONAL = "BIDIR";
        public const string OTDR_MARKER_INFO_AB = "OtdrMarkerInfoAB";
        public const string OTDR_MARKER_INFO_BA = "OtdrMarkerInfoBA";
        public const string BIDIR_EVENT_TABLE = "BidirEvent";
        public const string BIDIR_SECTION_TABLE = "BidirSection";
        public const string AVG_LOSS = "AvgLoss";
        public const string LOSS_A_TO_B = "LossAToB";
        public const string LOSS_B_TO_A = "LossBToA";
        public const string OTDR_SINGLE_TRACE_EVENT_TABLE_AB = "OtdrSingleTraceEventAB";
        public const string OTDR_SINGLE_TRACE_EVENT_TABLE_BA = "OtdrSingleTraceEventBA";
        public const string OTDR_SINGLE_TRACE_SECTION_EVENT_TABLE_AB = "OtdrSingleTraceSectionEventAB";
        public const string OTDR_SINGLE_TRACE_SECTION_EVENT_TABLE_BA = "OtdrSingleTraceSectionEventBA";
        public const string EVENTS = "Events";
        public const string VERDICT = "Verdict";
        public const string SECTIONS = "Sections";
        public const string A_TO_B = "A To B";
        public const string B_TO_A = "B To A";
        /// <summary>
        /// This list runs from nine microns first. Of the FIBER_TYPE_A to FIBER_TYPE_F texts
        /// further down, only A and B equal entries here, namely FIVE_MICRON_SINGLE_MODE and
        /// NINE_MICRON_SINGLE_MODE. The remaining pairs are different strings, so the two sets
        /// cannot be used interchangeably in comparisons.
        /// </summary>
        public const string NINE_MICRON_SINGLE_MODE = "9 micron singlemode";
        public const string FIFTY_MICRON_MULTI_MODE = "50 micron multimode";
        public const string SIXTY_TWO_PT_FIVE_MICRON_MULTI_MODE = "62.5 micron multimode";
        public const string HUNDRED_MICRON_MULTI_MODE = "100 micron multimode";
        public const string HUNDRED_TWENTY_FIVE_MICRON_MULTI_MODE = "125 micron multimode";
        public const string FIVE_MICRON_SINGLE_MODE = "5 micron singlemode";

        public const string CABLE_REPORT_FIBER_ID_LIST_TABLE = "CableReportFiberIDList";
        public const string PASS_FAIL = "PassFail";
        public const string CABLE_REPORT_ID = "CableReportID";
        public const string SORTED_OTDR_ID = "SortedOTDRID";
        public const string TOTAL_ORL = "TotalORL";
        public const string TOTAL_LOSS = "TotalLoss";
        public const string CABLE_REPORT_EVENT_NUMBER = "CableReportEventNumber";

        public const string CABLE_REPORT_SUMMARY_TABLE = "CableReportSummary";
        public const string CABLE_REPORT_SUMMARY_EVENT_OCCURRENCES = "CableReportEventOccurenceSummary";
        public const string SUMMARY_TYPE_ID = "SummaryTypeID";
        public const string SUMMARY_TYPE_NAME = "SummaryTypeName";
        public const string INDEX_ID = "IndexID";
        public const string MAX = "Max";
        public const string MIN = "Min";
        public const string AVERAGE = "Average";
        public const string EVENT_OCCURENCE = "Occurrences";
        public const string SUMMARY_EVENT_OCCURRENCE = "SummaryEventOccurence";
        public const string SUMMARY_SECTION_OCCURRENCE = "SummarySectionOccurence";
        public const string SUMMARY_EVENT_LOSS_COLUMN = "SummaryPhysicalEventLoss";
        public const string SUMMARY_EVENT_REFLECTANCE_COLUMN = "SummaryPhysicalEventRefl";
        public const string SUMMARY_SECTION_LOSS_COLUMN = "SummarySectionLoss";
        public const string SUMMARY_SECTION_ATT_COLUMN = "SummarySectionAttenuation";
        public const string SECTION_LENGTH_4_C_TABLE = "SectionLength4C";
        public const string MEASUREMENT_SUB_EVENTS_TABLE = "Measurement Sub Events Table";
        public const string SUB_EVENT_ID = "Sub Event ID";
        public const string EVENT_POSITION = "EventPosition";
        public const string MACROBEND_COMMENT = "Macrobend_Comment";
        /// <summary>
        /// These are bare fragments of a FileDialog filter, with pipes at one or both ends. They
        /// only make a valid filter once joined to a description on the left.
        /// </summary>
        public const string SAVE_AS_TRC_FILTER = "|*.trc|";
        public const string SAVE_AS_SOR_FILTER = "|*.sor|";
        public const string SAVE_AS_SOR_FILTER_END = "|*.sor";
        public const string THRESHOLD_MODIFIED = "threshold modified";
        public const string THRESHOLD_DELETED = "threshold deleted";
        /// <summary>
        /// D5 is the .NET decimal-integer format, which pads to five digits: 42 formatted with D5
        /// gives 00042. It is valid only for integral types; applying it to a double throws
        /// FormatException.
        /// </summary>
        public const string DECIMALS_REQUIRED = "D5";
        public const string DOT = ".";
        public const string A_B_FILE_NAME = "ABName";
        public const string B_A_FILE_NAME = "BAName";
        public const string AUTO_NAME = "AutoName";
        /// <summary>
        /// The table marker letters are told apart by case alone, "A" against "a" and "B" against
        /// "b". The SUB_MARKER_* and MARKER_* labels further down are different strings again
        /// because they carry padding spaces.
        /// </summary>
        public const string TABLE_MARKER_A = "A";
        public const string TABLE_SUB_MARKER_A = "a";
        public const string TABLE_MARKER_B = "B";
        public const string TABLE_SUB_MARKER_B = "b";
        public const string TABLE_MARKER_BA = "B-A";
        public const string MODIFY_BY_USER = "Modify By User";
        public const string NUMERIC_VALUES_PRECISION_MODIFIED = "NumericValuesPrecisionModified";
        public const string BIDIRECTIONAL_MEASUREMENT_EVENTS_TABLE = "Bidirectional Measurement Events Table";
        public const string BIDIRECTIONAL_MEASUREMENT_SECTIONS_TABLE = "Bidirectional Measurement Sections Table";
        public const string BIDIRECTIONAL_AVERAGE_LOSS = "Avg. Loss";
        public const string POSITION_A_TO_B = "Position A->B";
        public const string POSITION_B_TO_A = "Position B->A;";
        public const string REFL_A_TO_B = "Refl. A->B";
        public const string REFL_B_TO_A = "Refl. B->A;";
        public const string LENGTH_A_TO_B = "Length A->B";
        public const string LENGTH_B_TO_A = "Length B->A";
        public const string ATT_A_TO_B = "Att. A->B";
        public const string ATT_B_TO_A = "Att. B->A";
        public const string BIDIRECTIONAL_AVERAGE_ATTENUATION_LOSS = "Avg.Att. Loss";
        public const string SPAN = "Span";
        public const string DUPLICATE_MEASUREMENTS_TABLE = "DuplicateMeasurements";
        public const string FILENAME = "File Name";
        public const string UNDERSCORE = "_";
        public const double TOLERANCE_VALUE = 20;
        public const string DESCRIPTION = "Description";
        public const string ITEM_VALUE = "ItemValue";
        public const string TRACE_A_TO_B_MEASUREMENT_SUB_EVENTS_TABLE = "Trace A To B Measurement Sub Events Table";
        public const string TRACE_B_TO_A_MEASUREMENT_SUB_EVENTS_TABLE = "Trace B To A Measurement Sub Events Table";
        public const string AVERAGE_DIRECTION = "Average";
        /// <summary>
        /// SPAN_START_END and SPAN_START_AND_SPAN_END further down hold the same text,
        /// "SpanStartEnd".
        /// </summary>
        public const string SPAN_START_END = "SpanStartEnd";
        public const string PRESENT_IN_TRACE = "In Trace";
        public const int WIDTH_POSITION = 9;
        public const int WIDTH_TYPE = 18;
        public const int WIDTH_LOSS = 8;
        public const int WIDTH_ATTENUATION = 8;
        public const int WIDTH_REFLECTION = 7;
        public const int WIDTH_MICRO_BEND = 9;
        /// <summary>
        /// The unit captions equal BRACKET formatted with a unit: string.Format(BRACKET,
        /// UNIT_DECIBEL) gives "(dB)", and the same call with UNIT_DECIBEL_PER_KILOMETER gives
        /// "(dB/km)".
        /// </summary>
        public const string LOSS_UNIT = "(dB)";
        public const string ATT_UNIT = "(dB/km)";
        public const string F0 = "F0";
        public const string REFERENCE_ROW = "RefRow";
        public const string TAHOMA = "Tahoma";
        /// <summary>
        /// This equals string.Format(BRACKET, "Ref"), which gives "(Ref)".
        /// </summary>
        public const string REFERENCE = "(Ref)";
        public const string TITLE_ROW = "TitleRow";
        public const string HIGHLIGHT_ROW = "HighLightRow";
        public const string REFL = "Refl.";
        /// <summary>
        /// TRUE and FALSE match what bool.ToString returns, and bool.Parse accepts them back,
        /// ignoring case. They differ from YES and NO, which bool.Parse rejects.
        /// </summary>
        public const string TRUE = "True";
        public const string FALSE = "False";
        public const string FAIL = "Fail";
        public const string WARNING = "Warning";
        public const string IS_EVENT_ADDED = "IsEventAdded";
        public const string AVERAGE_LENGTH = "AvgLength";
        public const string AVERAGE_ATTENUATION = "AvgAtt";
        public const string SORTED_ID = "SortedID";
        public const string NORMAL = "Normal";
        public const int EVENT_INFO_MINIMUM_ROWS = 7;
        public const string SPAN_TYPE = "Span start/span end";
        public const string SPAN_START = "SpanStart";
        public const string SPAN_END = "SpanEnd";
        public const string SPAN_START_AND_SPAN_END = "SpanStartEnd";

        public const string OTDR_MARKERS_TAB_PAGE = "Otdr MarkersTabPage";

        public const string OTDR_EVENT_TAB_PAGE = "Otdr EventTabPage";

        //OTDR ControlIDs.

        public const string REFERENCE_MEASUREMENT_LIST = "toolStripMeasurementRef";
        /// <summary>
        /// BUTTON_LOCK_ALL equals TOOL_STRIP_LOCK_ALL, and BUTTON_LOCK_B_B equals
        /// TOOL_STRIP_LOCK_B_B. BUTTON_LOCK_AA is "ButtonLockaA" while TOOL_STRIP_LOCK_A_A is
        /// "ButtonLockAa", so those two differ only in the case of two letters.
        /// </summary>
        public const string BUTTON_ANALYZE = "btnAnalyze";
        public const string BUTTON_GRAPHIC_VIEW = "btnGraphicView";
        public const string BUTTON_LINEAR_VIEW = "btnLinearView";
        public const string MAIN_MEASUREMENT_TOOL_STRIP = "toolStripMainMeasurement";
        public const string MARKERS_TOOL_STRIP = "toolStripMarkers";
        public const string BUTTON_LOCK_ALL = "ButtonLockAll";
        public const string BUTTON_LOCK_AA = "ButtonLockaA";
        public const string BUTTON_LOCK_B_B = "ButtonLockBb";

        public const string NON_REFLECTIVE_FAULT = "Non-Reflective";
        public const string REFLECTIVE_FAULT = "Reflective";
        public const string POSSIBLE_ECHO = "Refl. (Possible Echo)";
        public const string ECHO = "Echo";
        public const string TOOL_STRIP_ZOOM = "zoomToolStripMenuItem";
        public const string TOOL_STRIP_INCREASE_Y_SPACING = "ButtonIncreaseYSpacing";
        public const string TOOL_STRIP_DECREASE_Y_SPACING = "ButtonDecreaseYSpacing";
        public const string TOOL_STRIP_REMOVE_Y_SPACING = "ButtonRemoveYSpacing";
        public const string TOOL_STRIP_ACTIVATE_Y_SPACING = "ButtonActivateYSpacing";
        public const string TOOL_STRIP_Y_SPACING = "YSpacingToolStripMenuItem";
        public const string TOOL_STRIP_UNDO_ZOOM = "ButtonUndoZoom";
        public const string TOOL_STRIP_ZOOM_100 = "ButtonZoom100";
        public const string TOOL_STRIP_VERTICAL_ZOOM = "ButtonVerticalZoom";
        public const string TOOL_STRIP_HORIZONTAL_ZOOM = "ButtonHorizontalZoom";
        public const string TOOL_STRIP_HORIZONTAL_VERTICAL_ZOOM = "ButtonHorizontalVerticalZoom";
        public const string TOOL_STRIP_ZOOM_1 = "ButtonA1";
        public const string TOOL_STRIP_ZOOM_2 = "ButtonA2";
        public const string TOOL_STRIP_ZOOM_4_MARKERS = "Button4Markers";
        public const string TOOL_STRIP_ZOOM_SELECT_EVENT_FROM_FILE = "ButtonSelectEventFromFile";
        public const string TOOL_STRIP_ZOOM_MANUAL_FROM_FILE = "ButtonFromFile";
        public const string TOOL_STRIP_LOCK_ALL = "ButtonLockAll";
        public const string TOOL_STRIP_LOCK_A_A = "ButtonLockAa";
        public const string TOOL_STRIP_LOCK_B_B = "ButtonLockBb";
        public const string BUTTON_SPAN_START = "btnSpanStart";
        public const string BUTTON_SPAN_END = "btnSpanEnd";

        public const string BUTTON_ADD_TO_OTHER_FIBERS = "btnAdd2Other";

        public const string BUTTON_EVENT_PROPERTIES = "btnEventProperties";

        //general
        public const ushort PULSE_SIGNIFICANT_DIGIT = 1;
        public const string ILLEGAL_VALUE = "*****";
        public const string SATURATED_STRING = ">";
        /// <summary>
        /// The padding spaces are part of each value: "a    " has four trailing spaces and "  B"
        /// has two leading ones. A comparison against trimmed text will not match them.
        /// </summary>
        public const string SUB_MARKER_A = "a    ";
        public const string SUB_MARKER_B = " b";
        public const string MARKER_A = "A    ";
        public const string MARKER_B = "  B";

        public const string OTDR_TRACE_BA_ID = "OTDRTraceBAID";

        //Analyze SplitterLoss  - used for analyze ref trace
        public const string ANALYZE_ITEM = "AnalyzeItem";
        public const string SEPARATOR_FOR_ANALYZE_ITEM = "AnalyzeItemSeperator";

        /// <summary>
        /// The IOR bounds form a closed pair from 1.3 to 1.7. The end-of-fiber defaults are 3, 5
        /// and 15, and END_OF_FIBER_VALUE, at 5, equals the second.
        /// </summary>
        public const double MODULE_SPECIFIC_IOR_MINIMUM_VALUE = 1.3;
        public const double MODULE_SPECIFIC_IOR_MAXIMUM_VALUE = 1.7;
        public const double FIBER_A_DEFAULT_VALUE_FOR_END_OF_FIBER = 3;
        public const double FIBER_B_DEFAULT_VALUE_FOR_END_OF_FIBER = 5;
        public const double WDM_DEFAULT_VALUE_FOR_END_OF_FIBER = 15;

        //Report Wizard
        public const string OTDR20_EVENT_GENERAL_INFO = "OTDR20EventGeneralInformation";
        public const string CABLE_MFR = "CableMfr";
        public const string FIBER_TYPE = "FiberType";
        public const string UNIT_MODEL_A = "UnitModelA";
        public const string UNIT_MODEL_B = "UnitModelB";
        public const string UNIT_SERIAL_NO_A = "UnitSrNoA";
        public const string UNIT_SERIAL_NO_B = "UnitSrNoB";
        public const string UNIT_CALIBRATION_DATE_A = "UnitCalibrationDateA";
        public const string UNIT_CALIBRATION_DATE_B = "UnitCalibrationDateB";
        /// <summary>
        /// FIBER_COUNT and FIBER_COUNT1 differ in both text and case, as do NO_OF_EVENTS and
        /// NUMBER_OF_EVENTS, so each pair names two separate keys.
        /// </summary>
        public const string FIBER_COUNT = "NumberOfFiber";
        public const string FIBER_COUNT1 = "Numberoffibers";

        public const string LOCATION_TABLE = "LocationTable";
        public const string OTDR_EVENT_TABLE = "OtdrEventTable";
        public const string OTDR_SECTION_TABLE = "OtdrSectionTable";
        public const string OTDR_SUB_EVENTS_TABLE = "OtdrSubEventsTable";
        public const string EVENT_STATUS = "EventStatus";
        public const string EVENT_AB_LOSS = "EventABLoss";

        public const string TRACE_ID = "TraceID";
        public const string STAR = "*";
        public const string THREE = "3";
        public const string OTDR20_EVENT_MASTER_TABLE = "Otdr20EventMasterTable";
        public const string FIBER_NUMBER = "FiberNumber";
        public const string PASS_FAIL_STATUS = "PassFailStatus";
        public const string NO_OF_EVENTS = "Noofevents";
        public const string NUMBER_OF_EVENTS = "Numberofevents";
        public const string P = "P";
        public const string AVG = "Avg";
        public const string NO_OF_NON_REFLECTIVE_EVENTS = "NoofNonReflectiveevents";
        public const string OTDR_IOR_TABLE = "OTDRIORTable";
        public const string SPAN_START_COL = "SpanStartCol";
        public const string SPAN_END_COL = "SpanEndCol";
        public const string DEFAULT_LOSS_STATUS = "3--3--3";
        public const string EVENT_BA_LOSS = "EventBALoss";
        public const string EVENT_AVERAGE = "EventAverage";
        public const string LAUNCH_LEVEL = "Launch Level";
        public const string POSITIVE_FAULT = "Positive";
        public const string END_OF_ANALYSIS = "End of Analysis";
        public const string CONTINUOUS_FIBER = "Continuous Fiber";
        public const string SPLITTER = "Spliter";
        public const string MERGED_EVENTS = "Merged Events";
        public const string COUPLER = "Coupler";
        public const string ONE = "-1";
        /// <summary>
        /// This is a composite format with one placeholder: string.Format(BRACKET, 5) gives "(5)".
        /// To put literal braces in such a format they must be doubled as {{ or }}.
        /// </summary>
        public const string BRACKET = "({0})";
        public const string LOCATION = "Location";
        /// <summary>
        /// In Windows Forms menu text, the ampersand marks the next letter as the access key. It is
        /// not displayed; the O is shown underlined instead. A comparison against the item's Text
        /// still sees the ampersand.
        /// </summary>
        public const string OTDR_MENU_ITEM = "&OTDR";
        public const string BIDIR_AVERAGE_LOSS_FOR_REPORT = "BiDirLossAverage";
        public const string BDR = "BDR";
        public const string OTDR = "OTDR";
        public const string DEFAULT_STATUS = "200";
        public const string THRESHOLD_STATUS = "ThresholdStatus";
        public const string ZERO = "0";
        public const string DEFAULT_UNKNOWN_STATUS1 = "222";
        public const string DEFAULT_UNKNOWN_STATUS2 = "00";
        public const string DEFAULT_UNKNOWN_STATUS3 = "000";
        public const string W = "W";
        public const string U = "U";
        public const string NAME = "Name";
        public const string A_TO_B_DOCUMENTATION_SUPPORTED = "atobdocumentationsupported";
        public const string B_TO_A_DOCUMENTATION_SUPPORTED = "btoadocumentationsupported";
        public const string CURRENT_DOCUMENTATION_SUPPORTED = "currentdocumentationsupported";
        public const int SUB_MARKER_HEIGHT = 120;
        public const int ZERO_SIGNIFICANT_DIGIT = 0;
        public const string OTDR_PRECISION_VALUES_TABLE = "OTDRPrecisionValues";
        public const string LOSS_PRECISION = "LossPrecision";
        public const string ATTENUATION_PRECISION = "AttenuationPrecision";
        public const string REFLECTION_PRECISION = "ReflectionPrecision";
        public const string ORL_PRECISION = "ORLPrecision";
        public const string POSITION_PRECISION = "PositionPrecision";
        public const string CABLE_REPORT_EVENT_TITLE_NUMBER = "CableReportEventTitleNumber";
        public const string HUNDRED = "100";
        public const string TWO = "2";
        public const string MATCHED_MEASUREMENTS_TABLE = "MatchedMeasurements";
        public const string PULSE_DISTANCE_PRECISION = "PulseDistancePrecision";
        public const string SORTED_OTDR_ID2 = "SortedOTDRID2";
        public const string MERGED = "Merged";
        public const string TEMPLATE_SEVEN_TAB_OTDR_REPORT = "SevenTabOtdrReport";
        public const string TEMPLATE_FIBER_CHARACTERIZATION_REPORT = "FiberCharacterizationExcelReport";
        /// <summary>
        /// The value starts with LESS_THAN, so double.Parse throws FormatException on it and
        /// double.TryParse returns false. Code that reads such a cell as a number has to deal with
        /// the prefix first.
        /// </summary>
        public const string REFLECTANCE_DEFAULT_VALUE = "<-70";
        public const string FIBER_TYPE_A = "5 micron singlemode";
        public const string FIBER_TYPE_B = "9 micron singlemode";
        public const string FIBER_TYPE_C = "50 micron singlemode";
        public const string FIBER_TYPE_D = "62.5 micron singlemode";
        public const string FIBER_TYPE_E = "100 micron singlemode";
        public const string FIBER_TYPE_F = "125 micron singlemode";
        /// <summary>
        /// This is a two-placeholder format: string.Format(EVENT_TOOL_TIP_DISPLAY_FORMAT, "Loss",
        /// "0.25") gives "Loss: 0.25".
        /// </summary>
        public const string EVENT_TOOL_TIP_DISPLAY_FORMAT = "{0}: {1}";
        public const string MATCH = "Match";
        public const int EVENT_POSITION_SIGNIFICANT_DIGIT = 6;
        public const string OTDR_BDR = "OTDR,BDR";
        public const string BDR_OTDR = "BDR,OTDR";
        public const string TEMPLATE_GOOGLE_FIBER_CHARACTERIZATION_REPORT = "GoogleSpecialFiberCharacterizationExcelReport";
        /// <summary>
        /// These texts are the member names of System.Windows.Forms.Keys for the three modifier
        /// keys, so Enum.Parse(typeof(Keys), CONTROL) returns Keys.Control.
        /// </summary>
        public const string CONTROL = "Control";
        public const string ALT = "Alt";
        public const string SHIFT = "Shift";

        //MarkerHotKeys
        public const int TAB_PAGE_ID_SUMMARY = 1;
        public const int TAB_PAGE_ID_EVENT = 3;
        public const int TAB_PAGE_ID_MARKER = 4;

        /// <summary>
        /// Each template is filled with string.Format, and the result follows ADO.NET expression
        /// syntax as used by DataTable.Select and DataTable.Compute, where square brackets quote a
        /// column name. Passing fewer arguments than the highest placeholder index plus one throws
        /// FormatException.
        /// </summary>
        public static class SelectQueries
        {
            /// <summary>
            /// string.Format(SELECT_ROWS_BY_EQUALS_FOR1, "MatchID", 3) gives "[MatchID]=3". The
            /// value is inserted unquoted, so it works for numeric columns; a string value needs
            /// quotes, as in the UNIQUE_ID template.
            /// </summary>
            public const string SELECT_ROWS_BY_EQUALS_FOR1 = "[{0}]={1}";

            /// <summary>
            /// With arguments "MatchID", 3, "SectionNumber" and 2, this gives "MatchID=3 and
            /// [SectionNumber]=2". Placeholder {0} is not bracketed, so it can only take a column
            /// name with no spaces or special characters.
            /// </summary>
            public const string SELECT_ROWS_BY_EQUALS_FOR2 = "{0}={1} and [{2}]={3}";

            /// <summary>
            /// Filling this with "MeasurementID" gives "max([MeasurementID])", an aggregate for
            /// DataTable.Compute. When no rows match, Compute returns DBNull.Value rather than a
            /// number.
            /// </summary>
            public const string GET_MAX_BY_MEASUREMENT = "max([{0}])";

            /// <summary>
            /// The value sits inside single quotes, as an ADO.NET expression needs for strings: an
            /// ID of ab12 gives [UniqueID]='ab12'. A value that itself contains a single quote must
            /// have it doubled, or the expression fails to parse.
            /// </summary>
            public const string SELECT_ROWS_BY_EQUALS_UNIQUE_ID = "[{0}]='{1}'";

            /// <summary>
            /// Placeholders {2} and {3} are boolean column names, unbracketed. The reflective form
            /// requires both to be true, the non-reflective form below requires {2} false and {3}
            /// true, and the section form requires only {2} false. All three forms take four
            /// arguments except the section one, which takes three.
            /// </summary>
            public const string SELECT_ROWS_BY_EQUALS_UNIQUE_ID_WITH_EVENT_REFLECTIVE = "[{0}]='{1}' and {2} = true and {3} = true";

            public const string SELECT_ROWS_BY_EQUALS_UNIQUE_ID_WITH_EVENT_NON_REFLECTIVE = "[{0}]='{1}' and {2} = false and {3} = true";

            public const string SELECT_ROWS_BY_EQUALS_UNIQUE_ID_WITH_SECTION = "[{0}]='{1}' and {2} = false";

            /// <summary>
            /// This template takes eight arguments as four name and value pairs. Only the first
            /// name is unbracketed, so for example "MatchID", 1, "A", 2, "B", 3, "C", 4 gives
            /// "MatchID=1 and [A]=2 and [B]=3 and [C]=4".
            /// </summary>
            public const string SELECT_ROWS_BY_EQUALS_FOR4 = "{0}={1} and [{2}]={3} and [{4}]={5} and [{6}]={7}";
        }

        public const string LOSS_A_TO_B_STATUS = "LossAToBStatus";
        public const string LOSS_B_TO_A_STATUS = "LossBToAStatus";
        public const string CALIBRATION_DATE = "CalibrationDate";

        public const string REVERT_FILE_TEST_SETTINGS = "RevertFileTestSettings";
        public const string REVERT_FACTORY_SETTINGS = "RevertFactorySettings";
        public const string FIBER_SIZE = "FiberSize";
        public const int RE_SHOW_TOOLTIP_DISTANCE = 5;

        //OTDR Threshold Constants
        public const string OTDR_SINGLE_TRACE_THRESHOLD_TABLE = "OtdrSingleTraceThreshold";
        public const string OTDR_THRESHOLD_TABLE_COL_CAPTION = "Caption";
        public const string OTDR_THRESHOLD_TABLE_COL_FAIL = "Fail";
        public const string OTDR_THRESHOLD_TABLE_COL_WARNING = "Warning";
        /// <summary>
        /// These core-size captions equal SINGLE_MODE_FIBER_CORE_SIZE and the two comma-separated
        /// entries of MULTI_MODE_FIBER_CORE_SIZE. Like UNIT_MICRO_SECOND, they rely on the micro
        /// sign being kept intact.
        /// </summary>
        public const string OTDR_SINGLE_MODE_9_ΜM = "9 µm";
        public const string OTDR_MULTI_MODE_50_ΜM = "50 µm";
        public const string OTDR_MULTI_MODE_62_5_ΜM = "62.5 µm";
        public const string OTDR_THRESHOLD_SPLICE_LOSS = "Splice loss";
        public const string OTDR_THRESHOLD_UNIDIR_SPLICE_LOSS = "Unidir splice loss";
        public const string OTDR_THRESHOLD_CONNECTOR_LOSS = "Connector loss";
        public const string OTDR_THRESHOLD_BIDIR_CONNECTOR_LOSS = "Bidir connector loss";
        public const string OTDR_THRESHOLD_UNIDIR_CONNECTOR_LOSS = "Unidir connector loss";
        public const string OTDR_THRESHOLD_REFLECTANCE = "Reflectance";
        public const string OTDR_THRESHOLD_FIBER_SEC_ATTENUATION = "Fiber section attenuation";
        /// <summary>
        /// The three span captions repeat SPAN_LOSS, SPAN_LENGTH and SPAN_ORL, and
        /// OTDR_THRESHOLD_REFLECTANCE repeats OTDR_THRESHOLDS_REFLECTANCE_XML. Each is still a
        /// separate constant.
        /// </summary>
        public const string OTDR_THRESHOLD_SPAN_LOSS = "Span loss";
        public const string OTDR_THRESHOLD_SPAN_LENGTH = "Span length";
        public const string OTDR_THRESHOLD_SPAN_ORL = "Span ORL";

        /// <summary>
        /// This is always a carriage return followed by a line feed, whatever the platform's
        /// Environment.NewLine is.
        /// </summary>
        public const string NEW_LINE = "\r\n";
        
        public const string OLM_REPORT_STANDARD_TRACE = "OLMReportStandardTrace";
        public const string OLM_REPORT_STANDARD_TRACE_IMAGE = "StandardTraceImage";
        public const string OTDR_IOLM_MATCH_WAVELENGTH = "OTDRIOLMMatchWavelength";
        public const string OTDR_IOLM_FILE_NAME = "FileName";

        public const string ADDITIONAL_FIELDS = "Additional Fields";

        public const string MODEL_B = "ModelB";
        public const string SERIAL_NUMBER_B = "SerialNumberB";
        public const string CALIBRATION_DATE_B = "CalibrationDateB";

        //OLM Add on related
        public const double REF_MARKERS_ZOOM_DIFF = 2.0;

        public const string BDR_THRESHOLDS_SPLICE_LOSS_XML = "BidirSpliceLoss";
        public const string BDR_THRESHOLD_BIDIR_SPLICE_LOSS = "Bidir splice loss";

        public const string OTDR_NUMBER_OF_EVENTS = "NumberOfEvents";
        public const string OTDR_NUMBER_OF_SPLICE = "NumberOfSplice";
        public const int OTDR_DEFAULT_THRESHOLD_COUNT = 10;
        public const string OTDR_THRESHOLD_TAB_PAGE = "Otdr ThresholdTabPage";
        public const int TAB_PAGE_ID_THRESHOLD = 2;
        public const string OTDR_USE_THRESHOLD_FROM_FILE_NODE_XML = "UseThresholdsFromFile";
        public const string OTDR_SAVE_EVENT_THRESHOLDS_INFILE_NODE_XML = "SaveEventAndThresholdsInFile";

        //AnalyseResultView
        public const string OLM = "iOLM";
        public const string SPANS = "Spans";

        public const string CONTEXT_MENU_ITEM_FOUR_POINT_EVENT_LOSS = "Four_Point_Event_Loss";
        public const string CONTEXT_MENU_ITEM_A_B_LSA_LOSS = "A_B_LSA_Loss";
        public const string CONTEXT_MENU_ITEM_TWO_POINT_SECTION_ATTENUATION = "Two_Point_Section_Attenuation";
        public const string CONTEXT_MENU_ITEM_A_B_LSA_ATTENUATION = "A_B_LSA_Attenuation";
        public const string CONTEXT_MENU_ITEM_THREE_POINT_REFLECTANCE = "Three_Point_Reflectance";
        public const string CONTEXT_MENU_ITEM_THREE_POINT_MAXIMUM_REFLECTANCE = "Three_Point_Maximum_Reflectance";
        public const string CONTEXT_MENU_ITEM_A_B_ORL = "A_B_ORL";

        // Context menu offer in traffic analyze result view
        public const string ADD_EVENT = "Add Event";
        public const string DELETE_EVENT = "Delete Event";
        public const string CHANGE_EVENT_TYPE = "Change Event Type";
        public const string PROPERTIES = "Properties";
        public const string ADD_TO_OTHER_MEASUREMENTS = "Add to other Measurements";
        /// <summary>
        /// The fifteen statistics keys cover five quantities, each with Min, Max and Avg. The
        /// splice-loss average key ends in a lowercase "avg", so case-sensitive lookups must use
        /// that exact text.
        /// </summary>
        public const string STATISTICS_SPLICE_LOSS_MIN = "Statistics_SpliceLoss_Min";
        public const string STATISTICS_SPLICE_LOSS_MAX = "Statistics_SpliceLoss_Max";
        public const string STATISTICS_SPLICE_LOSS_AVG = "Statistics_SpliceLoss_avg";
        public const string STATISTICS_CONNECTOR_LOSS_MIN = "Statistics_ConnectorLoss_Min";
        public const string STATISTICS_CONNECTOR_LOSS_MAX = "Statistics_ConnectorLoss_Max";
        public const string STATISTICS_CONNECTOR_LOSS_AVG = "Statistics_ConnectorLoss_Avg";
        public const string STATISTICS_CONNECTOR_REFLECTANCE_MIN = "Statistics_ConnectorReflectance_Min";
        public const string STATISTICS_CONNECTOR_REFLECTANCE_MAX = "Statistics_ConnectorReflectance_Max";
        public const string STATISTICS_CONNECTOR_REFLECTANCE_AVG = "Statistics_ConnectorReflectance_Avg";
        public const string STATISTICS_SECTION_LOSS_MIN = "Statistics_SecLoss_Min";
        public const string STATISTICS_SECTION_LOSS_MAX = "Statistics_SecLoss_Max";
        public const string STATISTICS_SECTION_LOSS_AVG = "Statistics_SecLoss_Avg";
        public const string STATISTICS_SECTION_ATTENUATION_MIN = "Statistics_SecAttenuation_Min";
        public const string STATISTICS_SECTION_ATTENUATION_MAX = "Statistics_SecAttenuation_Max";
        public const string STATISTICS_SECTION_ATTENUATION_AVG = "Statistics_SecAttenuation_Avg";
        public const string OCCURRENCE = "Occurance";

        public const string SOR_FILE_EXTENSION = ".sor";
        public const int MAX_SUPPORTED_MEASUREMENTS_FOR_LINEAR_VIEW = 600;


        #region OTDR Improvement changings

        /// <summary>
        /// Each filter is a description and a pattern joined by a pipe, which is the format
        /// FileDialog.Filter expects. Filters combine by joining with PIPE_SEPARATOR, and
        /// FilterIndex counts entries from 1. The two Bellcore entries share the *.sor pattern, so
        /// only FilterIndex tells which one the user picked.
        /// </summary>
        public const string OTDR_FILE_SAVE_AS_FILTER = "OTDR -Native (*.trc)|*.trc";
        public const string OTDR_BDR_FILE_SAVE_AS_FILTER = "OTDR BDR (*.bdr)|*.bdr";


        public const string OTDR_BELL_CORE_1_FILE_SAVE_AS_FILTER = "OTDR -Bellcore 2.0 (*.sor)|*.sor";
        public const string OTDR_BELL_CORE_2_FILE_SAVE_AS_FILTER = "OTDR -Bellcore 1.0 (*.sor)|*.sor";
        public const string OTDR_JSON_FILE_SAVE_AS_FILTER = "OTDR -Json (*.json)|*.json";
        public const string OTDR_TRCX_FILE_SAVE_AS_FILTER = "OTDR (*.trcx)|*.trcx";
        #endregion

        //Graphic view constants
        public const string DWDM = "DWDM";
        public const string CWDM = "CWDM";
        public const string FREQUENCY = "Frequency";
        public const string ITU_CHANNEL = "ITUChannel";
        public const string WAVELENGTH_WITH_FIBER_CORE_SIZE_FORMAT = "{0} ({1})";
        public const string DWDM_CHANNEL_NAME = "ChannelName";
        /// <summary>
        /// A const can have an enum type because enum members are compile-time constants; this
        /// field simply holds Kernos.Unit.GHz.
        /// </summary>
        public const Kernos.Unit FREQUENCY_UNIT = Kernos.Unit.GHz;

        public const double Y_OFFSET_VALUE = 5.0;
        public const int RIBBON_INDEX = 2;


        #region Job Validator

        #region Application Range Values

        /// <summary>
        /// The defaults below fall inside these ranges. For example, the range default of 40000
        /// lies between 100 and 400000, the duration default of 15 between 5 and 1000, and the
        /// connector and splice loss defaults of 1 between 0.015 and 5. The splitter loss default
        /// of 4.5 lies inside 0.5 to 26.
        /// </summary>
        public const double RANGE_MIN_VALUE = 100;
        public const double RANGE_MAX_VALUE = 400000;
        public const int PULSE_MIN_VALUE = 1;
        public const int PULSE_MAX_VALUE = 100000;
        public const int DURATION_MIN_VALUE = 5;
        public const int DURATION_MAX_VALUE = 1000;
        public const int LAUNCH_FIBER_LENGTH_MIN_VALUE = 0;
        public const int LAUNCH_FIBER_LENGTH_MAX_VALUE = 1000000;
        public const int RECEIVE_FIBER_LENGTH_MIN_VALUE = 0;
        public const int RECEIVE_FIBER_LENGTH_MAX_VALUE = 1000000;
        public const double LAUNCH_FIBER_LENGTH_TOLERANCE_MIN_VALUE = 5;
        public const double LAUNCH_FIBER_LENGTH_TOLERANCE_MAX_VALUE = 100000;
        public const double RECEIVE_FIBER_LENGTH_TOLERANCE_MIN_VALUE = 5;
        public const double RECEIVE_FIBER_LENGTH_TOLERANCE_MAX_VALUE = 100000;
        public const double LINK_SECTION_ATTENUATION_MIN_VALUE = 0;
        public const double LINK_SECTION_ATTENUATION_MAX_VALUE = 5;
        public const int NUMBER_OF_CONNECTOR_MIN_VALUE = 0;
        public const int NUMBER_OF_CONNECTOR_MAX_VALUE = 99;
        public const int NUMBER_OF_SPLICE_MIN_VALUE = 0;
        public const int NUMBER_OF_SPLICE_MAX_VALUE = 99;
        public const int NUMBER_OF_SPLITTER_MIN_VALUE = 0;
        public const int NUMBER_OF_SPLITTER_MAX_VALUE = 99;
        public const double CONNECTOR_LOSS_MIN_VALUE = 0.015;
        public const double CONNECTOR_LOSS_MAX_VALUE = 5;
        public const double SPLICE_LOSS_MIN_VALUE = 0.015;
        public const double SPLICE_LOSS_MAX_VALUE = 5;
        public const double SPLITTER_LOSS_MIN_VALUE = 0.5;
        public const double SPLITTER_LOSS_MAX_VALUE = 26;

        #endregion

        #region Default Values for Application
        /// <summary>
        /// The wavelength is text, not a number. It is one of the four wavelengths that have their
        /// own link attenuation default below, and the generic default of 0.21 equals the 1550
        /// value.
        /// </summary>
        public const string JOB_VALIDATOR_WAVELENGTH = "1310";
        public const double RANGE_DEFAULT_VALUE = 40000;
        /// <summary>
        /// The pulse default is a number and a unit in one string, and it appears in
        /// PULSE_PRE_DEFINE_LIST. That list mixes nanoseconds and microseconds, so comparing
        /// entries means converting units first: 1.0 µs equals 1000 ns.
        /// </summary>
        public const string PULSE_DEFAULT_VALUE = "30 ns";
        public const int DURATION_DEFAULT_VALUE = 15;
        public const double LAUNCH_FIBER_LENGTH_DEFAULT_VAL = 0;
        public const double RECEIVE_FIBER_LENGTH_DEFAULT_VAL = 0;
        public const double LAUNCH_FIBER_LENGTH_TOLERANCE_DEFAULT_VAL = 50;
        public const double LINK_SECTION_ATTENUATION_DEFAULT_VALUE = 0.21;
        public const double LINK_SECTION_ATTENUATION_1310_DEFAULT_VALUE = 0.36;
        public const double LINK_SECTION_ATTENUATION_1383_DEFAULT_VALUE = 0.35;
        public const double LINK_SECTION_ATTENUATION_1550_DEFAULT_VALUE = 0.21;
        public const double LINK_SECTION_ATTENUATION_1625_DEFAULT_VALUE = 0.25;
        public const int NUMBER_OF_CONNECTOR_DEFAULT_VALUE = 2;
        public const int NUMBER_OF_SPLICE_DEFAULT_VALUE = 0;
        public const int NUMBER_OF_SPLITTER_DEFAULT_VALUE = 0;
        public const double CONNECTOR_LOSS_DEFAULT_VALUE = 1;
        public const double SPLICE_LOSS_DEFAULT_VALUE = 1;
        public const double SPLITTER_LOSS_DEFAULT_VALUE = 4.5;
        public const double RECEIVE_FIBER_LENGTH_TOLERANCE_DEFAULT_VAL = 50;
        /// <summary>
        /// The entries are separated by a comma and a space, so splitting on COMMA leaves leading
        /// spaces that must be trimmed before parsing. Every entry, from 1250 to 160000, lies
        /// inside RANGE_MIN_VALUE to RANGE_MAX_VALUE.
        /// </summary>
        public const string RANGE_PRE_DEFINE_LIST = "1250, 2500, 5000, 10000, 20000, 40000, 80000, 160000";
        public const string PULSE_PRE_DEFINE_LIST = "3 ns, 5 ns, 10 ns, 20 ns, 30 ns, 50 ns, 100 ns, 275 ns, 500 ns, 1.0 µs, 2.5 µs, 4.0 µs, 5.0 µs, 10.0 µs, 20.0 µs";
        /// <summary>
        /// The spacing in this list is uneven, with a leading space and no space before 15.
        /// Splitting on COMMA therefore yields items such as " 5" and "15", which need trimming
        /// before int.Parse, although int.Parse does accept surrounding whitespace by default.
        /// </summary>
        public const string DURATION_PRE_DEFINE_LIST = " 5, 10,15, 30, 45, 60, 90, 120, 180";
        public const string SINGLE_MODE_FIBER_CORE_SIZE = "9 µm";
        /// <summary>
        /// These lists use a comma with no following space, unlike the predefined lists above, so
        /// splitting on COMMA gives clean entries: "50 µm" and "62.5 µm", or "850" and "1300".
        /// </summary>
        public const string MULTI_MODE_FIBER_CORE_SIZE = "50 µm,62.5 µm";
        public const string MULTI_MODE_WAVELENGTHS = "850,1300";
        /// <summary>
        /// The default event number of 5 lies between the minimum of 2 and the maximum of 1000.
        /// </summary>
        public const int DEFAULT_EVENT_NUMBER = 5;
        public const int MIN_EVENT_NUMBER = 2;
        public const int MAX_EVENT_NUMBER = 1000;
        /// <summary>
        /// The default direction is the first entry of the direction list, and DIRECTION_A_B,
        /// DIRECTION_B_A and DIRECTION_BIDIR equal the three entries after splitting on COMMA and
        /// trimming.
        /// </summary>
        public const string DIRECTION_PRE_DEFINE_LIST = "A -> B, B -> A, Bidir";
        public const string DEFAULT_DIRECTION_VALUE = "A -> B";
        public const string DIRECTION_A_B = "A -> B";
        public const string DIRECTION_B_A = "B -> A";
        public const string DIRECTION_BIDIR = "Bidir";
        #endregion

        #region Identifier Related Strings

        public const string TEST_SETTINGS = "TestSettings";
        public const string TEST_PARAMETERS = "TestParameters";
        public const string VALIDATE = "Validate";
        public const string RANGE_VALIDATE = "RangeValidate";
        public const string PULSE_VALIDATE = "PulseValidate";
        public const string DURATION_VALIDATE = "DurationValidate";
        public const string LAUNCH_FIBER_LENGTH_VALIDATE = "LaunchFiberLengthValidate";
        public const string RECEIVE_FIBER_LENGTH_VALIDATE = "ReceiveFiberLengthValidate";
        public const string INCLUDE_SPAN_START = "IncludeSpanStart";
        public const string INCLUDE_SPAN_END = "IncludeSpanEnd";
        public const string TEST_EQUIPMENT_INFORMATION = "TestEquipmentInformation";
        public const string DIRECTION_VALIDATE = "DirectionValidate";
        public const string CALIBRATION_DATE_VALIDATE = "CalibrationDateValidate";
        public const string DIRECTION_VALUE = "DirectionValue";
        public const string CALIBRATION_DATE_VALUE = "CalibrationDateValue";
        public const string EVENTS_MODIFIED_BY_USER = "EventsModifiedByUser";
        public const string EVENT_NUMBER_INFO = "NoOfDifferentEventsFromReference";


        #endregion

        #region Names of different controls in Identifier tab
        //Auto Fill Values to Controls while changing the combo selection
        public const string WAVELENGTHS = "Wavelengths";
        public const string FIBER_CORE_SIZE = "FiberCoreSize";
        public const string SPLICE_LOSS_DETECTION_THRESHOLD = "SpliceLossDetectionThreshold";
        public const string REFLECTANCE_DETECTION_THRESHOLD = "ReflectanceDetectionThreshold";
        public const string END_OF_FIBER_DETECTION_THRESHOLD = "EndOfFiberDetectionThreshold";
        public const string WAVELENGTHS_LIST = "WavelengthsList";

        #endregion

        #region Control Names in Measurement Validate Panel

        public const string IOR_VALIDATE = "IORValidate";
        public const string BACK_SCATTER_VALIDATE = "BackscatterValidate";
        public const string FIBER_CORE_SIZE_VALIDATE = "FiberCoreSizeValidate";
        public const string HELIX_FACTOR_VALIDATE = "HelixFactorValidate";
        public const string SPLICE_LOSS_VALIDATE = "SpliceLossValidate";
        public const string END_OF_FIBER_VALIDATE = "EndOfFiberValidate";
        public const string SPLITTER_DETECTION_VALIDATE = "SplitterValidate";
        public const string REFLECTANCE_LOSS_VALIDATE = "ReflectanceLossValidate";

        #endregion
        #region Measurement Detail Tab Control and Variables

        public const string WAVELENGTH_VALUE = "WavelengthValue";
        public const string SELECTED_FIBER_CORE = "SelectedFiberCore";
        public const string SELECTED_WAVELENGTH = "SelectedWavelength";
        /// <summary>
        /// HELIX_FACTOR has the same text as HELIX_FACTOR_FOR_REPORT, while HELIX_FACTOR_WITH_SPACE
        /// is the spaced caption.
        /// </summary>
        public const string HELIX_FACTOR = "HelixFactor";

        #endregion

        public const string FOUR_PRECISION_VALUE = "F4";
        #endregion

        // for graph error string begin
        public const string GRAPHIC_VIEW = "Graphic View";
        public const string LINEAR_VIEW = "Linear View";// for graph error string end 

        #region splitter

        /// <summary>
        /// SPLITTERLOSS_DEFAULTVAL, at 2.5, differs from SPLITTER_LOSS_DEFAULT_VALUE, at 4.5. The
        /// per-ratio detection defaults rise with the ratio, 4.5, 8.5, 12, 15, 18.5 and 22, and all
        /// stay between the 1:2 minimum of 2.5 and the 1:64 maximum of 26.
        /// </summary>
        public const double SPLITTERLOSS_DEFAULTVAL = 2.5;
        public const string SPLITTER_1_BY_2 = "1:2";
        public const string SPLITTER_1_BY_4 = "1:4";
        public const string SPLITTER_1_BY_8 = "1:8";
        public const string SPLITTER_1_BY_16 = "1:16";
        public const string SPLITTER_1_BY_32 = "1:32";
        public const string SPLITTER_1_BY_64 = "1:64";
        public const double SPLITTER_DETECTION_MIN_VALUE_1_BY_2 = 2.5;

        public const double SPLITTER_DETECTION_DEFAULT_VALUE_1_BY_2 = 4.5;
        public const double SPLITTER_DETECTION_DEFAULT_VALUE_1_BY_4 = 8.5;
        public const double SPLITTER_DETECTION_DEFAULT_VALUE_1_BY_8 = 12;
        public const double SPLITTER_DETECTION_DEFAULT_VALUE_1_BY_16 = 15;
        public const double SPLITTER_DETECTION_DEFAULT_VALUE_1_BY_32 = 18.5;
        public const double SPLITTER_DETECTION_DEFAULT_VALUE_1_BY_64 = 22;

        public const double SPLITTER_DETECTION_MAX_VALUE_1_BY_64 = 26;
        public const double SPLITTER_DETECTION_RANGE = 1;

        //XML Nodes For Splitter threshold
        public const string OTDR_SPLITTER_DETECTION_THRESHOLD_XML = "SplitterDetectionThreshold";
        public const string OTDR_SPLITTER_DETECTION_THRESHOLD_ITEM_XML = "SplitterDetectionThresholdItem";
        public const string OTDR_SPLITTER_DETECTION_THRESHOLD_VALUE_MIN_XML = "SplitterDetectionThresholdMinValue";
        public const string OTDR_SPLITTER_DETECTION_THRESHOLD_VALUE_MAX_XML = "SplitterDetectionThresholdMaxValue";
        public const string OTDR_SPLITTER_DETECTION_SPLITTER_RATIO_XML = "SplitterDetectionSplitterRatio";
        public const string OTDR_SPLITTER_DETECTION_IS_APPLY_XML = "SplitterDetectionIsApply";
        public const string SPLITTER_REFLECTANCE = "Splitter Reflectance";
        #endregion

        public const string OTDR_AXS_ELEMENT_TAB_PAGE_ID = "OtdrAxsElementTabPage";
        public const string IS_SOR_GENERATED_FROM_AXS = "IsSorGeneratedFromAxs";
        public const double LEFT_AXES_INCREMENT = 0.02;
        public const double BOTTOM_AXES_INCREMENT = 0.0005;
        /// <summary>
        /// The default power thresholds, -27 and 10, lie inside the outer limits of -60 and 15.
        /// </summary>
        public const double DEFAULT_MIN_POWER_THRESHOLD = -27;
        public const double DEFAULT_MAX_POWER_THRESHOLD = 10;
        public const double MINIMUM_POWER_THRESHOLD = -60;
        public const double MAXIMUM_POWER_THRESHOLD = 15;

        #region SorAccompanyingDoc

        public const string SOR_100 = "SOR 100";
        public const string SOR_200 = "SOR 200";
        public const string SOR_I_OLM = "SOR iOLM";
        #endregion

        #region IdentifierForJobModeImprovement 

        public const string IDENTIFIER_1 = "IDENTIFIER1";
        public const string IDENTIFIER_2 = "IDENTIFIER2";
        public const string IDENTIFIER_3 = "IDENTIFIER3";
        public const string IDENTIFIER_4 = "IDENTIFIER4";
        public const string STATUS = "Status";

        #endregion

        #region OTDR_THRESHOLD_MESSAGE
        public const string MES_THRESHOLD_MODIFIED = "mesthreshold modified";
        #endregion

        #region OTDR Smart Template
        public const string SMART_TEMPLATE = "SmartTemplate";
        public const string SMART_TEMPLATE_ENABLE = "EnableSmartTemplate";
        public const string SMART_TEMPLATE_ADD_EVENT_ENABLE = "EnableAddEvent";
        public const string SMART_TEMPLATE_DELETE_EVENT_ENABLE = "EnableDeleteEvent";
        public const string SMART_TEMPLATE_ADD_EVENT_PERCENTAGE = "AddEventPercentage";
        public const string SMART_TEMPLATE_DELETE_EVENT_PERCENTAGE = "DeleteEventPercentage";
        public const string SMART_TEMPLATE_ADD_EVENT_COUNT = "AddEventCount";
        public const string SMART_TEMPLATE_DELETE_EVENT_COUNT = "DeleteEventCount";
        public const string ALL = "All";
        #endregion

        public const string MEASUREMENT_SPAN = "MesSpan";

        /// <summary>
        /// Each count has a separate 64-bit value: 400 against 1000 for OTDR and 250 against 800
        /// for BDR.
        /// </summary>
        public const int OTDR_SUPPORTED_COUNT = 400;
        public const int BDR_SUPPORTED_COUNT = 250;
        public const int OTDR_SUPPORTED_COUNT_64_BIT = 1000;
        public const int BDR_SUPPORTED_COUNT_64_BIT = 800;


        #region Loop Back Related Constants
        public const string LOOP_BACK_MODE = "LoopBackMode";
        public const string AUTOMATIC = "Automatic";
        public const string LOOP_LENGTH = "LoopLength";
        public const string KEEP_ORIGINAL_FILES_IN_PROJECT = "KeepOriginalFilesInProject";
        /// <summary>
        /// The loop length is bounded from 0 to 5000, both as double values.
        /// </summary>
        public const double LOOP_LENGTH_MINVALUE = 0;
        public const double LOOP_LENGTH_MAXVALUE = 5000;
        #endregion

        #region ReferenceConstants
        //OTDR ControlIDs.


        public const string BUTTON_MODIFY_EVENT_MARKER = "btnModifyEventMarker";
        public const string BUTTON_ADD_EVENT_MARKER_A = "btnAddEventMarkerA";
        public const string BUTTON_ADD_EVENT_WITH_ALL_MARKER = "btnAddEventAllMarkers";
        public const string BUTTON_MARKERS_FROM_FILE = "btnMarkersFromFile";

        //Constants for HOT KEYS in context menu.
        public const string SET_SPANS_DISTANCE_ITEM = "SetSpansDistance";
        public const string SET_IOR_BY_DISTANCE_ITEM = "SetIORbyDistance";
        public const string ADD_EVENT_MARKER_A_ITEM = "AddEventMarkerA";
        public const string ADD_EVENT_WITH_ALL_MARKER = "AddEventwithAllMarkers";
        public const string BRING_ALL_MARKERS = "BringAllMarkers";
        public const string OTDR_SAVE_ZOOMED_AREA_AND_MARKERS_NODE_XML = "SaveZoomedAreaAndMarkers";
        #endregion

        /// <summary>
        /// The threshold defaults are static readonly rather than const because a class instance
        /// cannot be a compile-time constant. They are created when the class's static fields are
        /// first initialized, and every reader gets the same instance. Each passes a flag and two
        /// equal numbers; DefaultSplitterLoss is the only one whose flag is false.
        /// </summary>
        public static readonly ThresholdItemDefaultValue DefaultSpliceLoss = new ThresholdItemDefaultValue(true, 1d, 1d);
        public static readonly ThresholdItemDefaultValue DefaultConnectorLoss = new ThresholdItemDefaultValue(true, 1d, 1d);
        public static readonly ThresholdItemDefaultValue DefaultSplitterLoss = new ThresholdItemDefaultValue(false, 4.5, 4.5);
        public static readonly ThresholdItemDefaultValue DefaultRefl = new ThresholdItemDefaultValue(true, -40d, -40d);
        public static readonly ThresholdItemDefaultValue DefaultFiberAttenuation = new ThresholdItemDefaultValue(true, 0.4, 0.4);
        public static readonly ThresholdItemDefaultValue DefaultFiberSectionLength = new ThresholdItemDefaultValue(true, 2d, 2d);
        public static readonly ThresholdItemDefaultValue DefaultSpanLoss = new ThresholdItemDefaultValue(true, 45d, 45d);
        public static readonly ThresholdItemDefaultValue DefaultSpanLength = new ThresholdItemDefaultValue(true, 0d, 0d);
        public static readonly ThresholdItemDefaultValue DefaultSpanOrl = new ThresholdItemDefaultValue(true, 15d, 15d);
    }
}
