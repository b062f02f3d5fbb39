namespace Ralsanex.Otdr.Globalization.Properties {
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez le fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    public partial class Resources {
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bad fiber types. Please select anoter element..
        /// </summary>
        public static string MSG_START_TEST_CONFIGURATION_BAD_FIBER_TYPES {
            get {
                return ResourceManager.GetString("MSG_START_TEST_CONFIGURATION_BAD_FIBER_TYPES", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bad standards. Please select another element..
        /// </summary>
        public static string MSG_START_TEST_CONFIGURATION_BAD_STANDARDS {
            get {
                return ResourceManager.GetString("MSG_START_TEST_CONFIGURATION_BAD_STANDARDS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fiber type is not compatible with current port &apos;{0}&apos;.
        /// </summary>
        public static string MSG_START_TEST_CONFIGURATION_FIBER_TYPE_NOT_COMPATIBLE_WITH_CURRENT_PORT {
            get {
                return ResourceManager.GetString("MSG_START_TEST_CONFIGURATION_FIBER_TYPE_NOT_COMPATIBLE_WITH_CURRENT_PORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cannot activate WDM couplers detection when using a loopback..
        /// </summary>
        public static string MSG_START_TEST_CONFIGURATION_LOOPBACK_WITH_COUPLER_DETECTION {
            get {
                return ResourceManager.GetString("MSG_START_TEST_CONFIGURATION_LOOPBACK_WITH_COUPLER_DETECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cannot use splitters when using a loopback..
        /// </summary>
        public static string MSG_START_TEST_CONFIGURATION_LOOPBACK_WITH_SPLITTERS {
            get {
                return ResourceManager.GetString("MSG_START_TEST_CONFIGURATION_LOOPBACK_WITH_SPLITTERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} is not compatible with the option &apos;Contact DORLEREX Service and Support&apos;. Please update the option or select another element..
        /// </summary>
        public static string MSG_START_TEST_CONFIGURATION_MISSING_OPTION_CONTACT_DORLEREX {
            get {
                return ResourceManager.GetString("MSG_START_TEST_CONFIGURATION_MISSING_OPTION_CONTACT_DORLEREX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cannot activate optical mode when using a MPO cable..
        /// </summary>
        public static string MSG_START_TEST_CONFIGURATION_MPO_WITH_OPTIMODE {
            get {
                return ResourceManager.GetString("MSG_START_TEST_CONFIGURATION_MPO_WITH_OPTIMODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cannot use splitters when using a MPO cable..
        /// </summary>
        public static string MSG_START_TEST_CONFIGURATION_MPO_WITH_SPLITTERS {
            get {
                return ResourceManager.GetString("MSG_START_TEST_CONFIGURATION_MPO_WITH_SPLITTERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à FTB-730 requires the iCert option. You will be unable to perform Auto analysis. Change the acquisition configuration settings or select another element..
        /// </summary>
        public static string MSG_START_TEST_CONFIGURATION_NEED_ICERT_OPTION {
            get {
                return ResourceManager.GetString("MSG_START_TEST_CONFIGURATION_NEED_ICERT_OPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à You must select a valid launch cable type..
        /// </summary>
        public static string MSG_START_TEST_CONFIGURATION_NEED_VALIDE_LAUNCH_FIBER {
            get {
                return ResourceManager.GetString("MSG_START_TEST_CONFIGURATION_NEED_VALIDE_LAUNCH_FIBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à You must select a valid return cable type..
        /// </summary>
        public static string MSG_START_TEST_CONFIGURATION_NEED_VALIDE_LOOP_FIBER {
            get {
                return ResourceManager.GetString("MSG_START_TEST_CONFIGURATION_NEED_VALIDE_LOOP_FIBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à You must select a valid receive cable type..
        /// </summary>
        public static string MSG_START_TEST_CONFIGURATION_NEED_VALIDE_RECEIVE_FIBER {
            get {
                return ResourceManager.GetString("MSG_START_TEST_CONFIGURATION_NEED_VALIDE_RECEIVE_FIBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Receive cable is not required, but a valid type was selected..
        /// </summary>
        public static string MSG_START_TEST_CONFIGURATION_NOT_NEED_RECEIVE_FIBER {
            get {
                return ResourceManager.GetString("MSG_START_TEST_CONFIGURATION_NOT_NEED_RECEIVE_FIBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à One splitter required when using Optical Mode..
        /// </summary>
        public static string MSG_START_TEST_CONFIGURATION_OPTIMODE_NEED_SPLITTER {
            get {
                return ResourceManager.GetString("MSG_START_TEST_CONFIGURATION_OPTIMODE_NEED_SPLITTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cannot use unbalanced splitters when using Optical Mode..
        /// </summary>
        public static string MSG_START_TEST_CONFIGURATION_OPTIMODE_WITH_SPLITTERS {
            get {
                return ResourceManager.GetString("MSG_START_TEST_CONFIGURATION_OPTIMODE_WITH_SPLITTERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No active testable port found. This operation is associated with the following port: &apos;{0}&apos;..
        /// </summary>
        public static string MSG_START_TEST_CONFIGURATION_PREDEFINED_PORT {
            get {
                return ResourceManager.GetString("MSG_START_TEST_CONFIGURATION_PREDEFINED_PORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No active testable port found..
        /// </summary>
        public static string MSG_START_TEST_CONFIGURATION_PREDEFINED_PORT_CHANNEL {
            get {
                return ResourceManager.GetString("MSG_START_TEST_CONFIGURATION_PREDEFINED_PORT_CHANNEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The value contained in the acquisition configuration settings is not compatible.
        ///Acquisition
        ///Test: {0} / Saved: {1}
        ///Test: {2} / Saved: {3}.
        /// </summary>
        public static string MSG_START_TEST_CONFIGURATION_SOR_CUSTOM_PULSE_NOT_COMPATIBLE {
            get {
                return ResourceManager.GetString("MSG_START_TEST_CONFIGURATION_SOR_CUSTOM_PULSE_NOT_COMPATIBLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cannot do a 2xN Splitter iADV measurement without &apos;Contact DORLEREX Service and Support&apos; option. Change the acquisition configuration settings or select another element..
        /// </summary>
        public static string MSG_START_TEST_CONFIGURATION_TWO_BY_N_SPLITTER_IADV_OPTION_CONTACT_DORLEREX {
            get {
                return ResourceManager.GetString("MSG_START_TEST_CONFIGURATION_TWO_BY_N_SPLITTER_IADV_OPTION_CONTACT_DORLEREX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cannot perform bidirectional measurement when using a loopback..
        /// </summary>
        public static string MSG_START_TEST_CONFIGURATION_UNBALANCED_SPLITTERS_MEASUREMENT_TYPE {
            get {
                return ResourceManager.GetString("MSG_START_TEST_CONFIGURATION_UNBALANCED_SPLITTERS_MEASUREMENT_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Number must be lower than the difference between start and end..
        /// </summary>
        public static string MSG_STEP_VALUE_NOT_EXCEEDIFFERENCE_START_STOP {
            get {
                return ResourceManager.GetString("MSG_STEP_VALUE_NOT_EXCEEDIFFERENCE_START_STOP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Acquisition sequence in progess on MPO adapter. Retry later..
        /// </summary>
        public static string MSG_STOP_MPO_ACQUISITION_SEQUENCE_IN_PROGESS {
            get {
                return ResourceManager.GetString("MSG_STOP_MPO_ACQUISITION_SEQUENCE_IN_PROGESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unable to generate new jobs when a MPO acquisition is in progress..
        /// </summary>
        public static string MSG_SUB_ELEMENT_ADDITION_NOT_ALLOWED {
            get {
                return ResourceManager.GetString("MSG_SUB_ELEMENT_ADDITION_NOT_ALLOWED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à A suitable unbalanced splitter must be 150 m long or longer. Apply a new configuration where this is the case..
        /// </summary>
        public static string MSG_SUITABLE_UNBALANCED_SPLITTER_LONG_ENOUGH {
            get {
                return ResourceManager.GetString("MSG_SUITABLE_UNBALANCED_SPLITTER_LONG_ENOUGH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Click Apply to identifiers. If you wish to continue with the acquisition without the identifiers, click Next..
        /// </summary>
        public static string MSG_TEST_CONFIG_APPLY_IDENTIFIERS {
            get {
                return ResourceManager.GetString("MSG_TEST_CONFIG_APPLY_IDENTIFIERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The configuration &apos;{0}&apos; contains at least one splitter for which no suitable unblanced splitter has been chosen. Go to Tools -&gt; Settings -&gt; Acquisition configuration settings, and set the correct unblanced splitter..
        /// </summary>
        public static string MSG_TEST_CONFIG_CONTAINS_AT_LEAST_ONE_SPLITTER {
            get {
                return ResourceManager.GetString("MSG_TEST_CONFIG_CONTAINS_AT_LEAST_ONE_SPLITTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à If you wish to continue with the acquisition without the identifiers, click No.
        ///If you wish to modify the identifiers, click Yes..
        /// </summary>
        public static string MSG_TEST_CONFIG_CONTAINS_IDENTIFIERS {
            get {
                return ResourceManager.GetString("MSG_TEST_CONFIG_CONTAINS_IDENTIFIERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à One or more test configurations that are to be applied have corrupted information and will use the default values instead. Please verify the measurement parameters..
        /// </summary>
        public static string MSG_TEST_CONFIG_FILE_NOT_APPLIED_CORRUPTED {
            get {
                return ResourceManager.GetString("MSG_TEST_CONFIG_FILE_NOT_APPLIED_CORRUPTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à One or more test configructions contains information that could not be imported..
        /// </summary>
        public static string MSG_TEST_CONFIG_FILES_CORRUPTED {
            get {
                return ResourceManager.GetString("MSG_TEST_CONFIG_FILES_CORRUPTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Important information about the non imported configurations..
        /// </summary>
        public static string MSG_TEST_CONFIG_IMPORTANT_SUBTITLE {
            get {
                return ResourceManager.GetString("MSG_TEST_CONFIG_IMPORTANT_SUBTITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No further action required..
        /// </summary>
        public static string MSG_TEST_CONFIG_LIST_NOT_FOUND {
            get {
                return ResourceManager.GetString("MSG_TEST_CONFIG_LIST_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unable to open &apos;{0}&apos;, file is empty..
        /// </summary>
        public static string MSG_TEST_CONFIG_NOT_APPLIED_EMPTY {
            get {
                return ResourceManager.GetString("MSG_TEST_CONFIG_NOT_APPLIED_EMPTY", resourceCulture);
            }
        }


        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unable to open &apos;{0}&apos;, file is empty..
        /// </summary>
        public static string MSG_TEST_CONFIG_NOT_APPLIED_IDENTIFIER_EMPTY {
            get {
                return ResourceManager.GetString("MSG_TEST_CONFIG_NOT_APPLIED_IDENTIFIER_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The following configuration(s) is not compatible with the module and will not be imported:
        ///&apos;{0}&apos;.
        /// </summary>
        public static string MSG_TEST_CONFIG_NOT_COMPATIBLE_NS_NOT_IMPORTED {
            get {
                return ResourceManager.GetString("MSG_TEST_CONFIG_NOT_COMPATIBLE_NS_NOT_IMPORTED", resourceCulture);
            }
        }


        /// <summary>
        ///   Recherche une chaîne localisée semblable à The following configuration(s) has a loop wavelength combination that is not supported by the FTB-720/730 and was automatically removed:
        ///&apos;{0}&apos;.
        /// </summary>
        public static string MSG_TEST_CONFIG_NOT_COMPATIBLE_TEST_PARAMETERS {
            get {
                return ResourceManager.GetString("MSG_TEST_CONFIG_NOT_COMPATIBLE_TEST_PARAMETERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The following configuration(s) will not be imported:
        ///&apos;{0}&apos;.
        /// </summary>
        public static string MSG_TEST_CONFIG_NOT_IMPORTED {
            get {
                return ResourceManager.GetString("MSG_TEST_CONFIG_NOT_IMPORTED", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à This action will delete &apos;{0}&apos;.
        ///Are you sure you wish to delete this item?.
        /// </summary>
        public static string MSG_TEST_CONFIG_REMOVAL_CONFIRMATION {
            get {
                return ResourceManager.GetString("MSG_TEST_CONFIG_REMOVAL_CONFIRMATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à If the acquired configuration file contains a certified reference file with a name that already exists on the module, it will be saved under a differrent name, and will replace the current reference file instead. In addition any acquisition associated with the previous reference file will be updated accordingly..
        /// </summary>
        public static string MSG_TEST_CONFIG_SAME_NAME_CERTIFIED_RENAMED {
            get {
                return ResourceManager.GetString("MSG_TEST_CONFIG_SAME_NAME_CERTIFIED_RENAMED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SOR custom pulse has been reset..
        /// </summary>
        public static string MSG_TEST_CONFIG_SOR_CUSTOM_PULSE_HAS_BEEN_RESET {
            get {
                return ResourceManager.GetString("MSG_TEST_CONFIG_SOR_CUSTOM_PULSE_HAS_BEEN_RESET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The following configuration(s) contained a splitter that were not compatible with the module and will not be imported:
        ///&apos;{0}&apos;.
        /// </summary>
        public static string MSG_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE_NOT_IMPORTED {
            get {
                return ResourceManager.GetString("MSG_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE_NOT_IMPORTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The following configuration contains splitter with a split of 70:30 or above that is not supported in Optical Mode and split is automatically changed to LocalMaximun from LocalLowest:
        ///&apos;{0}&apos;.
        /// </summary>
        public static string MSG_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE_OPTIMODE {
            get {
                return ResourceManager.GetString("MSG_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE_OPTIMODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à One or more configurations that has been imported contains a detection point that has been set to &quot;Local Maximum&quot;. The following configuration(s) as been reset to &quot;Local Minimum&quot; &apos;{0}&apos;..
        /// </summary>
        public static string MSG_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE_REMOVE {
            get {
                return ResourceManager.GetString("MSG_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE_REMOVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Important information about the test configurations..
        /// </summary>
        public static string MSG_TEST_CONFIG_WARNING_SUBTITLE {
            get {
                return ResourceManager.GetString("MSG_TEST_CONFIG_WARNING_SUBTITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Test Configuration &apos;{0}&apos; not found..
        /// </summary>
        public static string MSG_TEST_CONFIGURATION_CANNOT_APPLIED_NOT_FOUND {
            get {
                return ResourceManager.GetString("MSG_TEST_CONFIGURATION_CANNOT_APPLIED_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à One or more fiber type was not compatible with the specified standards and could not be selected..
        /// </summary>
        public static string MSG_TEST_CONFIGURATION_FIBER_TYPE_UNMATCH_STANDARDS {
            get {
                return ResourceManager.GetString("MSG_TEST_CONFIGURATION_FIBER_TYPE_UNMATCH_STANDARDS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Information about the applied configurations..
        /// </summary>
        public static string MSG_TEST_CONFIGURATION_LIST_SUBTITLE {
            get {
                return ResourceManager.GetString("MSG_TEST_CONFIGURATION_LIST_SUBTITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Only one selected element is compatible with multiple threshold values..
        /// </summary>
        public static string MSG_TEST_CONFIGURATION_MULTIPLE_ELEMENT_THRESHOLD_VALUES {
            get {
                return ResourceManager.GetString("MSG_TEST_CONFIGURATION_MULTIPLE_ELEMENT_THRESHOLD_VALUES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à One or more imported test configurations were using multiple threshold values (one by span), which is not supported by this version of InfoVista or the module. The following configuration(s) li been reset to use multiple wavelengths:
        ///&apos;{0}&apos;.
        /// </summary>
        public static string MSG_TEST_CONFIGURATION_MULTIPLE_THRESHOLD_VALUES {
            get {
                return ResourceManager.GetString("MSG_TEST_CONFIGURATION_MULTIPLE_THRESHOLD_VALUES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Test configuration not applied..
        /// </summary>
        public static string MSG_TEST_CONFIGURATION_NOT_APPLIED {
            get {
                return ResourceManager.GetString("MSG_TEST_CONFIGURATION_NOT_APPLIED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The test configuration {0} could not be found because its path has been modified. The default test configuration is used instead.
        ///
        ///Available configuration(s):
        ///{1}.
        /// </summary>
        public static string MSG_TEST_CONFIGURATION_NOT_FOUND_SUBTITLE {
            get {
                return ResourceManager.GetString("MSG_TEST_CONFIGURATION_NOT_FOUND_SUBTITLE", resourceCulture);
            }
        }


        /// <summary>
        ///   Recherche une chaîne localisée semblable à Specific configuration information..
        /// </summary>
        public static string MSG_TEST_CONFIGURATION_SUBTITLE {
            get {
                return ResourceManager.GetString("MSG_TEST_CONFIGURATION_SUBTITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Measurement canceled: {0} and {1} are disconnected..
        /// </summary>
        public static string MSG_TEST_FIBERS_DISCONNECTED {
            get {
                return ResourceManager.GetString("MSG_TEST_FIBERS_DISCONNECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Maximum value must be greater or equal to minimum value..
        /// </summary>
        public static string MSG_THRESHOLD_MAXIMUM_VALUE_LESS_MINIMUM_VALUE {
            get {
                return ResourceManager.GetString("MSG_THRESHOLD_MAXIMUM_VALUE_LESS_MINIMUM_VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Wait. Tuning laser in progress..
        /// </summary>
        public static string MSG_TUNING_LASER_IN_PROGRESS {
            get {
                return ResourceManager.GetString("MSG_TUNING_LASER_IN_PROGRESS", resourceCulture);
            }
        }


        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unable to connect testflow channel, cancel result discrimination test..
        /// </summary>
        public static string MSG_UNABLE_CONNECT_TESTFLOW {
            get {
                return ResourceManager.GetString("MSG_UNABLE_CONNECT_TESTFLOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Export bidirectional measurement subtitle.
        /// </summary>
        public static string MSG_UNABLE_GENERATE_BIDIR_SUBTITLE {
            get {
                return ResourceManager.GetString("MSG_UNABLE_GENERATE_BIDIR_SUBTITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Information about the selected configurations..
        /// </summary>
        public static string MSG_UNABLE_IMPORT_CONFIGURATION_FILE_SUBTITLE {
            get {
                return ResourceManager.GetString("MSG_UNABLE_IMPORT_CONFIGURATION_FILE_SUBTITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unable to load user preferences. Default preferences will be used instead.
        ///
        ///Error: {0}.
        /// </summary>
        public static string MSG_UNABLE_LOAD_PREFERENCES {
            get {
                return ResourceManager.GetString("MSG_UNABLE_LOAD_PREFERENCES", resourceCulture);
            }
        }


        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unable to load the test configuration information. Default test configuration will be used instead..
        /// </summary>
        public static string MSG_UNABLE_LOAD_TEST_CONFIGURATION {
            get {
                return ResourceManager.GetString("MSG_UNABLE_LOAD_TEST_CONFIGURATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unable to load test parameters..
        /// </summary>
        public static string MSG_UNABLE_LOAD_TEST_PARAMETERS {
            get {
                return ResourceManager.GetString("MSG_UNABLE_LOAD_TEST_PARAMETERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unable to open &apos;{0}&apos;. You do not have the permission to access this file..
        /// </summary>
        public static string MSG_UNABLE_OPEN_FILE_DENIED_ACCESS {
            get {
                return ResourceManager.GetString("MSG_UNABLE_OPEN_FILE_DENIED_ACCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unable to save &apos;{0}&apos;. You do not have the permission to write to this file..
        /// </summary>
        public static string MSG_UNABLE_SAVE_REPORT_DENIED_ACCESS {
            get {
                return ResourceManager.GetString("MSG_UNABLE_SAVE_REPORT_DENIED_ACCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cannot add span. Unable to set span start or stop to specified position..
        /// </summary>
        public static string MSG_UNABLE_SET_SPAN_START_END_SPECIFIED_POSITION {
            get {
                return ResourceManager.GetString("MSG_UNABLE_SET_SPAN_START_END_SPECIFIED_POSITION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unable to automatically set spans..
        /// </summary>
        public static string MSG_UNABLE_SET_SPANS {
            get {
                return ResourceManager.GetString("MSG_UNABLE_SET_SPANS", resourceCulture);
            }
        }


        /// <summary>
        ///   Recherche une chaîne localisée semblable à Information about the selected configuration..
        /// </summary>
        public static string MSG_UNABLE_START_ACQUISITION_CONFIGURATION_FILE_SUBTITLE {
            get {
                return ResourceManager.GetString("MSG_UNABLE_START_ACQUISITION_CONFIGURATION_FILE_SUBTITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unknown splitters when calculating a span composition is not allowed with Last Mile PON acquisition mode..
        /// </summary>
        public static string MSG_UNKNOWN_SPLITTERS_NOT_ALLOWED_PON_LAST_MILE {
            get {
                return ResourceManager.GetString("MSG_UNKNOWN_SPLITTERS_NOT_ALLOWED_PON_LAST_MILE", resourceCulture);
            }
        }


        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unknown splitters when calculating a span composition are not allowed..
        /// </summary>
        public static string MSG_UNKNOWN_SPLITTERS_NOT_ALLOWED_SUBTITLE {
            get {
                return ResourceManager.GetString("MSG_UNKNOWN_SPLITTERS_NOT_ALLOWED_SUBTITLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Use measurements valid.
        /// </summary>
        public static string MSG_USE_MEASUREMENTS_VALID {
            get {
                return ResourceManager.GetString("MSG_USE_MEASUREMENTS_VALID", resourceCulture);
            }
        }


        /// <summary>
        ///   Recherche une chaîne localisée semblable à Value already exists..
        /// </summary>
        public static string MSG_VALUE_ALREADY_EXISTS {
            get {
                return ResourceManager.GetString("MSG_VALUE_ALREADY_EXISTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &apos;{0}&apos; is outside of valid range ({1} to {2}).
        /// </summary>
        public static string MSG_VALUE_OUT_OF_RANGE_NO_UNIT {
            get {
                return ResourceManager.GetString("MSG_VALUE_OUT_OF_RANGE_NO_UNIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &apos;{0}&apos; is outside of valid range ({1} {6} to {2} {6}).
        /// </summary>
        public static string MSG_VALUE_OUT_OF_RANGE_WITH_UNIT {
            get {
                return ResourceManager.GetString("MSG_VALUE_OUT_OF_RANGE_WITH_UNIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Important information..
        /// </summary>
        public static string MSG_WARNING_SUBTITLE {
            get {
                return ResourceManager.GetString("MSG_WARNING_SUBTITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The selected wavelengths are not compatible..
        /// </summary>
        public static string MSG_WAVELENGTHS_SELECTED_NOT_COMPATIBLE {
            get {
                return ResourceManager.GetString("MSG_WAVELENGTHS_SELECTED_NOT_COMPATIBLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The selected wavelengths are not compatible with the test configuration.
        ///
        ///The selected test configuration {0} will be removed and the test configuration will be using the selected wavelengths..
        /// </summary>
        public static string MSG_WAVELENGTHS_SELECTED_TEST_CONFIG_NOT_COMPATIBLE {
            get {
                return ResourceManager.GetString("MSG_WAVELENGTHS_SELECTED_TEST_CONFIG_NOT_COMPATIBLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cannot activate WDM couplers detection when optical mode is enabled..
        /// </summary>
        public static string MSG_WDM_COUPLERS_DETECTION_DEACTIVATED {
            get {
                return ResourceManager.GetString("MSG_WDM_COUPLERS_DETECTION_DEACTIVATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Multi fiber - 12 paths ports.
        /// </summary>
        public static string MULTI_FIBER_12_PORTS {
            get {
                return ResourceManager.GetString("MULTI_FIBER_12_PORTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Multi fiber - 8 paths ports.
        /// </summary>
        public static string MULTI_FIBER_8_PORTS {
            get {
                return ResourceManager.GetString("MULTI_FIBER_8_PORTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Multi fiber - Cable connected with custom paths ports.
        /// </summary>
        public static string MULTI_FIBER_CUSTOM_PORTS {
            get {
                return ResourceManager.GetString("MULTI_FIBER_CUSTOM_PORTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Independent measurements.
        /// </summary>
        public static string MULTI_FIBER_INDEPENDENT_MEASUREMENTS {
            get {
                return ResourceManager.GetString("MULTI_FIBER_INDEPENDENT_MEASUREMENTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Multi fiber - MPO cable.
        /// </summary>
        public static string MULTI_FIBER_MPOCABLE {
            get {
                return ResourceManager.GetString("MULTI_FIBER_MPOCABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Port selection.
        /// </summary>
        public static string MULTI_FIBER_PORTS_SELECTION {
            get {
                return ResourceManager.GetString("MULTI_FIBER_PORTS_SELECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Multi fiber processing.
        /// </summary>
        public static string MULTI_FIBER_PROCESSING {
            get {
                return ResourceManager.GetString("MULTI_FIBER_PROCESSING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Multifiber.
        /// </summary>
        public static string MULTIFIBER {
            get {
                return ResourceManager.GetString("MULTIFIBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Acquisition summary on multifiber cable..
        /// </summary>
        public static string MULTIFIBER_CABLE_ACQUISITION_REPORT_SUBTITLE {
            get {
                return ResourceManager.GetString("MULTIFIBER_CABLE_ACQUISITION_REPORT_SUBTITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Acquisition summary on multifiber cable..
        /// </summary>
        public static string MULTIFIBER_CABLE_ACQUISITION_SUMMARY_SUBTITLE {
            get {
                return ResourceManager.GetString("MULTIFIBER_CABLE_ACQUISITION_SUMMARY_SUBTITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à N/A.
        /// </summary>
        public static string N_A {
            get {
                return ResourceManager.GetString("N_A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Name.
        /// </summary>
        public static string NAME {
            get {
                return ResourceManager.GetString("NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Name:.
        /// </summary>
        public static string NAME_COLON {
            get {
                return ResourceManager.GetString("NAME_COLON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Native (*.TRC).
        /// </summary>
        public static string NATIVE_TRC {
            get {
                return ResourceManager.GetString("NATIVE_TRC", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à New element.
        /// </summary>
        public static string NEW_ELEMENT {
            get {
                return ResourceManager.GetString("NEW_ELEMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à New Node.
        /// </summary>
        public static string NEW_JOB_SUBTITLE {
            get {
                return ResourceManager.GetString("NEW_JOB_SUBTITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Next.
        /// </summary>
        public static string NEXT {
            get {
                return ResourceManager.GetString("NEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Next.
        /// </summary>
        public static string NEXT_ABB_7 {
            get {
                return ResourceManager.GetString("NEXT_ABB_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Next acquisition.
        /// </summary>
        public static string NEXT_ACQUISITION {
            get {
                return ResourceManager.GetString("NEXT_ACQUISITION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Next...
        /// </summary>
        public static string NEXT_ACQUISITION_TITLE {
            get {
                return ResourceManager.GetString("NEXT_ACQUISITION_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Next filename is: {0}.
        /// </summary>
        public static string NEXT_FILENAME {
            get {
                return ResourceManager.GetString("NEXT_FILENAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Next step.
        /// </summary>
        public static string NEXT_STEP {
            get {
                return ResourceManager.GetString("NEXT_STEP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No.
        /// </summary>
        public static string NO {
            get {
                return ResourceManager.GetString("NO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No custom element.
        /// </summary>
        public static string NO_CUSTOM_ELEMENT {
            get {
                return ResourceManager.GetString("NO_CUSTOM_ELEMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No macrobend detected.
        /// </summary>
        public static string NO_MACROBEND_DETECTED {
            get {
                return ResourceManager.GetString("NO_MACROBEND_DETECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No measurement available..
        /// </summary>
        public static string NO_MEASUREMENT_AVAILABLE {
            get {
                return ResourceManager.GetString("NO_MEASUREMENT_AVAILABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No result available..
        /// </summary>
        public static string NO_RESULT_AVAILABLE {
            get {
                return ResourceManager.GetString("NO_RESULT_AVAILABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Non reflective.
        /// </summary>
        public static string NON_REFLECTIVE {
            get {
                return ResourceManager.GetString("NON_REFLECTIVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à non-reflective.
        /// </summary>
        public static string NON_REFLECTIVE_EVENT {
            get {
                return ResourceManager.GetString("NON_REFLECTIVE_EVENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à non-reflective event..
        /// </summary>
        public static string NON_REFLECTIVE_SUBTITLE {
            get {
                return ResourceManager.GetString("NON_REFLECTIVE_SUBTITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à None.
        /// </summary>
        public static string NONE {
            get {
                return ResourceManager.GetString("NONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à None.
        /// </summary>
        public static string NONE_ABB_10 {
            get {
                return ResourceManager.GetString("NONE_ABB_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Not active.
        /// </summary>
        public static string NOT_ACTIVE {
            get {
                return ResourceManager.GetString("NOT_ACTIVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Not done.
        /// </summary>
        public static string NOT_DONE {
            get {
                return ResourceManager.GetString("NOT_DONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à #.
        /// </summary>
        public static string NUMBER_ABB_3 {
            get {
                return ResourceManager.GetString("NUMBER_ABB_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Number of Splitters.
        /// </summary>
        public static string NUMBER_OF_SPLITTERS {
            get {
                return ResourceManager.GetString("NUMBER_OF_SPLITTERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à OK.
        /// </summary>
        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Optical loopback mode.
        /// </summary>
        public static string OLM_BIDIRECTIONAL {
            get {
                return ResourceManager.GetString("OLM_BIDIRECTIONAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à One direction.
        /// </summary>
        public static string ONE_DIRECTION {
            get {
                return ResourceManager.GetString("ONE_DIRECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à One splitter required to only calculate span composition..
        /// </summary>
        public static string ONE_SPLITTER_REQUIRED_SUBTITLE {
            get {
                return ResourceManager.GetString("ONE_SPLITTER_REQUIRED_SUBTITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Only if Pass.
        /// </summary>
        public static string ONLY_IF_PASS {
            get {
                return ResourceManager.GetString("ONLY_IF_PASS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Open...
        /// </summary>
        public static string OPEN_ABB_13 {
            get {
                return ResourceManager.GetString("OPEN_ABB_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Open.
        /// </summary>
        public static string OPEN_ABB_6 {
            get {
                return ResourceManager.GetString("OPEN_ABB_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Open...
        /// </summary>
        public static string OPEN_THREE_DOTS {
            get {
                return ResourceManager.GetString("OPEN_THREE_DOTS", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Open....
        /// </summary>
        public static string OPEN_THREE_DOTS_ABB_13 {
            get {
                return ResourceManager.GetString("OPEN_THREE_DOTS_ABB_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Operator.
        /// </summary>
        public static string OPERATOR {
            get {
                return ResourceManager.GetString("OPERATOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Operator A.
        /// </summary>
        public static string OPERATOR_A {
            get {
                return ResourceManager.GetString("OPERATOR_A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Operator B.
        /// </summary>
        public static string OPERATOR_B {
            get {
                return ResourceManager.GetString("OPERATOR_B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Operator:.
        /// </summary>
        public static string OPERATOR_COLON {
            get {
                return ResourceManager.GetString("OPERATOR_COLON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Optical diagnosis.
        /// </summary>
        public static string OPTICAL_DIAGNOSIS {
            get {
                return ResourceManager.GetString("OPTICAL_DIAGNOSIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Optical-Output diagnosis.
        /// </summary>
        public static string OPTICAL_OUTPUT_DIAGNOSIS {
            get {
                return ResourceManager.GetString("OPTICAL_OUTPUT_DIAGNOSIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Optical-Output Diagnosis - {0}.
        /// </summary>
        public static string OPTICAL_OUTPUT_DIAGNOSIS_DATE {
            get {
                return ResourceManager.GetString("OPTICAL_OUTPUT_DIAGNOSIS_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Selected interface does not support Optical-Output Diagnostic..
        /// </summary>
        public static string OPTICAL_OUTPUT_DIAGNOSIS_NO_RESULT {
            get {
                return ResourceManager.GetString("OPTICAL_OUTPUT_DIAGNOSIS_NO_RESULT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Optical-Output Diagnosis - ...
        /// </summary>
        public static string OPTICAL_OUTPUT_DIAGNOSIS_THREE_DOTS {
            get {
                return ResourceManager.GetString("OPTICAL_OUTPUT_DIAGNOSIS_THREE_DOTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Optical switch.
        /// </summary>
        public static string OPTICAL_SWITCH {
            get {
                return ResourceManager.GetString("OPTICAL_SWITCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Optical diagnosis.
        /// </summary>
        public static string OPTICALDIAGNOSIS_CORD_TITLE {
            get {
                return ResourceManager.GetString("OPTICALDIAGNOSIS_CORD_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Acquisition in progress, please wait.
        /// </summary>
        public static string OPTICALDIAGNOSIS_TESTINPROGRESS {
            get {
                return ResourceManager.GetString("OPTICALDIAGNOSIS_TESTINPROGRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Please connect the cord and insert the reference connector to the cord output..
        /// </summary>
        public static string OPTICALDIAGNOSIS_TESTWARNING {
            get {
                return ResourceManager.GetString("OPTICALDIAGNOSIS_TESTWARNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Select a fiber type:.
        /// </summary>
        public static string OPTICALDIAGNOSISCONNECTOR_SELECTCONNECTOR {
            get {
                return ResourceManager.GetString("OPTICALDIAGNOSISCONNECTOR_SELECTCONNECTOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Test Results.
        /// </summary>
        public static string OPTICALDIAGNOSISRESULTS_TESTRESULTS {
            get {
                return ResourceManager.GetString("OPTICALDIAGNOSISRESULTS_TESTRESULTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Summary.
        /// </summary>
        public static string OPTICALOUTPUTDIAGNOSIS_SUMMARY {
            get {
                return ResourceManager.GetString("OPTICALOUTPUTDIAGNOSIS_SUMMARY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Optical-Output diagnosis.
        /// </summary>
        public static string OPTICALOUTPUTDIAGNOSIS_TITLE {
            get {
                return ResourceManager.GetString("OPTICALOUTPUTDIAGNOSIS_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Options.
        /// </summary>
        public static string OPTIONS {
            get {
                return ResourceManager.GetString("OPTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bidirectional measurement.
        /// </summary>
        public static string OTDR_BIDIRECTIONAL_SUBTITLE {
            get {
                return ResourceManager.GetString("OTDR_BIDIRECTIONAL_SUBTITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à OTDR graph.
        /// </summary>
        public static string OTDR_GRAPH {
            get {
                return ResourceManager.GetString("OTDR_GRAPH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à OTDR Graph - Single acquisition..
        /// </summary>
        public static string OTDR_GRAPH_SUBTITLE {
            get {
                return ResourceManager.GetString("OTDR_GRAPH_SUBTITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à OTDR Real Time.
        /// </summary>
        public static string OTDR_REAL_TIME {
            get {
                return ResourceManager.GetString("OTDR_REAL_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Others.
        /// </summary>
        public static string OTHERS {
            get {
                return ResourceManager.GetString("OTHERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Out of range.
        /// </summary>
        public static string OUT_OF_RANGE {
            get {
                return ResourceManager.GetString("OUT_OF_RANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à out of range.
        /// </summary>
        public static string OUT_OF_RANGE_ABB_24 {
            get {
                return ResourceManager.GetString("OUT_OF_RANGE_ABB_24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Outside thresholds.
        /// </summary>
        public static string OUTSIDE_THRESHOLDS {
            get {
                return ResourceManager.GetString("OUTSIDE_THRESHOLDS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Overwrite.
        /// </summary>
        public static string OVERWRITE {
            get {
                return ResourceManager.GetString("OVERWRITE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Overwriting existing files..
        /// </summary>
        public static string OVERWRITE_ALL_SUBTITLE {
            get {
                return ResourceManager.GetString("OVERWRITE_ALL_SUBTITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pass.
        /// </summary>
        public static string PASS {
            get {
                return ResourceManager.GetString("PASS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pass.
        /// </summary>
        public static string PASS_ABB_7 {
            get {
                return ResourceManager.GetString("PASS_ABB_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pass/Fail status.
        /// </summary>
        public static string PASS_FAIL_STATUS {
            get {
                return ResourceManager.GetString("PASS_FAIL_STATUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pass/Fail thresholds.
        /// </summary>
        public static string PASS_FAIL_THRESHOLDS {
            get {
                return ResourceManager.GetString("PASS_FAIL_THRESHOLDS", resourceCulture);
            }
        }
    }
}
