/*
 * Holds the fixed strings used as telemetry names, grouped into nested static classes for general
 * properties, event names, custom properties and custom metrics, with loose top-level values after
 * them. Everything is a compile-time const string, so there is no shared state and no call order;
 * each value is read as TelemetryConstants.Group.NAME or TelemetryConstants.NAME. C# copies const
 * values into every assembly that references them at compile time, so a changed string only
 * reaches other assemblies once they are rebuilt.
 */
namespace Ralsanex.FastReporter.Common.Classes
{
    /// <summary>
    /// Only the text of each value is carried wherever a constant is passed, so renaming a field is
    /// harmless while editing a value changes the name it produces.
    /// </summary>
    public static class TelemetryConstants
    {

        /// <summary>
        /// Capitals and spaces are not uniform, e.g. "Operating System Language" against "Operating
        /// system type", so anything matching these names must use the literal text exactly.
        /// </summary>
        public static class GeneralProperties
        {           
            public const string DATE = "Date";
            public const string OPERATING_SYSTEM_TYPE = "Operating system type";
            public const string OPERATING_SYSTEM_LANGUAGE = "Operating System Language";
            public const string OPERATING_SYSTEM_EDITION = "Operating system edition";
            public const string OPERATING_SYSTEM_VERSION = "Operating system version";
            public const string RAM_SIZE = "RAM size";
            public const string APPLICATION_LANGUAGE = "Application language";
            public const string FAST_REPORTER_TYPE = "FastReporter Type";
            public const string DEVICE = "Device";
            public const string TIME_ZONE = "Time Zone";
            public const string APPLICATION_VERSION = "Application version";
        }

        /// <summary>
        /// Several event names differ only by a small word, e.g. PROJECT_SAVE is "Save Project" and
        /// PROJECT_SAVE_AS is "Save as Project", so each variant stays a distinct name.
        /// </summary>
        public static class Events
        {
            public const string ACTIVATION_DETAILS = "Activation Details";
            public const string OPEN_FILES = "Open Files";
            public const string OPEN_PROJECT = "Open Project";
            public const string PROJECT_SAVE = "Save Project";
            public const string PROJECT_SAVE_AS = "Save as Project";
            public const string IMPORT_PROJECT = "Import Project";
            public const string EXPORT_PROJECT = "Export Project";
            public const string FILE_SAVE = "Save File";
            public const string FILE_SAVE_AS = "Save as File";
            public const string TEMPLATE_SAVE = "Save Template";
            public const string AUTO_DOCUMENTATION = "Auto Documentation";
            public const string FILE_MATCHING_DETAILS = "File Matching Details";
            public const string DUPLICATE_MEASUREMENTS = "Duplicate Measurements";
            public const string VALIDATOR_VALIDATE = "Validator Validate";
            public const string VALIDATOR_AUTOCORRECT = "Validator AutoCorrect";
            public const string REPORT = "Report";

            public const string IMPORT_TEMPLATE = "Import Template";
            public const string EXPORT_TEMPLATE = "Export Template";
            /// <summary>
            /// The value holds a slash with spaces around it, "Application / Online Report", and
            /// must be kept verbatim wherever it is compared.
            /// </summary>
            public const string ONLINE_REPORT = "Application / Online Report";
            public const string INDIVIDUAL_REPORT = "Individual Report";
            public const string REPLACE = "Replace";
            public const string REPLACE_ALL = "Replace All";
            public const string FIND_ALL = "Find All";
            public const string FIND_AND_SELECT_MEASUREMENT  = "Find and select measurment";
            public const string FIND_NEXT = "Find Next";
            public const string UPLOAD_TO_DORLEREX_EXCHANGE = "Upload to DORLEREX Exchange";
            public const string EXPORT_TO_JSON = "Export to JSON";
            public const string EXPORT_TO_SOR = "Export to SOR";
            public const string AUTO_TEMPLATE = "Auto Template";
            public const string CREATE_OTDR_UNIDIR_FILES = "Create OTDR unidir files";
            public const string RESULT_DOWNLOAD = "Result Download";
            public const string PASS_FAIL_CRITERIA = "Pass/Fail Criteria";
            public const string SHARE_WITH_DORLEREX = "Share with DORLEREX";
            public const string SOFTWARE_UPDATE = "Software Update";
            public const string REVERT_TO_FACTORY_SETTINGS = "Revert to factory settings";
            public const string REVERT_TO_FILE_TEST_SETTINGS = "Revert to file test settings";
            /// <summary>
            /// CustomProperties holds related texts worded differently, e.g. "From Measurement
            /// files" there against "Threshold from measurement file" here, so the two groups
            /// cannot be matched against each other by value.
            /// </summary>
            public const string OTDR_THRESHOLD_S = "OTDR Thresholds";
            public const string THRESHOLD_FROM_MEASUREMENT_FILE = "Threshold from measurement file";
            public const string THRESHOLD_FROM_APPLICATION = "Threshold from application";

            /// <summary>
            /// The four loopback names differ only in the "iOLM" or "OTDR" prefix and in
            /// "unidirectional" or "bidirectional", with lower case after the first word.
            /// </summary>
            public const string OTDR_VIRTUAL_BIDIR = "OTDR Virtual Bidir";
            public const string IOLM_UNIDIR_LOOPBACK = "iOLM unidirectional loopback";
            public const string IOLM_BIDIR_LOOPBACK = "iOLM bidirectional loopback";
            public const string OTDR_UNIDIR_LOOPBACK = "OTDR unidirectional loopback";
            public const string OTDR_BIDIR_LOOPBACK = "OTDR bidirectional loopback";

            public const string PUSH_JOB = "Push Job";
            public const string CREATE_JOB = "Create Job";
            public const string IMPORT_JOB = "Import Job";
        }
        /// <summary>
        /// The first two keys use underscores ("File_Type", "Measurement_Type") while the rest use
        /// spaces, like the CustomMetrics values, so the forms cannot be made consistent without
        /// changing the keys themselves.
        /// </summary>
        public static class CustomProperties
        {
            public const string FILE_TYPE = "File_Type";
            public const string MEASUREMENT_TYPE = "Measurement_Type";
            public const string MODE = "Mode";
            public const string ORGANISATION = "Organisation";
            public const string TEST_FLOW_PLAN = "TestFlow Plan";
            public const string EXCHANGE_WORKSPACE = "Exchange Workspace";
            public const string CHKBOX_REF_FILE = "Copy Reference";
            public const string CHKBOX_ASSIGN_IDENTIFIERS = "Assign Identifiers";
            public const string RADIO_BTN_ALL_IDENTIFIERS = "All Identifiers";
            public const string RADIO_BTN_FIBER_ID = "Fiber ID";
            public const string FILE_MATCHING_BY = "File Matching By";
            public const string FILE_MATCHING_DETAILS_BY_INFORMATION = "Information Present in File";
            /// <summary>
            /// The value "File Name" is the same text as Constants.FILE_NAME_WITH_SPACE, so a
            /// search by value finds both.
            /// </summary>
            public const string FILE_MATCHING_DETAILS_BY_FILE_NAME = "File Name";
            public const string FILE_MATCHING_DETAILS_NONE = "None (Manual)";
            public const string DUPLICATE_MEASUREMENTS_COUNT = "Duplicate Measurements Count";
            public const string TOTAL_ERRORS = "Total Errors";
            public const string CORRECTABLE = "Correctable";
            public const string UNCORRECTABLE = "Uncorrectable";
            public const string FIXED = "Fixed";
            public const string TEMPLATE_NAME = "Template Name";
            public const string REPORT_FORMAT = "Report Format";
            public const string REPORT_NAME = "Report Name";
            public const string START_REPORT_VIEWER = "Start Report Viewer";
            public const string INDIVIDUAL_REPORT_FILE = "Individual Report File";
            public const string SET_FILE_BY_NAME = "Set File By Name";
            public const string ORIGINAL_MEASUREMENT_FILE_NAME = "Original Measurement File Name";
            public const string IDENTIFIERS = "Identifiers";
            public const string DEVICE_TYPE = "Device Type";
            public const string OPERATION = "Operation";
            public const string ADAVANCE_UPDATE_OPERATION = "Advance Update Operation";
            public const string OTDR_VIRTUAL_BIDIR_COUNT = "OTDR Virtual Bidir count";
            /// <summary>
            /// Same text as Constants.OTDR; the two are separate constants, so changing one leaves
            /// the other as "OTDR".
            /// </summary>
            public const string OTDR = "OTDR";

            public const string FROM_APPLICATION = "From Application";
            public const string FROM_MEASUREMENT_FILE_S = "From Measurement files";
            public const string THRESHOLDS = "Thresholds";
            public const string NO_OF_JOBS = "No of Jobs";
            public const string IMPORT_TYPE = "Import type";

        }
        /// <summary>
        /// Both metric names use underscores, matching the first two custom properties rather than
        /// the spaced style of the other groups.
        /// </summary>
        public static class CustomMetrics
        {
            public const string FILE_COUNT = "File_Count";
            public const string MEASUREMENT_COUNT = "Measurement_Count";
        }


        /// <summary>
        /// These values sit outside the nested groups and are reached directly on
        /// TelemetryConstants.
        /// </summary>
        public const string BIT_32 = "32 Bit";
        public const string BIT_64 = "64 Bit";
        /// <summary>
        /// Joined with backslashes, SOFTWARE, Microsoft, Windows NT and CurrentVersion form the
        /// Windows registry key SOFTWARE\Microsoft\Windows NT\CurrentVersion, of which
        /// DisplayVersion is a value name; the pieces are stored separately, so the joining happens
        /// wherever they are used.
        /// </summary>
        public const string SOFTWARE = "SOFTWARE";
        public const string MICROSOFT = "Microsoft";
        public const string WINDOWS_NT = "Windows NT";
        public const string CURRENT_VERSION = "CurrentVersion";
        public const string DISPLAY_VERSION = "DisplayVersion";
        public const string PLATFORM = "PLATFORM";
        public const string DORLEREX_EXCHANGE = "Dorlerex Exchange";
        public const string TEST_FLOW = "TestFlow";
        public const string USB_ACTIVATED = "USB Activated";
        public const string CHINESE_OS = "Chinese OS";
        public const string BASIC_MODE = "Basic";

        /// <summary>
        /// These are plain words with no group prefix, so the same text can also occur in other
        /// constants; each update kind is a separate string.
        /// </summary>
        public const string PDF = "PDF";
        public const string UPLOAD = "Upload";
        public const string DOWNLOAD = "Download";
        public const string DELETE = "Delete";
        public const string NORMAL_UPDATE = "Normal Update";
        public const string STANDARD_UPDATE = "Standard Update";
        public const string UPDATE_ID = "Update ID";
        public const string IMAGE_UPDATE = "Image Update";
    }
}
