namespace Ralsanex.FastReporter.iOLM.Classes
{
    #region [ Namepsace Inclusion ]

    using System;
    using Properties;

    #endregion

    /* <summary>
     * Encapsulates the various constants used in the project.
     * </summary>
     */

    public class OlmConstants
    {
        #region ( Constants )
        /// <summary>
        /// Linkdata to be displayed in header for horizontal graph
        /// </summary>
        public const string LINKDATA = "{0} ({1})";
        #region [constants used for OLMData for sor file save]

        /// <summary>
        ///  saveAs Sor Filter text
        /// </summary>
        public const string SAVEAS_SORFILTER = "|*.sor";
        public const string SELECTEDFIBERTYPE = "SelectedFiberType";
        public const string VALIDATE = "Validate";
        public const string VERDICT = "Verdict";
        public const string TRUE = "True";
        public const string FALSE = "False";
        public const string FILE_TOOLSTRIP_MENU_ITEM = "m_fileToolStripMenuItem";
        public const string NEW_TOOLSTRIP_MENU_ITEM = "newToolStripMenuItem";
        public const string OLM_CONFIGURATION_FILE = "(*.iolmcfg)|*.iolmcfg";
        public const string OLM_CONFIGURATION_FILE_EXTENSION = ".iolmcfg";
        public const string CONFIGIGURATIONFILES = "Configuration Files";

        #endregion [constants used for OLMData for sor file save]

        #region [OLM Result and Tolerance]

        public const string MEASUREMENT_MATCHEDID = "MeasurementMatchedId";
        public const string MATCHED_MEASUREMENT = "MatchedMeasurements";
        public const string MATCHED_ID = "matchid";
        public const string OLM_PPM_REPORT = "OLM+PPM Report";
        public const string OLM_ID = "OLMID";

        #endregion [OLM Result tolerance]

        #region [Bulk Import Replaceable Message strings]

        public const string SEMI_COLON_AND_SPACE = "; ";
        public const string STOPPED_BY_USER = "Stopped by user";
        public const string COMPLETED = "Completed";
        public const string HARDWARE_ERROR = "Hardware error";
        public const string LIVE_FIBER_DETECTED = "Live fiber detected";
        public const string NOT_COMPLETED = "Not Completed";
        #endregion [Bulk Import Replaceable Message strings]

        #region ( OLMIdentiferData )
        /// <summary>
        /// Identifier data collection constants
        /// </summary>
        public const string NAME = "Name";
        public const string VALUE = "Value";
        #endregion

        #region [ Measurement Options ]

        public const string MEASUREMENT_TYPE = "MeasurementType";

        #endregion [ Measurement Options ]

        #region ( OLMInvalidData )
        /// <summary>
        /// Invalid OLM data constants
        /// </summary>
        public const string PPM = "PPM";
        #endregion

        #region ( OLMCustomElements )

        public const string FIBERID = "FiberID";
        public const string ICON = "Icon";
        public const string CUSTOM_ELEMENT_DATAS = "CustomElementDatas";
        public const string CUSTOM_ELEMENT_DATA = "Data";
        public const string FILE_NAME = "FileName";
        public const string FILE_FULL_NAME = "FullFileName";
        #endregion

        #region ( OLMReport )

        /// <summary>
        /// OLMReport constants
        /// </summary>
        public const string FILE_EXTN_OLM = ".iolm";
        public const string FILE_EXTN_OLMBDR = ".iolmbdr";
        public const string FILTER_INDEX_OLM = "*.iolm";
        public const string FILTER_INDEX_OLM_CONFIG = "*.iolmcfg";
        public const string FILTER_INDEX_OLMBDR = "*.iolmbdr";
        public const string SEMICOLON = ";";
        public const string UNIT_MODEL = "UnitModel";
        public const string REVERT_FACTORY_SETTINGS = "RevertFactorySettings";
        public const string OLMBDR_MEASUREMENT_TYPE = "iOLM BDR";
        public const string COMMA = ",";
        /* hard coded */
        public const string KILOMETER = "km";
        public const string METERS = "m";
        public const string MILES = "mi";
        public const string FEET = "ft";
        public const string KILOFEET = "kft";
        public const string WAVELENGTH_UNIT_CONSTANT = "nm";
        public const string DISTANCE_UNIT = "DISTANCEUNIT";
        #endregion

        #region ( OLMViewReport )

        public const string NEW_OLM_ELEMENTANDSECTION_TABPAGE = "New OLM ElemetAndSectionTabPage";
        public const string OLM_ELEMENTANDSECTION_TABPAGE = "OLM ElemetAndSectionTabPage";

        /// <summary>
        /// Tool tab page OLMReportViewControl uses these tab names in report navigation trees
        /// </summary>
        public const string RESULTS = "Results";
        public const string TEST_PARAMETERS = "Test Parameters";
        public const string TEST_SETTINGS = "Test Settings";
        public const string LINK_DEFINITION = "Link Defintion";
        public const string LINK_LENGTH = "LinkLength";
        public const string LINK_LOSS = "LinkLoss";
        public const string LINK_ORL = "LinkORL";
        public const string OLM_CABLEVIEW = "OlmCableView";
        public const string OLM_FIBERVIEW = "OLMGraphCableFiberView";
        public const string IS_TWO_BY_N_SPLITTER = "IsTwoByNSplitter";
        #endregion

        #region ( CustomElements )

        /// <summary>
        /// Path of elements
        /// </summary>
        public const string CUSTOM_ELEMENT_PATH_PUBLIC_DOCUMENT = @"C:\ProgramData\Dorlerex\FastReporter3\Custom Elements";
        public const string CUSTOM_ELEMENT_PATH_PLATFORM = @"C:\ProgramData\Ralsanex\FastReporter3\Custom Elements";

        #endregion

        #region ( OLMPageValidations )
        /// <summary>
        /// Tab Name Constants
        /// </summary>
        public const string SUMMARY_TABPAGE_NAME = "Summary";
        /// <summary>
        /// Font constants
        /// </summary>
        public const string TAHOMA = "Tahoma";
        /// <summary>
        /// To identify whether settings from other fiber types
        /// </summary>
        public const string THRESHOLD_FIBERTYPE = "thresholdFiberType";
        #endregion


        /// <summary>
        /// Constant value specified
        /// </summary>
        public const int ONE_LAC = 100000;
        /// <summary>
        /// Ten thousands constant
        /// </summary>
        public const int TEN_THOUSANDS = 10000;
        /// <summary>
        /// Ten Lacs constant
        /// </summary>
        public const int TEN_LACS = 1000000;
        /// <summary>
        /// to show the five digits after decimals
        /// </summary>
        public const int FIVE_DIGITS_DISPLAY = 5;
        /// <summary>
        /// To show six digits after decimals
        /// </summary>
        public const int SIX_DIGITS_DISPLAY = 6;

        /// <summary>
        /// Tab pages
        /// </summary>
        public const int TAB_PAGE_ID_SUMMARY = 1;

        /// <summary>
        /// Reports tags and attributes
        /// </summary>
        public const string OLM_GENERAL_INFORMATION = "OLMGeneralInformation";
        public const string CUSTOM_IDENTIFICATION_TABLE = "CustomIdentification";
        public const string OLMRESULTS_TABLE = "OlmResults";
        public const string OLM_THRESHOLDS_TABLE = "OLMThresholds";
        public const string OLM_REPORT_FULL_FILENAME = "FullFileName";
        public const string OLM_ELEMENT_TABLE = "OLMElementTable";
        public const string OLM_MEASUREMENT_INFORMATION_TABLE = "OLMMeasurementInformation";
        public const string OLM_REPORT_OLMTABLE_ELEMENTTYPE = "ElementType";
        public const string OLM_REPORT_OLMTABLE_LOCATION = "Location";
        public const string OLM_REPORT_OLMTABLE_COMMENTS = "Comments";
        public const string OLM_REPORT_OLMTABLE_ELEMENTID = "ElementID";
        public const string OLM_REPORT_OLMTABLE_WAVELENGTH = "Wavelength";
        public const string OLM_REPORT_OLMTABLE_LOSSWAVELENGTH = "LossWavelength";
        public const string OLM_REPORT_OLMTABLE_REFLWAVELENGTH = "ReflectanceWavelength";
        public const string OLM_REPORT_THRESHOLD_ID = "ThresholdId";
        public const string OLM_REPORT_MAX_LINK_LENGTH_CAPTION = "Max. link length";
        public const string OLM_REPORT_MIN_LINK_LENGTH_CAPTION = "Min. link length";
        public const string OLM_REPORT_MAX_LINK_LOSS_CAPTION = "Max. link loss";
        public const string OLM_REPORT_MIN_LINK_LOSS_CAPTION = "Min. link loss";
        public const string OLM_REPORT_MAX_CONNECTOR_LOSS = "Max. connector loss";
        public const string OLM_REPORT_MAX_CONNECTOR_REFLECTANCE = "Reflectance";
        public const string OLM_REPORT_MAX_LINK_ORL = "Max. link ORL";
        public const string OLM_REPORT_MAX_SPLICE_LOSS = "Max. splice loss";
        public const string OLM_REPORT_CAPTION = "Caption";
        public const string OLM_REPORT_WAVELENGTH1 = "WaveLength1";
        public const string OLM_REPORT_WAVELENGTH = "WaveLength";
        public const string OLM_REPORT_WAVELENGTH1_VALUE = "Wavelength1Value";
        public const string OLM_REPORT_WAVELENGTH_VALUE = "Value";
        public const string OLM_REPORT_LINK_ORL_STATUS = "LinkORLStatus";
        public const string OLM_REPORT_LINK_LOSS_STATUS = "LinkLossStatus";
        public const string OLM_REPORT_TEST_PARAMETER_WAVELENGTHS = "Wavelengths";
        /// <summary>
        /// Constants for Identifier exposed to PDF
        /// </summary>
        public const int IDENTIFIER_COUNT = 5;

        public const string IDENTIFIER = "Identifier";
        public const string IDENTIFIER_NAME = "Name";
        public const string IDENTIFIER_VALUE = "Value";
        public const string OLM_REPORT_LINK_LENGTH_STATUS = "LinkLengthStatus";
        public const string OLM_REPORT_LINKVIEW = "LinkView";

        public const string OLM_REPORT_TEST_DATE = "TestDate";
        public const string OLM_REPORT_TEST_TIME = "TestTime";
        public const string OLM_REPORT_JOB_ID = "JobID";
        public const string OLM_REPORT_COMPANY = "Company";
        public const string OLM_REPORT_CUSTOMER = "Customer";
        public const string OLM_REPORT_OPERATOR = "Operator";
        public const string OLM_REPORT_UNIT_SR_NO = "UnitSerialNo";
        public const string OLM_REPORT_SECTION_TABLE = "OLMSectionTable";
        public const string OLM_REPORT_SECTION_ATTENUATION = "AttenuationWavelength";
        public const string OLM_REPORT_CUSTOMIDENTIFIER_CONFIGURATION = "CustomIdentifiersConfiguration";
        public const string OLM_REPORT_CUSTOM_IDENTIFIER_NAME = "IdentifierName";
        public const string OLM_REPORT_CUSTOM_IDENTIFIER_VALUE = "IdentifierValue";
        public const string OLM_REPORT_CUSTOM_IDENTIFIER_AUTOINCREMENT = "IdentifierAutoIncrement";
        public const string OLM_REPORT_CUSTOM_IDENTIFIER_START = "IdentifierIncrementStart";
        public const string OLM_REPORT_CUSTOM_IDENTIFIER_STOP = "IdentifierIncrementStop";
        public const string OLM_REPORT_CUSTOM_IDENTIFIER_STEP = "IdentifierIncrementStep";
        public const string OLM_REPORT_SECTION_LENGTH_WAVELENGTH = "LengthWavelength";
        public const string OLM_REPORT_MAX_SPLITTER_LOSS = "Max. splitter loss";
        public const string OLM_REPORT_LINK_LENGTH_THRESHOLDS_TABLE = "OLMLinkLengthThresholds";
        public const string OLM_REPORT_LINK_LENGTH_CAPTION = "LinkLengthCaption";
        public const string OLM_REPORT_LINK_LENGTH_VALUE = "LinkLengthValue";
        public const string DOUBLE_SLASH = @"\";

        public const int MAXIMUM_SPLITTER_RATIO_DISPLAY_COUNT = 3;
        /// <summary>
        /// used in json configuration and parameter passed in selftest mode.
        /// </summary>
        public const string PON_LASTMILE = "PonLastMileStep";
        internal const string SEQUENCE_TYPE_SFP_SAFE = "SfpSafeMode";
        public const string FAST_SHORTLINK = "FastShortLinkStep";
        public const string SHORTLINK_CLOSE = "ShortSpanHiResRRHStep";
        public const string SPLITTER_RATIO_STAGE = "Splitter ratio stage";
        public const string OLM_FILE_SAVE_AS_FILTER = "iOLM File(*.iolm)|*.iolm";
        public const string OLM_FILE_SAVE_AS_JSON_FILTER = "iOLM Json (*.json)|*.json";

        public const string OLMBDR_FILE_SAVE_AS_FILTER = "iOLM File(*.iolmbdr)|*.iolmbdr";
        /// <summary>
        /// Configuration file "*.iolmcfg" filter
        /// </summary>
        public const string OLMCONFIG_FILE_SAVEAS_FILTER = "iOLM File(*.iolmcfg)|*.iolmcfg";

        /// <summary>
        /// PDF tags and attributes
        /// </summary>
        public const string OLM_REPORT_CUSTOM_IDENTIFICATION_CONFIGURATION = "OlmCustomIdentifiersConfiguration";
        public const string OLM_REPORT_LINK_DEFINITION = "OlmExpectedLinkElements";
        /// <summary>
        /// Splitter stage pdf tag which will be used in xut
        /// </summary>
        public const string OLM_REPORT_SPLITTER_STAGE = "ElementTypeStage";
        public const string IMPORT_EXPORT_CSV_FILE_EXTENSION = "CSV (*.csv)|*.csv";
        public const string OLM_REPORT_ACQUIISTION_STATUS = "AcquisitionStatus";
        public const string SUBELEMENT_IDENTIFIER = "IsSubElement";
        /// <summary>
        /// File types used in BulkImport
        /// </summary>
        public const string CONFIGURATION_FILE_PATH = "Configuration Files";
        public const string APPLY_CONFIGURATION_CONTEXT_MENU = "Apply configuration";
        public const string APPLY_CREATEBIDIRECTIONALFILE_CONTEXTMENU = "Create bidirectional file";
        public const string UPDATE_FROM_CONFIGURATION = "ConfigData";
        public const string ONLY_THRESHOLDS_FROM_CONFIG = "OnlyThresholdsFromConfig";
        public const string DUPLICATEMEASUREMENTS = "DuplicateMeasurements";
        public const string CONFIGURATION_DATA_TABLE = "ConfigFileDataTable";
        public const string ELEMENT_TYPE_CHANGED = "ElementTypeChanged";
        public const string GLOBAL_PASS_FAIL_STATUS = "GlobalPassFailStatusIcon";
        public const string IOR850 = "IOR850";
        public const string ANALYZE = "Analyze";
        public const string BACKSCATTER850 = "Backscatter850";
        public const string IOR_AT_1550 = "Ior1550";
        public const string BACKSCATTER_AT_1550 = "Backscatter1550";
        public const int MAX_MEASUREMENT = 600;
        public const string ANALYZEMENUITEM = "Analyze";
        public const string SATURATED_SYMBOL = ">";
        public const string ALIGNMENT = "alignment";
        #endregion

        #region ( OLMBulkImportFileSelection )

        /// <summary>
        /// Bulk import constants
        /// </summary>
        public const string GLOBAL_PASSFAIL_FLAG = "GlobalPassFailStatus";
        public const string PASS_ATTRIBUTE = "Pass";
        public const string FAIL_ATTRIBUTE = "Fail";
        public const string UNKNOWN = "Unknown";
        public const string NEW_ELEMENT = "NewElement";
        #endregion

        #region ( OLMGraphView )

        /// <summary>
        /// OLM graph constants
        /// </summary>
        public const string OLMREPORT_STANDARD_TRACE = "OLMReportStandardTrace";
        public const string OLMREPORT_STANDARD_TRACE_IMAGE = "StandardTraceImage";
        public const string FILE_ID = "FileID";
        public const string ANALYSE_ITEM = "AnalyzeItem";
        public const string SEPARATOR_FOR_ANALYSE_ITEM = "AnalyzeItemSeperator";
        public const string ISADDED_BY_USER = "IsAddedbyUser";
        public const string OTDRIOLM_MATCH_WAVELENGTH = "OTDRIOLMMatchWavelength";
        public const string MATCH_ID = "MatchID";
        #endregion

        #region ( OLMReportGenerator )

        /// <summary>
        /// Constant strings defined for natives 
        /// </summary>
        public const string OLM_REPORT_OLMTABLE_ELEMENT_NO = "ElementNo";
        public const string OLM_REPORT_OLMTABLE_SECTION_ID = "SectionID";
        public const string OLM_REPORT_OLMSECTABLE_LENGTH = "Length";
        public const string OLM_REPORT_ANALYSIS_VERSION = "AnalysisVersion";
        public const string OLM_REPORT_CALIBRATION_DATE = "CalibrationDate";
        #endregion

        #region ( OLMBdrReportVersion )

        /// <summary>
        /// OLMBdr report version checking
        /// </summary>
        public const string OLM_GRAPH = "iOLMGraph";
        public const string GRAPH_IMAGE = "GraphFromApplication";

        #endregion

        #region ( OLMGraphControl )

        /// <summary>
        /// direction
        /// </summary>
        public const string OLM_BIDIR_DIRECTION = "Bidir";
        public const string OLM_OLT_ONT_DIRECTION = "OLT -> ONT";
        public const string AVERAGE = "Average";
        public const string ADDITIONAL_CONTENT = "AdditionalContent";
        public const string DELETE = "Delete";
        public const string THREE_SPACES = "   ";
        #endregion

        #region ( OLMThreshold )

        /// <summary>
        /// Display format of element with multiple ratios
        /// </summary>
        public const string TWOBYNSPLITTER_LOSS_RATIO = "2:";
        public const string LEFT_BRACKET = "(";
        public const string RIGHT_BRACKET = ")";
        /// <summary>
        /// Custom elements Caption
        /// </summary>
        public const string CUSTOM_ELEMENT = "Custom Element";
        public const string OLM_REPORT_CUSTOM_SPLICE_LOSS = "CustomSpliceLoss";
        public const string OLM_REPORT_CUSTOM_CONNECTOR_LOSS = "CustomConnectorLoss";
        public const string OLM_REPORT_CUSTOM_REFLECTANCE = "CustomReflectance";
        public const string OLM_REPORT_CUSTOM_COUPLER_LOSS = "CustomCouplerLoss";
        public const string OLM_REPORT_CUSTOM_COUPLER_REFLECTANCE = "CustomCouplerReflectance";
        #endregion

        #region ( OLMBidirectionalFileGenerator )

        /// <summary>
        /// Used in OLM bidirectional file generator
        /// </summary>
        public const string CREATE_BIDIRFILES = "Create Bidirectional Files...";
        public const string DECIMALSREQUIRED = "D5";
        public const string ABFILENAME = "ABName";
        public const string BAFILENAME = "BAName";
        public const string AUTONAME = "AutoName";
        public const string ATOB_DOCUMENTATION_SUPPORTED = "atobdocumentationsupported";
        public const string BTOA_DOCUMENTATION_SUPPORTED = "btoadocumentationsupported";
        public const string ATOB_THRESHOLD_SUPPORTED = "atobthresholdsupported";
        public const string DOUBLE_FORWARD_SLASH = @"\";
        public const string DOT = ".";
        public const string HYPEN = "-";

        #endregion

        #region ( OLMPlugins )
        public const string OLMMENUITEM = "olmUnderTools";
        #endregion


        public const string SPACE_IDENTIFIER = "Space";
        public const string SET_AS_A_REFERANCE = "SetAsAReferance";
        public const char PIPE_CHAR = '|';
        public const string LINK_END = "LinkEnd";
        public const string ELEMENT_LOSS = "ElementLoss";
        public const string SECTION_LOSS = "SectionLoss";
        public const double TOLERANCE_MINVALUE = 0;
        public const double TOLERANCE_MAXVALUE = 2000;
        public const double TOLERANCE_DEFAULTVAL = 5;
        public const string F = "F";

        /// <summary>
        /// Project xml
        /// </summary>
        public const string PROJECT_ROOT_NODE_XML = "<Project></Project>";
        public const string ELEMENT_TOLERANCENODE_XML = "ElementTolerance";
        public const string ELEMENT_MATCHING_METHOD = "ElementMatchingMethod";
        public const string ELEMENT_CUSTOM_THRESHOLD = "CustomThresholds";
        public const string ELEMENT_FIXED_THRESHOLD = "FixedThresholds";
        public const string ELEMENT_DYNAMIC_THRESHOLD = "DynamicThresholds";
        public const string ELEMENT_ELEMENTS_THRESHOLD = "ElementsThresholds";
        public const string UNIDIR_BIDIR_THRESHOLD = "ApplyUnidirBidirThresholds";
        public const string APPLY_UNIDIR_THRESHOLD = "ApplyUnidirThreshold";
        public const string IGNORE_UNIDIR_ELEMENTS = "IgnoreUnidirElements";
        public const string OLMXML = "OLM";
        public const string CUSTOM_THRESHOLDS = "Custom thresholds";
        public const string REFRENCE = "(Ref)";
        public const int RE_SHOW_TOOLTIP_DISTANCE = 5;
        public const string DISPLAY_VIRTUALBDR_NODE_XML = "DisplayVirtualBdr";

        #region ( OlmLoopBackConstants )

        public const string FT_TX_MODE_NODE_XML = "FTTxMode";
        public const double LOOPLENGTH_MINVALUE = 0;
        public const double LOOPLENGTH_MAXVALUE = 5000;
        public const string LOOPLENGTH = "LoopLength";
        public const string AUTOMATIC = "Automatic";
        public const string LOOP_BACK_MODE = "LoopBackMode";
        public const string KEEP_ORIGINAL_FILES_IN_PROJECT = "KeepOriginalFilesInProject";
        public const string UNIT_MICRO_SECOND = "µs";
        public const string UNIT_MICRO_METER = "µm";
        public const string PROPAGATION_DELAY = "PropagationDelay";
        public const string OTDR_SINGLEMODE_9_ΜM = "9 µm";
        public const string OTDR_MULTIMODE_50_ΜM = "50 µm";
        public const string OTDR_MULTIMODE_62_5_ΜM = "62.5 µm";
        public const string FIBER_SIZE = "FiberSize";
        public const string FIBER_CORE_SIZE = "FiberCoreSize";
        public const double BACKSCATTER_MINVALUE50 = -76.3;
        public const double BACKSCATTER_MAXVALUE50 = -56.3;
        public const double BACKSCATTER_MINVALUE62 = -73.1;
        public const double BACKSCATTER_MAXVALUE62 = -53.1;
        public const string CREATE_LOOPBACK_BIDIRFILES = "Create Loopback Bidirectional Files...";
        public const string CREATE_LOOPBACK_UNIDIRFILES = "Create LoopBack Unidirectional Files...";
        #endregion

        #region ( OLMIdentifiers )
        /// <summary>
        /// Identifiers node
        /// </summary>
        public const string IDENTIFIER_1 = "IDENTIFIER1";
        public const string IDENTIFIER_2 = "IDENTIFIER2";
        public const string IDENTIFIER_3 = "IDENTIFIER3";
        public const string IDENTIFIER_4 = "IDENTIFIER4";
        public const string IDENTIFIER_5 = "IDENTIFIER5";

        public const int OLM_SUPPORTED_COUNT = 70;
        public const int OLM_BDR_SUPPORTED_COUNT = 70;
        public const int OLM_SUPPORTED_COUNT_64_BIT = 500;
        public const int OLM_BDR_SUPPORTED_COUNT_64_BIT = 400;
        public const int MEASUREMENTS_LIMIT_IN_SUMMARY_UNI = 200;
        public const int MEASUREMENTS_LIMIT_IN_SUMMARY_BIDIR = 200;
        public const int MEASUREMENTS_LIMIT_IN_SUMMARY_UNI64 = 500;
        public const int MEASUREMENTS_LIMIT_IN_SUMMARY_BIDIR64 = 500;

        /// <summary>
        /// Ribbon
        /// </summary>
        public const string BUTTON_ANALYZE = "btniolmAnalyze";
        public const string BUTTON_ADDELEMENT = "btnAddElement";
        public const string BUTTON_DELETEELEMENT = "btnDeleteElement";
        public const string BUTTON_CHANGEELEMENT = "btnChangeElement";
        public const string BUTTON_LINKSTART = "btnSetElementAsLinkStart";
        public const string BUTTON_LINKEND = "btnSetElementAsLinkEnd";
        public const string CONFIGURATION_NAME = "ConfigurationName";
        public const string LOOPBACKTESTMETHOD = "TestMethod";
        public const string CERTIFICATION_CONFIGURATION_NAME = "CertificationConfigurationName";

        public const string TEST_METHOD = "TestMethod";
        public const string CONFIG_NAME = "Config Name";

        public const string ELEMENT_APPLICATIONTHRESHOLDS_XML = "ApplicationThresholds";
        public const string ELEMENT_WAVELENGTH_XML = "Wavelength";
        public const string ELEMENT_CONNECTORREFLECTANCE_XML = "ConnectorReflectance";
        public const string ELEMENT_FIRST_CONNECTORREFLECTANCE_XML = "FirstConnectorReflectance";
        public const string ELEMENT_LAST_CONNECTORREFLECTANCE_XML = "LastConnectorReflectance";
        public const string ELEMENT_MAX_LINK_ORL_XML = "MaximumLinkOrl";
        public const string ELEMENT_MIN_LINKLOSS_XML = "MinimumLinkLoss";
        public const string ELEMENT_MAX_LINKLOSS_XML = "MaximumLinkLoss";
        public const string ELEMENT_MAX_ATTENUATION_XML = "MaximumAttenuation";
        public const string ELEMENT_FIBER_SECTION_ATTENUATION_XML = "FiberSectionAttenuation";
        public const string ELEMENT_SPLITTER_THRESHOLD_XML = "SplitterThreshold";
        public const string ELEMENT_UNBALANCED_SPLITTER_THRESHOLD_XML = "UnbalancedSplitterThreshold";
        public const string ELEMENT_ELEMENT_THRESDHOLS_XML = "ElementThresdhols";
        public const string ELEMENT_WAVELENGTH_INDEPENDENT_THRESDHOLS_XML = "WavelengthIndependentThresdhols";
        public const string ELEMENT_WAVELENGTH_DEPENDENT_THRESDHOLS_XML = "WavelengthDependentThresdhols";
        public const string ELEMENT_SPLITTERTYPES_XML = "SplitterTypes";
        public const string ELEMENT_SPLITTER_UNBALANCED_TYPES_XML= "UnbalancedSplitterTypes";
        public const string ELEMENT_SPLITTER_UNBALANCED_THRESHOLDS_XML = "UnbalancedSplitterThreshold";

        public const string ELEMENT_RATIO_XML = "Ratio";
        public const string ELEMENT_TAG = "Tag";
        public const string ELEMENT_SPLITTER_RATIO_XML = "SplitterRatio";
        public const string ELEMENT_LOSS_XML = "Loss";
        public const string ELEMENT_TAP_LOSS_XML = "TapLoss";
        public const string ELEMENT_THRU_LOSS_XML = "ThruLoss";
        public const string ELEMENT_APPLICABLE_XML = "Applicable";
        public const string ELEMENT_FAIL_XML = "Fail";
        public const string ELEMENT_WARNING_XML = "Warning";
        public const string ELEMENT_MAX_XML = "Max";
        public const string ELEMENT_MIN_XML = "Min";

        //Two by n splitter xml's
        public const string ELEMENT_TWOBYNSPLITTER_XML = "TwoByNSplitterTypes";
        public const string ELEMENT_SPLITTERREFLEC_XML = "SplitterReflectance";

        public const string ELEMENT_MAXLINKLENGTH_XML = "MaximumLinkLength";
        public const string ELEMENT_MINLINKLENGTH_XML = "MinimumLinkLength";
        public const string ELEMENT_THRESHOLDNAME_XML = "ThresholdName";

        public const string UNBALANCED_SPLITTER = "Unbalanced Splitter";
        #region [Global strings]

        public const string ELEMENT_UNIDIRCONNECTORLOSS_XML = "UnidirConnectorLoss";
        public const string ELEMENT_FIRSTCONNECTORLOSS_XML = "FirstConnectorLoss";
        public const string ELEMENT_LASTCONNECTORLOSS_XML = "LastConnectorLoss";
        public const string ELEMENT_BIDIRCONNECTORLOSS_XML = "BidirConnectorLoss";
        public const string ELEMENT_FIRSTCONNECTORLOSS_BIDIR_XML = "FirstConnectorLossBidir";
        public const string ELEMENT_LASTCONNECTORLOSS_BIDIR_XML = "LastConnectorLossBidir";
        public const string ELEMENT_UNIDIRSPLICELOSS_XML = "UnidirSpliceLoss";
        public const string ELEMENT_BIDIRSPLICELOSS_XML = "BidirSpliceLoss";
        public const string ELEMENT_COUPLER_LOSS_XML = "CouplerLoss";
        public const string ELEMENT_COUPLER_REFLECTANCE_XML = "CouplerReflectance";

        public const string ELEMENT_USETHRESHOLDFROMFILE_XML = "UseThresholdsFromFile";
        public const string SPLITTER_LOSS = "Splitter Loss";
        public const string SPLITTER_REFLECTANCE = "Splitter Reflectance";
        #endregion

        #region ( Threshold)
        public const double ADD_WAVELENGTH_MINVALUE = 600;
        public const double ADD_WAVELENGTH_MAXVALUE = 2000;
        public const int WAVELENGTH_850 = 850;
        public const int WAVELENGTH_1300 = 1300;
        public const int WAVELENGTH_1310 = 1310;
        public const int WAVELENGTH_1550 = 1550;
        public const int WAVELENGTH_1625 = 1625;
        public const int WAVELENGTH_1650 = 1650;

        public const string APPLICATION_THRESHOLD = "ApplicationThreshold";

        #endregion

        #region (Optimode & iCert)
        public const string CONFIGURATIONNAME = "Configurationname";
        public const string SOR_TRACE = "SorTrace";
        public const string OPTIMODE = "OptiMode";
        public const string ICERT = "iCert";
        public const string NUMBEROFCUSTOM = "NumberOfCustom";
        public const string MEASUREMENTTYPE = "Measurementtype";
        public const string OM1 = "OM1";
        public const string OM2 = "OM2";
        public const string OM3 = "OM3";
        public const string OM4 = "OM4";
        public const string OS1 = "OS1";
        public const string OS2 = "OS2";
        /// <summary>
        /// Measurement type at olmconfiguration
        /// </summary>
        public const string MULTIMODE_50_ΜM = "50 µm";
        public const string MULTIMODE_62_5_ΜM = "62.5 µm";
        /// <summary>
        /// To identify the Threshold from configuration
        /// </summary>
        public const string CONFIG_THRESHOLDS_FIBER_TYPE = "ConfigThresholdsFiberType";

        #endregion

        #region GLOBAL PASS FAIL STATUS
        public const string GLOBAL_PASS_FAIL_STATUS_MENU_ITEM = "iOLm_CONTEXTMENU_GLOBAL_PASS_FAIL_STATUS";
        public const string GLOBAL_PASS_FAIL_STATUS_SEPERATOR_MENU_ITEM = "iOLm_SEPERATOR_GLOBAL_PASS_FAIL_STATUS";
        #endregion

        #region Smart Template
        public const string CUSTOM = "CUSTOM";
        public const string SMART_TEMPLATE = "SmartTemplate";
        public const string SMART_TEMPLATE_ENABLE = "EnableSmartTemplate";
        public const string SMART_TEMPLATE_ADD_EVENT_ENABLE = "EnableAddEvent";
        public const string SMART_TEMPLATE_DELETE_EVENT_ENABLE = "EnableDeleteEvent";
        public const string SMART_TEMPLATE_ADD_EVENT_PERCENTAGE = "AddEventPercentage";
        public const string SMART_TEMPLATE_DELETE_EVENT_PERCENTAGE = "DeleteEventPercentage";
        public const string SMART_TEMPLATE_ADD_EVENT_COUNT = "AddEventCount";
        public const string SMART_TEMPLATE_DELETE_EVENT_COUNT = "DeleteEventCount";
        #endregion Smart Template
        #endregion

        #region ( ProjectTreeView )
        /// <summary>
        /// Xml
        /// </summary>
        public const string OLM_NODE_XML = "OLM";

        #endregion

        #region ( OlmTestProtocol )
        public const string PULSE_UNIT_NS = "ns";
        public const string PULSE_UNIT_MS = "µs";
        public const string TIMESPAN_UNIT_SECOND = "s";
        public const int PULSE_NS_INT = 1000000000;
        public const int PULSE_MS_INT = 1000000;
        public const string DEFAULT_AVERAGING_TIME = "10 s";
        /// <summary>
        /// frequency constant
        /// </summary>
        public const Kernos.Unit FREQUENCE_UNIT = (Kernos.Unit)155012;
        #endregion

        #region ( OLMTriceSummary )

        /// <summary>
        /// Constant Values for Graph
        /// </summary>
        public const string DASH = "-";
        public const string TRACE_A_TO_B_SUMMARY = "Trace A To B Summary";
        public const string TRACE_B_TO_A_SUMMARY = "Trace B To A Summary";
        public const string FREQUENCY = "Frequency";

        #endregion

        #region ( OLMValidationProfileView )

        public const int RIBBON_INDEX = 3;
        public const string ADDITIONAL_FIELDS = "Additional Fields";
        public const string FIBER_TYPE = "FiberType";
        public const string NUMBER_OF_CONNECTIONS = "NumberOfConnections";
        public const string NUMBER_OF_SPLICES = "NumberOfSplice";

        public const int DEFAULT_NO_CONNECTORS = 2;
        public const int DEFAULT_NO_SPLICES = 0;
        public const int MIN_NO_CONNECTORS = 2;
        public const int MAX_NO_CONNECTORS = 99;
        public const int MIN_NO_SPLICES = 0;
        public const int MAX_NO_SPLICES = 99;
        /// <summary>
        /// Job validator constants
        /// </summary>
        public const string JOB_VALIDATOR_DEFAULT_WAVELENGTH = "1310";
        public const string MULTIMODE_WAVELENGTH = "850,1300";
        public const string SINGLE_MODE_FIBER_CORE_SIZE = "9 µm";
        #endregion


        #region ( OLMTestParameterTab )

        /// <summary>
        /// Constants used in OLM Test Parameters UI
        /// </summary>

        public const int LAUNCH_FIBER_LENGTH_MINVALUE = 0;
        public const int LAUNCH_FIBER_LENGTH_MAXVALUE = 1000000;

        public const int RECEIVE_FIBER_LENGTH_MINVALUE = 0;
        public const int RECEIVE_FIBER_LENGTH_MAXVALUE = 1000000;

        public const string IOR = "IOR";
        public const string BACK_SCATTER = "Backscatter";
        public const double LAUNCH_FIBER_LENGTH_TOLERANCE_MIN_VALUE = 5;
        public const double LAUNCH_FIBER_LENGTH_TOLERANCE_MAX_VALUE = 100000;
        public const double RECEIVE_FIBER_LENGTH_TOLERANCE_MIN_VALUE = 5;
        public const double RECEIVE_FIBER_LENGTH_TOLERANCE_MAX_VALUE = 100000;
        public const double LAUNCH_FIBER_LENGTH_TOLERANCE_DEFAULT = 50;
        public const double RECEIVE_FIBER_LENGTH_TOLERANCE_DEFAULT = 50;
        #endregion

        #region ( UserTestConfigDataNodeXML )
        /// <summary>
        /// Defines the nodes in user configuration file .iolmcfg
        /// </summary>
        public const string TEST_EQUIPMENT_INFORMATION_NODE = "TestEquipmentInformation";
        public const string WAVELENGTHS_LIST_NODE = "WavelengthsList";
        public const string TEST_PARAMETERS_NODE = "TestParameters";
        public const string TEST_SETTINGS_NODE = "TestSettings";
        public const string LINK_DEFINITION_NODE = "LinkDefinition";
        public const string THRESHOLDS_NODE = "Thresholds";

        public const string ELEMENTS_NODE = "Elements";
        #endregion

        #region ( UserConfigConstants )

        /// <summary>
        /// This constant contains userConfig constans which are visible in userConfig.xml
        /// </summary>

        public const string WAVELENGTH_NODE = "Wavelength";
        public const string CERTIFICATION = "Certification";
        public const string TOLERANCE = "Tolerance";
        public const string SPLITTER_PARAMETERS = "SplitterParameters";
        public const string CONNECTIONS = "Connections";
        public const string SPLICES = "Splices";
        public const string CUSTOM_ELEMENT_LIST = "CustomElementList";
        public const string USE_2_N_SPLITTER = "Use2NSplitter";

        public const string SPLITTER_RATIO_STAGE1 = "SplitterRatioStage1";
        public const string SPLITTER_RATIO_STAGE2 = "SplitterRatioStage2";
        public const string SPLITTER_RATIO_STAGE3 = "SplitterRatioStage3";


        #endregion

        #region ( UserConfigProtocol )
        public const string ELEMENTS_MODIFIED_BY_USER = "ElementsModifiedByUser";
        public const string NO_OF_DIFFERENT_ELEMENTS_FROM_REFERENCE = "NoOfDifferentElementsFromReference";
        #endregion

        #region ( UserTestConfigDataNodeXML )
        public const string CUSTOM_ELEMENT_NODE = "CustomElement";
        public const string CAPTION_NODE = "Caption";
        #endregion

        #region ( OlmCustomElementsTabPage )
        /// <summary>
        /// Constant used in OlmCustomElementTabPage.cs
        /// </summary>

        public const string SELECTED_CUSTOM_ELEMENT = "SelectedCustomElement";
        #endregion

        #region ( OLMconstantClasses )
        /// <summary>
        /// xml filename
        /// </summary>
        public const string PROJECT_OLM_NODE_XML = "<iOLM></iOLM>";
        public const string WAVELENGTHS = "Wavelengths";

        /// <summary>
        /// Identifier constants
        /// </summary>
        public const string DIRECTION_VALIDATE = "DirectionValidate";
        public const string DIRECTION_VALUE = "DirectionValue";
        public const string CALIBRATION_DATE_VALIDATE = "CalibrationDateValidate";
        public const string CALIBRATION_DATE_VALUE = "CalibrationDateValue";
        /// <summary>
        /// default 9um value
        /// </summary>
        public const double DEFAULT_BACKSCATTER_9_ΜM = -81.87;
        /// <summary>
        /// default 50 um value
        /// </summary>
        public const double DEFAULT_BACKSCATTER_50_ΜM = -66.3;
        /// <summary>
        /// default 62.5um value
        /// </summary>
        public const double DEFAULT_BACKSCATTER_62_5_ΜM = -63.1;
        /// <summary>
        /// default 9um value
        /// </summary>
        public const double DEFAULT_IOR_9_ΜM = 1.468325;
        /// <summary>
        /// Default 50 um value
        /// </summary>
        public const double DEFAULT_IOR_50_ΜM = 1.482;
        /// <summary>
        /// default 62.5um value
        /// </summary>
        public const double DEFAULT_IOR_62_5_ΜM = 1.496;
        /// <summary>
        /// if Multimode selected
        /// </summary>
        public const double DEFAULT_IOR_MULTI_MODE = 1.49;

        /// <summary>
        /// Const value for fiber type
        /// </summary>
        public const string UNSPECIFIED = "Unspecified";
        public const string SM_LIVE = "SM Live";
        public const string SINGLE_MODE = "Singlemode";
        public const string MULTI_MODE = "Multimode";
        public const string SM_PLUS_SM_LIVE = "Singlemode + SM Live";

        public const string CUSTOM_ELEMENT_INFORMATION = "CustomElementInformation";
        public const string SELECTED = "Selected";
        public const string POSITION_NODE = "Position";
        /// <summary>
        /// Common in all
        /// </summary>
        public const string FIBERCORESIZEVALIDATE = "FiberCoreSizeValidate";
        public const string IORVALIDATE = "IORValidate";
        public const string BACKSCATTERVALIDATE = "BackscatterValidate";
        public const string SELECTEDFIBERCORE = "SelectedFiberCore";
        /// <summary>
        /// double values
        /// </summary>
        public const string TWO_PRECISION_VALUE = "F2";
        public const string FOUR_PRECISION_VALUE = "F4";
        public const string SIX_PRECISION_VALUE = "F6";
        public const string NAMED_CONNECTOR_LOSS = "NamedConnectorLoss";
        public const string NAMED_REFLECTANCE = "NamedReflectance";
        public const string NAMED_SPLICE_LOSS = "NamedSpliceLoss";
        public const string NAMED_THRESHOLD = "NamedThreshold";
        public const string NAMED_COUPLER_LOSS = "NamedCouplerLoss";
        public const string NAMED_COUPLER_REFLECTANCE = "NamedCouplerReflectance";
        public const string NAMED_SPLITTER_LOSS = "NamedSplitterLoss";
        public const string NAMED_SPLITTER_REFLECTANCE = "NamedSplitterReflectance";
        public const string UNBALANCED_SPLITTER_REFLECTANCE = "UnbalancedSplitterReflectance";
        public const string UNBALANCED_SPLITTER_LOSS = "UnbalancedSplitterLoss";
        public const string NAMED_UNBALANCED_SPLITTER_REFLECTANCE = "NamedUnbalancedSplitterReflectance";
        public const string NAMED_UNBALANCED_SPLITTER_LOSS = "NamedUnbalancedSplitterLoss";
        public const string TESTNAME = "TestName";
        public const string OLMDATA = "OlmData";
        public const int MIN_CUSTOM_ELEMENT_POSITION = 2;
        public const int MAX_CUSTOM_ELEMENT_POSITION = 999;
        public const int DEFAULT_ELEMENT_COUNT = 5;
        public const string SAVE_REDUCED_OLMDATA = "Save reduced iOLM data";
        public const string PORT = "Port";
        public const double AUTOMATIC_GROUPING_DISTANCE_MINIMUM_VALUE = 0;
        public const double AUTOMATIC_GROUPING_DISTANCE_MAXIMUM_VALUE = 200;
        public const double AUTOMATIC_GROUPING_DISTANCE_DEFAULT_VALUE = 5;
        public const bool AUTOMATIC_GROUPING_DISTANCE_DEFAULT_APPLICABILITY = false;
        public const string AUTOMATIC_GROUPING_DISTANCE = "AutomaticGroupingDistance";
        public const string AUTOMATIC_GROUPING_DISTANCE_APPLICABILITY = "AutomaticGroupingDistanceApplicability";
        public const string OLM_CONFIG_SHORT_LINK_CLOSE_EVENT_TYPE = "Short Link Close Events";
        public const string OLM_CONFIG_FAST_SHORT_LINK_TYPE = "Fast Short Link";
        public const string MEASUREMENT_TYPE_SFP_SAFE = "SFP-Safe Troubleshooting";
        public const string OLM_CONFIG_PON_LAST_MILE_TYPE = "PON Last Mile";
        public const string FAST_MEDIUM_RANGE = "Fast Medium Range";
        public const string OLM_CONFIG_PON_LAST_MILE_CERTIFICATION_TYPE = "PON Last Mile Certification";
        public const string ANY = "Any";
        public const string LINK_START_TEXT = "Link Start";
        public const string LINK_END_TEXT = "Link End";
        public const string SPLITTER_TYPE = "SplitterType";
        public const string UNBALANCED_SPLITTERS = "UnbalancedSplitters";
        public const string SR_NUMBER = "#";
        public const string ADD = "add";
        public const string REMOVE = "remove";
        public const string UNBALANCED_SPLITTER_RATIO_DEFAULT = "90/10";
        public const string UNBALANCED_SPLITTER_RATIO_COMBO_LIST = "99/1|98/2|95/5|90/10|85/15|80/20|75/25|70/30|65/35|60/40|55/45";
        public const string UNBALANCED_SPLITTER_PORT_DEFAULT = "1:8";
        public const string UNBALANCED_SPLITTER_PORT_FIRST_STANDARD_DEFAULT = "1:2";
        public const string UNBALANCED_SPLITTER_PORT_GENERAL_COMBO_LIST = "1:1|1:2|1:4|1:8|1:16";
        public const string UNBALANCED_SPLITTER_PORT_FIRST_STANDARD_COMBO_LIST = "1:2|1:4";
        public const string UNBALANCED_SPLITTER_PORT_LAST_STANDARD_COMBO_LIST = "1:2|1:4|1:8|1:16";
        public const string GROUP_UN_GROUP_OPERATION = "GroupUngroupOperation";
        public const double UNBALANCED_SPLITTER_REFLECTANCE_MINIMUM_VALUE = -80;
        public const double UNBALANCED_SPLITTER_REFLECTANCE_MAXIMUM_VALUE = 0;
        public const double UNBALANCED_SPLITTER_REFLECTANCE_DEFAULT_VALUE = -40;
        public const double UNBALANCED_SPLITTER_LOSS_MINIMUM_VALUE = 0.2;
        public const double UNBALANCED_SPLITTER_LOSS_MAXIMUM_VALUE = 26;
        public const double UNBALANCED_SPLITTER_LOSS_DEFAULT_VALUE = 2;
        #endregion

        public static readonly string[] SplitterRatios = new string[] { "1:2", "1:4", "1:8", "1:16", "1:32", "1:64", "1:128" };
        public static readonly string[] SplitterRatiosWithUnknownAndNone = new string[] { "1:2", "1:4", "1:8", "1:16", "1:32", "1:64", "1:128", "1:?", Resources.None };
      
        public static string[] ElementType = new string[] { "Splice", "Connector", "Splitter 1:2", "Splitter 1:4", "Splitter 1:8", "Splitter 1:32" };
        public static string[] ElementTypeForSection = new string[] { Resources.ElementType_Connector, Resources.ElementType_Splice, Resources.Coupler, Resources.ElementType_Splitter + " 1:2", Resources.ElementType_Splitter + " 1:4", Resources.ElementType_Splitter + " 1:8",Resources.ElementType_Splitter + " 1:16", Resources.ElementType_Splitter + " 1:32", Resources.ElementType_Splitter + " 1:64", Resources.ElementType_Splitter + " 1:128" };
        public static string[] ElementTypeForSectionforbidir = new string[] { Resources.ElementType_Connector, Resources.ElementType_Splice, Resources.Coupler };
        public static string[] ElementTypeForSectionfortwobyn = new string[] { Resources.ElementType_Connector, Resources.ElementType_Splice, Resources.Coupler, Resources.ElementType_Splitter + " 1:2", Resources.ElementType_Splitter + " 1:4", Resources.ElementType_Splitter + " 1:8", Resources.ElementType_Splitter + " 1:16", Resources.ElementType_Splitter + " 1:32", Resources.ElementType_Splitter + " 1:64", Resources.ElementType_Splitter + " 1:128", Resources.ElementType_Splitter + " 2:2", Resources.ElementType_Splitter + " 2:4", Resources.ElementType_Splitter + " 2:8", Resources.ElementType_Splitter + " 2:16", Resources.ElementType_Splitter + " 2:32", Resources.ElementType_Splitter + " 2:64", Resources.ElementType_Splitter + " 2:128" };
        public static string[] OnebynSplittersOnly = new string[] { Resources.ElementType_Splitter + " 1:2", Resources.ElementType_Splitter + " 1:4", Resources.ElementType_Splitter + " 1:8",Resources.ElementType_Splitter + " 1:16", Resources.ElementType_Splitter + " 1:32", Resources.ElementType_Splitter + " 1:64", Resources.ElementType_Splitter + " 1:128" };
        public static string[] TwobynSplittersOnly = new string[] { Resources.ElementType_Splitter + " 2:2", Resources.ElementType_Splitter + " 2:4", Resources.ElementType_Splitter + " 2:8", Resources.ElementType_Splitter + " 2:16", Resources.ElementType_Splitter + " 2:32", Resources.ElementType_Splitter + " 2:64", Resources.ElementType_Splitter + " 2:128" };
        public static readonly string[] TwoBynSplitterRatios = new string[] { "2:2", "2:4", "2:8", "2:16", "2:32", "2:64", "2:128" };
        public static readonly System.Collections.Generic.List<string> FixedWavelengthlist = new System.Collections.Generic.List<string>() { "850", "1300", "1310", "1490", "1550", "1625" };
        public static readonly System.Collections.Generic.List<string> FixedICertData = new System.Collections.Generic.List<string>() { Resources.Yes, Resources.No };
        public static readonly System.Collections.Generic.List<string> DirectionData = new System.Collections.Generic.List<string>() { "A->B", "B->A", "Bidir" };
        public static readonly string[] SplitterRatiosWithUnknown = new string[] { "1:2", "1:4", "1:8", "1:16", "1:32", "1:64", "1:128", "1:?" };
        public static readonly string[] LinkElementPosition = new string[] { "Any", "Link Start", "Link End" };

    }
}
