namespace Ralsanex.Otdr.Globalization.Properties {
    
    
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Worst Connector Loss (IOLM to Launch Cable):.
        /// </summary>
        public static string WORST_CONNECTOR_LOSS_IOLM_TO_LAUNCH {
            get {
                return ResourceManager.GetString("WORST_CONNECTOR_LOSS_IOLM_TO_LAUNCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Worst Connector Loss (Launch to Receive Cable):  .
        /// </summary>
        public static string WORST_CONNECTOR_LOSS_LAUNCH_TO_RECEIVE {
            get {
                return ResourceManager.GetString("WORST_CONNECTOR_LOSS_LAUNCH_TO_RECEIVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Worst Connector Reflectance:  .
        /// </summary>
        public static string WORST_CONNECTOR_REFLECTANCE {
            get {
                return ResourceManager.GetString("WORST_CONNECTOR_REFLECTANCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Worst.
        /// </summary>
        public static string WORST_VALUE {
            get {
                return ResourceManager.GetString("WORST_VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        public static string YES {
            get {
                return ResourceManager.GetString("YES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Echo.
        /// </summary>
        public static string ECHO {
            get {
                return ResourceManager.GetString("ECHO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End of analysis.
        /// </summary>
        public static string END_OF_ANALYSIS {
            get {
                return ResourceManager.GetString("END_OF_ANALYSIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End of fiber.
        /// </summary>
        public static string END_OF_FIBER {
            get {
                return ResourceManager.GetString("END_OF_FIBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Events.
        /// </summary>
        public static string EVENTS {
            get {
                return ResourceManager.GetString("EVENTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fault.
        /// </summary>
        public static string FAULT {
            get {
                return ResourceManager.GetString("FAULT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fiber sections.
        /// </summary>
        public static string FIBER_SECTIONS_SUBTITLE {
            get {
                return ResourceManager.GetString("FIBER_SECTIONS_SUBTITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fiber section.
        /// </summary>
        public static string FIBER_SECTION_SUBTITLE {
            get {
                return ResourceManager.GetString("FIBER_SECTION_SUBTITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to First connector.
        /// </summary>
        public static string FIRST_CONNECTOR {
            get {
                return ResourceManager.GetString("FIRST_CONNECTOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum Reflectance.
        /// </summary>
        public static string EDITED_UNBALANCED_SPLITTERS_CSV_HEADER_MAXIMUM_REFLECTANCE {
            get {
                return ResourceManager.GetString("EDITED_UNBALANCED_SPLITTERS_CSV_HEADER_MAXIMUM_REFLECTANCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nb Tap Ports.
        /// </summary>
        public static string EDITED_UNBALANCED_SPLITTERS_CSV_HEADER_NB_TAP_PORTS {
            get {
                return ResourceManager.GetString("EDITED_UNBALANCED_SPLITTERS_CSV_HEADER_NB_TAP_PORTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tap Maximum Loss.
        /// </summary>
        public static string EDITED_UNBALANCED_SPLITTERS_CSV_HEADER_TAP_MAXIMUM_LOSS {
            get {
                return ResourceManager.GetString("EDITED_UNBALANCED_SPLITTERS_CSV_HEADER_TAP_MAXIMUM_LOSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tap Typical Loss.
        /// </summary>
        public static string EDITED_UNBALANCED_SPLITTERS_CSV_HEADER_TAP_TYPICAL_LOSS {
            get {
                return ResourceManager.GetString("EDITED_UNBALANCED_SPLITTERS_CSV_HEADER_TAP_TYPICAL_LOSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thru Maximum Loss.
        /// </summary>
        public static string EDITED_UNBALANCED_SPLITTERS_CSV_HEADER_THRU_MAXIMUM_LOSS {
            get {
                return ResourceManager.GetString("EDITED_UNBALANCED_SPLITTERS_CSV_HEADER_THRU_MAXIMUM_LOSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thru Typical Loss.
        /// </summary>
        public static string EDITED_UNBALANCED_SPLITTERS_CSV_HEADER_THRU_TYPICAL_LOSS {
            get {
                return ResourceManager.GetString("EDITED_UNBALANCED_SPLITTERS_CSV_HEADER_THRU_TYPICAL_LOSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unbalanced Splitter Name.
        /// </summary>
        public static string EDITED_UNBALANCED_SPLITTERS_CSV_HEADER_UNBALANCED_SPLITTER_NAME {
            get {
                return ResourceManager.GetString("EDITED_UNBALANCED_SPLITTERS_CSV_HEADER_UNBALANCED_SPLITTER_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Csv import number of port..
        /// </summary>
        public static string MSG_CSV_IMPORT_NUMBER_OF_PORT {
            get {
                return ResourceManager.GetString("MSG_CSV_IMPORT_NUMBER_OF_PORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Csv import reflectance coherence..
        /// </summary>
        public static string MSG_CSV_IMPORT_REFLECTANCE_COHERENCE {
            get {
                return ResourceManager.GetString("MSG_CSV_IMPORT_REFLECTANCE_COHERENCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Csv import reflectance maximum..
        /// </summary>
        public static string MSG_CSV_IMPORT_REFLECTANCE_MAXIMUM {
            get {
                return ResourceManager.GetString("MSG_CSV_IMPORT_REFLECTANCE_MAXIMUM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Csv import reflectance minimum..
        /// </summary>
        public static string MSG_CSV_IMPORT_REFLECTANCE_MINIMUM {
            get {
                return ResourceManager.GetString("MSG_CSV_IMPORT_REFLECTANCE_MINIMUM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Csv import tap loss coherence..
        /// </summary>
        public static string MSG_CSV_IMPORT_TAP_LOSS_COHERENCE {
            get {
                return ResourceManager.GetString("MSG_CSV_IMPORT_TAP_LOSS_COHERENCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Csv import tap loss minimum: 0, 1.
        /// </summary>
        public static string MSG_CSV_IMPORT_TAP_LOSS_MINIMUM {
            get {
                return ResourceManager.GetString("MSG_CSV_IMPORT_TAP_LOSS_MINIMUM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Csv import tap maximum loss maximum: 0.
        /// </summary>
        public static string MSG_CSV_IMPORT_TAP_MAXIMUM_LOSS_MAXIMUM {
            get {
                return ResourceManager.GetString("MSG_CSV_IMPORT_TAP_MAXIMUM_LOSS_MAXIMUM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Csv import tap thru typical loss coherence..
        /// </summary>
        public static string MSG_CSV_IMPORT_TAP_THRU__TYPICAL_LOSS_COHERENCE {
            get {
                return ResourceManager.GetString("MSG_CSV_IMPORT_TAP_THRU__TYPICAL_LOSS_COHERENCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Csv import tap typical loss maximum: 0.
        /// </summary>
        public static string MSG_CSV_IMPORT_TAP_TYPICAL_LOSS_MAXIMUM {
            get {
                return ResourceManager.GetString("MSG_CSV_IMPORT_TAP_TYPICAL_LOSS_MAXIMUM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Csv import thru loss coherence..
        /// </summary>
        public static string MSG_CSV_IMPORT_THRU_LOSS_COHERENCE {
            get {
                return ResourceManager.GetString("MSG_CSV_IMPORT_THRU_LOSS_COHERENCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Csv import thru loss minimum..
        /// </summary>
        public static string MSG_CSV_IMPORT_THRU_LOSS_MINIMUM {
            get {
                return ResourceManager.GetString("MSG_CSV_IMPORT_THRU_LOSS_MINIMUM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Csv import thru maximum loss maximum: 0.
        /// </summary>
        public static string MSG_CSV_IMPORT_THRU_MAXIMUM_LOSS_MAXIMUM {
            get {
                return ResourceManager.GetString("MSG_CSV_IMPORT_THRU_MAXIMUM_LOSS_MAXIMUM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Csv import thru typical loss maximum: 0.
        /// </summary>
        public static string MSG_CSV_IMPORT_THRU_TYPICAL_LOSS_MAXIMUM {
            get {
                return ResourceManager.GetString("MSG_CSV_IMPORT_THRU_TYPICAL_LOSS_MAXIMUM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Filename extension too long..
        /// </summary>
        public static string MSG_FILENAME_EXTENSION_TOO_LONG {
            get {
                return ResourceManager.GetString("MSG_FILENAME_EXTENSION_TOO_LONG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File cannot be saved abb short..
        /// </summary>
        public static string MSG_FILE_CANNOT_BE_SAVED_ABB_SHORT {
            get {
                return ResourceManager.GetString("MSG_FILE_CANNOT_BE_SAVED_ABB_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File not exists: 0.
        /// </summary>
        public static string MSG_FILE_NOT_EXISTS {
            get {
                return ResourceManager.GetString("MSG_FILE_NOT_EXISTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File not recognized: 0.
        /// </summary>
        public static string MSG_FILE_NOT_RECOGNIZED {
            get {
                return ResourceManager.GetString("MSG_FILE_NOT_RECOGNIZED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folder access denied: 0, 1.
        /// </summary>
        public static string MSG_FOLDER_ACCESS_DENIED {
            get {
                return ResourceManager.GetString("MSG_FOLDER_ACCESS_DENIED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import optimode test config not compatible: 0.
        /// </summary>
        public static string MSG_IMPORT_OPTIMODE_TEST_CONFIG_NOT_COMPATIBLE {
            get {
                return ResourceManager.GetString("MSG_IMPORT_OPTIMODE_TEST_CONFIG_NOT_COMPATIBLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import sor custom pulse wavelength not compatible..
        /// </summary>
        public static string MSG_IMPORT_SOR_CUSTOM_PULSE_WAVELENGTH_NOT_COMPATIBLE {
            get {
                return ResourceManager.GetString("MSG_IMPORT_SOR_CUSTOM_PULSE_WAVELENGTH_NOT_COMPATIBLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import test configuration 64 128 splitters contact dorlerex..
        /// </summary>
        public static string MSG_IMPORT_TEST_CONFIGURATION_64_128_SPLITTERS_CONTACT_DORLEREX {
            get {
                return ResourceManager.GetString("MSG_IMPORT_TEST_CONFIGURATION_64_128_SPLITTERS_CONTACT_DORLEREX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import test configuration bad fiber types..
        /// </summary>
        public static string MSG_IMPORT_TEST_CONFIGURATION_BAD_FIBER_TYPES {
            get {
                return ResourceManager.GetString("MSG_IMPORT_TEST_CONFIGURATION_BAD_FIBER_TYPES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import test configuration bad standards..
        /// </summary>
        public static string MSG_IMPORT_TEST_CONFIGURATION_BAD_STANDARDS {
            get {
                return ResourceManager.GetString("MSG_IMPORT_TEST_CONFIGURATION_BAD_STANDARDS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import test configuration missing option contact dorlerex: 0, 1.
        /// </summary>
        public static string MSG_IMPORT_TEST_CONFIGURATION_MISSING_OPTION_CONTACT_DORLEREX {
            get {
                return ResourceManager.GetString("MSG_IMPORT_TEST_CONFIGURATION_MISSING_OPTION_CONTACT_DORLEREX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import test configuration need icert option..
        /// </summary>
        public static string MSG_IMPORT_TEST_CONFIGURATION_NEED_ICERT_OPTION {
            get {
                return ResourceManager.GetString("MSG_IMPORT_TEST_CONFIGURATION_NEED_ICERT_OPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import test configuration predefined port..
        /// </summary>
        public static string MSG_IMPORT_TEST_CONFIGURATION_PREDEFINED_PORT {
            get {
                return ResourceManager.GetString("MSG_IMPORT_TEST_CONFIGURATION_PREDEFINED_PORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import test configuration predefined port channel..
        /// </summary>
        public static string MSG_IMPORT_TEST_CONFIGURATION_PREDEFINED_PORT_CHANNEL {
            get {
                return ResourceManager.GetString("MSG_IMPORT_TEST_CONFIGURATION_PREDEFINED_PORT_CHANNEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import test configuration sor custom pulse not compatible..
        /// </summary>
        public static string MSG_IMPORT_TEST_CONFIGURATION_SOR_CUSTOM_PULSE_NOT_COMPATIBLE {
            get {
                return ResourceManager.GetString("MSG_IMPORT_TEST_CONFIGURATION_SOR_CUSTOM_PULSE_NOT_COMPATIBLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import test configuration two by n splitter iadv option contact dorlerex..
        /// </summary>
        public static string MSG_IMPORT_TEST_CONFIGURATION_TWO_BY_N_SPLITTER_IADV_OPTION_CONTACT_DORLEREX {
            get {
                return ResourceManager.GetString("MSG_IMPORT_TEST_CONFIGURATION_TWO_BY_N_SPLITTER_IADV_OPTION_CONTACT_DORLEREX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import test configuration unbalanced splitters..
        /// </summary>
        public static string MSG_IMPORT_TEST_CONFIGURATION_UNBALANCED_SPLITTERS {
            get {
                return ResourceManager.GetString("MSG_IMPORT_TEST_CONFIGURATION_UNBALANCED_SPLITTERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import test config splitter ratios not compatible..
        /// </summary>
        public static string MSG_IMPORT_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE {
            get {
                return ResourceManager.GetString("MSG_IMPORT_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid filename..
        /// </summary>
        public static string MSG_INVALID_FILENAME {
            get {
                return ResourceManager.GetString("MSG_INVALID_FILENAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load sor custom pulse wavelength not compatible..
        /// </summary>
        public static string MSG_LOAD_SOR_CUSTOM_PULSE_WAVELENGTH_NOT_COMPATIBLE {
            get {
                return ResourceManager.GetString("MSG_LOAD_SOR_CUSTOM_PULSE_WAVELENGTH_NOT_COMPATIBLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load test configuration 64 128 splitters..
        /// </summary>
        public static string MSG_LOAD_TEST_CONFIGURATION_64_128_SPLITTERS {
            get {
                return ResourceManager.GetString("MSG_LOAD_TEST_CONFIGURATION_64_128_SPLITTERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load test configuration bad fiber types..
        /// </summary>
        public static string MSG_LOAD_TEST_CONFIGURATION_BAD_FIBER_TYPES {
            get {
                return ResourceManager.GetString("MSG_LOAD_TEST_CONFIGURATION_BAD_FIBER_TYPES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load test configuration bad standards..
        /// </summary>
        public static string MSG_LOAD_TEST_CONFIGURATION_BAD_STANDARDS {
            get {
                return ResourceManager.GetString("MSG_LOAD_TEST_CONFIGURATION_BAD_STANDARDS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load test configuration missing option contact dorlerex: 0, 1.
        /// </summary>
        public static string MSG_LOAD_TEST_CONFIGURATION_MISSING_OPTION_CONTACT_DORLEREX {
            get {
                return ResourceManager.GetString("MSG_LOAD_TEST_CONFIGURATION_MISSING_OPTION_CONTACT_DORLEREX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load test configuration need icert option..
        /// </summary>
        public static string MSG_LOAD_TEST_CONFIGURATION_NEED_ICERT_OPTION {
            get {
                return ResourceManager.GetString("MSG_LOAD_TEST_CONFIGURATION_NEED_ICERT_OPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load test configuration optimode not compatible: 0.
        /// </summary>
        public static string MSG_LOAD_TEST_CONFIGURATION_OPTIMODE_NOT_COMPATIBLE {
            get {
                return ResourceManager.GetString("MSG_LOAD_TEST_CONFIGURATION_OPTIMODE_NOT_COMPATIBLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load test configuration predefined port..
        /// </summary>
        public static string MSG_LOAD_TEST_CONFIGURATION_PREDEFINED_PORT {
            get {
                return ResourceManager.GetString("MSG_LOAD_TEST_CONFIGURATION_PREDEFINED_PORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load test configuration predefined port channel..
        /// </summary>
        public static string MSG_LOAD_TEST_CONFIGURATION_PREDEFINED_PORT_CHANNEL {
            get {
                return ResourceManager.GetString("MSG_LOAD_TEST_CONFIGURATION_PREDEFINED_PORT_CHANNEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load test configuration sor custom pulse not compatible..
        /// </summary>
        public static string MSG_LOAD_TEST_CONFIGURATION_SOR_CUSTOM_PULSE_NOT_COMPATIBLE {
            get {
                return ResourceManager.GetString("MSG_LOAD_TEST_CONFIGURATION_SOR_CUSTOM_PULSE_NOT_COMPATIBLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load test configuration splitter ratios not compatible..
        /// </summary>
        public static string MSG_LOAD_TEST_CONFIGURATION_SPLITTER_RATIOS_NOT_COMPATIBLE {
            get {
                return ResourceManager.GetString("MSG_LOAD_TEST_CONFIGURATION_SPLITTER_RATIOS_NOT_COMPATIBLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load test configuration two by n splitter iadv option contact dorlerex..
        /// </summary>
        public static string MSG_LOAD_TEST_CONFIGURATION_TWO_BY_N_SPLITTER_IADV_OPTION_CONTACT_DORLEREX {
            get {
                return ResourceManager.GetString("MSG_LOAD_TEST_CONFIGURATION_TWO_BY_N_SPLITTER_IADV_OPTION_CONTACT_DORLEREX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load test configuration unbalanced splitters..
        /// </summary>
        public static string MSG_LOAD_TEST_CONFIGURATION_UNBALANCED_SPLITTERS {
            get {
                return ResourceManager.GetString("MSG_LOAD_TEST_CONFIGURATION_UNBALANCED_SPLITTERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Network location not reached..
        /// </summary>
        public static string MSG_NETWORK_LOCATION_NOT_REACHED {
            get {
                return ResourceManager.GetString("MSG_NETWORK_LOCATION_NOT_REACHED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not enough disk space..
        /// </summary>
        public static string MSG_NOT_ENOUGH_DISK_SPACE {
            get {
                return ResourceManager.GetString("MSG_NOT_ENOUGH_DISK_SPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not enough space..
        /// </summary>
        public static string MSG_NOT_ENOUGH_SPACE {
            get {
                return ResourceManager.GetString("MSG_NOT_ENOUGH_SPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Path could not be found..
        /// </summary>
        public static string MSG_PATH_COULD_NOT_BE_FOUND {
            get {
                return ResourceManager.GetString("MSG_PATH_COULD_NOT_BE_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Setup file already exists: 0.
        /// </summary>
        public static string MSG_SETUP_FILE_ALREADY_EXISTS {
            get {
                return ResourceManager.GetString("MSG_SETUP_FILE_ALREADY_EXISTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start module cannot use specified custom pulse..
        /// </summary>
        public static string MSG_START_MODULE_CANNOT_USE_SPECIFIED_CUSTOM_PULSE {
            get {
                return ResourceManager.GetString("MSG_START_MODULE_CANNOT_USE_SPECIFIED_CUSTOM_PULSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start mpo switch with no calibrated test fiber..
        /// </summary>
        public static string MSG_START_MPO_SWITCH_WITH_NO_CALIBRATED_TEST_FIBER {
            get {
                return ResourceManager.GetString("MSG_START_MPO_SWITCH_WITH_NO_CALIBRATED_TEST_FIBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start optimode not allowed with splitters ratio: 0.
        /// </summary>
        public static string MSG_START_OPTIMODE_NOT_ALLOWED_WITH_SPLITTERS_RATIO {
            get {
                return ResourceManager.GetString("MSG_START_OPTIMODE_NOT_ALLOWED_WITH_SPLITTERS_RATIO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start optimode test config not compatible: 0.
        /// </summary>
        public static string MSG_START_OPTIMODE_TEST_CONFIG_NOT_COMPATIBLE {
            get {
                return ResourceManager.GetString("MSG_START_OPTIMODE_TEST_CONFIG_NOT_COMPATIBLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start optimode test mm port selected not supported..
        /// </summary>
        public static string MSG_START_OPTIMODE_TEST_MM_PORT_SELECTED_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("MSG_START_OPTIMODE_TEST_MM_PORT_SELECTED_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start optimode test wavelength selected not supported: 0, 1.
        /// </summary>
        public static string MSG_START_OPTIMODE_TEST_WAVELENGTH_SELECTED_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("MSG_START_OPTIMODE_TEST_WAVELENGTH_SELECTED_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start remote option or port invalid..
        /// </summary>
        public static string MSG_START_REMOTE_OPTION_OR_PORT_INVALID {
            get {
                return ResourceManager.GetString("MSG_START_REMOTE_OPTION_OR_PORT_INVALID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start remote title..
        /// </summary>
        public static string MSG_START_REMOTE_TITLE {
            get {
                return ResourceManager.GetString("MSG_START_REMOTE_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start sor custom pulse wavelength not compatible..
        /// </summary>
        public static string MSG_START_SOR_CUSTOM_PULSE_WAVELENGTH_NOT_COMPATIBLE {
            get {
                return ResourceManager.GetString("MSG_START_SOR_CUSTOM_PULSE_WAVELENGTH_NOT_COMPATIBLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start test configuration 64 128 splitters contact dorlerex..
        /// </summary>
        public static string MSG_START_TEST_CONFIGURATION_64_128_SPLITTERS_CONTACT_DORLEREX {
            get {
                return ResourceManager.GetString("MSG_START_TEST_CONFIGURATION_64_128_SPLITTERS_CONTACT_DORLEREX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start test config splitter ratios not compatible..
        /// </summary>
        public static string MSG_START_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE {
            get {
                return ResourceManager.GetString("MSG_START_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start test config splitter ratios not compatible with selected port..
        /// </summary>
        public static string MSG_START_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE_WITH_SELECTED_PORT {
            get {
                return ResourceManager.GetString("MSG_START_TEST_CONFIG_SPLITTER_RATIOS_NOT_COMPATIBLE_WITH_SELECTED_PORT", resourceCulture);
            }
        }
        
        public static string MSG_FILES_CORRUPTED_WILL_BE_DELETED {
            get {
                return ResourceManager.GetString("MSG_FILES_CORRUPTED_WILL_BE_DELETED", resourceCulture);
            }
        }
        
        public static string MSG_GOLDEN_CABLE_VERIFICATION {
            get {
                return ResourceManager.GetString("MSG_GOLDEN_CABLE_VERIFICATION", resourceCulture);
            }
        }
        
        public static string MSG_GOLDEN_CABLE_VERIFICATION_NOTE {
            get {
                return ResourceManager.GetString("MSG_GOLDEN_CABLE_VERIFICATION_NOTE", resourceCulture);
            }
        }
        
        public static string MSG_GOLDEN_CABLE_VERIFICATION_SUBTITLE {
            get {
                return ResourceManager.GetString("MSG_GOLDEN_CABLE_VERIFICATION_SUBTITLE", resourceCulture);
            }
        }
        
        public static string MSG_IMPORTANT_JUMPER_LAUNCH_CABLE_CONNECTED {
            get {
                return ResourceManager.GetString("MSG_IMPORTANT_JUMPER_LAUNCH_CABLE_CONNECTED", resourceCulture);
            }
        }
        
        public static string MSG_INCOMPATIBLE_MULTIFIBER_SWITCH_SUBTITLE {
            get {
                return ResourceManager.GetString("MSG_INCOMPATIBLE_MULTIFIBER_SWITCH_SUBTITLE", resourceCulture);
            }
        }
        
        public static string MSG_INCREMENT_BACK_TO_START {
            get {
                return ResourceManager.GetString("MSG_INCREMENT_BACK_TO_START", resourceCulture);
            }
        }
        
        public static string MSG_INCREMENT_BACK_TO_START_SUBTITLE {
            get {
                return ResourceManager.GetString("MSG_INCREMENT_BACK_TO_START_SUBTITLE", resourceCulture);
            }
        }
        
        public static string MSG_MULTIFIBER_SWITCH_NOT_DETECTED_CALIBRATION {
            get {
                return ResourceManager.GetString("MSG_MULTIFIBER_SWITCH_NOT_DETECTED_CALIBRATION", resourceCulture);
            }
        }
        
        public static string MSG_MULTIFIBER_SWITCH_NOT_DETECTED_SUBTITLE {
            get {
                return ResourceManager.GetString("MSG_MULTIFIBER_SWITCH_NOT_DETECTED_SUBTITLE", resourceCulture);
            }
        }
        
        public static string MSG_MULTIFIBER_SWITCH_UISED_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("MSG_MULTIFIBER_SWITCH_UISED_NOT_SUPPORTED", resourceCulture);
            }
        }
    }
}
