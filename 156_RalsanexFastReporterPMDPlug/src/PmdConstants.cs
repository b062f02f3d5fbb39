/*
 * Collects the fixed strings and numbers that the PMD plug shares. These cover tab page names and
 * IDs, report template, table and column names, and the XML names and default values for project
 * settings. They also include unit labels, file wildcards, save filters, number formats and the
 * limits on PMD measurements in a report. Code compares and looks up by these values, so changing
 * one string changes what every user of it matches.
 */
namespace Ralsanex.FastReporter.PMDPlug
{
    internal static class PmdConstants
    {
        /// <summary>
        /// Names of the summary, threshold and statistics tab pages; the numeric IDs for the same
        /// three pages appear further down.
        /// </summary>
        public const string PMD_SUMMARY_TABPAGE = "PMD SummaryTabPage";
        public const string PMD_THRESHOLD_TABPAGE = "PMD ThresholdTabPage";
        public const string PMD_STATASTICS_TABPAGE = "PMD StatasticTabPage";

        /// <summary>
        /// Names that select an Excel report template.
        /// </summary>
        public const string TEMPLATE_FIBERCHARACTERIZATION_REPORT = "FiberCharacterizationExcelReport";
        public const string TEMPLATE_GOOGLE_FIBERCHARACTERIZATION_REPORT = "GoogleSpecialFiberCharacterizationExcelReport";
        /// <summary>
        /// Labels for report rows and fields, used as literal text.
        /// </summary>
        public const string RESULTS_FROM = "Results from";
        public const string RESULTS_TO = "Results to";
        public const string FIBER_LENGTH = "Fiber length";
        public const string FIBER_TYPE = "Fiber type";
        public const string RGD_DATAFIT = "RGD data fit";
        public const string USED_FOR_STAT = "Used for stat";
        public const string MEASURE_WAVELENGTH = "measureWavelength";
        public const string TABLE_WAVELENGTH = "tableWavelength";
        public const string NM = "nm";
        public const string ITU_50 = "ITU50";
        public const string ITU_100 = "ITU100";
        public const string ITU_200 = "ITU200";
        public const string LAMBDA_ZERO = "Lambda Zero";
        /// <summary>
        /// Same text as FAIL_ATTRIBUTE below, but a separate constant, so one can change without
        /// the other.
        /// </summary>
        public const string FAIL = "Fail";
        public const string VERDICT_PMD_DELAY_FAIL = "VerdictPMDDelayFail";
        public const string VERDICT_PMD_COEFF_FAIL = "VerdictPMDCoeffFail";
        public const string SHOW_LAMBDA_ZERO = "showLambdaZero";
        public const string COEFFICIENT = "Coefficient";
        /// <summary>
        /// A complete XML fragment, an empty Project element, that can be loaded as the root of a
        /// new document.
        /// </summary>
        public const string PROJECT_ROOT_NODE = "<Project></Project>";
        public const string APPLY_ATTRIBUTE = "Apply";
        public const string FAIL_ATTRIBUTE = "Fail";
        public const string APPLICATION_THRESHOLD = "ApplicationThreshold";
        public const string USE_APPLICATION_THRESHOLD = "UseApplicationThreshold";
        public const string THRESHOLD_IDENTIFIER = "ThresholdIdentifier"; 
        /// <summary>
        /// Element and attribute names for the PMD section of project settings XML.
        /// </summary>
        public const string PROJECT_NODE = "project";
        public const string PMD_TAG = "Pmd";
        public const string APPLY_PMD = "ApplyPMD";
        /// <summary>
        /// Defaults stored as text: the PMD delay threshold is applied, the coefficient threshold
        /// is not; "True" and "False" parse with bool.Parse.
        /// </summary>
        public const string APPLY_PMD_DEFAULT_VALUE = "True";
        public const string APPLY_PMD_COEFF_DEFAULT_VALUE = "False";
        public const string PMD_COEFF_FOR_XML = "PMDCoefficient";
        public const string APPLY_PMD_COEFFICIENT = "ApplyPMDCoefficient";
        /// <summary>
        /// Default threshold values as text: 10 for the delay in ps, and 0 for the coefficient in
        /// ps/km^1/2.
        /// </summary>
        public const string PMD_DEFAULT_VALUE = "10";
        public const string PMD_COEFF_DEFAULT_VALUE ="0";
        public const string PMD_UNIT = "ps";
        public const string PMD_COEFF_UNIT = "ps/km^1/2";
        public const string PMD_DELAY_COEFF_LIST = "pmdDelayCoeffList";
        /// <summary>
        /// Wildcard for threshold files in file dialogs.
        /// </summary>
        public const string THRESHOLD_FILE_EXTENSION = "*.thr";
        public const string SLOPE = "Slope";
        public const string PICOSECOND_PERNANOMETER = "ps/nm";
        public const string KILOMETER = "km";
        public const string NANOMETER = "nm";
        public const string PICOSECOND_PERNANOMETERDOTKILOMETER = "ps/nm*km";
        public const string PMD_VALUE = "PMD value";
        public const string PMD_COEFFICIENT = "PMD coefficient";
        public const string PMD_VALUE_2_ND_ORDER = "PMD value, 2nd order";
        public const string PMD_COEFFICIENT_2_ND_ORDER = "PMD coefficient, 2nd order";
        public const string MEASURED_FIBER_LENGTH = "Measured Fiber Length";
        public const string GAUSSIAN_COMPLIANCE = "Gaussian compliance";
        public const string FROM = "From";
        public const string TO = "To";
        public const string NO_OF_SCANS = "No of Scans";
        public const string DISPERSION_AT_1550_NM = "Dispersion @ 1550 nm";
        public const string SLOPE_AT_1550_NM = "Slope @1550 nm";
        public const string COEFFICIENT_AT_1550_NM = "Coefficient @1550 nm";
        public const string MAXIMUM_DISPERSION =  "Maximum dispersion";
        public const string ACQ_FROM = "Acq. from";
        public const string ACQ_TO = "Acq. to";
        public const string STEP = "Step";
        public const string AVERAGING_TIME = "Averaging time";
        public const string PICOSECOND = "ps";
        public const string PMDSTATISTICS_DATATABLE_NAME = "pmdStatistics";
        public const int PMDSTATISTICS_DATATABLE_ID = 0;
        /// <summary>
        /// Same text as PMD_COEFF_UNIT above.
        /// </summary>
        public const string PICOSECOND_PERKILOMETERRAISE2_HALF = "ps/km^1/2";
        public const string ONE_NM = "1 nm";
        public const string FIFTY_GHZ = "50 GHz";
        public const string HUNDERD_GHZ = "100 GHz";
        public const string TWOHUNDERD_GHZ = "200 GHz";
        public const string PMD_STATISTICS_TABLE_NAME = "PMDStatisticsTbl";
        /// <summary>
        /// Pieces for building number text; F is the .NET fixed-point format specifier.
        /// </summary>
        public const char ZERO = '0';
        public const string SEPARATOR = ".";
        public const string ASTRIK = "*";
        public const string F = "F";
        public const int MINIMUM_6_ROWS = 6;
        public const double MULTIPLICATION_FACTOR_3 = 3.0;
        public const double MULTIPLICATION_FACTOR_1 = 1.0;
        /// <summary>
        /// Distance unit abbreviations for meters, miles, feet and kilofeet.
        /// </summary>
        public const string METERS = "m";
        public const string MILES = "mi";
        public const string FEET = "ft";
        public const string KILOFEET = "kft";
        /// <summary>
        /// Wildcards for .pmd and .pmdB files.
        /// </summary>
        public const string FILTER_INDEX_PMD = "*.pmd";
        public const string FILTER_INDEX_PMDB = "*.pmdB";
        public const string SEMICOLON = ";";
        public const string DISTANCE_UNIT = "DISTANCEUNIT";
        public const string PMD_AVERAGE_BY_FIBERINFORMATION = "PmdAveragebyFiberInformation";
        public const string PMD_TABLE = "PMDTable";
        public const string PMD_ID = "PMDID";
        public const string FILENAME = "File Name";
        /// <summary>
        /// Names of data tables and columns in report datasets.
        /// </summary>
        public const string DUPLICATE_MEASUREMENTS_TABLE = "DuplicateMeasurements";
        public const string MATCH_ID_LIST = "MatchIDList";
        public const string ID = "ID";
        public const string MATCH_ID = "MatchID";
        public const string FIBER_CHARACTERISATION_INFO = "FiberCharacterisationInformation";
        public const double GAUSSIAN_COMPLIANCE_DEFAULT_VALUE = -999.999;
        public const string POLARIZATION_MAINTAINING = "Polarization Maintaining";
        public const string YES = "Yes";
        public const string STANDARD_DEVIATION = "Standard Deviation";
        /// <summary>
        /// Significant digits used when showing PMD delay statistics.
        /// </summary>
        public const ushort PMD_DELAY_STATISTICS_SIGNIFICANTDIGIT = 4;
        public const string MINIMUM = "Minimum";
        public const string MAXIMUM = "Maximum";
        public const string AVERAGE = "Average";
        public const string NO = "No";
        public const string TELECOM = "Telecom";
        public const string PICOSECOND_PERKILOMETER = "ps/km";
        public const string BACKWARDSLASH = "/";
        public const string PMDCOEFICEINT_UNIT = "/km^1/2";
        public const string CDPMD_COMMON_INFO = "CDPMDCommonInfo";
        public const string SEMI_COLON_SPACE = "; ";
        public const string FORMATTER = "F";
        public const string MATCHED_MEASUREMENTS_TABLE = "MatchedMeasurements";

        //Tab page ID
        public const int TAB_PAGE_ID_SUMMARY = 1;
        public const int TAB_PAGE_ID_THRESHOLD = 2;
        public const int TAB_PAGE_ID_STATISTICS = 3;
        public const string MATCH = "Match";
        public const string UNDERSCORE = "_";
        /// <summary>
        /// Largest number of PMD or CDPMD measurements a report may select: 200, or 1000 on a
        /// 64-bit build. ReportingServices adds a limit entry only when the count is above these,
        /// so exactly 200 passes.
        /// </summary>
        public const int PMD_SUPPORTED_COUNT = 200;
        public const int PMD_SUPPORTED_COUNT_64_BIT = 1000;
        /// <summary>
        /// Save dialog filters with {0} for the description; e.g. string.Format with "PMD files"
        /// gives "PMD files(*.pmd)|*.pmd", where the text before the bar is shown and the pattern
        /// after it filters.
        /// </summary>
        public const string CDPMD_FILE_SAVEAS_FILTER = "{0}(*.cdpmd)|*.cdpmd";
        public const string PMD_FILE_SAVEAS_FILTER = "{0}(*.pmd)|*.pmd";
        public const string PMDDB_FILE_SAVEAS_FILTER = "{0}(*.pmdb)|*.pmdb";
        public const int RIBBON_INDEX = 9;
        /// <summary>
        /// Fixed-point formats for thresholds: F3 shows 10 as "10.000", and F4 shows 0.5 as
        /// "0.5000".
        /// </summary>
        public const string THRESHOLDS_PMD_FORMAT = "F3";
        public const string THRESHOLDS_PMD_COEFFICIENT_FORMAT = "F4";
        /// <summary>
        /// Significant digit counts for PMD values (three) and for threshold coefficients (four).
        /// </summary>
        public const ushort PMD_VALUE_SIGNIFICANT_DIGIT = 3;
        public const ushort THRESHOLDS_PMD_COEFFICIENT_SIGNIFICANT_DIGIT = 4;
    }
}
