namespace Ralsanex.FastReporter.CDPlug
{
	/// <summary>
	/// Class describes various constants in File Browser Plug.
	/// </summary>
	internal static class CdConstants
	{
		/// <summary>
		/// CD_SUMMARY_TABPAGE describes the name of tabpage in file browser for the tabpage that contains summary data of cd results.
		/// </summary>
		public const string CD_SUMMARY_TABPAGE = "CD SummaryTabPage";

		/// <summary>
		/// CD_THRESHOLD_TABPAGE describes the name of tabpage in file browser for the tabpage that contains User defined Thresholds of cd results.
		/// </summary>
		public const string CD_THRESHOLD_TABPAGE = "CD ThresholdTabPage";

		/// <summary>
		/// CD_RESULT_TABPAGE describes the name of tabpage in file browser for the tabpage that contains cd results.
		/// </summary>
		public const string CD_RESULT_TABPAGE = "CD ResultTabPage";

		/// <summary>
		/// Template for exporting data and for displaying Fiber Characterization report.
		/// </summary>
		public const string TEMPLATE_FIBERCHARACTERIZATION_REPORT = "FiberCharacterizationExcelReport";

		/// <summary>
		/// Template for exporting data and for displaying Fiber Characterization report.
		/// </summary>
		public const string TEMPLATE_GOOGLE_FIBERCHARACTERIZATION_REPORT = "GoogleSpecialFiberCharacterizationExcelReport";

		/// <summary>
		/// RESULTS_FROM.
		/// </summary>
		public const string RESULTS_FROM = "Results from";

		/// <summary>
		/// RESULTS_TO.
		/// </summary>
		public const string RESULTS_TO = "Results to";

		/// <summary>
		/// FIBER_LENGTH.
		/// </summary>
		public const string FIBER_LENGTH = "Fiber length";

		/// <summary>
		/// FIBER_TYPE.
		/// </summary>
		public const string FIBER_TYPE = "Fiber type";

		/// <summary>
		/// RGD_DATAFIT.
		/// </summary>
		public const string RGD_DATAFIT = "RGD data fit";

		/// <summary>
		/// G 652 NDSF.
		/// </summary>
		public const string G652_NDSF = "G.652 NDSF";

		/// <summary>
		/// G.653 DSF.
		/// </summary>
		public const string G653_DSF = "G.653 DSF";

		/// <summary>
		/// G.655 NZDSF.
		/// </summary>
		public const string G655_NZDSF = "G.655 NZDSF";

		/// <summary>
		/// G.656 Wideband NZDSF.
		/// </summary>
		public const string G656_WIDEBANDNZDSF = "G.656 Wideband NZDSF";

		/// <summary>
		/// Compensating Fiber.
		/// </summary>
		public const string COMPENSATING_FIBER = "Compensating Fiber";

		/// <summary>
		/// Flattened Fiber.
		/// </summary>
		public const string FLATTENDED_FIBER = "Flattened Fiber";

		/// <summary>
		/// Amplified Links.
		/// </summary>
		public const string AMPLIFIED_LINKS = "Amplified Links";

		/// <summary>
		/// FIVE_TERM_SELLMEIER.
		/// </summary>
		public const string FIVE_TERM_SELLMEIER = "5-Term Sellmeier";

		/// <summary>
		/// Cubic.
		/// </summary>
		public const string CUBIC = "Cubic";

		/// <summary>
		/// LINEAR.
		/// </summary>
		public const string LINEAR = "Linear";

		/// <summary>
		/// THREE_TERM_SELLMEIER.
		/// </summary>
		public const string THREE_TERM_SELLMEIER = "3-Term Sellmeier";

		/// <summary>
		/// Quadratic.
		/// </summary>
		public const string QUADRATIC = "Quadratic";

		/// <summary>
		/// Measure wavelength.
		/// </summary>
		public const string MEASURE_WAVELENGTH = "measureWavelength";

		/// <summary>
		/// Table wavelength.
		/// </summary>
		public const string TABLE_WAVELENGTH = "tableWavelength";

		/// <summary>
		/// Nano meter.
		/// </summary>
		public const string NM = "nm";

		/// <summary>
		/// ITU 50 GHz.
		/// </summary>
		public const string ITU_50 = "ITU50";

		/// <summary>
		/// ITU 100 GHz.
		/// </summary>
		public const string ITU_100 = "ITU100";

		/// <summary>
		/// ITU 200 GHz.
		/// </summary>
		public const string ITU_200 = "ITU200";

		/// <summary>
		/// Lambda Zero.
		/// </summary>
		public const string LAMBDA_ZERO = "Lambda Zero";

		/// <summary>
		/// Lambda Zero tolerance.
		/// </summary>
		public const double LAMBDA0_TOLERANCE = 1E-07;

		/// <summary>
		/// verdictSlopeZeroFail.
		/// </summary>
		public const string VERDICT_SLOPE_ZERO_FAIL = "verdictSlopeZeroFail";

		/// <summary>
		/// verdictLambdaZeroFail.
		/// </summary>
		public const string VERDICT_LAMBDA_ZERO_FAIL = "verdictLambdaZeroFail";

		/// <summary>
		/// showLambdaZero.
		/// </summary>
		public const string SHOW_LAMBDA_ZERO = "showLambdaZero";

		/// <summary>
		/// COEFFICIENT.
		/// </summary>
		public const string COEFFICIENT = "Coefficient";

		/// <summary>
		/// CD View menu item.
		/// </summary>
		public const string CD_VIEWMENUITEM = "&CD";

		/// <summary>
		/// Project root node.
		/// </summary>
		public const string PROJECT_ROOT_NODE = "<Project></Project>";

		/// <summary>
		/// Name of the Dispersion threshold at wavelength 1550 nm.
		/// </summary>
		public const string DISPERSION_1550_THRESHOLD_NAME = "Dispersion1550";

		/// <summary>
		/// Name of the Dispersion threshold at secondary wavelength.
		/// </summary>
		public const string DISPERSION_SECONDARY_WAVELENGTH_THRESHOLD_NAME = "DispersionSecWavelength";

		/// <summary>
		/// The attributes used in .thr file.
		/// </summary>
		public const string APPLY_ATTRIBUTE = "Apply";

		/// <summary>
		/// The attributes used in .thr file.
		/// </summary>
		public const string FAIL_ATTRIBUTE = "Fail";

		/// <summary>
		/// Fail attribute default value.
		/// </summary>
		public const string FAIL_ATTRIBUTE_DEFAULT_VALUE = "0";

		/// <summary>
		/// IsApply attribute default value.
		/// </summary>
		public const string IS_APPLY_ATTRIBUTE_DEFAULT_VALUE = "False";

		/// <summary>
		/// Name of dispersion threshold in .thr file.
		/// </summary>
		public const string DISPERSION_THRESHOLD_NAME = "Dispersion";

		/// <summary>
		/// Name of dispersion coefficient threshold at wavelength 1550 nm in .thr file.
		/// </summary>
		public const string DISPERSION_COEFF_1550_THRESHOLD_NAME = "DispersionCoeff1550";

		/// <summary>
		/// Name of dispersion coefficient threshold at secondary wavelength in .thr file.
		/// </summary>
		public const string DISPERSION_COEFF_SECONDARY_WAVELENGTH_THRESHOLD_NAME = "DispersionCoeffSecWavelength";

		/// <summary>
		/// Name of Lambda Zero threshold in .thr file.
		/// </summary>
		public const string LAMBDA_ZERO_THRESHOLD_NAME = "LambdaZero";

		/// <summary>
		/// Name of slope coefficient threshold in .thr file.
		/// </summary>
		public const string SLOPE_COEFF_THRESHOLD_NAME = "SlopeCoeff";

		/// <summary>
		/// APPLICATION_THRESHOLD.
		/// </summary>
		public const string APPLICATION_THRESHOLD = "ApplicationThreshold";

		/// <summary>
		/// USE_APPLICATION_THRESHOLD.
		/// </summary>
		public const string USE_APPLICATION_THRESHOLD = "UseApplicationThreshold";

		/// <summary>
		/// THRESHOLD_IDENTIFIER.
		/// </summary>
		public const string THRESHOLD_IDENTIFIER = "ThresholdIdentifier";

		/// <summary>
		/// Title of the tree root node.
		/// </summary>
		public const string PROJECT_NODE = "project";

		/// <summary>
		/// Dispersion unit.
		/// </summary>
		public const string DISPERSION_UNIT = "ps/nm";

		/// <summary>
		/// Dispersion at 1550 nm unit.
		/// </summary>
		public const string DISPERSION_1550_UNIT = "ps/nm";

		/// <summary>
		/// Dispersion coefficient unit.
		/// </summary>
		public const string DISPERSION_COEFF_1550_UNIT = "ps/(nm*km)";

		/// <summary>
		/// Slope unit.
		/// </summary>
		public const string SLOPE_UNIT = "ps/(nm^2)";

		/// <summary>
		/// Slope coefficient unit.
		/// </summary>
		public const string SLOPE_COEFF_UNIT = "ps/(nm^2*km)";

		/// <summary>
		/// Threshold file extension.
		/// </summary>
		public const string THRESHOLD_FILE_EXTENSION = "*.thr";

		/// <summary>
		/// The slope.
		/// </summary>
		public const string SLOPE = "Slope";

		/// <summary>
		/// The slope coeff.
		/// </summary>
		public const string SLOPE_COEFF = "SlopeCoeff";

		/// <summary>
		/// Picosecond per nanometer.
		/// </summary>
		public const string PICOSECOND_PERNANOMETER = "ps/nm";
		/// <summary>
		/// Unit labels shown in reports and grids. Changing them changes the displayed text, not
		/// any computed value.
		/// </summary>
		public const string PICOSECOND_PERNANOMETER_RAISETO2_ANDKILOMETER = "ps/(nm^2*km)";
		public const string PICOSECOND_PERNANOMETERANDKILOMETER = "ps/(nm*km)";
		public const string KILOMETER = "km";
		public const string NANOMETER = "nm";
		public const string SECONDS = "s";
		public const string PICOSECOND_PERNANOMETER_RAISETO2 = "ps/(nm^2)";
		public const string ISVALID_LAMBDAZERO = "IsValidLambdaZero";
		public const string PICOSECOND_PERNANOMETERDOTKILOMETER = "ps/nm*km";
		public const string MEASURED_FIBER_LENGTH = "Measured Fiber Length";
		public const string DISPERSION_AT_1550_NM = "Dispersion @ 1550 nm";
		public const string DISPERSION_AT_WAVELENGTH_NM = "Dispersion @ {0} nm";
		public const string SLOPE_AT_1550_NM = "Slope @1550 nm";
		public const string SLOPE_AT_WAVELENGTH_NM = "Slope @{0} nm";
		public const string SECONDARY_WAVELENGTH = "Secondary Wavelength";
		public const string COEFFICIENT_AT_1550_NM = "Coefficient @1550 nm";
		public const string COEFFICIENT_AT_WAVELENGTH_NM = "Coefficient @{0} nm";
		public const string MAXIMUM_DISPERSION = "Maximum dispersion";
		public const string MINIMUM_DISPERSION = "Minimum dispersion";
		/// <summary>
		/// These strings are display labels, so their exact spelling appears as-is in the UI and
		/// reports.
		/// </summary>
		public const string ACQ_FROM = "Acqisition from";
		public const string ACQ_TO = "Acqisition to";
		public const string STEP = "Step";
		public const string AVERAGING_TIME = "Averaging time";
		public const string PICOSECOND = "ps";
		public const string CDRESULT_DATATABLE_NAME = "ResultDataTable";
		public const string ONE_NM = "1 nm";
		public const string FIFTY_GHZ = "50 GHz";
		public const string HUNDERD_GHZ = "100 GHz";
		public const string TWOHUNDERD_GHZ = "200 GHz";
		/// <summary>
		/// Single-character and punctuation constants used for building and splitting strings.
		/// </summary>
		public const char ZERO = '0';
		public const string SEPARATOR = ".";
		public const string FALSE = "False";
		public const string ASTRIK = "*";
		public const string F = "F";
		/// <summary>
		/// Minimum row counts, presumably tied to fit models; the shown code does not use them.
		/// </summary>
		public const int MINIMUM_5_ROWS = 5;
		public const int MINIMUM_3_ROWS = 3;
		public const int AT_ZEROTH_INDEX = 0;
		public const string OPENING_SQUARE_BRACKET = "[";
		public const string CLOSING_SQUARE_BRACKET = "]";
		public const string METERS = "m";
		public const string MILES = "mi";
		public const string FEET = "ft";
		public const string KILOFEET = "kft";
		/// <summary>
		/// Open dialog filter patterns for the three file types this plug-in reads.
		/// </summary>
		public const string FILTER_INDEX_EXFOCD = "*.exfocd";
		public const string FILTER_INDEX_PMD = "*.pmd";
		public const string FILTER_INDEX_PMDB = "*.pmdB";
		/// <summary>
		/// Save-as filter format string; {0} receives the localized description, and only *.exfocd
		/// can be saved.
		/// </summary>
		public const string CD_FILE_SAVEAS_FILTER = "{0}(*.exfocd)|*.exfocd";
		public const string PIPE_SEPARATOR = "|";
		public const string SEMICOLON = ";";
		public const string DISTANCE_UNIT = "DISTANCEUNIT";
		public const string FILENAME = "File Name";
		public const string DUPLICATE_MEASUREMENTS_TABLE = "DuplicateMeasurements";
		public const ushort THRESHOLD_DISPERSION_SIGNIFICANT_DIGIT = 3;
		public const ushort THRESHOLD_DISPERSION_AT_1550_SIGNIFICANT_DIGIT = 3;
		public const ushort THRESHOLD_DISPERSION_COEFFICIENT_SIGNIFICANT_DIGIT = 3;
		public const ushort THRESHOLD_SLOPE_SIGNIFICANT_DIGIT = 6;
		public const ushort THRESHOLD_SLOPE_COEFFICIENT_SIGNIFICANT_DIGIT = 6;
		public const bool DISPERSION_ISAPPLY_DEFAULT_VALUE = true;
		public const bool DISPERSION_AT_1550_ISAPPLY_DEFAULT_VALUE = true;
		public const bool DISPERSION_COEFFICIENT_ISAPPLY_DEFAULT_VALUE = false;
		public const bool SLOPE_ISAPPLY_DEFAULT_VALUE = false;
		public const bool SLOPE_COEFFICIENT_ISAPPLY_DEFAULT_VALUE = false;
		public const double DISPERSION_FAIL_DEFAULT_VALUE = 1000d;
		public const double DISPERSION_AT_1550_FAIL_DEFAULT_VALUE = 1000d;
		public const double DISPERSION_COEFFICIENT_FAIL_DEFAULT_VALUE = 0d;
		public const double SLOPE_ISAPPLY_FAIL_VALUE = 0d;
		public const double SLOPE_COEFFICIENT_FAIL_DEFAULT_VALUE = 0d;
		/// <summary>
		/// Registry paths to the installed CD/PMD/PmdB products. The Wow6432Node variants point to
		/// the 32-bit registry view on 64-bit Windows.
		/// </summary>
		public const string CD_SUBKEY = "SOFTWARE\\Dorlerex\\Platform\\1.0\\Installed Products\\Products\\CD";
		public const string PMD_SUBKEY = "SOFTWARE\\Dorlerex\\Platform\\1.0\\Installed Products\\Products\\pmd";
		public const string PMDB_SUBKEY = "SOFTWARE\\Dorlerex\\Platform\\1.0\\Installed Products\\Products\\PmdB";
		public const string CD_SUBKEY64 = "SOFTWARE\\Wow6432Node\\Dorlerex\\Platform\\1.0\\Installed Products\\Products\\CD";
		public const string PMD_SUBKEY64 = "SOFTWARE\\Wow6432Node\\Dorlerex\\Platform\\1.0\\Installed Products\\Products\\pmd";
		public const string PMDB_SUBKEY64 = "SOFTWARE\\Wow6432Node\\Dorlerex\\Platform\\1.0\\Installed Products\\Products\\PmdB";
		/// <summary>
		/// Command-line switches appended when the external analysis tool is launched. The leading
		/// space separates them from the executable path.
		/// </summary>
		public const string PMD_RELATED_ANALYSIS_TOOL_ARGUMENTS = " \\NOSHELL \\MOVEABLE \\WIDTH:800";
		/// <summary>
		/// Registry value names read under the product subkeys above.
		/// </summary>
		public const string PATHKEY = "LocalPath";
		public const string NAMEKEY = "MainExecutable";
		public const string MATCH_ID = "MatchID";
		public const string FIBER_CHARACTERISATION_INFO = "FiberCharacterisationInformation";
		public const string PLUG_SPECIFIC_FIELD = "Plug Specific Field";
		public const string YES = "Yes";
		public const string TAHOMA_FONT = "Tahoma";
		/// <summary>
		/// .NET numeric format strings: F4 and F2 give four and two fixed decimals, e.g. 0.123456
		/// formats as "0.1235" with F4.
		/// </summary>
		public const string PMD_DELAY_SIGNIFICANTDIGIT = "F4";
		public const string CDPMD_DELAY_SIGNIFICANTDIGIT = "F2";
		public const string CDPMD_THRESHOLD_SIGNIFICANTDIGIT = "F2";
		public const string NO = "No";
		/// <summary>
		/// Decimal places for the dispersion grid and lambda zero; SEDA files use fewer digits than
		/// CD files.
		/// </summary>
		public const int SEDAFILE_DISPERSIONGRID_SIGNIFICANTDIGIT = 2;
		public const int SEDAFILE_LAMBDAZERO_SIGNIFICANTDIGIT = 4;
		public const int CD_DISPERSIONGRID_SIGNIFICANTDIGIT = 3;
		public const int CD_LAMBDAZERO_SIGNIFICANTDIGIT = 6;
		public const string CDPMD_COMMON_INFO = "CDPMDCommonInfo";
		/// <summary>
		/// Table and column names in the report DataSet. Excel templates bind to these names, so
		/// renaming one breaks existing templates.
		/// </summary>
		public const string CD_TABLE = "CDTable";
		public const string CD_RESULT_TABLE = "CDResultTable";
		public const string SEMI_COLON_SPACE = "; ";
		public const string CD_ID = "CDID";
		public const string WAVELENGTH = "Wavelength";
		public const string WAVELENGTH_SD = "WavelengthSD";
		public const string DISP = "Disp";
		public const string DISP_SD = "DispSD";
		public const string DISP_STATUS = "DispStatus";
		public const string DISP_COEF = "DispCoef";
		public const string DISP_COEF_SD = "DispCoeffSD";
		public const string DISP_COEF_STATUS = "DispCoefStatus";
		public const string DISP_COEF_UNIT = "DispCoefUnit";
		public const string USED = "Used";
		public const string LAMBDA_ZERO_FOR_REPORT = "LambdaZero";
		public const string SLOPE_ZERO = "SlopeZero";
		public const string SLOPE_ZERO_SD = "Slop0SD";
		public const string LAMBDA_ZERO_SD = "Lamda0SD";
		public const string SLOPE_ZERO_STATUS = "SlopeZeroStatus";
		public const string FILE_TYPE = "FileType";
		/// <summary>
		/// MODEL_B holds the same "ModelA" text as MODEL_A, so both constants address the same
		/// column.
		/// </summary>
		public const string MODEL_A = "ModelA";
		public const string MODEL_B = "ModelA";
		public const string SERIAL_NUMBER_A = "SerialNumberA";
		public const string FILE_PATH = "FilePath";
		public const string FILE_DATE = "FileDate";
		public const string FILE_TIME = "FileTime";
		public const string COMMON_ID = "CommonId";
		public const string CD_IMAGE = "CDImage";
		public const string RESULT_FROM = "ResultFrom";
		public const string RESULT_TO = "ResultTo";
		public const string ROW_FIBER_TYPE = "FiberType";
		public const string ROW_RGD_DATAFIT = "RGDDataFit";
		public const string ROW_FIBER_LENGTH = "FiberLength";
		public const string ROW_FIBER_LENGTH_UNIT = "FiberLengthUnit";
		public const string ROW_FIBER_LENGTH_SD = "FiberLengthSD";
		public const string START_WAVELENGTH = "StartWavelength";
		public const string END_WAVELENGTH = "EndWavelength";
		public const string RANGE = "Range";
		public const string WAVELENGTH_RANGE_SD = "WavelengthRangeSD";
		public const string ROW_AVERAGING_TIME = "AveragingTime";
		public const string DISPERSION_AT_1550 = "DispersionAt1550";
		public const string DISPERSION_AT_1550_UNIT = "DispersionAt1550Unit";
		public const string DISPERSION_AT_1550_STATUS = "DispersionAt1550Status";
		public const string DISPERSION_AT_1550_SD = "DisAt1550SD";
		public const string ROW_SLOPE_AT_1550 = "SlopeAt1550";
		public const string ROW_SLOPE_AT_1550_SD = "SlopeAt1550SD";
		public const string DISP_AT_1550_COEF = "DispersionAt1550Coef";
		public const string DISP_AT_1550_COEF_STATUS = "DispersionAt1550CoefStatus";
		public const string DISP_AT_1550_COEF_SD = "DisAt1550CoeffSD";
		public const string ROW_MAXIMUM_DISPERSION = "MaximumDispersion";
		public const string ROW_MAXIMUM_DISPERSION_STATUS = "MaximumDispersionStatus";
		public const string ROW_MAXIMUM_DISPERSION_SD = "MaximamDispersionSD";
		public const string ROW_MEASURED_FIBER_LENGTH = "MeasuredFiberLength";
		public const string RGD = "RGD";
		public const string RGD_SD = "RGDSD";
		public const string RGD_DEVIATION = "RGDDeviation";
		public const string RGD_DEVIATION_SD = "RGDDeviationSD";
		public const string RGD_FITTED = "RGDFitted";
		public const string RGD_FITTED_SD = "RGDFittedSD";
		public const string IS_COEFFICIENT_SELECTED = "IsCoefficientSelected";
		public const string MATCHED_MEASUREMENTS_TABLE = "MatchedMeasurements";
		/// <summary>
		/// Tab page ids; the values 1 to 3 identify the summary, threshold and result pages.
		/// </summary>
		public const int TAB_PAGE_ID_SUMMARY = 1;
		public const int TAB_PAGE_ID_THRESHOLD = 2;
		public const int TAB_PAGE_ID_RESULT = 3;
		public const string MATCH = "Match";
		public const string UNDERSCORE = "_";
		public const string THRESHOLD_NAME = "Threshold Name";
		public const string THRESHOLD_ISAPPLY = "Threshold Apply";
		public const string THRESHOLD_FAILVALUE = "Fail Value";
		/// <summary>
		/// Maximum number of CD measurements supported: 200 in a 32-bit process and 800 in a 64-bit
		/// one.
		/// </summary>
		public const int CD_SUPPORTED_COUNT = 200;
		public const int CD_SUPPORTED_COUNT_64_BIT = 800;
		public const int RIBBON_INDEX = 8;
		/// <summary>
		/// These must match the literal keys used in CdXUtilities.GetAnalysisRange, which stores
		/// and reads the cached analysis range under these exact strings.
		/// </summary>
		public const string ANALYSIS_RANGE_START = "AnalysisRangeStart";
		public const string ANALYSIS_RANGE_STOP = "AnalysisRangeStop";
		/// <summary>
		/// Attribute names for thresholds that have separate minimum and maximum limits in .thr
		/// files.
		/// </summary>
		public const string APPLY_MIN_ATTRIBUTE = "ApplyMin";
		public const string FAIL_MIN_ATTRIBUTE = "FailMin";
		public const string APPLY_MAX_ATTRIBUTE = "ApplyMax";
		public const string FAIL_MAX_ATTRIBUTE = "FailMax";
		/// <summary>
		/// Names for the low and high wavelength bounds.
		/// </summary>
		public const string LOW_WAVELENGTH = "LowWavelength";
		public const string HIGH_WAVELENGTH = "HighWavelength";
	}
}
