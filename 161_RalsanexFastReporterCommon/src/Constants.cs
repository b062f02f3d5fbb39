/*
 * Gathers fixed strings and integers for the common library: time-zone and time-format fragments,
 * distance units, status words, culture names, report captions, file extensions and row-count
 * limits. All members are const, so there is no state and no call order; internal ones are visible
 * only inside this assembly, while public ones are also compiled into referencing assemblies.
 */
namespace Ralsanex.FastReporter.Common
{
    public static class Constants
    {
        /// <summary>
        /// GMT opens a bracket and never closes it, and GMT_WITH_SPACE is a composite format
        /// string, so string.Format(GMT_WITH_SPACE, "+05:30") gives " (GMT +05:30"; neither string
        /// contains the closing bracket.
        /// </summary>
        internal const string UTC = "(UTC)";
        internal const string GMT = "(GMT";
        /// <summary>
        /// As a .NET DateTime format this writes the 12-hour hour without a leading zero, two-digit
        /// minutes and the AM/PM designator, so 14:05 becomes "2:05 PM" under en-US.
        /// </summary>
        internal const string DATE_TIME_FORMAT = "h:mm tt";
        internal const string UTC_WITH_SPACE = " (UTC)";
        internal const string GMT_WITH_SPACE = " (GMT {0}";
        /// <summary>
        /// As a .NET DateTime custom format, "zzz" writes the UTC offset in hours and minutes, e.g.
        /// "+05:30".
        /// </summary>
        internal const string DUMMY_STRING = "zzz";
        internal const string GMT_WITHOUT_BRACKET = "GMT";
        internal const string PLUS = "+";
        internal const string UTC_WITHOUT_BRACKET = "UTC";
        /// <summary>
        /// Unit abbreviations are lower case, and "m" is contained in "km", so a plain substring
        /// search for METERS also matches KILOMETER.
        /// </summary>
        internal const string KILOMETER = "km";
        internal const string METERS = "m";
        internal const string MILES = "mi";
        internal const string FEET = "ft";
        internal const string KILO_FEET = "kft";
        internal const string ADVISOR = "Advisor";
        internal const string PASS = "Pass";
        internal const string WARNING = "Warning";
        internal const string LOSS = "Loss";
        internal const string LOSS_MF = "Loss MF";
        internal const string POWER_MF = "Power MF";
        internal const string OLM_CONFIG = "iOLM Config";
        internal const string PM_CONFIG = "PM Config";
        /// <summary>
        /// Two different strings: an underscored lower-case key and the word None.
        /// </summary>
        internal const string INVARIANT_NONE = "invariant_none";
        internal const string NONE = "None";
        internal const string DOT = ".";
        
        /// <summary>
        /// The limit is repeated in the field name, so changing the value leaves the name stating
        /// 30.
        /// </summary>
        internal const int MAX_SUPPORTED_CHAR_30 = 30;
        /// <summary>
        /// In .NET culture names, zh-CHS is the older neutral name for Simplified Chinese and
        /// zh-Hant the neutral name for Traditional Chinese; all the others except en-US are
        /// two-letter neutral cultures.
        /// </summary>
        public const string EN_US = "en-US";
        public const string ES = "es";
        public const string DE = "de";
        public const string FR = "fr";
        public const string RU = "ru";
        public const string ZH_CHS = "zh-CHS";
        public const string IT = "it";
        public const string ZH_HANT = "zh-Hant";
        public const string JA = "ja";
        public const string SPACE = " ";
        public const string OPENING_BRACKET = "(";
        public const string CLOSING_BRACKET = ")";
        /// <summary>
        /// UNKNOWN_VALUE and THREE_DASHES are both "---", so either constant yields the same
        /// placeholder text.
        /// </summary>
        public const string UNKNOWN_VALUE = "---";
        public const string USE_OLM_APPLICATION_THRESHOLDS = "UseOLMApplicationThresholds";       
        public const string FAIL = "Fail";
        /// <summary>
        /// As a join separator, string.Join(SEMI_COLON_AND_SPACE, new[] { "a", "b" }) yields "a;
        /// b".
        /// </summary>
        public const string SEMI_COLON_AND_SPACE = "; ";
        public const string DIAGNOSTICS_FIP = "FIPDiagnostics.Diagnostics";
        public const string IN_MEMORY = ".InMemory";
        public const string PIPE = "|";
        public const string OTDR = "OTDR";
        // The first two sample indexes and the zero of a length, as the OTDR graph (152) reads them.
        public const int ZERO = 0;
        public const int ONE = 1;
        public const string WAVELENGTH_UNIT = "nm";

        //Report Constants
        public const string UNIT_SERIAL_NUMBER = "Unit Serial Number";
        public const string UNIT_MODEL = "Unit model";
        public const string COMMENTS = "Comments";
        public const string OPERATOR_B = "Operator B";
        public const string OPERATOR_A = "Operator A";
        public const string IDENTIFIERS = "Identifiers";
        public const string JOB_ID = "Job ID";
        public const string CUSTOMER = "Customer";
        public const string COMPANY = "Company";
        public const string JOB_FILE_EXTENSION = ".tfjob";
        public const string JOB = "JOB";
        public const string A_B_MODEL = "A_B_MODEL";
        public const string A_B_SERIAL_NUMBER = "A_B_SERIAL_NUMBER";
        public const string LOCATION = "Location";
        public const string LOCATION_A = "Location A";
        public const string LOCATION_B = "Location B";
        public const string LOCATIONS = "Locations";
        public const string OPERATORS = "Operators";
        public const string TEST_DATE = "Test date";
        public const string TEST_TIME = "Test time";
        public const string FILE_NAME = "FileName";
        public const string SHOW_TIME_DIFFERENCE = "SHOWTIMEDIFFERENCE";
        public const string TIME_FORMAT = "TIMEFORMAT"; 
        public const string IDENTIFIER_CAPTION = "FieldCaption";
        /// <summary>
        /// IDENTIFIER_VALUE and VALUE are both "Value", so the two are interchangeable by value.
        /// </summary>
        public const string IDENTIFIER_VALUE = "Value";
        public const string THREE_DASHES = "---";
        public const string PROBE_SUMMARY_TAB_PAGE = "ProbeSummaryPage"; 
        public const string CONFIGURATION_NAME = "CONFIGURATIONNAME";  
        public const string GEO_LOCATION = "GeoLocation";
        public const string NAME = "Name";
        public const string VALUE = "Value";
        public const string IDENTIFIER = "Identifier";
        public const string FIELD_NAME = "Field Name";
        public const string FIELD_VALUE = "Field Value";
        public const string VALUE_TO_BE_REPLACED = "Value To Be Replace";
        public const string MEASUREMENT_NAME = "Measurement Name";
        public const string FILE_NAME_WITH_SPACE = "File Name";
        public const string FIP_TYPE = "FIP";
        public const string SELECT_CHECKBOX = "Select";
        public const string LAYOUT = "Layout";
        public const string KEY_ORIENTATION = "KeyOrientation";
        public const string INTERFACE = "Interface";
        public const string APC_UPC = "APC/UPC";
        public const string UNIQUE_ID = "UniqueID";
        public const string PROBLEM = "Problem";
        public const string FAILED_TOPIC = "FailedTopic";
        public const string AUTO_CORRECT_STATUS = "AutoCorrectStatus";
        public const string STATUS = "Status";
        public const string TYPE = "Type";
        public const string PARAMETERS = "Parameters";
        public const string CURRENT_VALUE = "CurrentValue";
        public const string EXPECTED_VALUE = "ExpectedValue";
        /// <summary>
        /// Composite format string: string.Format(STRING_WITH_3_STAR, "abc") gives "***abc***".
        /// </summary>
        public const string STRING_WITH_3_STAR = "***{0}***";

        /// <summary>
        /// Every extension includes its leading dot, so it compares directly with what
        /// Path.GetExtension returns, e.g. ".pmd"; ".DAT" is upper case, so an ordinal comparison
        /// against ".dat" fails.
        /// </summary>
        public const string FILE_EXTENSION_DORLEREX_CD = ".exfocd";
        public const string FILE_EXTENSION_PMD = ".pmd";
        public const string FILE_EXTENSION_PMDB = ".pmdb";
        public const string FILE_EXTENSION_OLD_OLTS = ".DAT";
        public const string FILE_EXTENSION_OTDR = ".trc";

        //DefaultCustomIdentifiersRowsCount
        public const int DEFAULT_CUSTOM_IDENTIFIERS_ROWS_COUNT = 6;
        /// <summary>
        /// The auto-documentation default is one row fewer than the general default, 5 against 6,
        /// and equal to MAXIMUM_CUSTOM_IDENTIFIER_COUNT.
        /// </summary>
        public const int AUTO_DOC_DEFAULT_CUSTOM_IDENTIFIERS_ROWS_COUNT = 5;
        public const int MAXIMUM_CUSTOM_IDENTIFIER_COUNT = 5;

        /// <summary>
        /// Like DIAGNOSTICS_FIP, these end in ".Diagnostics" and differ only in their first
        /// segment.
        /// </summary>
        public const string DIAGNOSTICS_OTDR = "OTDRDiagnostics.Diagnostics";
        public const string DIAGNOSTICS_iOLM = "iOLMDiagnostics.Diagnostics";
    }
}
