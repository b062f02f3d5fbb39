namespace Ralsanex.Catalog.Olm
{
    #region Using Directives

   
    #endregion Using Directives

    /// <summary>
    /// The report constants.
    /// </summary>
    internal class ReportConstants
    {
        #region Constants

        /// <summary>
        /// The report type field.
        /// </summary>
        internal const string REPORT_TYPE_FIELD = "ReportType";

        /// <summary>
        /// The report title field.
        /// </summary>
        internal const string REPORT_TITLE_FIELD = "ReportTitle";

        /// <summary>
        /// The report text field.
        /// </summary>
        internal const string REPORT_TEXT_FIELD = "ReportText";

        /// <summary>
        /// The general information block text field.
        /// </summary>
        internal const string GENERAL_INFORMATION_BLOCK_TEXT_FIELD = "GeneralInformationBlockText";
 
        /// <summary>
        /// The file name text field.
        /// </summary>
        internal const string FILE_NAME_TEXT_FIELD = "FileNameText";

        /// <summary>
        /// The test date text field.
        /// </summary>
        internal const string TEST_DATE_TEXT_FIELD = "TestDateText";

        /// <summary>
        /// The test time text field.
        /// </summary>
        internal const string TEST_TIME_TEXT_FIELD = "TestTimeText";

        /// <summary>
        /// The job id text field.
        /// </summary>
        internal const string JOB_ID_TEXT_FIELD = "JobIDText";
        
        /// <summary>
        /// The company text field.
        /// </summary>
        internal const string COMPANY_TEXT_FIELD = "CompanyText";

        /// <summary>
        /// The comments text field.
        /// </summary>
        internal const string COMMENTS_TEXT_FIELD = "CommentsText";

        /// <summary>
        /// The customer text field.
        /// </summary>
        internal const string CUSTOMER_TEXT_FIELD = "CustomerText";

        /// <summary>
        /// The operator text field.
        /// </summary>
        internal const string OPERATOR_TEXT_FIELD = "OperatorText";

        /// <summary>
        /// The unit model text field.
        /// </summary>
        internal const string UNIT_MODEL_TEXT_FIELD = "UnitModelText";

        /// <summary>
        /// The unit serial text field.
        /// </summary>
        internal const string UNIT_SERIAL_TEXT_FIELD = "UnitSerialText";

        /// <summary>
        /// The cal date text field.
        /// </summary>
        internal const string CAL_DATE_TEXT_FIELD = "CalDateText";

        /// <summary>
        /// The identifier block text field.
        /// </summary>
        internal const string IDENTIFIER_BLOCK_TEXT_FIELD = "IdentifierBlockText";

        /// <summary>
        /// The olm link result list block text field.
        /// </summary>
        internal const string OLM_LINK_RESULT_LIST_BLOCK_TEXT_FIELD = "OLMLinkResultListBlockText";

        /// <summary>
        /// The link length text field.
        /// </summary>
        internal const string LINK_LENGTH_TEXT_FIELD = "LinkLengthText";

        /// <summary>
        /// The acquisition status text field.
        /// </summary>
        internal const string ACQUISITION_STATUS_TEXT_FIELD = "AcquisitionStatusText";

        /// <summary>
        /// The olm wavelength text field.
        /// </summary>
        internal const string OLM_WAVELENGTH_TEXT_FIELD = "OLMWavelengthText";

        /// <summary>
        /// The olm link loss text field.
        /// </summary>
        internal const string OLM_LINK_LOSS_TEXT_FIELD = "OLMLinkLossText";

        /// <summary>
        /// The olm link orl text field.
        /// </summary>
        internal const string OLM_LINK_ORL_TEXT_FIELD = "OLMLinkOrlText";

        /// <summary>
        /// The olm link prop delay text field.
        /// </summary>
        internal const string OLM_LINK_PROP_DELAY_TEXT_FIELD = "OLMLinkPropDelayText";

        /// <summary>
        /// The olm test parameters text field.
        /// </summary>
        internal const string OLM_TEST_PARAMETERS_BLOCK_TEXT_FIELD = "OLMTestParametersBlockText";

        /// <summary>
        /// The wavelength text field.
        /// </summary>
        internal const string WAVELENGTH_TEXT_FIELD = "WavelengthFieldText";

        /// <summary>
        /// The olm test settings block text field.
        /// </summary>
        internal const string OLM_TEST_SETTINGS_BLOCK_TEXT_FIELD = "OLMTestSettingsBlockText";

        /// <summary>
        /// The test configuration text field.
        /// </summary>
        internal const string TEST_CONFIGURATION_TEXT_FIELD = "TestConfigurationText";

        /// <summary>
        /// The test measurement type text field.
        /// </summary>
        internal const string TEST_MEASUREMENT_TYPE_TEXT_FIELD = "MeasurementTypeText";

        /// <summary>
        /// The test test method text field.
        /// </summary>
        internal const string TEST_TEST_METHOD_TEXT_FIELD = "TestMethodText";

        /// <summary>
        /// The fiber core size text field.
        /// </summary>
        internal const string FIBER_CORE_SIZE_TEXT_FIELD = "FiberCoreSizeText";

        /// <summary>
        /// The launch fiber text field.
        /// </summary>
        internal const string LAUNCH_FIBER_TEXT_FIELD = "LaunchFiberText";

        /// <summary>
        /// The loop fiber text field.
        /// </summary>
        internal const string LOOP_FIBER_TEXT_FIELD = "LoopFiberText";

        /// <summary>
        /// The receive fiber text field.
        /// </summary>
        internal const string RECEIVE_FIBER_TEXT_FIELD = "ReceiveFiberText";

        /// <summary>
        /// The ior text field.
        /// </summary>
        internal const string IOR_TEXT_FIELD = "IORText";

        /// <summary>
        /// The backscatter text field.
        /// </summary>
        internal const string BACK_SCATTER_TEXT_FIELD = "BackScatterText";

        /// <summary>
        /// The link view block text field.
        /// </summary>
        internal const string LINK_VIEW_BLOCK_TEXT_FIELD = "LinkViewBlockText";

        /// <summary>
        /// The olm table block text field.
        /// </summary>
        internal const string OLM_TABLE_BLOCK_TEXT_FIELD = "OLMTableBlockText";  
 
        /// <summary> 
        /// The olm element type text field. 
        /// </summary> 
        internal const string OLM_ELEMENT_TYPE_TEXT_FIELD = "OLMElementTypeText"; 

        /// <summary>
        /// The olm element position text field.
        /// </summary>
        internal const string OLM_ELEMENT_POSITION_TEXT_FIELD = "OLMElementPositionText";

        /// <summary>
        /// The olm element loss text field.
        /// </summary>
        internal const string OLM_ELEMENT_LOSS_TEXT_FIELD = "OLMElementLossText";

        /// <summary>
        /// The olm element reflectance text field.
        /// </summary>
        internal const string OLM_ELEMENT_REFLECTANCE_TEXT_FIELD = "OLMElementReflectanceText";

        /// <summary>
        /// The olm section attenuation text field.
        /// </summary>
        internal const string OLM_SECTION_ATTENUATION_TEXT_FIELD = "OLMSectionAttenuationText";

        /// <summary>
        /// The olm element diagnostic text field.
        /// </summary>
        internal const string OLM_ELEMENT_DIAGNOSTIC_TEXT_FIELD = "OLMElementDiagnosticText";

        /// <summary>
        /// The olm pass fail threshold block text field.
        /// </summary>
        internal const string OLM_PASS_FAIL_THRESHOLD_BLOCK_TEXT_FIELD = "OLMPassFailThresholdBlockText";

        /// <summary>
        /// The olm thresh max link length text field.
        /// </summary>
        internal const string OLM_THRESHOLD_MAX_LINK_LENGTH_TEXT_FIELD = "OLMThresholdMaxLinkLengthText";

        /// <summary>
        /// The olm thresh min link length text field.
        /// </summary>
        internal const string OLM_THRESHOLD_MIN_LINK_LENGTH_TEXT_FIELD = "OLMThresholdMinLinkLengthText";

        /// <summary>
        /// The otdr graph block text field.
        /// </summary>
        internal const string OTDR_GRAPH_BLOCK_TEXT_FIELD = "OtdrGraphBlockText";

        /// <summary>
        /// The pm acquisition status text field.
        /// </summary>
        internal const string PM_ACQ_STATUS_TEXT_FIELD = "PMAcquisitionStatusText";

        /// <summary>
        /// The pm result list block text field.
        /// </summary>
        internal const string PM_RESULT_LIST_BLOCK_TEXT_FIELD = "PMResultListBlockText";

        /// <summary>
        /// The pm wavelength text field.
        /// </summary>
        internal const string PM_WAVELENGTH_TEXT_FIELD = "PMWavelengthText";

        /// <summary>
        /// The pm power text field.
        /// </summary>
        internal const string PM_POWER_TEXT_FIELD = "PMPowerText";

        /// <summary>
        /// The pm max power threshold text field.
        /// </summary>
        internal const string PM_MAX_POWER_THRESHOLD_TEXT_FIELD = "PMMaxPowerThresholdText";

        /// <summary>
        /// The pm min power threshold text text field.
        /// </summary>
        internal const string PM_MIN_POWER_THRESHOLD_TEXT_FIELD = "PMMinPowerThresholdText";

        /// <summary>
        /// The pm threshold text field.
        /// </summary>
        internal const string PM_THRESHOLD_TEXT_FIELD = "PMThresholdText";

        /// <summary>
        /// The pm result text field.
        /// </summary>
        internal const string PM_RESULT_TEXT_FIELD = "PMResultText";

        /// <summary>
        /// The max link loss text field.
        /// </summary>
        internal const string MAX_LINK_LOSS_TEXT_FIELD = "MaxLinkLossText";

        /// <summary>
        /// The min link loss text field.
        /// </summary>
        internal const string MIN_LINK_LOSS_TEXT_FIELD = "MinLinkLossText";

        /// <summary>
        /// The max linkorl text field.
        /// </summary>
        internal const string MAX_LINK_ORL_TEXT_FIELD = "MaxLinkORLText";

        /// <summary>
        /// The max splice loss text field
        /// </summary>
        internal const string MAX_SPLICE_LOSS_TEXT_FIELD = "MaxSpliceLossText";

        /// <summary>
        /// The max connector loss text field
        /// </summary>
        internal const string MAX_CONNECTOR_LOSS_TEXT_FIELD = "MaxConnectorLossText";

        /// <summary>
        /// The max connector reflectance text field.
        /// </summary>
        internal const string MAX_CONNECTOR_REFLECTANCE_TEXT_FIELD = "MaxConnectorReflectanceText";

        /// <summary>
        /// The max splitter loss text fields.
        /// </summary>
        internal const string MAX_SPLITTER_LOSS1_BY2_TEXT_FIELD = "MaxSplitterLoss1By2Text";
        /// <summary>
        /// The splitter loss keys run in powers of two from 2 to 128 ports. Each text key must keep
        /// its value-key stem plus "Text", since the template looks labels and values up by exact
        /// string.
        /// </summary>
        internal const string MAX_SPLITTER_LOSS1_BY4_TEXT_FIELD = "MaxSplitterLoss1By4Text";
        /// <summary>
        /// Follows the 1By2 pattern. A missing ratio leaves its label key absent rather than
        /// failing at compile time.
        /// </summary>
        internal const string MAX_SPLITTER_LOSS1_BY8_TEXT_FIELD = "MaxSplitterLoss1By8Text";
        /// <summary>
        /// Adding a ratio above 128 needs a new constant here and in the matching value-key group.
        /// It also needs a template placeholder with the same spelling.
        /// </summary>
        internal const string MAX_SPLITTER_LOSS1_BY16_TEXT_FIELD = "MaxSplitterLoss1By16Text";
        /// <summary>
        /// Key strings are case-sensitive as written, so "1By32" and "1by32" would be different
        /// keys.
        /// </summary>
        internal const string MAX_SPLITTER_LOSS1_BY32_TEXT_FIELD = "MaxSplitterLoss1By32Text";
        /// <summary>
        /// Values are compile-time constants, so renaming one changes every use at build time. Any
        /// template that still holds the old key text will not follow.
        /// </summary>
        internal const string MAX_SPLITTER_LOSS1_BY64_TEXT_FIELD = "MaxSplitterLoss1By64Text";
        /// <summary>
        /// Last of the 1-by-N label keys. Its value counterpart is MAX_SPLITTER_LOSS1_BY128.
        /// </summary>
        internal const string MAX_SPLITTER_LOSS1_BY128_TEXT_FIELD = "MaxSplitterLoss1By128Text";

        /// <summary>
        /// The "2By" series mirrors the "1By" series port for port. Both groups must stay the same
        /// length so each label has a matching value key.
        /// </summary>
        internal const string MAX_SPLITTER_LOSS2_BY2_TEXT_FIELD = "MaxSplitterLoss2By2Text";
        /// <summary>
        /// Same naming rule as above: value stem "MaxSplitterLoss2By4" plus the "Text" suffix.
        /// </summary>
        internal const string MAX_SPLITTER_LOSS2_BY4_TEXT_FIELD = "MaxSplitterLoss2By4Text";
        /// <summary>
        /// Paired with MAX_SPLITTER_LOSS2_BY8 in the threshold block.
        /// </summary>
        internal const string MAX_SPLITTER_LOSS2_BY8_TEXT_FIELD = "MaxSplitterLoss2By8Text";
        /// <summary>
        /// Paired with MAX_SPLITTER_LOSS2_BY16 in the threshold block.
        /// </summary>
        internal const string MAX_SPLITTER_LOSS2_BY16_TEXT_FIELD = "MaxSplitterLoss2By16Text";
        /// <summary>
        /// Paired with MAX_SPLITTER_LOSS2_BY32 in the threshold block.
        /// </summary>
        internal const string MAX_SPLITTER_LOSS2_BY32_TEXT_FIELD = "MaxSplitterLoss2By32Text";
        /// <summary>
        /// Paired with MAX_SPLITTER_LOSS2_BY64 in the threshold block.
        /// </summary>
        internal const string MAX_SPLITTER_LOSS2_BY64_TEXT_FIELD = "MaxSplitterLoss2By64Text";
        /// <summary>
        /// Last of the 2-by-N label keys. Its value counterpart is MAX_SPLITTER_LOSS2_BY128.
        /// </summary>
        internal const string MAX_SPLITTER_LOSS2_BY128_TEXT_FIELD = "MaxSplitterLoss2By128Text";

        /// <summary>
        /// The general information block.
        /// </summary>
        internal const string GENERAL_INFORMATION_BLOCK = "GeneralInformation";

        /// <summary>
        /// The file name field.
        /// </summary>
        internal const string FILE_NAME_FIELD = "FileName";

        /// <summary>
        /// The test date field.
        /// </summary>
        internal const string TEST_DATE_FIELD = "TestDate";

        /// <summary>
        /// The test time field.
        /// </summary>
        internal const string TEST_TIME_FIELD = "TestTime";

        /// <summary>
        /// The job id field.
        /// </summary>
        internal const string JOB_ID_FIELD = "JobID";

        /// <summary>
        /// The company field.
        /// </summary>
        internal const string COMPANY_FIELD = "Company";

        /// <summary>
        /// The comments field.
        /// </summary>
        internal const string COMMENTS_FIELD = "Comments";

        /// <summary>
        /// The customer field.
        /// </summary>
        internal const string CUSTOMER_FIELD = "Customer";

        /// <summary>
        /// The operator field.
        /// </summary>
        internal const string OPERATOR_FIELD = "Operator";

        /// <summary>
        /// The unit model field.
        /// </summary>
        internal const string UNIT_MODEL_FIELD = "UnitModel";

        /// <summary>
        /// The unit serial field.
        /// </summary>
        internal const string UNIT_SERIAL_FIELD = "UnitSerial";

        /// <summary>
        /// The cal date field.
        /// </summary>
        internal const string CAL_DATE_FIELD = "CalDate";

        /// <summary>
        /// The identification block.
        /// </summary>
        internal const string IDENTIFICATION_BLOCK = "Identification";

        /// <summary>
        /// The identifier block.
        /// </summary>
        internal const string IDENTIFIER_BLOCK = "Identifier";

        /// <summary>
        /// The name.
        /// </summary>
        internal const string NAME = "Name";

        /// <summary>
        /// The value.
        /// </summary>
        internal const string VALUE = "Value";

        /// <summary>
        /// The OLM results block.
        /// </summary>
        internal const string OLM_RESULTS_BLOCK = "Results";

        #region OLM Results

        /// <summary>
        /// The olm link result list block.
        /// </summary>
        internal const string OLM_LINK_RESULT_LIST_BLOCK = "OLMLinkResultList";

        /// <summary>
        /// The olm link result block.
        /// </summary>
        internal const string OLM_LINK_RESULT_BLOCK = "OLMLinkResult";

        /// <summary>
        /// The link length status field.
        /// </summary>
        internal const string LINK_LENGTH_STATUS_FIELD = "LinklengthStatus";

        /// <summary>
        /// The link length field.
        /// </summary>
        internal const string LINK_LENGTH_FIELD = "Linklength";

        /// <summary>
        /// The acquisition status field.
        /// </summary>
        internal const string ACQUISITION_STATUS_FIELD = "AcquisitionStatus";

        /// <summary>
        /// The olm wavelength field.
        /// </summary>
        internal const string OLM_WAVELENGTH_FIELD = "OLMWavelength";

        /// <summary>
        /// The olm link loss field.
        /// </summary>
        internal const string OLM_LINK_LOSS_FIELD = "OLMLinkLoss";

        /// <summary>
        /// The olm link loss status field.
        /// </summary>
        internal const string OLM_LINK_LOSS_STATUS_FIELD = "OLMLinkLossStatus";

        /// <summary>
        /// The olm link orl field.
        /// </summary>
        internal const string OLM_LINK_ORL_FIELD = "OLMLinkOrl";

        /// <summary>
        /// The olm link orl status field.
        /// </summary>
        internal const string OLM_LINK_ORL_STATUS_FIELD = "OLMLinkOrlStatus";

        /// <summary>
        /// The olm link prop delay field.
        /// </summary>
        internal const string OLM_LINK_PROP_DELAY_FIELD = "OLMLinkPropDelay";

        /// <summary>
        /// The PM acquisition status field.
        /// </summary>
        internal const string PM_ACQ_STATUS_FIELD = "PMAcquisitionStatus";

        /// <summary>
        /// The pm threshold result list block.
        /// </summary>
        internal const string PM_THRESHOLD_RESULT_LIST_BLOCK = "PMThresholdResults";

        /// <summary>
        /// The pm result list block.
        /// </summary>
        internal const string PM_RESULT_LIST_BLOCK = "PMResultList";

        /// <summary>
        /// The pm result block.
        /// </summary>
        internal const string PM_RESULT_BLOCK = "PMResult";

        /// <summary>
        /// The pm wavelength field.
        /// </summary>
        internal const string PM_WAVELENGTH_FIELD = "PMWavelength";

        /// <summary>
        /// The pm power field.
        /// </summary>
        internal const string PM_POWER_FIELD = "PMPower";

        /// <summary>
        /// The pm power status field.
        /// </summary>
        internal const string PM_POWER_STATUS_FIELD = "PMPowerStatus";

        /// <summary>
        /// The pm max power threshold field.
        /// </summary>
        internal const string PM_MAX_POWER_THRESHOLD_FIELD = "PMMaxPowerThreshold";

        /// <summary>
        /// The pm min power threshold field.
        /// </summary>
        internal const string PM_MIN_POWER_THRESHOLD_FIELD = "PMMinPowerThreshold";

        #endregion

        #region OLM Threshold Block

        /// <summary>
        /// The pass fail thresh olds block.
        /// </summary>
        internal const string PASS_FAIL_THRESHOLDS_BLOCK = "PassFailThresholds";

        /// <summary>
        /// The three wavelengths thresholds section width.
        /// </summary>
        internal const string THREE_WAVELENGTHS_THRESHOLDS_SECTION_WIDTH = "ThresholdSectionWidth";

        /// <summary>
        /// The olm pass fail threshold list block.
        /// </summary>
        internal const string OLM_PASS_FAIL_THRESHOLD_LIST_BLOCK = "OLMPassFailThresholdList";

        /// <summary>
        /// The olm pass fail threshold block.
        /// </summary>
        internal const string OLM_PASS_FAIL_THRESHOLD_BLOCK = "OLMPassFailThreshold";

        /// <summary>
        /// The olm thresh max link length field.
        /// </summary>
        internal const string OLM_THRESHOLD_MAX_LINK_LENGTH_FIELD = "OLMThresholdMaxLinkLength";

        /// <summary>
        /// The olm thresh min link length field.
        /// </summary>
        internal const string OLM_THRESHOLD_MIN_LINK_LENGTH_FIELD = "OLMThresholdMinLinkLength";

        /// <summary>
        /// The olm threshold wavelength field.
        /// </summary>
        internal const string OLM_THRESHOLD_WAVELENGTH_FIELD = "OLMThresholdWavelength";

        /// <summary>
        /// The max link loss field.
        /// </summary>
        internal const string MAX_LINK_LOSS_FIELD = "MaxLinkLoss";

        /// <summary>
        /// The min link loss field.
        /// </summary>
        internal const string MIN_LINK_LOSS_FIELD = "MinLinkLoss";

        /// <summary>
        /// The max linkorl field.
        /// </summary>
        internal const string MAX_LINK_ORL_FIELD = "MaxLinkORL";

        /// <summary>
        /// The max splice loss field.
        /// </summary>
        internal const string MAX_SPLICE_LOSS_FIELD = "MaxSpliceLoss";

        /// <summary>
        /// The max connector loss field
        /// </summary>
        internal const string MAX_CONNECTOR_LOSS_FIELD = "MaxConnectorLoss";

        /// <summary>
        /// The max connector reflectance field.
        /// </summary>
        internal const string MAX_CONNECTOR_REFLECTANCE_FIELD = "MaxConnectorReflectance";

        /// <summary>
        /// The max splitter loss fields.
        /// </summary>
        internal const string MAX_SPLITTER_LOSS1_BY2 = "MaxSplitterLoss1By2";
        /// <summary>
        /// Unlike the other threshold value keys, the splitter value keys carry no _FIELD suffix in
        /// their names. The string values still follow the same stem used by the label keys.
        /// </summary>
        internal const string MAX_SPLITTER_LOSS1_BY4 = "MaxSplitterLoss1By4";
        /// <summary>
        /// Must equal the matching text key with "Text" removed, here "MaxSplitterLoss1By4".
        /// </summary>
        internal const string MAX_SPLITTER_LOSS1_BY8 = "MaxSplitterLoss1By8";
        /// <summary>
        /// Stem shared with MAX_SPLITTER_LOSS1_BY8_TEXT_FIELD.
        /// </summary>
        internal const string MAX_SPLITTER_LOSS1_BY16 = "MaxSplitterLoss1By16";
        /// <summary>
        /// Stem shared with MAX_SPLITTER_LOSS1_BY16_TEXT_FIELD.
        /// </summary>
        internal const string MAX_SPLITTER_LOSS1_BY32 = "MaxSplitterLoss1By32";
        /// <summary>
        /// Stem shared with MAX_SPLITTER_LOSS1_BY32_TEXT_FIELD.
        /// </summary>
        internal const string MAX_SPLITTER_LOSS1_BY64 = "MaxSplitterLoss1By64";
        /// <summary>
        /// Highest 1-by-N ratio defined. Nothing above 128 ports has a key.
        /// </summary>
        internal const string MAX_SPLITTER_LOSS1_BY128 = "MaxSplitterLoss1By128";

        /// <summary>
        /// The 2-by-N value keys mirror the 1-by-N set: seven entries from 2 to 128.
        /// </summary>
        internal const string MAX_SPLITTER_LOSS2_BY2 = "MaxSplitterLoss2By2";
        /// <summary>
        /// Stem shared with MAX_SPLITTER_LOSS2_BY4_TEXT_FIELD.
        /// </summary>
        internal const string MAX_SPLITTER_LOSS2_BY4 = "MaxSplitterLoss2By4";
        /// <summary>
        /// Stem shared with MAX_SPLITTER_LOSS2_BY8_TEXT_FIELD.
        /// </summary>
        internal const string MAX_SPLITTER_LOSS2_BY8 = "MaxSplitterLoss2By8";
        /// <summary>
        /// Stem shared with MAX_SPLITTER_LOSS2_BY16_TEXT_FIELD.
        /// </summary>
        internal const string MAX_SPLITTER_LOSS2_BY16 = "MaxSplitterLoss2By16";
        /// <summary>
        /// Stem shared with MAX_SPLITTER_LOSS2_BY32_TEXT_FIELD.
        /// </summary>
        internal const string MAX_SPLITTER_LOSS2_BY32 = "MaxSplitterLoss2By32";
        /// <summary>
        /// Stem shared with MAX_SPLITTER_LOSS2_BY64_TEXT_FIELD.
        /// </summary>
        internal const string MAX_SPLITTER_LOSS2_BY64 = "MaxSplitterLoss2By64";
        /// <summary>
        /// Highest 2-by-N ratio defined.
        /// </summary>
        internal const string MAX_SPLITTER_LOSS2_BY128 = "MaxSplitterLoss2By128";

        #endregion

        /// <summary>
        /// The olm test parameters block.
        /// </summary>
        internal const string OLM_TEST_PARAMETERS_BLOCK = "OLMTestParameters";

        /// <summary>
        /// The wavelength field.
        /// </summary>
        internal const string WAVELENGTH_FIELD = "Wavelength";

        #region OLM Test Settings

        /// <summary>
        /// The olm test settings block.
        /// </summary>
        internal const string OLM_TEST_SETTINGS_BLOCK = "OLMParametersAndSettings";

        /// <summary>
        /// The test configuration field.
        /// </summary>
        internal const string TEST_CONFIGURATION_FIELD = "TestConfiguration";

        /// <summary>
        /// The test measurement type field.
        /// </summary>
        internal const string TEST_MEASUREMENT_TYPE_FIELD = "MeasurementType";

        /// <summary>
        /// The test test method field.
        /// </summary>
        internal const string TEST_TEST_METHOD_FIELD = "TestMethod";

        /// <summary>
        /// The fiber core size field.
        /// </summary>
        internal const string FIBER_CORE_SIZE_FIELD = "FiberCoreSize";

        /// <summary>
        /// The launch fiber length field.
        /// </summary>
        internal const string LAUNCH_FIBER_LENGTH_FIELD = "LaunchFiber";

        /// <summary>
        /// The loop fiber length field.
        /// </summary>
        internal const string LOOP_FIBER_LENGTH_FIELD = "LoopFiber";

        /// <summary>
        /// The receive fiber length field.
        /// </summary>
        internal const string RECEIVE_FIBER_LENGTH_FIELD = "ReceiveFiber";

        /// <summary>
        /// The iorfield.
        /// </summary>
        internal const string IOR_FIELD = "IOR";

        /// <summary>
        /// The backscatter field.
        /// </summary>
        internal const string BACK_SCATTER_FIELD = "BackScatter";

        /// <summary>
        /// The ThresholdsName field.
        /// </summary>
        internal const string THRESHOLDS_NAME_FIELD = "ThresholdsName";

        /// <summary>
        /// The certification icon field.
        /// </summary>
        internal const string CERTIFICATION_ICON_FIELD = "CertificationIcon";

        #endregion
        
        /// <summary>
        /// The link view block.
        /// </summary>
        internal const string LINK_VIEW_BLOCK = "LinkView";

        /// <summary>
        /// The olm table block.
        /// </summary>
        internal const string OLM_TABLE_BLOCK = "OLMTable";

        /// <summary>
        /// The olm table wavelength list field.
        /// </summary> 
        internal const string OLM_TABLE_WAVELENGTH_LIST_FIELD = "OLMTableWavelengthList"; 

        /// <summary> 
        /// The olm table wavelength field.
        /// </summary> 
        internal const string OLM_TABLE_WAVELENGTH_FIELD = "OLMTableWavelength"; 

        /// <summary> 
        /// The wavelength id field.
        /// </summary> 
        internal const string OLM_TABLE_WAVELENGTH_ID_FIELD = "WavelengthID"; 

        /// <summary> 
        /// The olm table element list field.
        /// </summary> 
        internal const string OLM_TABLE_ELEMENT_LIST_FIELD = "OLMTableElementList"; 

        /// <summary> 
        /// The olm table element field.
        /// </summary> 
        internal const string OLM_TABLE_ELEMENT_FIELD = "OLMTableElement"; 

        /// <summary>
        /// The olm element type field.
        /// </summary>
        internal const string OLM_ELEMENT_TYPE_FIELD = "OLMElementType";

        /// <summary>
        /// The olm element position field.
        /// </summary>
        internal const string OLM_ELEMENT_POSITION_FIELD = "OLMElementPosition";

        /// <summary>
        /// The olm element loss fields.
        /// </summary>
        internal const string OLM_ELEMENT_LOSS1_FIELD = "OLMElementLoss1";
        /// <summary>
        /// Element loss has exactly five numbered slots, 1 to 5. A sixth column would need a new
        /// constant here and in every parallel numbered group.
        /// </summary>
        internal const string OLM_ELEMENT_LOSS2_FIELD = "OLMElementLoss2";
        /// <summary>
        /// The numbered groups for loss, reflectance, attenuation, section values and statuses all
        /// use the same 1-to-5 suffixes. Keep them aligned so slot N means the same column
        /// everywhere.
        /// </summary>
        internal const string OLM_ELEMENT_LOSS3_FIELD = "OLMElementLoss3";
        /// <summary>
        /// Slot 4 of 5 for element loss.
        /// </summary>
        internal const string OLM_ELEMENT_LOSS4_FIELD = "OLMElementLoss4";
        /// <summary>
        /// Last element loss slot. Its status counterpart is OLM_ELEMENT_LOSS_STATUS5_FIELD.
        /// </summary>
        internal const string OLM_ELEMENT_LOSS5_FIELD = "OLMElementLoss5";

        /// <summary>
        /// The olm element reflectance fields.
        /// </summary>
        internal const string OLM_ELEMENT_REFLECTANCE1_FIELD = "OLMElementReflectance1";
        /// <summary>
        /// Reflectance slots use the same 1-to-5 numbering as the loss slots above.
        /// </summary>
        internal const string OLM_ELEMENT_REFLECTANCE2_FIELD = "OLMElementReflectance2";
        /// <summary>
        /// Slot 2 of 5. Its status counterpart is OLM_ELEMENT_REFLECTANCE_STATUS2_FIELD.
        /// </summary>
        internal const string OLM_ELEMENT_REFLECTANCE3_FIELD = "OLMElementReflectance3";
        /// <summary>
        /// Slot 3 of 5 for element reflectance.
        /// </summary>
        internal const string OLM_ELEMENT_REFLECTANCE4_FIELD = "OLMElementReflectance4";
        /// <summary>
        /// Last element reflectance slot.
        /// </summary>
        internal const string OLM_ELEMENT_REFLECTANCE5_FIELD = "OLMElementReflectance5";

        /// <summary>
        /// The olm element attenuation fields.
        /// </summary>
        internal const string OLM_ELEMENT_ATTENUATION1_FIELD = "OLMElementAttenuation1";
        /// <summary>
        /// Attenuation slots follow the same five-way numbering. No status keys are defined for
        /// them, unlike loss and reflectance.
        /// </summary>
        internal const string OLM_ELEMENT_ATTENUATION2_FIELD = "OLMElementAttenuation2";
        /// <summary>
        /// Slot 2 of 5 for element attenuation.
        /// </summary>
        internal const string OLM_ELEMENT_ATTENUATION3_FIELD = "OLMElementAttenuation3";
        /// <summary>
        /// Slot 3 of 5 for element attenuation.
        /// </summary>
        internal const string OLM_ELEMENT_ATTENUATION4_FIELD = "OLMElementAttenuation4";
        /// <summary>
        /// Last element attenuation slot.
        /// </summary>
        internal const string OLM_ELEMENT_ATTENUATION5_FIELD = "OLMElementAttenuation5";

        /// <summary>
        /// The section field.
        /// </summary>
        internal const string SECTION_FIELD = "Section";

        /// <summary>
        /// The section length field.
        /// </summary>
        internal const string SECTION_LENGTH_FIELD = "SectionLength";

        /// <summary>
        /// The section loss fields.
        /// </summary>
        internal const string SECTION_LOSS1_FIELD = "SectionLoss1";
        /// <summary>
        /// Section loss slots are numbered 1 to 5 like the element slots, under a separate
        /// "Section" prefix so section rows and element rows never share a key.
        /// </summary>
        internal const string SECTION_LOSS2_FIELD = "SectionLoss2";
        /// <summary>
        /// Slot 2 of 5 for section loss.
        /// </summary>
        internal const string SECTION_LOSS3_FIELD = "SectionLoss3";
        /// <summary>
        /// Slot 3 of 5 for section loss.
        /// </summary>
        internal const string SECTION_LOSS4_FIELD = "SectionLoss4";
        /// <summary>
        /// Last section loss slot.
        /// </summary>
        internal const string SECTION_LOSS5_FIELD = "SectionLoss5";

        /// <summary>
        /// The section reflectance fields.
        /// </summary>
        internal const string SECTION_REFLECTANCE1_FIELD = "SectionReflectance1";
        /// <summary>
        /// Section reflectance slots are numbered 1 to 5.
        /// </summary>
        internal const string SECTION_REFLECTANCE2_FIELD = "SectionReflectance2";
        /// <summary>
        /// Slot 2 of 5 for section reflectance.
        /// </summary>
        internal const string SECTION_REFLECTANCE3_FIELD = "SectionReflectance3";
        /// <summary>
        /// Slot 3 of 5 for section reflectance.
        /// </summary>
        internal const string SECTION_REFLECTANCE4_FIELD = "SectionReflectance4";
        /// <summary>
        /// Last section reflectance slot.
        /// </summary>
        internal const string SECTION_REFLECTANCE5_FIELD = "SectionReflectance5";

        /// <summary>
        /// The section attenuation fields.
        /// </summary>
        internal const string SECTION_ATTENUATION1_FIELD = "SectionAttenuation1";
        /// <summary>
        /// Section attenuation slots are numbered 1 to 5.
        /// </summary>
        internal const string SECTION_ATTENUATION2_FIELD = "SectionAttenuation2";
        /// <summary>
        /// Slot 2 of 5 for section attenuation.
        /// </summary>
        internal const string SECTION_ATTENUATION3_FIELD = "SectionAttenuation3";
        /// <summary>
        /// Slot 3 of 5 for section attenuation.
        /// </summary>
        internal const string SECTION_ATTENUATION4_FIELD = "SectionAttenuation4";
        /// <summary>
        /// Last section attenuation slot.
        /// </summary>
        internal const string SECTION_ATTENUATION5_FIELD = "SectionAttenuation5";

        /// <summary>
        /// The enable fiber section selection field.
        /// </summary>
        internal const string ENABLE_FIBER_SECTION_SELECTION_FIELD = "EnableFiberSectionSelection";

        /// <summary>
        /// The fiber section in report field.
        /// </summary>
        internal const string FIBER_SECTION_IN_REPORT_FIELD = "FiberSectionInReport";

        /// <summary>
        /// The cumulative loss in report field.
        /// </summary>
        internal const string CUMULATIVE_LOSS_IN_REPORT_FIELD = "CumulativeLossInReport";

        /// <summary>
        /// The diagnostic in report field.
        /// </summary>
        internal const string DIAGNOSTIC_IN_REPORT_FIELD = "DiagnosticInReport";

        /// <summary>
        /// The section diagnostic field.
        /// </summary>
        internal const string SECTION_DIAGNOSTIC_FIELD = "SectionDiagnostic";

        /// <summary> 
        /// The olm element diagnostic field.
        /// </summary> 
        internal const string OLM_ELEMENT_DIAGNOSTIC_FIELD = "OLMElementDiagnostic"; 

        /// <summary> 
        /// The no of wave lengths used field.
        /// </summary> 
        internal const string NO_OF_WAVE_LENGTHS_USED_FIELD = "Count"; 

        /// <summary> 
        /// The distance unit field.
        /// </summary> 
        internal const string DISTANCE_UNIT_FIELD = "DistanceUnit"; 

        /// <summary> 
        /// The olm element title field.
        /// </summary> 
        internal const string OLM_ELEMENT_TITLE_FIELD = "OLMElementTitle"; 

        /// <summary> 
        /// The olm element number text field.
        /// </summary> 
        internal const string OLM_ELEMENT_NUMBER_TEXT_FIELD = "OLMElementNumberText"; 

        /// <summary> 
        /// The olm element number field.
        /// </summary> 
        internal const string OLM_ELEMENT_NUMBER_FIELD = "OLMElementNumber"; 

        /// <summary> 
        /// The olm element no header display field.
        /// </summary> 
        internal const string OLM_ELEMENT_NO_HEADER_DISPLAY_FIELD = "OLMElementNoHeaderDisplay"; 

        /// <summary> 
        /// The olm element graphic display field.
        /// </summary> 
        internal const string OLM_ELEMENT_GRAPHIC_DISPLAY_FIELD = "OLMElementGraphicDisplay"; 

        /// <summary>
        /// The pm acq status display field.
        /// </summary>
        internal const string PM_ACQ_STATUS_DISPLAY_FIELD = "PMAcqStatus";

        #region Loss Status

        /// <summary>   
        /// The olm element loss status fields.
        /// </summary>
        internal const string OLM_ELEMENT_LOSS_STATUS1_FIELD = "OLMElementLossStatus1";
        /// <summary>
        /// Status keys sit beside the element loss keys with the same suffix. Slot 1 status belongs
        /// to OLM_ELEMENT_LOSS1_FIELD. The colour constants below are the values defined for status
        /// text.
        /// </summary>
        internal const string OLM_ELEMENT_LOSS_STATUS2_FIELD = "OLMElementLossStatus2";
        /// <summary>
        /// Status for loss slot 2.
        /// </summary>
        internal const string OLM_ELEMENT_LOSS_STATUS3_FIELD = "OLMElementLossStatus3";
        /// <summary>
        /// Status for loss slot 3.
        /// </summary>
        internal const string OLM_ELEMENT_LOSS_STATUS4_FIELD = "OLMElementLossStatus4";
        /// <summary>
        /// Status for loss slot 4 and last of the loss statuses.
        /// </summary>
        internal const string OLM_ELEMENT_LOSS_STATUS5_FIELD = "OLMElementLossStatus5";

        /// <summary>
        /// The olm element reflectance status fields.
        /// </summary>
        internal const string OLM_ELEMENT_REFLECTANCE_STATUS1_FIELD = "OLMElementReflectanceStatus1";
        /// <summary>
        /// Reflectance statuses use the same 1-to-5 suffixes as OLM_ELEMENT_REFLECTANCE1_FIELD
        /// onward.
        /// </summary>
        internal const string OLM_ELEMENT_REFLECTANCE_STATUS2_FIELD = "OLMElementReflectanceStatus2";
        /// <summary>
        /// Status for reflectance slot 2.
        /// </summary>
        internal const string OLM_ELEMENT_REFLECTANCE_STATUS3_FIELD = "OLMElementReflectanceStatus3";
        /// <summary>
        /// Status for reflectance slot 3.
        /// </summary>
        internal const string OLM_ELEMENT_REFLECTANCE_STATUS4_FIELD = "OLMElementReflectanceStatus4";
        /// <summary>
        /// Last reflectance status slot.
        /// </summary>
        internal const string OLM_ELEMENT_REFLECTANCE_STATUS5_FIELD = "OLMElementReflectanceStatus5";

        /// <summary>
        /// The pass color.
        /// </summary>
        internal const string PASS_COLOR = "Green";

        /// <summary>
        /// The fail color.
        /// </summary>
        internal const string FAIL_COLOR = "Red";

        /// <summary>
        /// The no color.
        /// </summary>
        internal const string NO_COLOR = "White";
        #endregion

        /// <summary>
        /// The Company Icon field.
        /// </summary>
        internal const string CIE_ICON_FIELD = "CompanyIcon";

        /// <summary>
        /// The Link View Icon field.
        /// </summary>
        internal const string LINK_VIEW_ICON_FIELD = "LinkViewIcon";

        /// <summary>
        /// The Pass or Fail or Warning Report Field.
        /// </summary>
        internal const string STATUS_IMAGE_FIELD = "StatusImage";

        /// <summary>
        /// The Signature text field.
        /// </summary>
        internal const string SIGNATURE_TEXT_FIELD = "SignatureText";

        /// <summary>
        /// The OTDR icon field.
        /// </summary>
        internal const string OTDR_GRAPH_ICON_FIELD = "OtdrGraphIcon";
 
        /// <summary>
        /// The OTDR graph blok.
        /// </summary>
        internal const string OTDR_GRAPH_BLOCK = "OtdrGraph";

        /// <summary>
        /// The html new line.
        /// </summary>
        internal const string HTML_NEW_LINE = "<br>";

        /// <summary>
        /// The new line field.
        /// </summary>
        internal const string NEW_LINE_FIELD = "NewLine";

        /// <summary>
        /// The custom element name field.
        /// </summary>
        internal const string CUSTOM_ELEMENT_NAME_FIELD = "CustomElementName";

        /// <summary>
        /// Held as a string rather than a char, so it can be joined or compared with other string
        /// values without conversion.
        /// </summary>
        internal const string DEFAULT_DOT = ".";

        /// <summary>
        /// Written in capitals, unlike the mixed-case template keys above. Ordinary string equality
        /// is case-sensitive, so "None" would not match this value.
        /// </summary>
        internal const string NONE   = "NONE";
        /// <summary>
        /// Same capitalised form as NONE. Spelled differently from the "OLM" prefix inside keys
        /// such as "OLMTable", so a substring check would match both.
        /// </summary>
        internal const string OLM    = "OLM";

        /// <summary>
        /// Another capitalised value in the same set as NONE and OLM.
        /// </summary>
        internal const string POWERMETER = "POWERMETER";

        /// <summary>
        /// The custom-element value keys use a "CE" prefix, separate from the "Max..." threshold
        /// keys, so both can appear in one template without clashing.
        /// </summary>
        internal const string CE_SPLICE_LOSS_VALUE_FIELD = "CESpliceLoss";
        /// <summary>
        /// The value key whose label is CE_CONNECTOR_LOSS_TEXT_FIELD.
        /// </summary>
        internal const string CE_CONNECTOR_LOSS_VALUE_FIELD = "CEConnectorLoss";
        /// <summary>
        /// The value key whose label is CE_CONNECTOR_REFLECTANCE_TEXT_FIELD.
        /// </summary>
        internal const string CE_CONNECTOR_REFLECTANCE_VALUE_FIELD = "CEConnectorReflectance";

        /// <summary>
        /// The label key for CE_SPLICE_LOSS_VALUE_FIELD. Same stem plus "Text".
        /// </summary>
        internal const string CE_SPLICE_LOSS_TEXT_FIELD = "CESpliceLossText";
        /// <summary>
        /// The label key for CE_CONNECTOR_LOSS_VALUE_FIELD.
        /// </summary>
        internal const string CE_CONNECTOR_LOSS_TEXT_FIELD = "CEConnectorLossText";
        /// <summary>
        /// The label key for CE_CONNECTOR_REFLECTANCE_VALUE_FIELD.
        /// </summary>
        internal const string CE_CONNECTOR_REFLECTANCE_TEXT_FIELD = "CEConnectorReflectanceText";
        /// <summary>
        /// The label key for MAX_SPLITTER_REFLECTANCE_VALUE_FIELD. Unlike splitter loss,
        /// reflectance has a single key with no port ratio.
        /// </summary>
        internal const string MAX_SPLITTER_REFLECTANCE_TEXT_FIELD = "MaxSplitterReflectanceText";

        /// <summary>
        /// Must stay equal to MAX_SPLITTER_REFLECTANCE_TEXT_FIELD with "Text" removed.
        /// </summary>
        internal const string MAX_SPLITTER_REFLECTANCE_VALUE_FIELD = "MaxSplitterReflectance";

        #endregion
    }
}
