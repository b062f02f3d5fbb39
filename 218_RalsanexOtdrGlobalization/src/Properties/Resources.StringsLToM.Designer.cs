namespace Ralsanex.Otdr.Globalization.Properties {
    public partial class Resources {
        
        public static string LAUNCHING_OTDR {
            get {
                return ResourceManager.GetString("LAUNCHING_OTDR", resourceCulture);
            }
        }
        
        public static string LENGTH {
            get {
                return ResourceManager.GetString("LENGTH", resourceCulture);
            }
        }
        
        public static string LENGTH_ABB_4 {
            get {
                return ResourceManager.GetString("LENGTH_ABB_4", resourceCulture);
            }
        }
        
        public static string LENGTH_ABB_5 {
            get {
                return ResourceManager.GetString("LENGTH_ABB_5", resourceCulture);
            }
        }
        
        public static string LENGTH_COLON {
            get {
                return ResourceManager.GetString("LENGTH_COLON", resourceCulture);
            }
        }
        
        public static string LENGTH_COLON_ABB_7 {
            get {
                return ResourceManager.GetString("LENGTH_COLON_ABB_7", resourceCulture);
            }
        }
        
        public static string LENGTH_RANGE_ABB {
            get {
                return ResourceManager.GetString("LENGTH_RANGE_ABB", resourceCulture);
            }
        }
        
        public static string LINK {
            get {
                return ResourceManager.GetString("LINK", resourceCulture);
            }
        }
        
        public static string LINK_ATTENUATION_WITH_UNIT {
            get {
                return ResourceManager.GetString("LINK_ATTENUATION_WITH_UNIT", resourceCulture);
            }
        }
        
        public static string LINK_DEFINITION_SUBTITLE {
            get {
                return ResourceManager.GetString("LINK_DEFINITION_SUBTITLE", resourceCulture);
            }
        }
        
        public static string LINK_LENGTH {
            get {
                return ResourceManager.GetString("LINK_LENGTH", resourceCulture);
            }
        }
        
        public static string LINK_LENGTH_COLON {
            get {
                return ResourceManager.GetString("LINK_LENGTH_COLON", resourceCulture);
            }
        }
        
        public static string LINK_LENGTH_SUBTITLE {
            get {
                return ResourceManager.GetString("LINK_LENGTH_SUBTITLE", resourceCulture);
            }
        }
        
        public static string LINK_LENGTH_SUBTITLE_ABB_12 {
            get {
                return ResourceManager.GetString("LINK_LENGTH_SUBTITLE_ABB_12", resourceCulture);
            }
        }
        
        public static string LINK_LOSS {
            get {
                return ResourceManager.GetString("LINK_LOSS", resourceCulture);
            }
        }
        
        public static string LINK_LOSS_COLON {
            get {
                return ResourceManager.GetString("LINK_LOSS_COLON", resourceCulture);
            }
        }
        
        public static string LINK_LOSS_SUBTITLE {
            get {
                return ResourceManager.GetString("LINK_LOSS_SUBTITLE", resourceCulture);
            }
        }
        
        public static string LINK_LOSS_SUBTITLE_ABB_15 {
            get {
                return ResourceManager.GetString("LINK_LOSS_SUBTITLE_ABB_15", resourceCulture);
            }
        }
        
        public static string LINK_ORL {
            get {
                return ResourceManager.GetString("LINK_ORL", resourceCulture);
            }
        }
        
        public static string LINK_ORL_COLON {
            get {
                return ResourceManager.GetString("LINK_ORL_COLON", resourceCulture);
            }
        }
        
        public static string LINK_P_F_THRESHOLDS_SUBTITLE {
            get {
                return ResourceManager.GetString("LINK_P_F_THRESHOLDS_SUBTITLE", resourceCulture);
            }
        }
        
        public static string LINK_PROPERTIES_SUBTITLE {
            get {
                return ResourceManager.GetString("LINK_PROPERTIES_SUBTITLE", resourceCulture);
            }
        }
        
        public static string LINK_VIEW_SUBTITLE {
            get {
                return ResourceManager.GetString("LINK_VIEW_SUBTITLE", resourceCulture);
            }
        }
        
        public static string LIST_SEPARATOR {
            get {
                return ResourceManager.GetString("LIST_SEPARATOR", resourceCulture);
            }
        }
        
        public static string LIVE_POWER_VALUE {
            get {
                return ResourceManager.GetString("LIVE_POWER_VALUE", resourceCulture);
            }
        }
        
        public static string LOCATION {
            get {
                return ResourceManager.GetString("LOCATION", resourceCulture);
            }
        }
        
        public static string LOCATION_A {
            get {
                return ResourceManager.GetString("LOCATION_A", resourceCulture);
            }
        }
        
        public static string LOCATION_B {
            get {
                return ResourceManager.GetString("LOCATION_B", resourceCulture);
            }
        }
        
        public static string LOCATION_COLON {
            get {
                return ResourceManager.GetString("LOCATION_COLON", resourceCulture);
            }
        }
        
        public static string LOCATIONS {
            get {
                return ResourceManager.GetString("LOCATIONS", resourceCulture);
            }
        }
        
        public static string LOOP {
            get {
                return ResourceManager.GetString("LOOP", resourceCulture);
            }
        }
        
        public static string LOOP_ABB {
            get {
                return ResourceManager.GetString("LOOP_ABB", resourceCulture);
            }
        }
        
        public static string LOOP_CABLE_SUBTITLE {
            get {
                return ResourceManager.GetString("LOOP_CABLE_SUBTITLE", resourceCulture);
            }
        }
        
        public static string LOOP_END {
            get {
                return ResourceManager.GetString("LOOP_END", resourceCulture);
            }
        }
        
        public static string LOOP_FIBER {
            get {
                return ResourceManager.GetString("LOOP_FIBER", resourceCulture);
            }
        }
        
        public static string LOOP_FIBER_COLON {
            get {
                return ResourceManager.GetString("LOOP_FIBER_COLON", resourceCulture);
            }
        }
        
        public static string LOOP_FIBER_LC {
            get {
                return ResourceManager.GetString("LOOP_FIBER_LC", resourceCulture);
            }
        }
        
        public static string LOOP_FIBER_LENGTH {
            get {
                return ResourceManager.GetString("LOOP_FIBER_LENGTH", resourceCulture);
            }
        }
        
        public static string LOOP_MULTIFIBER {
            get {
                return ResourceManager.GetString("LOOP_MULTIFIBER", resourceCulture);
            }
        }
        
        public static string LOOP_START {
            get {
                return ResourceManager.GetString("LOOP_START", resourceCulture);
            }
        }
        
        public static string LOOPBACK {
            get {
                return ResourceManager.GetString("LOOPBACK", resourceCulture);
            }
        }
        
        public static string LOOPBACK_PROPERTIES_SUBTITLE {
            get {
                return ResourceManager.GetString("LOOPBACK_PROPERTIES_SUBTITLE", resourceCulture);
            }
        }
        
        public static string LOSS {
            get {
                return ResourceManager.GetString("LOSS", resourceCulture);
            }
        }
        
        public static string LOSS_ABB_5 {
            get {
                return ResourceManager.GetString("LOSS_ABB_5", resourceCulture);
            }
        }
        
        public static string LOSS_COLON {
            get {
                return ResourceManager.GetString("LOSS_COLON", resourceCulture);
            }
        }
        
        public static string LOSS_COLON_ABB_6 {
            get {
                return ResourceManager.GetString("LOSS_COLON_ABB_6", resourceCulture);
            }
        }
        
        public static string LOSS_DIRECTION_AB {
            get {
                return ResourceManager.GetString("LOSS_DIRECTION_AB", resourceCulture);
            }
        }
        
        public static string LOSS_DIRECTION_BA {
            get {
                return ResourceManager.GetString("LOSS_DIRECTION_BA", resourceCulture);
            }
        }
        
        public static string LOSS_WITH_UNIT {
            get {
                return ResourceManager.GetString("LOSS_WITH_UNIT", resourceCulture);
            }
        }
        
        public static string LOW {
            get {
                return ResourceManager.GetString("LOW", resourceCulture);
            }
        }
        
        public static string MACROBEND {
            get {
                return ResourceManager.GetString("MACROBEND", resourceCulture);
            }
        }
        
        public static string MACROBEND_DELTA_LOSS {
            get {
                return ResourceManager.GetString("MACROBEND_DELTA_LOSS", resourceCulture);
            }
        }
        
        public static string MACROBEND_DELTA_LOSS_SUBTITLE {
            get {
                return ResourceManager.GetString("MACROBEND_DELTA_LOSS_SUBTITLE", resourceCulture);
            }
        }
        
        public static string MACROBEND_POSITION_SUBTITLE {
            get {
                return ResourceManager.GetString("MACROBEND_POSITION_SUBTITLE", resourceCulture);
            }
        }
        
        public static string MACROBEND_TABLE {
            get {
                return ResourceManager.GetString("MACROBEND_TABLE", resourceCulture);
            }
        }
        
        public static string MACROBEND_WAVELENGTHS_SUBTITLE {
            get {
                return ResourceManager.GetString("MACROBEND_WAVELENGTHS_SUBTITLE", resourceCulture);
            }
        }
        
        public static string MANAGE_THREE_DOTS_ABB_16 {
            get {
                return ResourceManager.GetString("MANAGE_THREE_DOTS_ABB_16", resourceCulture);
            }
        }
        
        public static string MANUFACTURER {
            get {
                return ResourceManager.GetString("MANUFACTURER", resourceCulture);
            }
        }
        
        public static string MARKER {
            get {
                return ResourceManager.GetString("MARKER", resourceCulture);
            }
        }
        
        public static string MARKERS {
            get {
                return ResourceManager.GetString("MARKERS", resourceCulture);
            }
        }
        
        public static string MAX_ABB_8 {
            get {
                return ResourceManager.GetString("MAX_ABB_8", resourceCulture);
            }
        }
        
        public static string MAX_BUDGET_LOSS_SUBTITLE {
            get {
                return ResourceManager.GetString("MAX_BUDGET_LOSS_SUBTITLE", resourceCulture);
            }
        }
        
        public static string MAX_BUDGET_LOSS_SUBTITLE_BIDIR {
            get {
                return ResourceManager.GetString("MAX_BUDGET_LOSS_SUBTITLE_BIDIR", resourceCulture);
            }
        }
        
        public static string MAX_BUDGET_LOSS_SUBTITLE_BIDIR_CE {
            get {
                return ResourceManager.GetString("MAX_BUDGET_LOSS_SUBTITLE_BIDIR_CE", resourceCulture);
            }
        }
        
        public static string MAX_BUDGET_LOSS_SUBTITLE_UNIDIR {
            get {
                return ResourceManager.GetString("MAX_BUDGET_LOSS_SUBTITLE_UNIDIR", resourceCulture);
            }
        }
        
        public static string MAX_BUDGET_LOSS_SUBTITLE_UNIDIR_CE {
            get {
                return ResourceManager.GetString("MAX_BUDGET_LOSS_SUBTITLE_UNIDIR_CE", resourceCulture);
            }
        }
        
        public static string MAX_CONNECTOR_LOSS {
            get {
                return ResourceManager.GetString("MAX_CONNECTOR_LOSS", resourceCulture);
            }
        }
        
        public static string MAX_CONNECTOR_REFLECTANCE {
            get {
                return ResourceManager.GetString("MAX_CONNECTOR_REFLECTANCE", resourceCulture);
            }
        }
        
        public static string MAX_COUPLER_LOSS {
            get {
                return ResourceManager.GetString("MAX_COUPLER_LOSS", resourceCulture);
            }
        }
        
        public static string MAX_COUPLER_REFLECTANCE {
            get {
                return ResourceManager.GetString("MAX_COUPLER_REFLECTANCE", resourceCulture);
            }
        }
        
        public static string MAX_LINK_LENGTH_COLON {
            get {
                return ResourceManager.GetString("MAX_LINK_LENGTH_COLON", resourceCulture);
            }
        }
        
        public static string MAX_LINK_LOSS {
            get {
                return ResourceManager.GetString("MAX_LINK_LOSS", resourceCulture);
            }
        }
        
        public static string MAX_LINK_ORL {
            get {
                return ResourceManager.GetString("MAX_LINK_ORL", resourceCulture);
            }
        }
        
        public static string MAX_LOSS_SUBTITLE {
            get {
                return ResourceManager.GetString("MAX_LOSS_SUBTITLE", resourceCulture);
            }
        }
        
        public static string MAX_LOSS_SUBTITLE_BIDIR {
            get {
                return ResourceManager.GetString("MAX_LOSS_SUBTITLE_BIDIR", resourceCulture);
            }
        }
        
        public static string MAX_LOSS_SUBTITLE_UNIDIR {
            get {
                return ResourceManager.GetString("MAX_LOSS_SUBTITLE_UNIDIR", resourceCulture);
            }
        }
        
        public static string MAX_ONLY {
            get {
                return ResourceManager.GetString("MAX_ONLY", resourceCulture);
            }
        }
        
        public static string MAX_POWER {
            get {
                return ResourceManager.GetString("MAX_POWER", resourceCulture);
            }
        }
        
        public static string MAX_REFLECTANCE_COLON {
            get {
                return ResourceManager.GetString("MAX_REFLECTANCE_COLON", resourceCulture);
            }
        }
        
        public static string MAX_REFLECTANCE_SUBTITLE {
            get {
                return ResourceManager.GetString("MAX_REFLECTANCE_SUBTITLE", resourceCulture);
            }
        }
        
        public static string MAX_REFLECTANCE_WITH_UNIT {
            get {
                return ResourceManager.GetString("MAX_REFLECTANCE_WITH_UNIT", resourceCulture);
            }
        }
        
        public static string MAX_SPLICE_LOSS {
            get {
                return ResourceManager.GetString("MAX_SPLICE_LOSS", resourceCulture);
            }
        }
        
        public static string MAX_SPLITTER_LOSS {
            get {
                return ResourceManager.GetString("MAX_SPLITTER_LOSS", resourceCulture);
            }
        }
        
        public static string MAX_SPLITTER_REFLECTANCE {
            get {
                return ResourceManager.GetString("MAX_SPLITTER_REFLECTANCE", resourceCulture);
            }
        }
        
        public static string MAX_UNBALANCED_SPLITTER_LOSS {
            get {
                return ResourceManager.GetString("MAX_UNBALANCED_SPLITTER_LOSS", resourceCulture);
            }
        }
        
        public static string MAX_UNBALANCED_SPLITTER_REFLECTANCE {
            get {
                return ResourceManager.GetString("MAX_UNBALANCED_SPLITTER_REFLECTANCE", resourceCulture);
            }
        }
        
        public static string MAXIMUM_LINK_LENGTH {
            get {
                return ResourceManager.GetString("MAXIMUM_LINK_LENGTH", resourceCulture);
            }
        }
        
        public static string MAXIMUM_LINK_LOSS {
            get {
                return ResourceManager.GetString("MAXIMUM_LINK_LOSS", resourceCulture);
            }
        }
        
        public static string MAXIMUM_LINK_ORL {
            get {
                return ResourceManager.GetString("MAXIMUM_LINK_ORL", resourceCulture);
            }
        }
        
        public static string MAXIMUM_REFLECTANCE_COLON {
            get {
                return ResourceManager.GetString("MAXIMUM_REFLECTANCE_COLON", resourceCulture);
            }
        }
        
        public static string MAXIMUM_SPLICE_LOSS {
            get {
                return ResourceManager.GetString("MAXIMUM_SPLICE_LOSS", resourceCulture);
            }
        }
        
        public static string MAXIMUM_SPLICE_LOSS_COLON {
            get {
                return ResourceManager.GetString("MAXIMUM_SPLICE_LOSS_COLON", resourceCulture);
            }
        }
        
        public static string MEASURE_LAUNCH_RECEIVE_FIBER_LENGTH_SUBTITLE {
            get {
                return ResourceManager.GetString("MEASURE_LAUNCH_RECEIVE_FIBER_LENGTH_SUBTITLE", resourceCulture);
            }
        }
        
        public static string MEASURE_NOUN {
            get {
                return ResourceManager.GetString("MEASURE_NOUN", resourceCulture);
            }
        }
        
        public static string MEASUREMENT {
            get {
                return ResourceManager.GetString("MEASUREMENT", resourceCulture);
            }
        }
        
        public static string MEASUREMENT_INFO_SUBTITLE {
            get {
                return ResourceManager.GetString("MEASUREMENT_INFO_SUBTITLE", resourceCulture);
            }
        }
        
        public static string MEASUREMENT_SEQUENCE_COLON {
            get {
                return ResourceManager.GetString("MEASUREMENT_SEQUENCE_COLON", resourceCulture);
            }
        }
        
        public static string MEASUREMENT_SETTINGS_SUBTITLE {
            get {
                return ResourceManager.GetString("MEASUREMENT_SETTINGS_SUBTITLE", resourceCulture);
            }
        }
        
        public static string MEASUREMENTS_COLON {
            get {
                return ResourceManager.GetString("MEASUREMENTS_COLON", resourceCulture);
            }
        }
        
        public static string MEASURING_FIBER_PLEASE_WAIT_THREE_DOTS {
            get {
                return ResourceManager.GetString("MEASURING_FIBER_PLEASE_WAIT_THREE_DOTS", resourceCulture);
            }
        }
        
        public static string MEASURING_TEST_FIBER_PLEASE_WAIT {
            get {
                return ResourceManager.GetString("MEASURING_TEST_FIBER_PLEASE_WAIT", resourceCulture);
            }
        }
        
        public static string MERGE_EVENTS {
            get {
                return ResourceManager.GetString("MERGE_EVENTS", resourceCulture);
            }
        }
        
        public static string MERGE_EVENTS_COLON {
            get {
                return ResourceManager.GetString("MERGE_EVENTS_COLON", resourceCulture);
            }
        }
        
        public static string METHOD {
            get {
                return ResourceManager.GetString("METHOD", resourceCulture);
            }
        }
        
        public static string MIN_ABB_8 {
            get {
                return ResourceManager.GetString("MIN_ABB_8", resourceCulture);
            }
        }
        
        public static string MIN_AND_MAX {
            get {
                return ResourceManager.GetString("MIN_AND_MAX", resourceCulture);
            }
        }
        
        public static string MIN_LINK_LENGTH_COLON {
            get {
                return ResourceManager.GetString("MIN_LINK_LENGTH_COLON", resourceCulture);
            }
        }
        
        public static string MIN_LINK_LOSS {
            get {
                return ResourceManager.GetString("MIN_LINK_LOSS", resourceCulture);
            }
        }
        
        public static string MIN_ONLY {
            get {
                return ResourceManager.GetString("MIN_ONLY", resourceCulture);
            }
        }
        
        public static string MIN_POWER {
            get {
                return ResourceManager.GetString("MIN_POWER", resourceCulture);
            }
        }
        
        public static string MINIMUM_LINK_LENGTH {
            get {
                return ResourceManager.GetString("MINIMUM_LINK_LENGTH", resourceCulture);
            }
        }
        
        public static string MINIMUM_LINK_LOSS {
            get {
                return ResourceManager.GetString("MINIMUM_LINK_LOSS", resourceCulture);
            }
        }
        
        public static string MODEL {
            get {
                return ResourceManager.GetString("MODEL", resourceCulture);
            }
        }
        
        public static string MODEL_COLON {
            get {
                return ResourceManager.GetString("MODEL_COLON", resourceCulture);
            }
        }
        
        public static string MODIFY {
            get {
                return ResourceManager.GetString("MODIFY", resourceCulture);
            }
        }
        
        public static string MODIFY_THREE_DOTS {
            get {
                return ResourceManager.GetString("MODIFY_THREE_DOTS", resourceCulture);
            }
        }
        
        public static string MODULATION_COLON {
            get {
                return ResourceManager.GetString("MODULATION_COLON", resourceCulture);
            }
        }
        
        public static string MPO_CUSTOM_AS_NAME {
            get {
                return ResourceManager.GetString("MPO_CUSTOM_AS_NAME", resourceCulture);
            }
        }
        
        public static string MPO_PREFIX_OF_PORT_COUNT_AS_NAME {
            get {
                return ResourceManager.GetString("MPO_PREFIX_OF_PORT_COUNT_AS_NAME", resourceCulture);
            }
        }
        
        public static string MS_MODULE_CANNOT_INITIALIZED {
            get {
                return ResourceManager.GetString("MS_MODULE_CANNOT_INITIALIZED", resourceCulture);
            }
        }
        
        public static string MSG_ACCESS_DEFAULT_SETUP_DENIED {
            get {
                return ResourceManager.GetString("MSG_ACCESS_DEFAULT_SETUP_DENIED", resourceCulture);
            }
        }
        
        public static string MSG_ERROR_WHILE_SAVING {
            get {
                return ResourceManager.GetString("MSG_ERROR_WHILE_SAVING", resourceCulture);
            }
        }
        
        public static string MSG_EXCEPTION_SHOULD_BE_MANAGED_BY_APPLICATION {
            get {
                return ResourceManager.GetString("MSG_EXCEPTION_SHOULD_BE_MANAGED_BY_APPLICATION", resourceCulture);
            }
        }
        
        public static string MSG_FILE_NOT_SAVED_EXCEPTION {
            get {
                return ResourceManager.GetString("MSG_FILE_NOT_SAVED_EXCEPTION", resourceCulture);
            }
        }
        
        public static string MSG_ACCESS_DENIED {
            get {
                return ResourceManager.GetString("MSG_ACCESS_DENIED", resourceCulture);
            }
        }
        
        public static string MSG_ACCESS_FILE_DENIED_OR_READONLY {
            get {
                return ResourceManager.GetString("MSG_ACCESS_FILE_DENIED_OR_READONLY", resourceCulture);
            }
        }
        
        public static string MSG_ACCESS_ORIGINAL_CERTIFIED_CONFIG_DENIED {
            get {
                return ResourceManager.GetString("MSG_ACCESS_ORIGINAL_CERTIFIED_CONFIG_DENIED", resourceCulture);
            }
        }
        
        public static string MSG_ACQUISITION_COMPLETED_SUBTITLE {
            get {
                return ResourceManager.GetString("MSG_ACQUISITION_COMPLETED_SUBTITLE", resourceCulture);
            }
        }
        
        public static string MSG_ACQUISITION_IN_PROGRESS {
            get {
                return ResourceManager.GetString("MSG_ACQUISITION_IN_PROGRESS", resourceCulture);
            }
        }
        
        public static string MSG_ACQUISITION_SEQUENCE_SUBTITLE {
            get {
                return ResourceManager.GetString("MSG_ACQUISITION_SEQUENCE_SUBTITLE", resourceCulture);
            }
        }
        
        public static string MSG_ACQUISITION_SEQUENCER_INCOMPATIBLE_DEFAULT_FILE_FORMAT {
            get {
                return ResourceManager.GetString("MSG_ACQUISITION_SEQUENCER_INCOMPATIBLE_DEFAULT_FILE_FORMAT", resourceCulture);
            }
        }
        
        public static string MSG_ANALYSIS_IN_PROGRESS {
            get {
                return ResourceManager.GetString("MSG_ANALYSIS_IN_PROGRESS", resourceCulture);
            }
        }
        
        public static string MSG_ANALYSIS_IN_PROGRESS_THREE_DOTS {
            get {
                return ResourceManager.GetString("MSG_ANALYSIS_IN_PROGRESS_THREE_DOTS", resourceCulture);
            }
        }
        
        public static string MSG_APPLICATION_CANNOT_FIND_SPECIFIC_DIRECTORY {
            get {
                return ResourceManager.GetString("MSG_APPLICATION_CANNOT_FIND_SPECIFIC_DIRECTORY", resourceCulture);
            }
        }
        
        public static string MSG_APPLICATION_CANNOT_FIND_SPECIFIED_FILE {
            get {
                return ResourceManager.GetString("MSG_APPLICATION_CANNOT_FIND_SPECIFIED_FILE", resourceCulture);
            }
        }
        
        public static string MSG_AUTO_SETTINGS_IN_PROGRESS {
            get {
                return ResourceManager.GetString("MSG_AUTO_SETTINGS_IN_PROGRESS", resourceCulture);
            }
        }
        
        public static string MSG_AUTOMATIC_LOOP_IDENTIFICATION_FAILED_SUBTITLE {
            get {
                return ResourceManager.GetString("MSG_AUTOMATIC_LOOP_IDENTIFICATION_FAILED_SUBTITLE", resourceCulture);
            }
        }
        
        public static string MSG_BIDIR_JOB_CONNECTION_FAILED_TITLE {
            get {
                return ResourceManager.GetString("MSG_BIDIR_JOB_CONNECTION_FAILED_TITLE", resourceCulture);
            }
        }
        
        public static string MSG_BIDIR_JOB_CONNECTION_FAILED_VALIDATE_SFPS {
            get {
                return ResourceManager.GetString("MSG_BIDIR_JOB_CONNECTION_FAILED_VALIDATE_SFPS", resourceCulture);
            }
        }
        
        public static string MSG_BIDIR_JOB_CORRECT_IP_UNIT_AB {
            get {
                return ResourceManager.GetString("MSG_BIDIR_JOB_CORRECT_IP_UNIT_AB", resourceCulture);
            }
        }
        
        public static string MSG_BIDIR_JOB_FOR_SUCCESS_CONNECTION {
            get {
                return ResourceManager.GetString("MSG_BIDIR_JOB_FOR_SUCCESS_CONNECTION", resourceCulture);
            }
        }
        
        public static string MSG_BIDIR_JOB_INCOMPATIBLE_WITH_CURRENT_HARDWARE {
            get {
                return ResourceManager.GetString("MSG_BIDIR_JOB_INCOMPATIBLE_WITH_CURRENT_HARDWARE", resourceCulture);
            }
        }
        
        public static string MSG_BIDIR_JOB_TRY_CONNECT_UNITS_CONTACT_DORLEREX {
            get {
                return ResourceManager.GetString("MSG_BIDIR_JOB_TRY_CONNECT_UNITS_CONTACT_DORLEREX", resourceCulture);
            }
        }
        
        public static string MSG_BIDIR_JOB_USE_CONFIG {
            get {
                return ResourceManager.GetString("MSG_BIDIR_JOB_USE_CONFIG", resourceCulture);
            }
        }
        
        public static string MSG_CALIBRATION_IN_PROGRESS {
            get {
                return ResourceManager.GetString("MSG_CALIBRATION_IN_PROGRESS", resourceCulture);
            }
        }
        
        public static string MSG_MEASUREMENT_CANNOT_LOAD_BAD_STANDARDS {
            get {
                return ResourceManager.GetString("MSG_MEASUREMENT_CANNOT_LOAD_BAD_STANDARDS", resourceCulture);
            }
        }
        
        public static string MSG_CALIBRATION_INFORMATION_LOST {
            get {
                return ResourceManager.GetString("MSG_CALIBRATION_INFORMATION_LOST", resourceCulture);
            }
        }
        
        public static string MSG_CALIBRATION_NOT_COMPLETED {
            get {
                return ResourceManager.GetString("MSG_CALIBRATION_NOT_COMPLETED", resourceCulture);
            }
        }
        
        public static string MSG_CALIBRATION_NOT_COMPLETED_SUBTITLE {
            get {
                return ResourceManager.GetString("MSG_CALIBRATION_NOT_COMPLETED_SUBTITLE", resourceCulture);
            }
        }
        
        public static string MSG_CANNOT_INSERT_EVENT_ALREADY_EXISTS {
            get {
                return ResourceManager.GetString("MSG_CANNOT_INSERT_EVENT_ALREADY_EXISTS", resourceCulture);
            }
        }
        
        public static string MSG_CANNOT_MODIFY_EVENT_ALREADY_EXISTS {
            get {
                return ResourceManager.GetString("MSG_CANNOT_MODIFY_EVENT_ALREADY_EXISTS", resourceCulture);
            }
        }
        
        public static string MSG_CANNOT_PERFORM_OPERATION_MODULE_BUSY {
            get {
                return ResourceManager.GetString("MSG_CANNOT_PERFORM_OPERATION_MODULE_BUSY", resourceCulture);
            }
        }
        
        public static string MSG_CANNOT_START_IOLM_MEASUREMENT_SERVICE_SUBTITLE {
            get {
                return ResourceManager.GetString("MSG_CANNOT_START_IOLM_MEASUREMENT_SERVICE_SUBTITLE", resourceCulture);
            }
        }
        
        public static string MSG_CERTIFIED_THRESHOLDS_LOST {
            get {
                return ResourceManager.GetString("MSG_CERTIFIED_THRESHOLDS_LOST", resourceCulture);
            }
        }
        
        public static string MSG_CHANGE_ANALYSIS_PARAMETERS_REANALYZED {
            get {
                return ResourceManager.GetString("MSG_CHANGE_ANALYSIS_PARAMETERS_REANALYZED", resourceCulture);
            }
        }
        
        public static string MSG_CHARACTER_NUMBER_ARE_DIFFERENT {
            get {
                return ResourceManager.GetString("MSG_CHARACTER_NUMBER_ARE_DIFFERENT", resourceCulture);
            }
        }
        
        public static string MSG_CHARACTERS_INVALID {
            get {
                return ResourceManager.GetString("MSG_CHARACTERS_INVALID", resourceCulture);
            }
        }
        
        public static string MSG_CHARACTERS_PREFIX_GREATER_THAN_ALLOWED {
            get {
                return ResourceManager.GetString("MSG_CHARACTERS_PREFIX_GREATER_THAN_ALLOWED", resourceCulture);
            }
        }
        
        public static string MSG_CHARACTERS_SUFFIX_GREATER_THAN_ALLOWED {
            get {
                return ResourceManager.GetString("MSG_CHARACTERS_SUFFIX_GREATER_THAN_ALLOWED", resourceCulture);
            }
        }
        
        public static string MSG_CHOOSE_WHAT_TO_DO_MEASUREMENT {
            get {
                return ResourceManager.GetString("MSG_CHOOSE_WHAT_TO_DO_MEASUREMENT", resourceCulture);
            }
        }
        
        public static string MSG_CONFIGURATION_COMPATIBILITY_CHANGED {
            get {
                return ResourceManager.GetString("MSG_CONFIGURATION_COMPATIBILITY_CHANGED", resourceCulture);
            }
        }
        
        public static string MSG_CONNECT_IOLM_TEST_FIBER {
            get {
                return ResourceManager.GetString("MSG_CONNECT_IOLM_TEST_FIBER", resourceCulture);
            }
        }
        
        public static string MSG_CONNECT_IOLM_TEST_FIBER_INSTRUCTIONS {
            get {
                return ResourceManager.GetString("MSG_CONNECT_IOLM_TEST_FIBER_INSTRUCTIONS", resourceCulture);
            }
        }
        
        public static string MSG_CONNECT_IOLM_TEST_FIBER_INSTRUCTIONS_SEQUENCER {
            get {
                return ResourceManager.GetString("MSG_CONNECT_IOLM_TEST_FIBER_INSTRUCTIONS_SEQUENCER", resourceCulture);
            }
        }
        
        public static string MSG_CONNECT_IOLM_TEST_FIBER_INSTRUCTIONS_SEQUENCER_COUPLER {
            get {
                return ResourceManager.GetString("MSG_CONNECT_IOLM_TEST_FIBER_INSTRUCTIONS_SEQUENCER_COUPLER", resourceCulture);
            }
        }
        
        public static string MSG_CONNECT_IOLM_TEST_FIBER_SEQUENCER {
            get {
                return ResourceManager.GetString("MSG_CONNECT_IOLM_TEST_FIBER_SEQUENCER", resourceCulture);
            }
        }
        
        public static string MSG_CONNECT_TEST_FIBER_TO_PORT {
            get {
                return ResourceManager.GetString("MSG_CONNECT_TEST_FIBER_TO_PORT", resourceCulture);
            }
        }
        
        public static string MSG_CONNECT_TEST_FIBER_TO_TEST_FIBER {
            get {
                return ResourceManager.GetString("MSG_CONNECT_TEST_FIBER_TO_TEST_FIBER", resourceCulture);
            }
        }
        
        public static string MSG_CONNECTION_FAILED_CONFIGURATION {
            get {
                return ResourceManager.GetString("MSG_CONNECTION_FAILED_CONFIGURATION", resourceCulture);
            }
        }
        
        public static string MSG_CSV_IMPORT_COLLECTION_NAME_LENGTH {
            get {
                return ResourceManager.GetString("MSG_CSV_IMPORT_COLLECTION_NAME_LENGTH", resourceCulture);
            }
        }
        
        public static string MSG_CSV_IMPORT_COLLECTION_NB_ENTRIES {
            get {
                return ResourceManager.GetString("MSG_CSV_IMPORT_COLLECTION_NB_ENTRIES", resourceCulture);
            }
        }
        
        public static string MSG_CSV_IMPORT_LOSS_FORMAT {
            get {
                return ResourceManager.GetString("MSG_CSV_IMPORT_LOSS_FORMAT", resourceCulture);
            }
        }
        
        public static string MSG_CSV_IMPORT_MULTIPLE_ENTRIES {
            get {
                return ResourceManager.GetString("MSG_CSV_IMPORT_MULTIPLE_ENTRIES", resourceCulture);
            }
        }
        
        public static string MSG_CSV_IMPORT_NAME_CHARACTERS {
            get {
                return ResourceManager.GetString("MSG_CSV_IMPORT_NAME_CHARACTERS", resourceCulture);
            }
        }
        
        public static string MSG_CSV_IMPORT_NAME_LENGTH {
            get {
                return ResourceManager.GetString("MSG_CSV_IMPORT_NAME_LENGTH", resourceCulture);
            }
        }
        
        public static string MSG_CSV_IMPORT_NB_VALUES_PER_ENTRY {
            get {
                return ResourceManager.GetString("MSG_CSV_IMPORT_NB_VALUES_PER_ENTRY", resourceCulture);
            }
        }
    }
}
