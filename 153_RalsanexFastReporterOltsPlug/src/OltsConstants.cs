/*
 * Central string and numeric constants, covering file extensions and dialog filters, data set,
 * table and column keys, display captions, XML node names and an XPath, registry locations, format
 * strings, and numeric ranges with defaults. Every member is a compile-time const, so each value
 * is copied into the code that uses it at build time, and a change takes effect only where that
 * code is rebuilt. Several names share one text; for example ORL, ORL_LOSS and ORL_THRESHOLD are
 * all "ORL". Because each is a separate constant, editing one leaves the others unchanged.
 */
namespace Ralsanex.FastReporter.OltsPlug
{
    internal static class OltsConstants
    {
        /// <summary>
        /// All strings from here through FILE_TYPE_OLTSOPMPPM begin with "OLTS", so a prefix test
        /// matches every one of them and only an equality test tells them apart.
        /// </summary>
        public const string OLTS = "OLTS";
        public const string OLTSBIDIR = "OLTS Bidir";
        public const string OLTS_DUPLEX = "OLTS Duplex";
        /// <summary>
        /// File-type labels join their parts with ", ". FILE_TYPE_OLTSOPMPPM is FILE_TYPE_OLTSOPM
        /// followed by ", PPM", so a Contains test for "OLTS, OPM" matches both labels.
        /// </summary>
        public const string FILE_TYPE_OLTSOPM = "OLTS, OPM";
        public const string FILE_TYPE_OLTSPPM = "OLTS, PPM";
        public const string FILE_TYPE_OLTSOPMPPM = "OLTS, OPM, PPM";
        public const string FILE_TYPE_OPM = "OPM";
        public const string FILE_TYPE_PPM = "PPM";
        /// <summary>
        /// PROBE_MEASUREMENT_TYPE has the same "FIP" text as FIP further down, and
        /// PPM1_MEASUREMENT_TYPE equals FILE_TYPE_PPM.
        /// </summary>
        public const string PROBE_MEASUREMENT_TYPE = "FIP";
        public const string PX1_MEASUREMENT_TYPE = "PX1";
        public const string PPM1_MEASUREMENT_TYPE = "PPM";
        /// <summary>
        /// The extension and the filter pattern differ only by the leading asterisk. ".cmax2" suits
        /// comparison with Path.GetExtension, which keeps the dot, while "*.cmax2" is a wildcard.
        /// </summary>
        public const string FIP_FILE_EXTENSION = ".cmax2";
        public const string FIP_FILTER_INDEX = "*.cmax2";
        public const string OPM_FILE_EXTENSION = ".opm";
        //Loss
        public const string ORL = "ORL";
        public const string LOSS_BY_KM = "Loss/km";
        public const string OLTS_THRESHOLD_TABPAGE = "OltsThresholdTabPage";
        public const string OLTSX_THRESHOLD_TABPAGE = "iOltsThresholdTabPage";
        public const string OLTSX_RESULT_TABPAGE = "iOltsTablePage";
        public const string OLTS_RESULT_GRID = "OLTSTABLEGRID";
        public const string FILE_FULL_NAME = "FullFileName";
        public const string OPMMF_THRESHOLD_TABPAGE = "OpmMfThresholdTabPage";
        public const string THRESHOLD = "Threshold";
        public const string POLARITY = "Polarity";
        public const string POLARITY_VERDICT = "PolarityVerdict";
        public const string MEASUREMENT_ID = "MeasurementID";
        public const string TEST_DATE_TIME = "TestDateTime";
        public const string OPERATORB = "OperatorB";
        public const string UNIT_MODELB = "UnitModelB";
        public const string UNIT_SERIAL_NUMBERB = "UnitSerialNumberB";
        public const string LOCATIONB = "LocationB";
        /// <summary>
        /// Extensions keep their leading dot. Comparing the whole extension keeps ".olts", ".olts2"
        /// and ".oltsx" apart, since "a.olts2" does not end with ".olts".
        /// </summary>
        public const string FILE_EXTN_OLTS = ".olts";
        public const string FILE_EXTN_OLTS2 = ".olts2";
        public const string FILE_EXTN_DAT = ".dat";
        public const string FILE_EXTN_OLTSX = ".oltsx";
        public const string FILE_EXTN_JOLTS = ".jolts";
        public const string SPACE = " ";
        public const string OPENING_BRACKET = "(";
        public const string CLOSING_BRACKET = ")";
        public const string SEMICOLON = ";";
        /// <summary>
        /// These are chars rather than strings, so they fit char overloads such as String.Split or
        /// Trim. A Windows line break is NEWLINE_R followed by NEWLINE_N.
        /// </summary>
        public const char NEWLINE_R = '\r';
        public const char NEWLINE_N = '\n';
        public const string DASH_WITH_SPACE = " - ";
        public const string FILTERSTRING_OLTS_FILES = " (*.olts;*.olts2;*.oltsx;*.jolts;*.opm;*.dat,*.cmax2)|*.olts;*.olts2;*.oltsx;*.jolts;*.opm;*.dat;*.cmax2";
        /// <summary>
        /// Dialog filters use the description|pattern form of .NET file dialogs: the text before
        /// the bar is shown, and the pattern after it selects files.
        /// </summary>
        public const string SAVE_FILE_DIALOG_FILTER = "Olts Files (*.oltsx)|*.oltsx";
        public const string ORL_SENSITIVITY = "ORLSensitivity";
        public const string FASTEST_INSERTION_LOSS = "FasTestInsertionLoss";
        public const string GREATER_THEN = ">";
        /// <summary>
        /// PRECISION and the SIGNIFICANT_DIGIT values are ushort. A ushort widens implicitly to
        /// int, for example as the digits argument of Math.Round; THRESHOLD_SIGNIFICANTDIGIT is
        /// already int.
        /// </summary>
        public const ushort PRECISION = 2;
        public const string OLTS_DATASET_NAME = "OltsDataSet";
        public const string OLTS_DATATABLE_NAME = "OltsTablePage";
        public const string WAVELENGTH_UNIT = "nm";
        public const string POWER_UNIT = "dB";
        public const string POWER_UNIT_D_BM = "dBm";
        public const string W_PER_W_UNIT = "W/W";
        public const ushort SIGNIFICANT_DIGIT_ZERO = 0;
        public const ushort SIGNIFICANT_DIGIT_TWO = 2;
        public const ushort SIGNIFICANT_DIGIT_ONE = 1;
        public const ushort SIGNIFICANT_DIGIT_THREE = 3;
        public const int THRESHOLD_SIGNIFICANTDIGIT = 3;
        public const string FIBERLENGTH_UNIT = "km";
        public const string POWER_KM_UNIT = "dB/km";
        public const string ORL_A = "ORLA";
        public const string ORL_B = "ORLB";
        /// <summary>
        /// The leading space lets this be appended straight to a column name. "Wavelength" +
        /// SORT_ORDER_DESC gives "Wavelength DESC", the descending form of an ADO.NET sort
        /// expression.
        /// </summary>
        public const string SORT_ORDER_DESC = " DESC";
        /// <summary>
        /// Keys come in triples. REF_A2_B is the compact key "RefAToB", REF_A_TO_B is its caption
        /// with arrow and unit, and REF_AB is the caption without the unit.
        /// </summary>
        public const string REF_A2_B = "RefAToB";
        public const string REF_A_TO_B = "Ref. A->B (dB)";
        public const string REF_AB = "Ref. A->B";
        public const string LOSS_A2_B = "LossAToB";
        public const string LOSS_ATO_B = "Loss A->B (dB)";
        public const string LOSS_BTO_A = "Loss B->A (dB)";
        public const string ORL_A1 = "ORL A (dB)";
        public const string ORL_B1 = "ORL B (dB)";
        public const string AVERAGE1 = "Average (dB)";
        public const string LOSS_B2_A = "LossBToA";
        public const string REF_B2_A = "RefBToA";
        public const string REF_B_TO_A = "Ref. B->A (dB)";
        public const string REF_BA = "Ref. B->A";
        public const string AVERAGE = "Average";
        public const string WORST = "Worst";
        public const string FIBER_LENGTH = "FiberLength";
        /// <summary>
        /// Dividing metres by this gives kilometres. If the numerator is an integer, C# truncates
        /// the result (2500 / 1000 is 2), so a double operand is needed to get 2.5.
        /// </summary>
        public const ushort METER_KM = 1000;
        /// <summary>
        /// With a culture that uses a dot, String.Format of 3.14159 yields "3.14" and of 2 yields
        /// "2.00".
        /// </summary>
        public const string FORMAT_TWODIGIT = "{0:0.00}";
        /// <summary>
        /// This range runs from -5 to 60, so negative values are allowed. The manual-measurement
        /// range below runs from 0 to 65.
        /// </summary>
        public const double LOSS_MIN_VALUE = -5;
        public const double LOSS_MAX_VALUE = 60;

        /// <summary>
        /// Each block pairs its allowed bounds with defaults that lie inside them. Here the PX1
        /// defaults 0 and 2 fall within 0 to 60.
        /// </summary>
        public const double PX1_MIN_LOSS_DEFAULT_VALUE = 0;
        public const double PX1_MAX_LOSS_DEFAULT_VALUE = 2;
        public const double PX1_LOSS_MIN_VALUE = 0;
        public const double PX1_LOSS_MAX_VALUE = 60;

        /// <summary>
        /// The OPM link length defaults equal the bounds themselves, so the default window already
        /// spans the whole allowed range of 10 to 100.
        /// </summary>
        public const double OPM_MIN_LINK_LENGTH_DEFAULT_VALUE = 10;
        public const double OPM_MAX_LINK_LENGTH_DEFAULT_VALUE = 100;
        public const double OPM_LINK_LENGTH_MIN_VALUE = 10;
        public const double OPM_LINK_LENGTH_MAX_VALUE = 100;

        public const double MANUAL_MEAS_LOSS_MIN_VALUE = 0;
        public const double MANUAL_MEAS_LOSS_MAX_VALUE = 65;

        /// <summary>
        /// ORL has a minimum and a default of 50, but no maximum constant.
        /// </summary>
        public const double ORL_MIN_VALUE = 0;
        public const double ORL_DEFAULT_VALUE = 50;

        public const bool IS_APPLY_DEFAULT = true;
        public const bool IS_APPLY_NONE = false;
        public const string IS_APPLY = "IsApply";

        /// <summary>
        /// The leading // matches a Project element anywhere in the document. The path then
        /// descends through Olts and Thresholds to every Wavelength child, and its steps match the
        /// XML node names defined further down.
        /// </summary>
        public const string OLTS_XPATH = "//Project/Olts/Thresholds/Wavelength";
        public const string FASTEST_LOSS = "FasTestLoss";
        public const string FASTEST_LOSSKM = "FasTestLossKm";
        public const string ORL_LOSS = "ORL";
        public const string APPLY_LOSS = "Apply";
        public const string FAIL_LOSS = "Fail";
        /// <summary>
        /// MATCH_ID, ID and MEASUREMENT_ID have the same text as members of the MatchIDList and
        /// MatchedMeasurements enums.
        /// </summary>
        public const string MATCH_ID = "MatchID";
        public const string ID = "ID";

        public const string WAVELENGTH_LIST_TABLE = "WavelengthList";
        public const string WAVELENGTH = "Wavelength";

        // Fiber Characterisation
        public const string DUPLICATE_MEASUREMENTS_TABLE = "DuplicateMeasurements";
        /// <summary>
        /// FILENAME holds "File Name" with a space, while FILEPATH, FILEDATE and FILETIME are
        /// single words.
        /// </summary>
        public const string FILENAME = "File Name";
        public const string FIBER_CHARACTERISATION_INFO = "FiberCharacterisationInformation";
        public const string FILEPATH = "FilePath";
        public const string FILEDATE = "FileDate";
        public const string FILETIME = "FileTime";
        public const string OLTSID = "OLTSID";
        public const string CONTRACTOR = "Contractor";
        public const string MODELA = "ModelA";
        public const string MODELB = "ModelB";
        public const string SERIALNUMBERA = "SerialNumberA";
        public const string SERIALNUMBERB = "SerialNumberB";

        //Fiber Characterisation Multiple Match
        public const string MATCHIDLLIST = "MatchIDList";
        public const string OLTSGENERAL = "OLTSGeneral";
        public const string NOT_APPLICABLE = "N/A";

        /// <summary>
        /// Unlike the bare node names after it, this is a complete empty element that can be loaded
        /// as XML text. Project, Olts, Thresholds and Wavelength rebuild the path that OLTS_XPATH
        /// selects.
        /// </summary>
        public const string PROJECT_ROOT_NODE_XML = "<Project></Project>";
        public const string OLTS_NODE_XML = "Olts";
        public const string THRESHOLD_NODE_XML = "Thresholds";
        public const string WAVELENGTH_NODE_XML = "Wavelength";
        public const string POWER_NODE_XML = "Power";
        public const string REF_POWER_NODE_XML = "RefPower";
        public const string WARNING_ATTRIBUTE_XML = "Warning";
        public const string POWER_UNIT_NODE_XML = "PowerUnit";
        public const string APPLICATION_THRESHOLD_NODE_XML = "ApplicationThreshold";
        public const string USE_APPLICATION_THRESHOLD_NODE_XML = "UseApplicationThreshold";
        public const string THRESHOLD_IDENTIFIER_NODE_XML = "ThresholdIdentifier";

        public const string OLTS_FAIL_MIMIMUM_POWER = "OLTS Fail Minimum Power";
        public const string OLTS_FAIL_MAXIMUM_POWER = "OLTS Fail Maximum Power";
        public const string MENU_ITEM = "projectToolStripMenuItem";

        /// <summary>
        /// GMT, PLUS and UTC are bare tokens, and PLUS is "+" as a string, not a char.
        /// </summary>
        public const string GMT = "GMT";
        public const string PLUS = "+";
        public const string UTC = "UTC";
        /// <summary>
        /// The 64 variant inserts Wow6432Node after SOFTWARE; that is the branch where a 64-bit
        /// Windows registry shows keys written by 32-bit programs. REGISTRY_PATHKEY and
        /// REGISTRY_NAMEKEY are value names.
        /// </summary>
        public const string REGISTRY_OLTS_SUBKEY = @"SOFTWARE\Dorlerex\Platform\1.0\Installed Products\Products\OLTS";
        public const string REGISTRY_OLTS_SUBKEY64 = @"SOFTWARE\Wow6432Node\Dorlerex\Platform\1.0\Installed Products\Products\OLTS";
        public const string REGISTRY_PATHKEY = "LocalPath";
        public const string REGISTRY_NAMEKEY = "MainExecutable";
        /// <summary>
        /// Being a verbatim string, this holds a single backslash character.
        /// </summary>
        public const string FILENAME_SEPARATOR = @"\";
        public const string REGISTRY_MULTITEST_SUBKEY = @"SOFTWARE\Dorlerex\Platform\1.0\Installed Products\Products\Multitest";
        public const string REGISTRY_MULTITEST_ARGUMENT = @"""\NOSHELL \MOVEABLE \WIDTH:800";
        public const string ZERO_STRING = "0";

        /// <summary>
        /// ORL_THRESHOLD repeats the "ORL" text. LOSS_KM_THRESHOLD is "Attenuation", whereas
        /// LOSS_BY_KM is "Loss/km".
        /// </summary>
        public const string MAX_LOSS_THRESHOLD = "MaximumLoss";
        public const string MIN_LOSS_THRESHOLD = "MinimumLoss";
        public const string LOSS_KM_THRESHOLD = "Attenuation";
        public const string ORL_THRESHOLD = "ORL";
        public const string LOSS_THRESHOLD_MIN_REF_PWR = "MinimumReferencedPower";
        public const string MAX_LENGTH_THRESHOLD = "MaximumLinkLength";
        public const string MIN_LENGTH_THRESHOLD = "MinimumLinkLength";

        //DATATABLE
        public const string DT_LOSSAB = "lossab";
        /// <summary>
        /// These lowercase column keys overlap with later ones: DT_LOSSAB and DT_ORLA have the same
        /// text as DT_SING_LOSS_AB and DT_SING_ORL_A.
        /// </summary>
        public const string DT_LOSSBA = "lossba";

        public const string DT_AVG_LOSS = "avgloss";
        public const string DT_ORLA = "orla";
        public const string DT_ORLB = "orlb";
        public const string DT_WORST_LOSS = "worstloss";
        /// <summary>
        /// NM repeats the "nm" text of WAVELENGTH_UNIT.
        /// </summary>
        public const string NM = "nm";

        public const string LOSS_A2_B_STATUS = "LossAToBStatus";
        public const string LOSS_B2_A_STATUS = "LossBToAStatus";
        public const string AVERAGE_STATUS = "AverageStatus";
        public const string WORSTLOSS_STATUS = "WorstLossStatus";
        /// <summary>
        /// WORSTLOSS and WORST_LOSS in the XML tag section are both "WorstLoss".
        /// </summary>
        public const string WORSTLOSS = "WorstLoss";

        public const string ORL_A_STATUS = "ORLAStatus";
        public const string ORL_B_STATUS = "ORLBStatus";
        /// <summary>
        /// This adds a space after SEMICOLON, so joining "a" and "b" gives "a; b" rather than
        /// "a;b".
        /// </summary>
        public const string SEMI_COLON_SPACE = "; ";
        public const string REMOTE_UNITSERIAL_NO = "RemoteUnitSerialNo";

        public const string CUSTOM = "Custom";
        public const string NONE = "None";
        /// <summary>
        /// MATCHED_MEASUREMENTS_TABLE and MATCHIDLLIST have the same text as two
        /// FiberCharacterizationReportDataBase members.
        /// </summary>
        public const string MATCHED_MEASUREMENTS_TABLE = "MatchedMeasurements";
        public const string TOOLSTRIP_DATA_TRANSFER = "toolStripDataTransfer";
        public const string BUTTON_RAT = "btnRelatedAnalysis";
        /// <summary>
        /// The average direction is capitalised like AVERAGE, while east and west are lowercase. A
        /// case-sensitive comparison treats "average" as a different value.
        /// </summary>
        public const string TRACE_DIRECTION_AVERAGE = "Average";
        public const string TRACE_DIRECTION_EAST = "east";
        public const string TRACE_DIRECTION_WEST = "west";

        /// <summary>
        /// This is the char form of UNDERSCORE, so it fits String.Split(char) directly:
        /// "CAB_01".Split('_') gives "CAB" and "01".
        /// </summary>
        public const char OLTS_CABLEID_SEPARATOR = '_';
        public const string OLTS_TABLE_SHEET = "sheet_OLTSTable";
        public const string OLTS_SHOW_AVERAGE_FIBERLENGTH = "showaveragefiberlength";
        public const string TEMPLATE_FTTH_REPORT = "FTTHReport";
        public const string TEMPLATE_FIBERCHARACTERIZATION_REPORT = "FiberCharacterizationExcelReport";
        /// <summary>
        /// The tab page ids are summary 1, threshold 2 and result 3, each value distinct.
        /// </summary>
        public const int TAB_PAGE_ID_THRESHOLD = 2;
        public const int TAB_PAGE_ID_RESULT = 3;
        public const string MATCH = "Match";
        /// <summary>
        /// Formatting "F1" and 7 through this gives "F1&lt;7&gt;".
        /// </summary>
        public const string UNIQUE_ID_FORMAT = "{0}<{1}>";

        //DATATABLETYPE
        public const string LOSSABDATA = "LossABData";
        public const string LOSSBADATA = "LossBAData";
        public const string ORLABDATA = "ORLABData";
        public const string ORLBADATA = "ORLBAData";
        public const string FIBERLENGTHDATA = "FIBERLENGTHDATA";
        public const string OLTS_SINGDI_DATATABLE_NAME = "OltsSingdiTablePage";
        /// <summary>
        /// OLTS_TRIPLEDASH and THREEDASHES are both "---".
        /// </summary>
        public const string OLTS_TRIPLEDASH = "---";

        public const string DT_SING_LOSS_AB = "lossab";
        public const string DT_SING_ORL_A = "orla";
        public const string DT_SING_MIN_LOSS = "minloss";
        public const string DT_SING_MAX_LOSS = "maxloss";
        /// <summary>
        /// Formatting "Loss" and "dB" gives "Loss (dB)". REFFORMATED and LENGTHFORMATED have the
        /// same pattern.
        /// </summary>
        public const string UNIDIR_COLUMN_CAPTION = "{0} ({1})";
        public const string OTLS_UNIDIR_TABLE = "OTLSUnidir";
        public const string OTLS_UNIDIR_WAVELENGTH = "Wavelength";
        public const string OTLS_UNIDIR_WAVELENGTH1 = "Wavelength1";
        public const string OTLS_UNIDIR_WAVELENGTH2 = "Wavelength2";
        public const string OTLS_UNIDIR_WAVELENGTH3 = "Wavelength3";
        public const string OTLS_UNIDIR_WAVELENGTH4 = "Wavelength4";
        public const string OTLS_UNIDIR_IDENTIFIERS = "Identifiers";
        public const string OTLS_GENERAL_GLOBAL_PASS_FAIL_STATUS = "GlobalPassFailStatus";
        public const string OTLS_GENERAL_GLOBAL_PASS_FAIL_STATUS_ICON = "GlobalPassFailStatusIcon";
        public const string OTLS_UNIDIR_LOSS_A_TO_B_WAVELENGTH = "LossAToBWavelength";
        public const string OTLS_UNIDIR_LOSS_A_TO_B_STATUS_WAVELENGTH = "LossAToBStatusWavelength";
        public const string OTLS_UNIDIR_REF_A_TO_B_WAVELENGTH = "RefAToBWavelength";
        public const string UNDERSCORE = "_";
        public const string THREEDASHES = "---";
        public const string REFERENCE_UNIT = "ReferenceUnit";
        public const string FIP = "FIP";

        /// <summary>
        /// There are two count limits, and the one named for 64 bit is twice the other.
        /// </summary>
        public const int OLTS_SUPPORTED_COUNT = 1000;
        public const int OLTS_SUPPORTED_COUNT_64_BIT = 2000;
        /// <summary>
        /// {0} takes the description, so "Olts Files" gives "Olts Files(*.oltsx)|*.oltsx", with no
        /// space before the bracket.
        /// </summary>
        public const string OLTSX_FILE_SAVE_AS_FILTER = "{0}(*.oltsx)|*.oltsx";
        public const string REFERENCE_UNIT_NODE_XML = "ReferenceUnit";
        public const string DISTANCE_UNIT = "DISTANCEUNIT";
        public const string TIME_FORMAT = "TIMEFORMAT";
        public const string SHOW_TIME_DIFFERENCE = "SHOWTIMEDIFFERENCE";

        //OLTSBIDIR       
        public const double OLTS_MAX_LOSS_MIN_VALUE = 0;
        /// <summary>
        /// The maximum-loss range runs from 0 to 50, with a default of 1.
        /// </summary>
        public const double OLTS_MAX_LOSS_MAX_VALUE = 50;
        public const double OLTS_MAX_LOSS_DEFAULT_VALUE = 1;


        /// <summary>
        /// Connector and splice loss may be negative, with a range from -5 to 5 and a default of 0.
        /// </summary>
        public const double OLTS_CONNECTOR_SPLICE_LOSS_MIN_VALUE = -5;
        public const double OLTS_CONNECTOR_SPLICE_MAX_LOSS_MAX_VALUE = 5;
        public const double OLTS_CONNECTOR_SPLICE_MAX_LOSS_DEFAULT_VALUE = 0;

        public const double OLTS_ATTENUATION_MIN_VALUE = 0;
        public const double OLTS_ATTENUATION_MAX_VALUE = 5;
        public const double OLTS_ATTENUATION_DEFAULT_VALUE = 0.0004;

        public const double OLTS_LENGTH_MIN_VALUE = 0;
        /// <summary>
        /// Length runs from 0 to 300000, with a default of 10000. The attenuation default of 0.0004
        /// above lies within its 0 to 5 range.
        /// </summary>
        public const double OLTS_LENGTH_MAX_VALUE = 300000;
        public const double OLTS_LENGTH_DEFAULT_VALUE = 10000;

        /// <summary>
        /// The default window of 0 to 2000 sits inside the allowed 0 to 40000.
        /// </summary>
        public const double OPM_MF_MINIMUM_LINK_LENGTH_DEFAULT_VALUE = 0;
        public const double OPM_MF_MAXIMUM_LINK_LENGTH_DEFAULT_VALUE = 2000;
        public const double OPM_MF_LENGTH_MIN_VALUE = 0;
        public const double OPM_MF_LENGTH_MAX_VALUE = 40000;
        public const double OPM_MF_SPLICE_LOSS_DEFAULT_VALUE = 0.3;
        public const double OPM_MF_CONNECTOR_LOSS_DEFAULT_VALUE = 0.75;
        public const double OPM_MF_ATTENUATION_DEFAULT_VALUE = 1;

        //XMLTAGS
        public const string RESULTS = "Results";
        public const string LINK_LENGTH = "LinkLength";
        public const string TESTPARAMETERS = "TestParameters";
        public const string TESTSETTINGS = "TestSettings";
        public const string ACQUISITION_STATUS = "AcquisitionStatus";
        /// <summary>
        /// These verdicts are single letters. FLAG_FIBER further down is also "F", so its meaning
        /// depends on which field is being compared.
        /// </summary>
        public const string NETWORK_APPLICATION_SUMMARY_PASS = "P";
        public const string NETWORK_APPLICATION_SUMMARY_FAIL = "F";
        public const string ANALYSIS_VERSION = "analysisVersion";
        public const string LINK_LOSS = "LinkLoss";
        public const string WORST_LOSS = "WorstLoss";
        public const string CONFIGURATIONNAME = "Configurationname";
        public const string TESTMETHOD = "TestMethod";
        public const string LINK_DEFINITION = "LinkDefintion";
        public const string NETWORK_APPLICATION_SUMMARY = "NetworkApplicationSummary";
       
        /// <summary>
        /// Splice count runs from 0 to 99 with a default of 0. Connections start at 2, which is
        /// both their minimum and default, and go up to 99. These counts are int, unlike the double
        /// ranges.
        /// </summary>
        public const int MINIMUM_NUMBER_OF_SPLICE_VALUE = 0;
        public const int MAXIMUM_NUMBER_OF_SPLICE_VALUE = 99;
        public const int DEFAULT_NUMBER_OF_SPLICE_VALUE = 0;
        public const int MINIMUM_NUMBER_OF_CONNECTIONS_VALUE = 2;
        public const int MAXIMUM_NUMBER_OF_CONNECTIONS_VALUE = 99;
        public const int DEFAULT_NUMBER_OF_CONNECTIONS_VALUE = 2;
        
        //OPM MF
        public const int TAB_PAGE_ID_SUMMARY = 1;
        public const string OLTS_SUMMARY_TABPAGE = "OltsSummaryTabPage";

        /// <summary>
        /// OS is the shared prefix of OS1 and OS2, so a StartsWith test with OS matches both.
        /// </summary>
        public const string OM1 = "OM1";
        public const string OM2 = "OM2";
        public const string OM3 = "OM3";
        public const string OM4 = "OM4";
        public const string OS1 = "OS1";
        public const string OS2 = "OS2";
        public const string OS = "OS";
        /// <summary>
        /// These values contain the non-ASCII µ character, so a string comparison only matches that
        /// exact character.
        /// </summary>
        public const string MULTIMODE_50_ΜM = "50 µm";
        public const string MULTIMODE_62_5_ΜM = "62.5 µm";
        public const string FAST_TEST = "FasTest";
        public const string DUPLEX = "FasTest Duplex";
        public const string FIBER_TYPE = "Fiber Type";
        public const string NUMBER_OF_SPLICE = "Number of Splice";
        public const string NUMBER_OF_CONNECTORS = "Number of Connectors";

        public const string OPMMF_SUMMARY_TABPAGE = "OpmMfSummaryTabpage";
       
        public const string OLTS_BIDIR_DATATABLE_NAME = "iOltsBidirTablePage";
        public const string OLTS_UNIDIR_DATATABLE_NAME = "iOltsUnidirTablePage";
        public const string DT_LENGTH_STATUS = "LengthStatus";
        public const string DT_LOSS = "loss";
        /// <summary>
        /// MTOR and RTOM use the same "-&gt;" arrow as the A-&gt;B captions.
        /// </summary>
        public const string MTOR = "M->R";
        public const string RTOM = "R->M";

        /// <summary>
        /// Formatting "Loss A-&gt;B" through this gives "Loss A-&gt;B (dB)", with the unit fixed in
        /// the pattern.
        /// </summary>
        public const string LOSSFORMATED = "{0} (dB)";
        public const string REFFORMATED = "{0} ({1})";
        public const string LINEAR_VIEW = "LinearView";

        //Export to Excel
        public const string OLTS_FILE_SAVEAS_FILTER = "{0}(*.olts)|*.olts";
        public const string LENGTHFORMATED = "{0} ({1})";

        public const string TCVERIFC_STATUS = "TCVerificStatus";
        /// <summary>
        /// Formatting "TC" through this gives "TC A-&gt;B (dB)", and through the B-&gt;A form gives
        /// "TC B-&gt;A (dB)".
        /// </summary>
        public const string TCVERIFIC_AB_VAL = "{0} A->B (dB)";
        public const string TCVERIFIC_BA_VAL = "{0} B->A (dB)";
        public const string TCVERIFC_AB_STATUS = "TCVerificABStatus";
        public const string TCVERIFC_BA_STATUS = "TCVerificBAStatus";

        public const string REF_STATUS = "RefStatus";
        public const string REF_AB_STATUS = "RefABStatus";
        public const string REF_BA_STATUS = "RefBAStatus";

        //XML tags
        public const string MEASURE_RESULTS = "MeasureResults";
        public const string DYNAMIC = "Dynamic";
        public const string NAME = "Name";
        public const string VALUE = "Value";
        public const string DIAGNOSTICS_RESULTS = "DiagnosticsResults";

        public const string TABLE_NAME = "Data";

        /// <summary>
        /// This is a relative path containing a backslash. CONFIGURATION_EXTENSION matches the
        /// *.oltscfg pattern in OLTS_CONFIGURATIONFILE, whose filter has no text before the
        /// bracket.
        /// </summary>
        public const string CONFIGURATION_FILEPATH = @"Configuration Files\OLTS";
        public const string CONFIGURATION_EXTENSION = ".oltscfg";
        public const string OLTS_CONFIGURATIONFILE = "(*.oltscfg)|*.oltscfg";

        public const string APPLYCONFIG = "APPLYCONFIG";

        public const string OLM = "iOLM";

        /// <summary>
        /// The minimum link loss default of 0 equals its lower bound, and the range goes up to 50.
        /// </summary>
        public const double OLTS_MIN_LINKLOSS_DEFAULT_VALUE = 0;
        public const double OLTS_MIN_LINKLOSS_MAX_VALUE = 50;
        public const double OLTS_MIN_LINKLOSS_MIN_VALUE = 0;

        //Topology
        public const string UNIT = "Unit";
        public const string DIRECTION = "Direction";
        public const string BIDIRECTIONALLOSS = "BidirectionalLoss";
        public const string REFERENCEDATETIME = "ReferenceDateTime";


        public const string UNIDIR_PASS_FAIL = "UnidirPassFail";

        public const int RIBBON_INDEX = 6;
        public const string ITU = "itu";

        public const string MPO_FLAG = "MpoFlag";

        public const string EXPAND = "Expand";
        /// <summary>
        /// FLAG_CABLE and FLAG_FIBER are one-letter strings, "C" and "F".
        /// </summary>
        public const string FLAG_CABLE = "C";
        public const string FLAG_FIBER = "F";
        public const string LOSS_AB_VERDICT = "LossAbVerdict";
        public const string LOSS_BA_VERDICT = "LossBaVerdict";

        #region Network Standard
        /// <summary>
        /// The default windows are G-PON, E-PON and B-PON from 10 to 25 (15 wide), XGS-PON and
        /// 10G-EPON from 14 to 29 (also 15 wide), and RF video and RFoG from 10 to 26 (16 wide).
        /// </summary>
        public const string NETWORK_STANDARD_GPON = "G-PON";
        public const string NETWORK_STANDARD_EPON = "E-PON";
        public const string NETWORK_STANDARD_BPON = "B-PON";
        public const string NETWORK_STANDARD_XGS_PON = "XGS-PON";
        public const string NETWORK_STANDARD_10_G_EPON = "10G-EPON";
        public const string NETWORK_STANDARD_RF_VIDEO = "RFvideo";
        public const string NETWORK_STANDARD_RFOG = "RFoG";
        public const double NETWORK_STANDARD_GPON_EPON_BPON_DEFAULT_MIN = 10;
        public const double NETWORK_STANDARD_GPON_EPON_BPON_DEFAULT_MAX = 25;
        public const double NETWORK_STANDARD_XGS_PON_10_G_EPON_DEFAULT_MIN = 14;
        public const double NETWORK_STANDARD_XGS_PON_10_G_EPON_DEFAULT_MAX = 29;

        public const double NETWORK_STANDARD_RF_VIDEO_RFOG_DEFAULT_MIN = 10;
        public const double NETWORK_STANDARD_RF_VIDEO_RFOG_DEFAULT_MAX = 26;
        #endregion
    }
}
