using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;

using static Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    /// <summary>
    /// Holds the shared names, keys, limits and patterns used across the reporting tool, so a
    /// string compared in one place must match the constant used to store it in another. Changing a
    /// value here changes every lookup that relies on it.
    /// </summary>
    public static class CommonConstants
    {
        /// <summary>
        /// use to return combine identifier value
        /// </summary>
        public const char HYPEN = '-';
        /// <summary>
        /// For initial identifier value 
        /// </summary>
        public const string THREE_DASHES = "---";
        /// <summary>
        /// Use for initial location
        /// </summary>
        public const string LOCATIONA = "LocationA";
        /// <summary>
        /// Used for Location b label in report 
        /// </summary>
        public const string LOCATIONB = "LocationB";
        /// <summary>
        /// Used for due date identifier in report
        /// </summary>
        public const string DUE_DATE = "Due Date";
        /// <summary>
        /// Use for A-B naming convention
        /// </summary>
        public const string OPERATORA = "OperatorA";
        /// <summary>
        /// Use for A-B naming convention
        /// </summary>
        public const string OPERATORB = "OperatorB";
        /// <summary>
        /// Use for single operator naming convention.
        /// </summary>
        public const string OPERATOR = "Operator";
        /// <summary>
        /// Use For identifier
        /// </summary>
        public const string TESTDATE = "TestDate";
        /// <summary>
        /// Use For identifier
        /// </summary>
        public const string TESTTIME = "TestTime";
        /// <summary>
        /// Use For identifier.
        /// </summary>
        public const string TEST_TYPE = "TestType";
        /// <summary>
        /// Use For identifier
        /// </summary>
        public const string UNITMODEL = "UnitModel";
        /// <summary>
        /// Use For identifier
        /// </summary>
        public const string TELEMETRY_TYPE = "TelemetryType";
        /// <summary>
        /// Use For identifier
        /// </summary>
        public const string UPDATE_IDENTIFIERS_ORDER_ONCE = "UpdateIdentifiersOrderOnce";
        /// <summary>
        /// Used For A->B identifier order text
        /// </summary>
        public const string A_TO_BMODEL = "A->BModel";
        /// <summary>
        /// Used For A->B identifier order text for report
        /// </summary>
        public const string A_BMODEL = "A->B Model";
        /// <summary>
        /// Used For A->B identifier order text.
        /// </summary>
        public const string A_TO_BSERIAL = "A->BSerial";
        /// <summary>
        /// Used For A->B identifier order text.
        /// </summary>
        public const string A_BSERIAL = "A->B Serial Number";
        /// <summary>
        /// Use For identifier
        /// </summary>
        public const string UNIT_SERIALNUMBER = "UnitSerialNumber";
        /// <summary>
        /// Job ID representation
        /// </summary>
        public const string JOBID = "JobID";
        /// <summary>
        /// Fiber ID representation
        /// </summary>
        public const string FIBER_ID = "Fiber ID";
        /// <summary>
        /// Fiber ID for report generation
        /// </summary>
        public const string FIBERID = "FiberID";
        /// <summary>
        /// identification 
        /// </summary>
        public const string IDENTIFICATION = "Identification";
        /// <summary>
        /// Folder
        /// </summary>
        public const string FOLDER = "Folder";
        /// <summary>
        /// Cable ID
        /// </summary>
        public const string CABLE_ID_WITHSPACE = "CABLE_ID";
        /// <summary>
        /// Full Path
        /// </summary>
        public const string FILE_FULL_NAME = "FullFileName";
        /// <summary>
        /// Cable ID
        /// </summary>
        public const string CABLE_ID = "CableID";
        /// <summary>
        /// Cable Id
        /// </summary>
        public const string CABLEID = "CableId";
        /// <summary>
        /// Frame
        /// </summary>
        public const string FRAME = "Frame";
        /// <summary>
        /// Contractor
        /// </summary>
        public const string CONTRACTOR = "Contractor";
        /// <summary>
        /// General Identification
        /// </summary>
        public const string GENERAL_IDENTIFICATION = "GeneralIdentification";
        /// <summary>
        /// Test Flow Predefined
        /// </summary>
        public const string TEST_FLOW_JOB_COMMENT = "TestFlowComment";
        
        /// <summary>
        /// Test Flow Predefined
        /// </summary>
        public const string TEST_FLOW_TEST_COMMENT = "TestFlowTestComment";
        /// <summary>
        /// Test Flow Predefined
        /// </summary>
        public const string TEST_FLOW_PREDEFINED_JOB_COMMENT = "TestPredefinedJobComment";
        /// <summary>
        /// Test Flow Predefined
        /// </summary>
        public const string TEST_FLOW_PREDEFINED_TEST_COMMENT = "TestPredefinedTestComment";
        /// <summary>
        /// Caption with spaces; ADDITIONAL_INFORMATION below is the key form of the same word, and
        /// the two are not interchangeable when matching columns or keys.
        /// </summary>
        public const string ADDITIONAL_INFO = "Additional Information";
        /// <summary>
        /// Caption text for the measurement-use option, kept with spaces as shown to the user.
        /// </summary>
        public const string IS_USE_MEASUREMENT = "Use Measurement";
        /// <summary>
        /// Used As a Template Path
        /// </summary>
        public const string JSON_TEMPLATE_PATH = "\\ThresholdStandards.json";
        /// <summary>
        /// Use For identifier
        /// </summary>
        public const string ADDITIONAL_INFORMATION = "AdditionalInformation";
        /// <summary>
        /// Use For identifier
        /// </summary>
        public const string NAME_OF_FILE = "NameOfFile";
        /// <summary>
        /// Direction 
        /// </summary>
        public const string DIRECTION = "Direction";
        /// <summary>
        /// Date modified
        /// </summary>
        public const string DATE_MODIFIED = "Date Modified";
        /// <summary>
        /// Test Date Time
        /// </summary>
        public const string TEST_DATETIME = "Test Date/Time";
        /// <summary>
        /// Test Date Time
        /// </summary>
        public const string TESTDATETIME = "TestDateTime";
        /// <summary>
        /// Date Modified
        /// </summary>
        public const string DATEMODIFIED = "DateModified";
        /// <summary>
        /// ONT TAG
        /// </summary>
        public const string ONT = "ONT";
        /// <summary>
        /// OLT TAG
        /// </summary>
        public const string OLT = "OLT";
        /// <summary>
        /// Fail value
        /// </summary>
        public const string STATUS_FAIL = "StatusFail";
        
        /// <summary>
        /// Pass value
        /// </summary>
        public const string STATUS_PASS = "StatusPass";
        /// <summary>
        /// Third status beside pass and fail; compare against this key rather than assuming a
        /// status is either pass or fail.
        /// </summary>
        public const string STATUS_UNKNOWN = "StatusUnknown";
        /// <summary>
        /// Warning value
        /// </summary>
        public const string STATUS_WARNING = "Warning";

        /// <summary>
        /// Copy option string
        /// </summary>
        public const string COPY = "Copy";

        /// <summary>
        /// Delete option string
        /// </summary>
        public const string DELETE = "Delete";

        /// <summary>
        /// Merge Operation
        /// </summary>
        public const string MERGE_MEASUREMENTS = "MergeMeasurement";
        
        /// <summary>
        /// Context menu separator for OLTS
        /// </summary>
        public const string OLTS_SEPARATOR = "oltsSeparator";

        /// <summary>
        /// Percentage 
        /// </summary>
        public const string PERCENTAGE = "%";
        /// <summary>
        /// CustomField
        /// </summary>
        public const string CUSTOM_FIELD = "CustomField";

        /// <summary>
        /// Resource key for the message shown when a related application is missing; the spelling
        /// must match the resource entry exactly, so it cannot be corrected here alone.
        /// </summary>
        public const string MESSAGE_RELATEDAPPLICATION_NOT_INSTALLED = "Message_RelatedApplicationonNotInstalled";
        /// <summary>
        /// Resource key for the vendor-specific variant of the same message; as above, the odd
        /// spelling is part of the key.
        /// </summary>
        public const string MESSAGE_DORLEREX_RELATED_APPLICATIONON_NOT_INSTALLED = "Message_DORLEREXRelatedApplicationonNotInstalled";
        /// <summary>
        /// Resource key for the message shown when an identifier is left blank.
        /// </summary>
        public const string MESSAGE_IDENTIFIER_BLANK_MESSAGE = "Identifier_Blank_Message";
        /// <summary>
        /// Window style bit 0x02000000, the Win32 WS_CLIPCHILDREN flag, which keeps a parent from
        /// painting over its child windows. It is meant to be OR-ed into the existing style, not
        /// assigned over it.
        /// </summary>
        public const int WS_CLIPCHILDREN = 0x02000000;
        /// <summary>
        /// OFFSET
        /// </summary>
        public const int OFFSET_CONSTANT = 10;
        /// <summary>
        /// Used In Memo tab Link dialog.
        /// </summary>
        public const string ALL_TYPES = "AllTypes";
        /// <summary>
        /// Key for the location pair in A to B order; BA_LOCATION is its counterpart for the
        /// reverse direction.
        /// </summary>
        public const string AB_LOCATION = "A_B_Location";

        /// <summary>
        /// Used for A->B option in Documentation step.
        /// </summary>
        public const string AB = "A>B";
        /// <summary>
        /// Key for the location pair in B to A order.
        /// </summary>
        public const string BA_LOCATION = "B_A_Location";
        /// <summary>
        /// Used for B->A option in Documentation step.
        /// </summary>
        public const string BA = "B>A";
        /// <summary>
        /// Operator keys for the two test directions, paired the same way as the location keys
        /// above.
        /// </summary>
        public const string AB_OPERATOR = "A_B_Operator";
        /// <summary>
        /// Counterpart of AB_OPERATOR for the B to A direction.
        /// </summary>
        public const string BA_OPERATOR = "B_A_Operator";
        /// <summary>
        /// File Path identifier
        /// </summary>
        public const string FILE_PATH = "FilePath";

        /// <summary>
        /// Base key for the identifier list; the numbered keys below add an index after this base.
        /// </summary>
        public const string IDENTIFIERS = "Identifiers";
        /// <summary>
        /// Indexed identifier keys run from 0 to 5 here, six slots in all, while IDENTIFIER1 to
        /// IDENTIFIER5 further down run from 1 and are a separate set.
        /// </summary>
        public const string IDENTIFIERS0 = "Identifiers0";
        public const string IDENTIFIERS1 = "Identifiers1";
        public const string IDENTIFIERS2 = "Identifiers2";
        public const string IDENTIFIERS3 = "Identifiers3";
        public const string IDENTIFIERS4 = "Identifiers4";
        public const string IDENTIFIERS5 = "Identifiers5";

        /// <summary>
        /// Used for UI item caption
        /// </summary>
        public const string AUTO_INCREMENT = "Auto Increment";
        /// <summary>
        /// Used for JSON string format
        /// </summary>
        public const string AUTO_INCREMENT_COLOUMN = "Auto_Increment";
        /// <summary>
        /// start
        /// </summary>
        public const string START = "Start";
        /// <summary>
        /// stop
        /// </summary>
        public const string STOP = "Stop";
        /// <summary>
        /// step
        /// </summary>
        public const string STEP = "Step";
        /// <summary>
        ///  Used for identifier  value
        /// </summary>
        public const string IDENTIFIER_VALUE = "Value";
        /// <summary>
        /// Direction text with an arrow; AB and BA above use the short "A&gt;B" form, so the two
        /// forms never compare equal.
        /// </summary>
        public const string A_B_DIRECTION = "A->B";
        /// <summary>
        /// Reverse-direction text, matching A_B_DIRECTION in form.
        /// </summary>
        public const string B_A_DIRECTION = "B->A";
        /// <summary>
        /// Keys used to store a fail value and whether that value is applied.
        /// </summary>
        public const string FAIL_VALUE = "FailValue";
        /// <summary>
        /// Flag key paired with FAIL_VALUE.
        /// </summary>
        public const string IS_APPLY = "IsApply";

        /// <summary>
        /// Text shown for an item that does not belong to the link.
        /// </summary>
        public const string NOT_ON_LINK = "Not on Link";

        /// <summary>
        /// Name of the space identifier, which is different from the literal space in SPACE.
        /// </summary>
        public const string SPACE_IDENTIFIER = "Space";
        /// <summary>
        /// Suffix used for merged multi-fiber names. Despite its name it is added after the name,
        /// not before it.
        /// </summary>
        public const string PREFIX_24_FIBER = "_MergeMF";
        /// <summary>
        /// Generic identifier key.
        /// </summary>
        public const string IDENTIFIER = "Identifier";

        /// <summary>
        /// Character codes for characters that Windows does not allow in file names: " * / : &lt;
        /// &gt; ? \ |. A key press or name character equal to any of these should be rejected.
        /// </summary>
        public const int KEY_QUOTATION_MARK = 34;
        /// <summary>
        /// Zero distance text, with the micro sign as part of the unit.
        /// </summary>
        public const string ZERO_MICRON = "0 µm";
        /// <summary>
        /// Code 42 is '*'.
        /// </summary>
        public const int KEY_ASTERISK = 42;
        /// <summary>
        /// Code 47 is '/'.
        /// </summary>
        public const int KEY_SLANT = 47;
        /// <summary>
        /// Code 58 is ':'.
        /// </summary>
        public const int KEY_COLON = 58;
        /// <summary>
        /// Code 60 is '&lt;'.
        /// </summary>
        public const int KEY_LESS_THAN = 60;
        /// <summary>
        /// Code 62 is '&gt;'.
        /// </summary>
        public const int KEY_GREATER_THAN = 62;
        /// <summary>
        /// Code 63 is '?'.
        /// </summary>
        public const int KEY_QUESTION_MARK = 63;
        /// <summary>
        /// Code 92 is '\'.
        /// </summary>
        public const int KEY_REVERSE_SLANT = 92;
        /// <summary>
        /// Code 124 is '|'.
        /// </summary>
        public const int KEY_VERTICAL_LINE = 124;

        /// <summary>
        /// Polarity Identifier
        /// </summary>
        public const string POLARITY = "Polarity";

        /// <summary>
        /// Infinity String
        /// </summary>
        public const string INFINITY_STRING = "Infinity";

        /// <summary>
        /// A->B file name.
        /// </summary>
        public const string ABFILENAME = "ABName";

        /// <summary>
        /// Key date to checkin ATOB documentation is supported or not
        /// </summary>
        public const string ATOB_DOCUMENTATION_SUPPORTED = "atobdocumentationsupported";

        /// <summary>
        /// Key date to checkin ATOB threshold is supported or not
        /// </summary>
        public const string ATOB_THRESHOLD_SUPPORTED = "atobthresholdsupported";

        /// <summary>
        /// B->A file name.
        /// </summary>
        public const string BAFILENAME = "BAName";

        /// <summary>
        /// Auto Name file naming convention
        /// </summary>
        public const string AUTONAME = "AutoName";

        /// <summary>
        /// List separators; SEMI_COLON further down holds the same text under a second name.
        /// </summary>
        public const string COMMA = ",";

        /// <summary>
        /// Same value as SEMI_COLON.
        /// </summary>
        public const string SEMI_COLAN = ";";

        /// <summary>
        /// Despite the name, this is a single backslash, the Windows path separator, written as an
        /// escaped literal.
        /// </summary>
        public const string DOUBLE_FORWARD_SLASH = "\\";

        /// <summary>
        /// Key date to checkin BOTA documentation is supported or not
        /// </summary>
        public const string BTOA_DOCUMENTATION_SUPPORTED = "btoadocumentationsupported";
        

        /// <summary>
        /// Used For fiber length decimal places
        /// </summary>
        public const string DECIMALSREQUIRED = "D5";

        
        /// <summary>
        /// Used For fiber Length identifier
        /// </summary>
        public const string FIBER_LENGTH = "FiberLength";

        /// <summary>
        /// Distance units for feet and kilofeet.
        /// </summary>
        public const string DISTANCE_UNIT_FT = "ft";

        /// <summary>
        /// Kilofeet unit; 1 kft is 1000 ft.
        /// </summary>
        public const string DISTANCE_UNIT_KFT = "kft";
        
        /// <summary>
        /// Time unit with the micro sign.
        /// </summary>
        public const string UNIT_MICRO_SECOND = "µs";

        /// <summary>
        /// Used For label caption
        /// </summary>
        public const string CREATE_24_FIBER_LOSS_FILE = "Create 24 fiber loss file";
        /// <summary>
        /// Used For label caption
        /// </summary>
        public const string CREATE_24_FIBER_POWER_FILE = "Create 24 fiber power file";
        /// <summary>
        /// Used For Location naming convention.
        /// </summary>
        public const string LOCATIONS = "Locations";
        /// <summary>
        /// Used For Operator naming convention.
        /// </summary>
        public const string OPERATORS = "Operators";
        /// <summary>
        /// Used For Blank Data Filters
        /// </summary>
        public const string BLANK_DATA = "BlankData";
        /// <summary>
        /// Used For CustomIdentifier Captions
        /// </summary>
        public const string IDENTIFIER_CAPTION = "FieldCaption";
        /// <summary>
        /// Used As a reference to identifer location to create a alias copy
        /// </summary>
        public const string LOWER_LOCATION = "location";
        /// <summary>
        /// Used As a reference to identifer fiber to create a alias copy
        /// </summary>
        public const string LOWER_FIBER_ID = "fiber id";
        /// <summary>
        /// Used As a reference to identifer cable to create a alias copy
        /// </summary>
        public const string LOWER_CABLE_ID = "cable id";


        /// <summary>
        /// Used As a reference to identifer locationA to create a alias copy
        /// </summary>
        public const string LOWER_LOCATION_A = "location a";
        /// <summary>
        /// Used As a reference to identifer locationB to create a alias copy
        /// </summary>
        public const string LOWER_LOCATION_B = "location b";
        /// <summary>
        /// Used As a reference to identifer Connector to create a alias copy
        /// </summary>
        public const string LOWER_CONNECTOR_ID = "connector id";
        /// <summary>
        /// Connector ID identifier
        /// </summary>
        public const string CONNECTORID = "ConnectorID";
        /// <summary>
        /// Used As a reference to identifer olt to create a alias copy
        /// </summary>
        public const string LOWER_OLT = "olt";
        /// <summary>
        /// Used As a reference to identifer ont to create a alias copy
        /// </summary>
        public const string LOWER_ONT = "ont";
        /// <summary>
        /// Used in Other Program to get FileNameColumn
        /// </summary>
        public const string FILE_NAME1 = "File Name";
        /// <summary>
        /// Used by external Dll
        /// </summary>
        public const string DESCRIPTION = "Description";
        /// <summary>
        /// Power unit for OLTS loss power, and frequency data
        /// </summary>
        public const string DB = "dB";
        /// <summary>
        /// Format pattern for recognising parts of a power value. {0} is replaced with a decimal
        /// separator, so it matches a sign, infinity written as ∞ or as "Infinity", NaN, digit
        /// runs, the separator, or whitespace. The separator sits inside [], so a separator that is
        /// special in a character class would change what matches.
        /// </summary>
        private const string POWER_UNIT_PATTERN_1 = @"[+-]|∞|Infinity|NaN|\d+|[{0}]|[\s]";
        /// <summary>
        /// Group By Last Calibration Date
        /// </summary>
        public const string LAST_CALIBRATION_DATE_A = "Calibration date A";
        /// <summary>
        /// Group by LastCalibrationDateB Calibration date B
        /// </summary>
        public const string LAST_CALIBRATION_DATE_B = "Calibration date B";
        /// <summary>
        /// Last Calibration Date Text
        /// </summary>
        public const string LASTCALIBRATIONDATE = "LastCalibrationDate";
        /// <summary>
        /// Label Text
        /// </summary>
        public const string LABEL = "Label";
        /// <summary>
        /// Pass/Fail status of File
        /// </summary>
        public const string FILE_PASS_FAIL_STATUS = "FilePassFailStatus";
        /// <summary>
        /// Image Text
        /// </summary>
        public const string FILE_PASS_FAIL_STATUS_IMAGE = "FilePassFailStatusImage";
        /// <summary>
        /// OLM Summary
        /// </summary>
        public const string OLM_SUMMARY = "iOLMSummary";
        /// <summary>
        /// Image Text
        /// </summary>
        public const string PASSFAIL_STATUS_IMAGE = "PassFailStatusImage";
        /// <summary>
        /// Key for the pass/fail status of a single measurement, kept separate from
        /// FILE_PASS_FAIL_STATUS for the whole file.
        /// </summary>
        public const string MEASUREMENT_STATUS = "MeasurementPassFailStatus";
        /// <summary>
        /// Span_Length Identifier
        /// </summary>
        public const string SPAN_LENGTH = "Span_Length";
        /// <summary>
        ///  Span_Loss Identifier
        /// </summary>
        public const string SPAN_LOSS = "Span_Loss";
        /// <summary>
        ///  Span_ORL Identifier
        /// </summary>
        public const string SPAN_ORL = "Span_ORL";
        /// <summary>
        /// Events_Count Identifier
        /// </summary>
        public const string NUMBER_OF_EVENTS = "Events_Count";
        /// <summary>
        /// Drop_Terminal Identifier
        /// </summary>
        public const string DROP_TERMINAL = "Drop_Terminal";
        /// <summary>
        /// When two Identifier are same
        /// </summary>
        public const string SAME_CAPTION = "Same_Caption";
        /// <summary>
        /// Used for A Link naming convention.
        /// </summary>
        public const string REPORT_LINK_ELEMENT_A = " (A)";
        /// <summary>
        /// Used for B Link naming convention.
        /// </summary>
        public const string REPORT_LINK_ELEMENT_B = " (B)";
        /// <summary>
        /// Used for AB Link naming convention.
        /// </summary>
        public const string REPORT_LINK_ELEMENT_AB = " (A B)";
        /// <summary>
        /// Carriage-Return
        /// </summary>
        public const char NEWLINE_R = '\r';
        /// <summary>
        /// NEW LINE
        /// </summary>
        public const char NEWLINE_N = '\n';
        /// <summary>
        /// Dash with spaces on both sides, used as a separator between values.
        /// </summary>
        public const string DASH_WITH_SPACE = " - ";
        /// <summary>
        /// Power Regex Pattern
        /// </summary>
        public static string PowerUnitPatternCultureSpecific => string.Format(POWER_UNIT_PATTERN_1,
        CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

        /// <summary>
        /// Same pattern built with the invariant '.' separator, for values in invariant form. The
        /// culture-specific version above uses the current culture's separator, for example ',' in
        /// de-DE, and is rebuilt on every read, so it follows culture changes.
        /// </summary>
        public static string PowerUnitPatternCultureNeutral => string.Format(POWER_UNIT_PATTERN_1,
        CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator);
        
        /// <summary>
        /// Character-class pattern where both {0} and {1} fill the same set; it matches any single
        /// character from the two inserted values.
        /// </summary>
        public const string POWER_PATTERN = @"[{0}{1}]";

        /// <summary>
        /// Used For  retrieving Inverted Matching Suport
        /// </summary>
        public const string INVERTED_MATCHING_SUPORT = "InvertedMatchingSuport";
        /// <summary>
        /// Used As a value to indicate no option obtained from user
        /// </summary>
        public const string NONE = "None";
        /// <summary>
        /// Maximum text box length
        /// </summary>
        public const int TEXTBOX_MAXLENGTH_RANGE4 = 15;
        /// <summary>
        ///  Splitter
        /// </summary>
        public const string SPLITTER = "Splitter";
        /// <summary>
        ///  ConfigurationWarningForMMFiles
        /// </summary>
        public const string CONFIG_WARNING_FORMM_FILES = "ConfigurationWarningForMMFiles";
        /// <summary>
        /// Used for AutoDoc Step Caption
        /// </summary>
        public const string AUTO_DOC_STEP_CAPTION = "AutoDocStepCaption";
        /// <summary>
        /// Used for Auto Naming Step Caption
        /// </summary>
        public const string AUTO_NAMING_STEP_CAPTION = "AutoNamingStepCaption";
        /// <summary>
        /// Used for Auto Naming step UserControl Caption
        /// </summary>
        public const string AUTO_NAMING_CONTROL_CAPTION = "AutoNamingControlCaption";
        /// <summary>
        /// Used for OveriView Step caption
        /// </summary>
        public const string OVER_VIEW_STEP_CAPTION = "OverviewStepCaption";
        /// <summary>
        /// Used for ARRANGE FILE STEP CAPTION
        /// </summary>
        public const string ARRANGE_FILE_STEP_CAPTION = "ArrangeFileStepCaption";

        /// <summary>
        /// Used for Loopback SummaryKey
        /// </summary>
        public const string BIDIRECTIONAL_LOOPBACK_SUMMARY = "BidirLoopbackSummary";

        /// <summary>
        /// Used for Loopback SummaryKey
        /// </summary>
        public const string UNIDIRECTIONAL_LOOPBACK_SUMMARY = "UnidirLoopbackSummary";
        
        /// <summary>
        /// Used for Error Desc
        /// </summary>
        public const string ERROR_DESCRIPTION = "ErrorDescription";

        /// <summary>
        /// Used for FileIndentifiyer
        /// </summary>
        public const string ORIGINAL_FILE_NAME = "OriginalFilename";

        /// <summary>
        /// Loop back pair
        /// </summary>
        public const string PAIR = "Pair";

        /// <summary>
        /// Context menu options
        /// </summary>
        public const string SET_ELEMENT_AS_LOOP_START = "SetElementasLoopStart";

        /// <summary>
        /// Context menu options
        /// </summary>
        public const string SET_ELEMENT_AS_LOOP_END = "SetElementsasLoopEnd";

        /// <summary>
        /// Context menu options
        /// </summary>
        public const string SET_SECTION_AS_LOOP_SECTION = "SetSectionasLoopSection";

        /// <summary>
        /// Tool strip text
        /// </summary>
        public const string SET_TOLERANCE = "SetTolerance";
        
        /// <summary>
        /// Tool strip text
        /// </summary>
        public const string LOOP_LENGTH = "LoopLength";

        /// <summary>
        /// Loop back section to check
        /// </summary>
        public const string LOOP_TO_IDENTIFY = "LoopToIdentify";

        /// <summary>
        /// Context menu text
        /// </summary>
        public const string HIDE_ERROR_TABLE = "HideErrorTable";

        /// <summary>
        /// Context menu text
        /// </summary>
        public const string UNHIDE_ERROR_TABLE = "UnHideErrorTable";

        /// <summary>
        /// Loop length empty message
        /// </summary>
        public const string LOOP_LENGTH_EMPTY_MESSAGE = "LoopLengthEmpty_Message";

        /// <summary>
        /// used for placeholder text
        /// </summary>
        public const string SPACE = " ";

        /// <summary>
        /// FASTERREPROTER OPTION ID
        /// </summary>
        public const string FASTREPORTER_OPTION_ID = "FR2-FC";
        /// <summary>
        /// Used for loop localization step caption
        /// </summary>
        public const string LOOP_LOCALIZATION = "Loop_Localization";
        /// <summary>
        /// Used for loop localization step caption
        /// </summary>
        public const string LOOP_LOCALIZATION_STEP = "Loop_Localization_Step";

        /// <summary>
        /// Used for text box name for destination folder
        /// </summary>
        public const string DESTINATION_FOLDER = "DestinationFolder";

        /// <summary>
        /// Used for text box name for destination file name
        /// </summary>
        public const string DESTINATION_FILE_NAME = "DestinationFilename";

        /// <summary>
        /// Used for memory warning message
        /// </summary>
        public const string MESSAGE_LOOPBACK_MEMORY_ISSUE = "Message_Loopback_Memory_Issue";

        /// <summary>
        /// Minimum supported count for report
        /// </summary>
        public const short MINIMUM_SUPPORTED_COUNT_FOR_REPORT = 70;

        /// <summary>
        /// this is to verify the available count of the extended UD fields in the new report
        /// </summary>
        public const short MAXIMUM_CUSTOMIDENTIFIER_COUNT = 5;


        /// <summary>
        /// Used for file copy issue
        /// </summary>
        public const string MESSAGE_NOT_FOUND_DIRECTORY_OR_REMOVABLE_DISK = "Message_NoFoundDirectoryOrRemovableDisk";

        /// <summary>
        /// Used for file copy issue
        /// </summary>
        public const string MESSAGE_FAIL_TO_ACCESS_PATH = "Message_FailToAccessPath";

        /// <summary>
        /// Used for Loopback measurement limit reset value
        /// </summary>
        public const string LOOPBACK_MEASUREMENT_LIMIT_IN_SUMMARY = "MeasurementsLimitInSummary";
        
        /// <summary>
        /// Used for Loopback measurement limit reset value
        /// </summary>
        public const string LOOPBACK_MEASUREMENT_LIMIT_IN_LOOP_LOCALIZTION = "MeasurementsLimitInLoopLocalization";
        
        /// <summary>
        /// Used as District identifier
        /// </summary>
        public const string ATTRIBUTES = "Attributes";

        /// <summary>
        /// Used as District identifier
        /// </summary>
        public const string REPORT = "Report";

        /// <summary>
        /// Used as max length for cable and fiber identifier
        /// </summary>
        public const int MAXIMUM_SUPPORTED_CHAR_40 = 40;

        /// <summary>
        /// Used as max length for general identifier
        /// </summary>
        public const int MAXIMUM_SUPPORTED_CHAR_25 = 25;

        /// <summary>
        /// Used as max length for drop terminal identifier
        /// </summary>
        public const int MAXIMUM_SUPPORTED_CHAR_30 = 30;

        /// <summary>
        /// Used for invalid value message
        /// </summary>
        public const string INVALID_VALUE = "InvalidValue";

        /// <summary>
        /// Resource key for the out-of-range message.
        /// </summary>
        public const string INVALID_RANGE_MESSAGE = "InvalidRange_Message";

        #region DissectionsIdentifier

        /// <summary>
        /// Used For Dissection identifier.
        /// </summary>
        public const string VERDICT = "Verdict";
        /// <summary>
        /// Used for the identifier
        /// </summary>
        public const string UNDERSCORE = "_";
        /// <summary>
        /// Identifier for link length
        /// </summary>
        public const string LINKLENGTH = "LinkLength";
        /// <summary>
        /// Identifier for link loss
        /// </summary>
        public const string LINKLOSS = "LinkLoss";
        /// <summary>
        /// Identifier for link orl for ab
        /// </summary>
        public const string LINKORL = "LinkOrl";
        /// <summary>
        /// Identifier for ORL
        /// </summary>
        public const string ORL = "Orl";
        /// <summary>
        /// Identifier for ORLA
        /// </summary>
        public const string ORLA = "ORLA";
        /// <summary>
        /// Identifier for ORLB
        /// </summary>
        public const string ORLB = "ORLB";
        /// <summary>
        /// Identifier for min splice loss
        /// </summary>
        public const string MIN_SPLICE_LOSS = "MinSpliceLoss";
        /// <summary>
        /// Identifier for Splice.
        /// </summary>
        public const string MIN = "Min";
        /// <summary>
        /// Identifier for max splice loss
        /// </summary>
        public const string MAX_SPLICE_LOSS = "MaxSpliceLoss";
        /// <summary>
        /// Identifier for min connector loss
        /// </summary>
        public const string MIN_CONNECTOR_LOSS = "MinConnectorLoss";
        /// <summary>
        /// Identifier for max connector loss
        /// </summary>
        public const string MAX_CONNECTOR_LOSS = "MaxConnectorLoss";
        /// <summary>
        /// Identifier for min connector reflectance
        /// </summary>
        public const string MIN_CONNECTOR_REFLECTANCE = "MinConnectorReflectance";
        /// <summary>
        /// Identifier for max connector reflectance
        /// </summary>
        public const string MAX_CONNECTOR_REFLECTANCE = "MaxConnectorReflectance";
        /// <summary>
        /// Identifier for configuration certification name
        /// </summary>
        public const string CONFIGURATION_CERTIFICATION_NAME = "ConfigurationCertificationName";
        /// <summary>
        /// Identifier for elements count
        /// </summary>
        public const string ELEMENT_COUNT = "ElementsCount";
        /// <summary>
        /// Identifier for min splitter loss
        /// </summary>
        public const string MIN_SPLITTER_LOSS = "MinSplitterLoss";
        /// <summary>
        /// Identifier for max splitter loss
        /// </summary>
        public const string MAX_SPLITTER_LOSS = "MaxSplitterLoss";
        /// <summary>
        /// Identifier for min splitter reflectance
        /// </summary>
        public const string MIN_SPLITTER_REFLECTANCE = "MinSplitterReflectance";
        /// <summary>
        /// Identifier for max splitter reflectance
        /// </summary>
        public const string MAX_SPLITTER_REFLECTANCE = "MaxSplitterReflectance";

        /// <summary>
        /// Identifier for A->B Model
        /// </summary>
        public const string A_B_MODEL = "A_B_MODEL";
        /// <summary>
        /// Identifier for A->B Serial Number
        /// </summary>
        public const string A_B_SERIAL_NUMBER = "A_B_SERIAL_NUMBER";

        /// <summary>
        /// Identifier for restore default
        /// </summary>
        public const string RESTORE_DEFAULT = "RestoreDefault";

        /// <summary>
        /// Identifier for B->A Model
        /// </summary>
        public const string B_A_MODEL = "B_A_MODEL";
        /// <summary>
        /// Identifier for B->A Serial Number
        /// </summary>
        public const string B_A_SERIAL_NUMBER = "B_A_SERIAL_NUMBER";

        /// <summary>
        /// Message for readonly file
        /// </summary>
        public const string MESSAGE_READONLY_FILE = "Message_readonlyFile";

        /// <summary>
        /// 32 bit suffix
        /// </summary>
        public const string THIRTY_TWO_BIT = "(32 bit)";

        /// <summary>
        /// 64 bit suffix
        /// </summary>
        public const string SIXTY_FOUR_BIT = "(64 bit)";

        /// <summary>
        /// for getting registry path!
        /// </summary>
        public const string EXE_PATH = @"HKEY_LOCAL_MACHINE\SOFTWARE\Dorlerex\FastReporter 3";

        /// <summary>
        /// for getting registry path FOR 64x!
        /// </summary>
        public const string EXE_64_BIT_PATH = @"HKEY_LOCAL_MACHINE\SOFTWARE\Dorlerex\FastReporter 3 (64 Bit)";


        /// <summary>
        /// Used as a Identifier name.
        /// </summary>
        public const string IDENTIFIER1 = "Identifier1";
        /// <summary>
        /// Used As a Identifier name.
        /// </summary>
        public const string IDENTIFIER2 = "Identifier2";
        /// <summary>
        /// Used As a Identifier name.
        /// </summary>
        public const string IDENTIFIER3 = "Identifier3";
        /// <summary>
        /// Used As a Identifier name.
        /// </summary>
        public const string IDENTIFIER4 = "Identifier4";
        /// <summary>
        /// Used As a Identifier name.
        /// </summary>
        public const string IDENTIFIER5 = "Identifier5";
        /// <summary>
        /// Used As PDF.
        /// </summary>
        public const string PDF = "PDF";
        /// <summary>
        /// Used As XML.
        /// </summary>
        public const string XML = "XML";
        /// <summary>
        /// Used As TXT
        /// </summary>
        public const string TXT = "TXT";
        /// <summary>
        /// Used As CSV.
        /// </summary>
        public const string CSV = "CSV";
        /// <summary>
        /// Used As MHTML.
        /// </summary>
        public const string MHTML = "MHTML";
        /// <summary>
        /// PDF EXTENSION
        /// </summary>
        public const string PDF_EXTENSION = ".pdf";
        public const string XML_EXTENSION = ".xml";
        public const string TXT_EXTENSION = ".txt";
        public const string CSV_EXTENSION = ".csv";
        public const string MHTML_EXTENSION = ".mht";
        public const string CMAX2_EXTENSION = ".cmax2";
        /// <summary>
        /// Used For Config dialog file
        /// </summary>
        public const string CONFIG_DIALOG_FILE_NAME = "CONFIG_DIALOG_FILE_NAME";
        /// <summary>
        /// Used As IDENTIFIERS
        /// </summary>
        public const string IDENTIFIER_WITH_CAPTION = "Identifier_Captions";
        public const string PORT = "PORT";
        public const string PORT_CAPTION = "Port";
        public const string PANEL = "Panel";
        public const string RACK = "Rack";
        public const string ROOM = "Room";
        public const string BUILDING = "Building";
        public const string PORT_VALUE = "Port_";
        public const string PANEL_VALUE = "Pa_123";
        public const string RACK_VALUE = "Ra_123";
        public const string ROOM_VALUE = "Ro_123";
        public const string BUILDING_VALUE = "Bu_123";
        /// <summary>
        /// Report generation message tips.
        /// </summary>
        public const string ACTIVITYBAR_MESSAGE = "ActivityBarMessage";
        /// <summary>
        /// Constant for Wavelengths
        /// </summary>
        public const string WAVELENGTHS = "Wavelengths";
        /// <summary>
        /// Constant for Wavelength
        /// </summary>
        public const string WAVELENGTH = "Wavelength";
        /// <summary>
        /// Constant for Test Parameter
        /// </summary>
        public const string TESTPARAMETER = "TestParameter";
        /// <summary>
        /// Constant for Length
        /// </summary>
        public const string LENGTH = "Length";
        /// <summary>
        /// Constant for Loss A to B
        /// </summary>
        public const string LOSS_A2_B = "LossAToB";
        /// <summary>
        /// Constant for Loss B to A
        /// </summary>
        public const string LOSS_B2_A = "LossBToA";

        /// <summary>
        /// Used for determining average value in document.
        /// </summary>
        public const string AVERAGE = "Average";
        /// <summary>
        /// Used for determining worst value in document.
        /// </summary>
        public const string WORST = "Worst";

        /// <summary>
        /// Used To find menu item in FieldChooser.
        /// </summary>
        public const string VIEW_TOOLSTRIP_MENU_ITEM = "viewToolStripMenuItem";

        /// <summary>
        /// Used To find menu item in FieldChooser.
        /// </summary>
        public const string TOOLS_TOOLSTRIP_MENU_ITEM = "toolsToolStripMenuItem";
        /// <summary>
        /// Constant for indicating the measurement type
        /// </summary>
        public const string BDR_MEASUREMENT_TYPE = "BDR";
        /// <summary>
        /// Constant for indicating the measurement type
        /// </summary>
        public const string OLTS_MEASUREMENT_TYPE = "OLTS";
        /// <summary>
        /// Constant for indicating the measurement type
        /// </summary>
        public const string OLTS_DUPLEX_MEASUREMENT_TYPE = "OLTS Duplex";
        /// <summary>
        /// Constant for indicating the measurement type
        /// </summary>
        public const string OLTS_BIDIR_MEASUREMENT_TYPE = "OLTS Bidir";
        /// <summary>
        /// Constant for indicating the measurement type
        /// </summary>
        public const string LOSS_TYPE = "Loss";
        /// <summary>
        /// Constant for indicating the measurement type
        /// </summary>
        public const string POWER_TYPE = "Power";
        /// <summary>
        /// Used for Probing measurement type
        /// </summary>
        public const string PROB_MEASUREMENT_TYPE = "FIP";
        /// <summary>
        /// For getting invariant nm
        /// </summary>
        public const string NM = "nm";
        /// <summary>
        /// Context Menu option for GlobalPassFaiStatus to find context menu options after update of GlobalPassFaiStatus
        /// </summary>
        public const string OLTS_CONTEXTMENU_GLOBAL_PASS_FAIL_STATUS = "ContextMenuGlobalPassFailStatus";
        /// <summary>
        /// Seperator to find seperator for GlobalPassFaiStatus after updation
        /// </summary>
        public const string OLTS_SEPERATOR_GLOBAL_PASS_FAIL_STATUS = "SeperatorGlobalPassFailStatus";
        /// <summary>
        /// Used For iOLTSDuplex
        /// </summary>
        public const string OLTSDUPLEX_MEASUREMENT_TYPE = "OLTS Duplex";
        /// <summary>
        /// Used to Delete duplex measurements,
        /// </summary>
        public const string DUPLEX_DELETE_MESSAGE = "DuplexMeasurementDelete_Message";

        #region OLTS

        /// <summary>
        /// Used for iOLTS Measurement Type
        /// </summary>
        public const string DIAGNOSTICS = "Diagnostics";

        /// <summary>
        /// Used for iOLTS Measurement Type
        /// </summary>
        public const string OLTS = "iOLTS";

        /// <summary>
        /// Used for iOLTS Loss for min/max differentiation
        /// </summary>
        public const string OLTS_LOSS = "Olts_Loss";

        /// <summary>
        /// Used for OLTS ORL for min/max differentiation
        /// </summary>
        public const string OLTS_ORL = "Olts_ORL";

        /// <summary>
        /// Used for iOLTS fttx Type
        /// </summary>
        public const string FT_TX = "FTTx";
        #endregion
        /// <summary>
        /// Used for OTDR Measurement Type
        /// </summary>
        public const string OTDR_MEASUREMENT_TYPE = "OTDR";

        /// <summary>
        /// Used OLM MeasurementType
        /// </summary>
        public const string OLM_MEASUREMENT_TYPE = "iOLM";

        /// <summary>
        /// Measurement type for bidirectional iOLM. It must match the source text exactly,
        /// including the space.
        /// </summary>
        public const string OLMBDR_MEASUREMENT_TYPE = "iOLM BDR";

        /// <summary>
        /// Used for Identifying OFM measurement type
        /// </summary>
        public const string OFM_MEASUREMENT_TYPE = "OFM";

        /// <summary>
        /// Used OTDR AXS measurement filter support
        /// </summary>
        public const string AXS_MEASUREMENT_FILTER = "OTDR_TRCx";

        /// <summary>
        /// Used for OTDR AXS MeasurementType
        /// </summary>
        public const string AXS_MEASUREMENT = "AXS";
        
        /// <summary>
        /// used for geo location data
        /// </summary>
        public const string GEO_LOCATION = "GeoLocation";
        
        /// <summary>
        /// used for output table column 
        /// </summary>
        public const string MEASUREMENT_INDEX = "MeasurementIndex";
        /// <summary>
        /// Power constant
        /// </summary>
        public const string POWER = "power";

        /// <summary>
        /// RelativePower constant
        /// </summary>
        public const string RELATIVE = "relative";

        /// <summary>
        /// ReferencePower constant
        /// </summary>
        public const string REFERENCE = "reference";

        /// <summary>
        /// UpStreamCorrectionFactor constant
        /// </summary>
        public const string UPSTREAMCORRECTIONFACTOR = "Upstream";
        /// <summary>
        /// DownStreamCorrectionFactor constant
        /// </summary>
        public const string DOWNSTREAMCORRECTIONFACTOR = "Downstream";
        /// <summary>
        /// VideoCorrectionFactor constant
        /// </summary>
        public const string VIDEOCORRECTIONFACTOR = "Video";

        /// <summary>
        /// Correction factor constant
        /// </summary>
        public const string CORRECTIONFACTOR = "Correction";

        /// <summary>
        /// to find identifier is certification
        /// </summary>
        public const string CERTIFICATION = "Certification";
        /// <summary>
        /// to find identifier is certification
        /// </summary>
        public const string STANDARD = "Standard";

        /// <summary>
        /// For Identifying Wavelength in MergedOlts
        /// </summary>
        public const string DWDM_CHANNELNAME = "DWDMChannelName";
        /// <summary>
        /// Key for the number of connections.
        /// </summary>
        public const string NUMBER_OF_CONNECTIONS = "NumberOfConnections";
        /// <summary>
        /// NumberOfSplice
        /// </summary>
        public const string NUMBER_OF_SPLICE = "NumberOfSplice";
        /// <summary>
        /// FIBER_TYPE
        /// </summary>
        public const string FIBER_TYPE = "FiberType";
        /// <summary>
        /// Key for bidirectional detail data.
        /// </summary>
        public const string BIDIRECTIONAL_DETAILS = "BiDirectional_Details";
        /// <summary>
        /// used for departmentSummary
        /// </summary>
        public const string MULTI_MODE_STRING = "MultimodeString";
        /// <summary>
        /// used for departmentSummary
        /// </summary>
        public const string SINGLE_MODE_STRING = "SinglemodeString";
        /// <summary>
        /// GlobalPassFailStatus
        /// </summary>
        public const string GLOBALPASSFAILSTATUS = "GlobalPassFailStatus";
        /// <summary>
        /// Fiber Type Identifyer
        /// </summary>
        public const string UNSPECIFIED = "Unspecified";

        /// <summary>
        /// Threshold identifier
        /// </summary>
        public const string THRESHOLDS = "Thresholds";

        /// <summary>
        /// Threshold identifier
        /// </summary>
        public const string THRESHOLD = "Threshold";

        /// <summary>
        /// invariant none for details table
        /// </summary>
        public const string INVARIANT_NONE = "invariant_none";

        /// <summary>
        /// key for Max Dynamic Loss measurement
        /// </summary>
        public const string MAX_DYNAMIC_LOSS = "MaxDynamicLoss";

        #endregion

        #region SmartTemplate

        /// <summary>
        /// Used for lowerlimit for add event percentage
        /// </summary>
        public const int SMART_TEMPLATE_ADD_EVENT_LOWERLIMIT = 10;
        /// <summary>
        /// Used for upperlimit for add event percentage
        /// </summary>
        public const int SMART_TEMPLATE_ADD_EVENT_UPPERLIMIT = 99;
        /// <summary>
        /// Used for lowerlimit for delete event percentage
        /// </summary>
        public const int SMART_TEMPLATE_DELETE_EVENT_LOWERLIMIT = 1;
        /// <summary>
        /// Used for upperlimit for delete event percentage
        /// </summary>
        public const int SMART_TEMPLATE_DELETE_EVENT_UPPERLIMIT = 90;

        /// <summary>
        /// Used for 100 constant
        /// </summary>
        public const int SMART_TEMPLATE_DEFAULT_100 = 100;

        #endregion

        /// <summary>
        /// Used for old Merge File
        /// </summary>
        public const string MFINDEX = "MFIndex";

        /// <summary>
        /// used for HOMETAB index in main ribbon
        /// </summary>
        public const int MAIN_RIBBON_HOMETAB_INDEX = 1;

        /// <summary>
        /// used for cableid column check with space.
        /// </summary>
        public const string CABLE_ID_WITH_SAPCE = "Cable ID";

        /// <summary>
        /// used for fiber column check with space.
        /// </summary>
        public const string FIBER = "Fiber";

        /// <summary>
        /// Key for the measurement ID column.
        /// </summary>
        public const string MEASUREMENT_ID = "MeasurementID";
        /// <summary>
        /// used for support for image foldet for FIP measurement
        /// </summary>
        public const string FIP_IMAGE_DIRECTORY_PATH_FOR_REPORT = "FIP500\\Images";

        /// <summary>
        /// used for measurement type
        /// </summary>
        public const string OLM_DWDM = "iOLM-DWDM";

        /// <summary>
        /// used for measurement type
        /// </summary>
        public const string OLM_CWDM = "iOLM-CWDM";

        /// <summary>
        /// Measurement types for the bidirectional DWDM and CWDM variants.
        /// </summary>
        public const string OLM_BDR_DWDM = "iOLM BDR-DWDM";

        /// <summary>
        /// Bidirectional CWDM counterpart of OLM_BDR_DWDM.
        /// </summary>
        public const string OLM_BDR_CWDM = "iOLM BDR-CWDM";

        /// <summary>
        /// JOB file Extension
        /// </summary>
        public const string JOB_FILE_EXTENSION = ".tfjob";

        /// <summary>
        /// localjob file Extension
        /// </summary>
        public const string LOCAL_JOB_FILE_EXTENSION = ".localjob";

        /// <summary>
        /// Type of file considered from cloud -localjob to be defined as JOB
        /// </summary>
        public const string JOB_FILE_TYPE = "JOB";

        /// <summary>
        /// File extensions, compared with a leading dot.
        /// </summary>
        public const string JSON_FILE_EXTENSION = ".json";

        /// <summary>
        /// Single-extension form for compressed files.
        /// </summary>
        public const string GZ_FILE_EXTENSION = ".gz";

        /// <summary>
        /// Double extension. A check that reads only the last extension, such as Path.GetExtension,
        /// returns ".gz" for "a.json.gz", so this must be tested as a whole suffix and before
        /// GZ_FILE_EXTENSION.
        /// </summary>
        public const string JSON_GZ_FILE_EXTENSION = ".json.gz";

        /// <summary>
        /// Same rule as JSON_GZ_FILE_EXTENSION: the last extension alone would be ".gz".
        /// </summary>
        public const string JSON_TAR_GZ_FILE_EXTENSION = ".tar.gz";


        /// <summary>
        /// Used for OPM measurement type
        /// </summary>
        public const string OPM_MEASUREMENT_TYPE = "OPM";

        /// <summary>
        /// Used For PPM measurement Type
        /// </summary>
        public const string PPM_MEASUREMENT_TYPE = "PPM";

        /// <summary>
        /// Used for CD measurement type
        /// </summary>
        public const string CD_MEASUREMENT_TYPE = "CD";

        /// <summary>
        /// Used to determinr Cancel operation in DoProgressWork
        /// </summary>
        public const string CANCEL_OPERATION = "Cancelled";

        /// <summary>
        /// used for varify default identifiers
        /// </summary>
        public const string ERROR_CODE_401 = "401";

        /// <summary>
        /// used for varify default identifiers
        /// </summary>
        public const string UN_AUTHORIZED = "(401) Unauthorized";

        /// <summary>
        /// used for varify default identifiers
        /// </summary>
        public const string TIMED_OUT = "timed out";

        /// <summary>
        /// used for varify default identifiers
        /// </summary>
        public const string HOST_TIME_OUT = "(504) Gateway Timeout";

        /// <summary>
        /// used to display as a apply button text
        /// </summary>
        public const string APPLY = "Apply";
        
        /// <summary>
        /// Used for Constant
        /// </summary>
        public const string XLS_EXTENSION = "xls";


        /// <summary>
        /// Used for Constant
        /// </summary>
        public const string EXCEL_FILE_EXTENSION = ".xls";

        /// <summary>
        /// Excel filter string for saveas dialog
        /// </summary>
        public const string XLS_FILTER = "Excel|*.xls";


        /// <summary>
		/// Lost MF measurement type constant
		/// </summary>
		public const string FILE_MEASUREMENT_TYPE_LOSS_MF = "Loss MF";

        /// <summary>
        /// Lost MF measurement display type constant
        /// </summary>
        public const string FILE_MEASUREMENT_DISPLAY_TYPE_LOSS_MF = "OPM Loss MF";

        /// <summary>
        /// to handle the display land on the combobox
        /// </summary>
        public const string FILE_MEASUREMENT_DISPLAY_TYPE_LOSS_MF_BDR = "OPM Loss MF BDR";

        /// <summary>
        /// Power MF measurement type constant
        /// </summary>
        public const string FILE_MEASUREMENT_TYPE_POWER_MF = "Power MF";

        /// <summary>
        /// Power MF measurement display type constant
        /// </summary>
        public const string FILE_MEASUREMENT_DISPLAY_TYPE_POWER_MF = "OPM Power MF";

        /// <summary>
        /// For finding the registry
        /// </summary>
        public const string REGISTRY_PATH = "SOFTWARE\\TF22F30";
        /// <summary>
        /// Date key name
        /// </summary>
        public const string REGISTRY_DATEKEYNAME = "tf22f30date2";
        /// <summary>
        /// Trail days expired key name
        /// </summary>
        public const string REGISTRY_TRAILEXPIREDKEYNAME = "tf22f30exp2";


        /// <summary>
        /// Allowed duration for login after trial expired - default value is 100 days.
        /// </summary>
        public const int LOGIN_ALLOWED_DURATION_AFTER_TRAIL_EXPIRED = 100;

        /// <summary>
        /// Key to get exe 64 bit path information from system registry.
        /// </summary>
        public const string EXE_64_BIT_NEW_PATH = @"SOFTWARE\DORLEREX\FastReporter 3 (64 Bit)";
        /// <summary>
        /// Used for OLTS OutOfSimilarityrange status
        /// </summary>
        public const string CORRECTABLE = "Correctable";
        /// <summary>
        /// Used for OFM OutOfSimilarityrange status
        /// </summary>
        public const string UNCORRECTABLE = "Uncorrectable";
        /// <summary>
        /// Used for OFS FIXED  status
        /// </summary>
        public const string FIXED = "Fixed";
        /// <summary>
        /// Used for OFS FIXED  status.    
        /// </summary>
        public const string NOT_FIXED = "NotFixed";


        //Ofs
        public const string FIBER12 = "111111111111"; //12 Fibers
        /// <summary>
        /// Masks of twelve positions, one character per fiber, where '1' marks a fiber in use. For
        /// example "011111111110" leaves out the first and last fiber, giving 10. Every mask must
        /// stay exactly 12 characters long.
        /// </summary>
        public const string FIBER10 = "011111111110"; //10 Fibers
        /// <summary>
        /// First and last four fibers in use: 4 + 4 = 8.
        /// </summary>
        public const string FIBER8_1 = "111100001111"; //8 Fibers
        /// <summary>
        /// Middle eight fibers in use, positions 3 to 10.
        /// </summary>
        public const string FIBER8_2 = "001111111100"; //8 Fibers 
        /// <summary>
        /// First four fibers only.
        /// </summary>
        public const string FIBER4 = "111100000000"; //4 Fibers

        //AXS
        /// <summary>
        /// Used for AXS CabelID and fiberID Identifier
        /// </summary>
        public const string MEASUREMENT_TYPE = "MeasurementType";

        /// <summary>
        /// Used for AXS CabelID and fiberID Identifier
        /// </summary>
        public const string ROWLAYOUT = "Rowlayout";

        /// <summary>
        /// Used for AXS CabelID and fiberID Identifier
        /// </summary>
        public const string UNIQUE_FIBER_ID = "UniqueFiberID";


        /// <summary>
        /// Usage information Link provided by product manager for privacy of the application
        /// </summary>
        public const string USAGE_INFORMATION_LINK = "www.vendor.example/en/user-privacy-notice/";

        /// <summary>
        /// Used For SorType
        /// </summary>
        public const string SOR_TYPE = "SorType";
        /// <summary>
        /// Used For SorType
        /// </summary>
        public const string IS_EXPORT_SOR_ASCII = "IsExportSorAscii";
        /// <summary>
        /// Used For SorType
        /// </summary>
        public const string IS_EXPORT_SOR = "IsExportSor";

        /// <summary>
        /// Vendor and competitor source tags.
        /// </summary>
        public const string DORLEREX = "DORLEREX";
        /// <summary>
        /// Tag for measurements from another source.
        /// </summary>
        public const string COMPETITOR = "Competitor";
        /// <summary>
        /// This is required for text placed in scheme column for OTDR.
        /// </summary>
        public const string SEMI_COLON = ";";

        #region External measurement
        /// <summary>
        /// represents the key for fetching timestamp format 
        /// </summary>
        public const string TIME_FORMAT = "TIMEFORMAT";
        /// <summary>
        /// represents the key for time difference in external measurement
        /// </summary>
        public const string SHOW_TIME_DIFFERENCE = "SHOWTIMEDIFFERENCE";

        /// <summary>
        /// represents the count that wont be displayed for user when matching and difference columns are attached in the external measurement table
        /// </summary>
        public const int MATCH_TABLE_FIXED_COLUMNS_COUNT = 4;

        /// <summary>
        /// used for varifying lesser than in file name
        /// </summary>
        public const string LESS_THAN_SIGN = "<";

        /// <summary>
        /// used for varifying greater than in file name
        /// </summary>
        public const string GRATER_THAN_SIGN = ">";

        /// <summary>
        /// Used for combining two fileids of primary and secondary merging
        /// </summary>
        public const string ID = "ID";

        /// <summary>
        /// Used for combining two fileids of primary and secondary merging
        /// </summary>
        public const string MATCH_ID = "MatchID";

        /// <summary>
        /// Used for combining two columns
        /// </summary>
        public const string PIPE = "|";

        /// <summary>
        /// Used for combining two columns
        /// </summary>
        public const string MEASUREMENT_COLUMN = "MeasurementColumn";

        /// <summary>
        /// single quote fiter
        /// </summary>
        public const string FILTERSINGLE = "{0}='{1}'";

        /// <summary>
        /// is null filter
        /// </summary>
        public const string FILTERISNOTNULL = "[{0}] is null";

        /// <summary>
        /// used for method where file id list is differentiated and combined with comma
        /// </summary>
        public const string MATCH_ID_LIST = "MatchIDList";

        /// <summary>
        /// Used for temp table naming convention
        /// </summary>
        public const string MATCHED_MEASUREMENT_TABLE = "MatchedMeasurements";

        /// <summary>
        /// used for method where file id list is differentiated and combined with comma
        /// </summary>
        public const string MATCH_ID_LIST_ALL = "MatchIDListAll";

        /// <summary>
        /// Used for temp table naming convention
        /// </summary>
        public const string MATCHED_MEASUREMENT_TABLEGOOGLE = "MatchedMeasurement";

        /// <summary>
        /// AS matching is not fully develoved it is always true
        /// </summary>
        public const bool INVERTEDMATCHING_DEFAULT_VALUE = true;

        /// <summary>
        /// Default identifier names, built as a location followed by the location key with a hyphen
        /// between them.
        /// </summary>
        public const string DEFAULT_IDENTIFIER_LOCATION_LOCATIONA = "Location-LocationA";
        /// <summary>
        /// Location B counterpart of the default identifier above.
        /// </summary>
        public const string DEFAULT_IDENTIFIER_LOCATION_LOCATIONB = "Location-LocationB";

        /// <summary>
        /// Generic keys and small string values used for ordering and for name/value pairs.
        /// </summary>
        public const string ORDER = "Order";
        /// <summary>
        /// String forms of 0, 1 and 2.
        /// </summary>
        public const string ZERO = "0";
        /// <summary>
        /// String form of 1.
        /// </summary>
        public const string ONE = "1";
        /// <summary>
        /// String form of 2.
        /// </summary>
        public const string TWO = "2";
        /// <summary>
        /// Separator of a semicolon followed by a space.
        /// </summary>
        public const string SEMICOLON_WITH_SPACE = "; ";
        /// <summary>
        /// Name and value keys for key/value data.
        /// </summary>
        public const string NAME = "Name";
        /// <summary>
        /// Same text as IDENTIFIER_VALUE.
        /// </summary>
        public const string VALUE = "Value";

        /// <summary>
        /// Control names used to find tab pages; they must match the names of the designer
        /// controls.
        /// </summary>
        public const string ELEMENT_TAB_PAGE_NAME = "ElementsTabPage";
        /// <summary>
        /// Name of the result table tab page.
        /// </summary>
        public const string RESULT_TABLE_TAB_PAGE_NAME = "TablePage";

        #endregion

        /// <summary>
        /// Used For  identifer default value
        ///  IT IS A FIXED WIDTH FONT
        /// </summary>
        // ReSharper disable once InconsistentNaming
        public static readonly string[] DefaultCustomIdentifiersLables = {None, OLT, ONT, "FDH", "Drop Terminal", SPLITTER, FIBER_ID,
                                                                             CABLE_ID_WITH_SAPCE, "Location" };
    }

    /// <summary>
    /// Empty placeholder type with no members.
    /// </summary>
    internal class HelperClasses
    {
    }

    /// <summary>
    /// String and list extension helpers.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// To Clone value
        /// </summary>
        /// <typeparam name="T">Paremater</typeparam>
        /// <param name="listToClone">list need to clone</param>
        /// <returns></returns>
        public static List<T> Clone<T>(this List<T> listToClone) where T : ICloneable
        {
            // Deep-copies the list by calling Clone on each item, so the items must implement
            // ICloneable. A null list throws, and a null item throws NullReferenceException. Order
            // and count are kept the same.
            return listToClone.Select(item => (T)item.Clone()).ToList();
        }

        /// <summary>
        /// Global values are mostly converted to locale numbers. 
        /// however some operator might have set separator or decimal separator to a different india number(',' instead of '.' decimal seperator)
        /// As a result Global values will fail to convert decimal values which exceed 1000 to 1 wich has a default wrong value.
        /// To avoid that we are converting global values to locale values, and parse using Local Culture
        /// e.g  9.31, 212,9 = is parsed to 9932129
        /// regular expression html for this (%)?-?(\d+(.\d+)?)e?(\d+)?
        /// </summary>
        /// <param name="displayValue"></param>
        /// <returns></returns>

        private static readonly System.Globalization.NumberStyles NumberStyle = System.Globalization.NumberStyles.AllowLeadingWhite |
                          System.Globalization.NumberStyles.AllowTrailingWhite |
                          System.Globalization.NumberStyles.AllowLeadingSign |
                          System.Globalization.NumberStyles.AllowDecimalPoint |
                          System.Globalization.NumberStyles.AllowThousands |
                          System.Globalization.NumberStyles.AllowExponent;
        /// <summary>
        /// Turns an invariant number string such as "9.31" into the current culture's form, for
        /// example "9,31" under de-DE. Text that does not parse as a number is returned unchanged.
        /// </summary>
        public static string UpdateToLocalize(this string displayValue)
        {
            // The parsed value is not used; the parse only decides whether the text gets
            // rewritten.
            double doubleVal;
            // The parse allows thousands separators, so an invariant string like "1,000.5" also
            // passes. Only '.' is replaced below, which gives "1,000,5" under a ',' culture.
            if (double.TryParse(displayValue, NumberStyle, System.Globalization.CultureInfo.InvariantCulture,
                out doubleVal))
            {
                // A whole number has no '.', so it is returned as it is.
                if (displayValue.Contains("."))
                {
                    // Only the decimal separator is swapped; thousands separators are left alone.
                    displayValue = displayValue.Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                }
            }

            // A null or empty input fails the parse and comes back unchanged.
            return displayValue;
        }

        /// <summary>
        /// parse localized values t globalize for displaying values to globalize value
        /// </summary>
        /// <param name="displayValue"></param>
        /// <returns></returns>
        public static string UpdateToGlobalize(this string displayValue)
        {
            // The parsed value is not used; the parse only decides whether the text gets
            // rewritten.
            double doubleVal;
            // The parse uses the invariant culture on text written in the local culture. "9,31"
            // still passes, because ',' is read as a thousands separator, which lets the swap
            // below happen.
            if (double.TryParse(displayValue, NumberStyle, System.Globalization.CultureInfo.InvariantCulture,
                out doubleVal))
            {
                // Read at the time of the call, so a change to the culture affects the next call.
                var decimalSeperator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                // If the culture uses '.', the replace does nothing and the text is returned as it
                // was.
                if (displayValue.Contains(decimalSeperator))
                {
                    // "9,31" becomes "9.31" under a ',' culture. Local text with a thousands mark,
                    // such as "1.000,5", fails the invariant parse and is returned as it is.
                    displayValue = displayValue.Replace(decimalSeperator, ".");
                }
            }

            // Text that does not parse is returned as given.
            return displayValue;
        }

    }
}
