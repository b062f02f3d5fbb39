namespace Ralsanex.Catalog.Olm
{
    #region ----------- OlmServices -----------
    /// <summary>
    /// Services exposed by OLM.
    /// </summary>
    public static class OlmServices
    {
        /// <summary>
        /// Service used to monitor the OLM NS2134 module.
        /// </summary>
        public const string OLM_NS_2134_SERVICE = "OlmNs2134Svc";

        /// <summary>
        /// Service used to monitor the OLM NS1858 module.
        /// </summary>
        public const string OLM_NS_1858_SERVICE = "OlmNs1858Svc";

        /// <summary>
        /// Service used to monitor permissions on pieces of software.
        /// </summary>
        public const string OLM_PERMISSION_SERVICE = "OlmPermissionSvc";

        /// <summary>
        /// Service used to check the state of options.
        /// </summary>
        public const string OLM_OPTION_SERVICE = "OlmOptionSvc";

        /// <summary>
        /// Service used to provide custom trace listening for OLM.
        /// </summary>
        public const string OLM_TRACE_LISTENER_SERVICE = "OlmTraceListenerSvc";

        /// <summary>
        /// Service used to handle the current measurement.
        /// </summary>
        public const string OLM_MEASUREMENT_SERVICE = "OlmMeasSvc";

        /// <summary>
        /// Service used as storage for the current measurement.
        /// </summary>
        public const string OLM_STORAGE_SERVICE = "OlmStrgSvc";

        /// <summary>
        /// Factory creating reports.
        /// </summary>
        public const string OLM_REPORT_FACTORY_SERVICE = "OlmRprtFctrySvc";

        /// <summary>
        /// Service holding preferences.
        /// </summary>
        public const string OLM_PREFERENCE_SERVICE = "OlmPrefSvc";

        /// <summary>
        /// Service holding test parameters.
        /// </summary>
        public const string OLM_TEST_PARAMETER_SERVICE = "OlmTestParamsSvc";

        /// <summary>
        /// Service proving an insstance of the instrument.
        /// </summary>
        public const string OLM_INSTRUMENT_SERVICE = "OlmInstrSvc";

        /// <summary>
        /// Shortcut for the instrument service.
        /// </summary>
        public const string IINSTRUMENT_SERVICE = "IInstrSvc";

        /// <summary>
        /// Service providing channels and channel groups.
        /// </summary>
        public const string CHANNEL_MANAGER_SERVICE = "ChannelManagerSvc";

        /// <summary>
        /// Service exposing the test configuration service.
        /// </summary>
        public const string OLM_TEST_CONFIGURATION_SERVICE = "OlmTestCfgSvc";

        /// <summary>
        /// Service exposing the allowed splitters service.
        /// </summary>
        public const string OLM_ALLOWED_SPLITTERS_SERVICE = "OlmAllowedSplittersSvc";

        /// <summary>
        /// Service exposing OLM Identification.
        /// </summary>
        public const string OLM_IDENTIFICATION_SERVICE = "OlmIdentificationService";

        /// <summary>
        /// Service exposing OLM pass fail.
        /// </summary>
        public const string OLM_PASS_FAIL_SERVICE = "OlmPassFailService";

        /// <summary>
        /// Service exposing OLM fiberswitch.
        /// </summary>
        public const string OLM_FIBERSWITCH_SERVICE = "OlmFiberSwitchService";

        /// <summary>
        /// Service exposing application framework Tests
        /// </summary>
        public const string APPLICATION_TESTS_SERVICE = "ApplicationTestsService";

        /// <summary>
        /// The optical switch instrument service
        /// </summary>
        public const string OPTICAL_SWITCH_INSTRUMENT_SERVICE = "OpticalSwitchInstrumentService";

        /// <summary>
        /// Service exposing the custom solutions
        /// </summary>
        public const string CUSTOM_SOLUTION_SERVICE = "CustomSolutionService";

        /// <summary>
        /// The optical client service
        /// </summary>
        public const string OPTICAL_CLIENT_SERVICE = "OpticalClientService";

        /// <summary>
        /// Acqquisition TestFlow service
        /// </summary>
        public const string ACQUISITION_TESTFLOW_SERVICE = "AcquisitionTestFlowService";

        /// <summary>
        /// Save File TestFlow service
        /// </summary>
        public const string SAVE_FILE_TESTFLOW_SERVICE = "SaveFileTestFlowService";

        /// <summary>
        /// Result Load TestFlow service
        /// </summary>
        public const string RESULT_LOAD_TESTFLOW_SERVICE = "ResultLoadTestFlowService";

        /// <summary>
        /// Open File service
        /// </summary>
        public const string OPEN_FILE_SERVICE = "OpenFileService";

        /// <summary>
        /// Test Config Loader TestFlow service
        /// </summary>
        public const string TEST_CONFIG_LOADER_TESTFLOW_SERVICE = "TestConfigLoaderTestFlowService";

        /// <summary>
        /// Parse file Text exchange service
        /// </summary>
        public const string OLM_EXCHANGE_BIDIR_JOB_PARSE_SERVICE = "OlmTestFlowBidirJobParseService";
        
        /// <summary>
        /// Exchange mode service
        /// </summary>
        public const string EXCHANGE_MODE_SERVICE = "ExchangeModeService";

        /// <summary>
        /// The exchange service
        /// </summary>
        public const string OLM_EXCHANGE_SERVICE = "OlmExchangeService";
    }
    #endregion
}
