namespace Ralsanex.Otdr.Globalization.Properties {
    public partial class Resources {
        
        public static string PASS_FAIL_THRESHOLDS_SUBTITLE {
            get {
                return ResourceManager.GetString("PASS_FAIL_THRESHOLDS_SUBTITLE", resourceCulture);
            }
        }
        
        public static string PERFORM_SELF_TEST {
            get {
                return ResourceManager.GetString("PERFORM_SELF_TEST", resourceCulture);
            }
        }
        
        public static string PORT {
            get {
                return ResourceManager.GetString("PORT", resourceCulture);
            }
        }
        
        public static string PORT_COLON {
            get {
                return ResourceManager.GetString("PORT_COLON", resourceCulture);
            }
        }
        
        public static string PORT_FIBER_WAVELENGTHS_ABB_27 {
            get {
                return ResourceManager.GetString("PORT_FIBER_WAVELENGTHS_ABB_27", resourceCulture);
            }
        }
        
        public static string PORT_MM {
            get {
                return ResourceManager.GetString("PORT_MM", resourceCulture);
            }
        }
        
        public static string PORT_MM_ABB_7 {
            get {
                return ResourceManager.GetString("PORT_MM_ABB_7", resourceCulture);
            }
        }
        
        public static string PORT_MULTIMODE {
            get {
                return ResourceManager.GetString("PORT_MULTIMODE", resourceCulture);
            }
        }
        
        public static string PORT_SINGLEMODE_DARK {
            get {
                return ResourceManager.GetString("PORT_SINGLEMODE_DARK", resourceCulture);
            }
        }
        
        public static string PORT_SINGLEMODE_LIVE {
            get {
                return ResourceManager.GetString("PORT_SINGLEMODE_LIVE", resourceCulture);
            }
        }
        
        public static string PORT_SM_DARK {
            get {
                return ResourceManager.GetString("PORT_SM_DARK", resourceCulture);
            }
        }
        
        public static string PORT_SM_DARK_ABB_7 {
            get {
                return ResourceManager.GetString("PORT_SM_DARK_ABB_7", resourceCulture);
            }
        }
        
        public static string PORT_SM_LIVE {
            get {
                return ResourceManager.GetString("PORT_SM_LIVE", resourceCulture);
            }
        }
        
        public static string PORT_SM_LIVE_ABB_7 {
            get {
                return ResourceManager.GetString("PORT_SM_LIVE_ABB_7", resourceCulture);
            }
        }
        
        public static string PORT_SM_SM_LIVE_ABB_7 {
            get {
                return ResourceManager.GetString("PORT_SM_SM_LIVE_ABB_7", resourceCulture);
            }
        }
        
        public static string POSITION {
            get {
                return ResourceManager.GetString("POSITION", resourceCulture);
            }
        }
        
        public static string POSITION_ABB_5 {
            get {
                return ResourceManager.GetString("POSITION_ABB_5", resourceCulture);
            }
        }
        
        public static string POSITION_COLON {
            get {
                return ResourceManager.GetString("POSITION_COLON", resourceCulture);
            }
        }
        
        public static string POSITION_COLON_ABB_6 {
            get {
                return ResourceManager.GetString("POSITION_COLON_ABB_6", resourceCulture);
            }
        }
        
        public static string POSITION_LENGTH_ABB_12 {
            get {
                return ResourceManager.GetString("POSITION_LENGTH_ABB_12", resourceCulture);
            }
        }
        
        public static string POSITION_LENGTH_ABB_9 {
            get {
                return ResourceManager.GetString("POSITION_LENGTH_ABB_9", resourceCulture);
            }
        }
        
        public static string POSITION_LENGTH_WITH_UNIT_ABB_15 {
            get {
                return ResourceManager.GetString("POSITION_LENGTH_WITH_UNIT_ABB_15", resourceCulture);
            }
        }
        
        public static string POSITION_LENGTH_WITH_UNIT_ABB_9 {
            get {
                return ResourceManager.GetString("POSITION_LENGTH_WITH_UNIT_ABB_9", resourceCulture);
            }
        }
        
        public static string POSITION_WITH_UNIT {
            get {
                return ResourceManager.GetString("POSITION_WITH_UNIT", resourceCulture);
            }
        }
        
        public static string POSITIVE {
            get {
                return ResourceManager.GetString("POSITIVE", resourceCulture);
            }
        }
        
        public static string POSITIVE_EVENT {
            get {
                return ResourceManager.GetString("POSITIVE_EVENT", resourceCulture);
            }
        }
        
        public static string POSSIBLE_ECHO {
            get {
                return ResourceManager.GetString("POSSIBLE_ECHO", resourceCulture);
            }
        }
        
        public static string POSSIBLE_ECHO_SUBTITLE {
            get {
                return ResourceManager.GetString("POSSIBLE_ECHO_SUBTITLE", resourceCulture);
            }
        }
        
        public static string POWER {
            get {
                return ResourceManager.GetString("POWER", resourceCulture);
            }
        }
        
        public static string POWER_METER_PASS_FAIL_THRESHOLDS_RESULTS_SUBTITLE {
            get {
                return ResourceManager.GetString("POWER_METER_PASS_FAIL_THRESHOLDS_RESULTS_SUBTITLE", resourceCulture);
            }
        }
        
        public static string POWER_METER_REPORT_SUBTITLE {
            get {
                return ResourceManager.GetString("POWER_METER_REPORT_SUBTITLE", resourceCulture);
            }
        }
        
        public static string PRESS_APPLY_EXIT_USE_MEASUREMENT_VALUES {
            get {
                return ResourceManager.GetString("PRESS_APPLY_EXIT_USE_MEASUREMENT_VALUES", resourceCulture);
            }
        }
        
        public static string PRESS_CANCEL_RETURN_IOLM_MEASUREMENT {
            get {
                return ResourceManager.GetString("PRESS_CANCEL_RETURN_IOLM_MEASUREMENT", resourceCulture);
            }
        }
        
        public static string PRESS_CLOSE_RETURN_MEASUREMENT {
            get {
                return ResourceManager.GetString("PRESS_CLOSE_RETURN_MEASUREMENT", resourceCulture);
            }
        }
        
        public static string PRESS_FINISH_USE_MEASUREMENT_VALUES {
            get {
                return ResourceManager.GetString("PRESS_FINISH_USE_MEASUREMENT_VALUES", resourceCulture);
            }
        }
        
        public static string PRESS_MEASURE_START_MEASUREMENT {
            get {
                return ResourceManager.GetString("PRESS_MEASURE_START_MEASUREMENT", resourceCulture);
            }
        }
        
        public static string PRESS_NEXT_CONTINUE_MEASUREMENT {
            get {
                return ResourceManager.GetString("PRESS_NEXT_CONTINUE_MEASUREMENT", resourceCulture);
            }
        }
        
        public static string PRESS_PREVIOUS_RETURN_CALIBRATION_INFORMATION {
            get {
                return ResourceManager.GetString("PRESS_PREVIOUS_RETURN_CALIBRATION_INFORMATION", resourceCulture);
            }
        }
        
        public static string PRESS_TEST_AGAIN_TAKE_CURRENT_MEASUREMENT_AGAIN {
            get {
                return ResourceManager.GetString("PRESS_TEST_AGAIN_TAKE_CURRENT_MEASUREMENT_AGAIN", resourceCulture);
            }
        }
        
        public static string PREVIEW {
            get {
                return ResourceManager.GetString("PREVIEW", resourceCulture);
            }
        }
        
        public static string PREVIEW_AFTER_SPLITTING {
            get {
                return ResourceManager.GetString("PREVIEW_AFTER_SPLITTING", resourceCulture);
            }
        }
        
        public static string PREVIEW_COLON {
            get {
                return ResourceManager.GetString("PREVIEW_COLON", resourceCulture);
            }
        }
        
        public static string PREVIOUS_ABB_6 {
            get {
                return ResourceManager.GetString("PREVIOUS_ABB_6", resourceCulture);
            }
        }
        
        public static string PREVIOUS_STEP {
            get {
                return ResourceManager.GetString("PREVIOUS_STEP", resourceCulture);
            }
        }
        
        public static string PRODUCT_NAME {
            get {
                return ResourceManager.GetString("PRODUCT_NAME", resourceCulture);
            }
        }
        
        public static string PRODUCT_NUMBER {
            get {
                return ResourceManager.GetString("PRODUCT_NUMBER", resourceCulture);
            }
        }
        
        public static string PROP_DELAY_COLON_ABB {
            get {
                return ResourceManager.GetString("PROP_DELAY_COLON_ABB", resourceCulture);
            }
        }
        
        public static string PROPAGATION_DELAY_ABB_SUBTITLE {
            get {
                return ResourceManager.GetString("PROPAGATION_DELAY_ABB_SUBTITLE", resourceCulture);
            }
        }
        
        public static string PROPAGATION_DELAY_COLON_ABB_18 {
            get {
                return ResourceManager.GetString("PROPAGATION_DELAY_COLON_ABB_18", resourceCulture);
            }
        }
        
        public static string PULSE {
            get {
                return ResourceManager.GetString("PULSE", resourceCulture);
            }
        }
        
        public static string PULSE_COLON {
            get {
                return ResourceManager.GetString("PULSE_COLON", resourceCulture);
            }
        }
        
        public static string PULSE_INCOMPATIBILITY_DETECTED_MACROBEND_CALCULATION {
            get {
                return ResourceManager.GetString("PULSE_INCOMPATIBILITY_DETECTED_MACROBEND_CALCULATION", resourceCulture);
            }
        }
        
        public static string PULSE_S {
            get {
                return ResourceManager.GetString("PULSE_S", resourceCulture);
            }
        }
        
        public static string PULSE_TRACE_1 {
            get {
                return ResourceManager.GetString("PULSE_TRACE_1", resourceCulture);
            }
        }
        
        public static string PULSE_TRACE_2 {
            get {
                return ResourceManager.GetString("PULSE_TRACE_2", resourceCulture);
            }
        }
        
        public static string PULSE_TRACE_3 {
            get {
                return ResourceManager.GetString("PULSE_TRACE_3", resourceCulture);
            }
        }
        
        public static string PULSE_WIDTH_COLON {
            get {
                return ResourceManager.GetString("PULSE_WIDTH_COLON", resourceCulture);
            }
        }
        
        public static string RANGE {
            get {
                return ResourceManager.GetString("RANGE", resourceCulture);
            }
        }
        
        public static string RANGE_COLON {
            get {
                return ResourceManager.GetString("RANGE_COLON", resourceCulture);
            }
        }
        
        public static string RANGE_WITH_UNIT {
            get {
                return ResourceManager.GetString("RANGE_WITH_UNIT", resourceCulture);
            }
        }
        
        public static string RATIO {
            get {
                return ResourceManager.GetString("RATIO", resourceCulture);
            }
        }
        
        public static string READ_ONLY_UC {
            get {
                return ResourceManager.GetString("READ_ONLY_UC", resourceCulture);
            }
        }
        
        public static string REALTIME {
            get {
                return ResourceManager.GetString("REALTIME", resourceCulture);
            }
        }
        
        public static string REANALYSIS {
            get {
                return ResourceManager.GetString("REANALYSIS", resourceCulture);
            }
        }
        
        public static string REANALYZE_CURRENT_TRACE_AND {
            get {
                return ResourceManager.GetString("REANALYZE_CURRENT_TRACE_AND", resourceCulture);
            }
        }
        
        public static string RECEIVE {
            get {
                return ResourceManager.GetString("RECEIVE", resourceCulture);
            }
        }
        
        public static string RECEIVE_ABB {
            get {
                return ResourceManager.GetString("RECEIVE_ABB", resourceCulture);
            }
        }
        
        public static string RECEIVE_CABLE_STATUS {
            get {
                return ResourceManager.GetString("RECEIVE_CABLE_STATUS", resourceCulture);
            }
        }
        
        public static string RECEIVE_CABLE_SUBTITLE {
            get {
                return ResourceManager.GetString("RECEIVE_CABLE_SUBTITLE", resourceCulture);
            }
        }
        
        public static string RECEIVE_EVENT {
            get {
                return ResourceManager.GetString("RECEIVE_EVENT", resourceCulture);
            }
        }
        
        public static string RECEIVE_EVENT_COLON {
            get {
                return ResourceManager.GetString("RECEIVE_EVENT_COLON", resourceCulture);
            }
        }
        
        public static string RECEIVE_FIBER {
            get {
                return ResourceManager.GetString("RECEIVE_FIBER", resourceCulture);
            }
        }
        
        public static string RECEIVE_FIBER_COLON {
            get {
                return ResourceManager.GetString("RECEIVE_FIBER_COLON", resourceCulture);
            }
        }
        
        public static string RECEIVE_FIBER_LC {
            get {
                return ResourceManager.GetString("RECEIVE_FIBER_LC", resourceCulture);
            }
        }
        
        public static string RECEIVE_FIBER_LENGTH {
            get {
                return ResourceManager.GetString("RECEIVE_FIBER_LENGTH", resourceCulture);
            }
        }
        
        public static string RECEIVE_FIBER_LENGTH_COLON {
            get {
                return ResourceManager.GetString("RECEIVE_FIBER_LENGTH_COLON", resourceCulture);
            }
        }
        
        public static string RECEIVE_FIBERS_LC {
            get {
                return ResourceManager.GetString("RECEIVE_FIBERS_LC", resourceCulture);
            }
        }
        
        public static string RECEIVE_MULTIFIBER {
            get {
                return ResourceManager.GetString("RECEIVE_MULTIFIBER", resourceCulture);
            }
        }
        
        public static string RECOMMEND_SFP {
            get {
                return ResourceManager.GetString("RECOMMEND_SFP", resourceCulture);
            }
        }
        
        public static string RECOMMEND_SFP_THREE_DOTS {
            get {
                return ResourceManager.GetString("RECOMMEND_SFP_THREE_DOTS", resourceCulture);
            }
        }
        
        public static string REDO {
            get {
                return ResourceManager.GetString("REDO", resourceCulture);
            }
        }
        
        public static string REDUCE_DATA_IN_RESULTS {
            get {
                return ResourceManager.GetString("REDUCE_DATA_IN_RESULTS", resourceCulture);
            }
        }
        
        public static string REDUCED_DATA {
            get {
                return ResourceManager.GetString("REDUCED_DATA", resourceCulture);
            }
        }
        
        public static string REFERENCE {
            get {
                return ResourceManager.GetString("REFERENCE", resourceCulture);
            }
        }
        
        public static string REFERENCE_ABB {
            get {
                return ResourceManager.GetString("REFERENCE_ABB", resourceCulture);
            }
        }
        
        public static string REFERENCE_ABB_12 {
            get {
                return ResourceManager.GetString("REFERENCE_ABB_12", resourceCulture);
            }
        }
        
        public static string REFLECTANCE {
            get {
                return ResourceManager.GetString("REFLECTANCE", resourceCulture);
            }
        }
        
        public static string REFLECTANCE_ABB_5 {
            get {
                return ResourceManager.GetString("REFLECTANCE_ABB_5", resourceCulture);
            }
        }
        
        public static string REFLECTANCE_COLON {
            get {
                return ResourceManager.GetString("REFLECTANCE_COLON", resourceCulture);
            }
        }
        
        public static string REFLECTANCE_COLON_ABB_6 {
            get {
                return ResourceManager.GetString("REFLECTANCE_COLON_ABB_6", resourceCulture);
            }
        }
        
        public static string REFLECTANCE_DETECTION_THRESHOLD {
            get {
                return ResourceManager.GetString("REFLECTANCE_DETECTION_THRESHOLD", resourceCulture);
            }
        }
        
        public static string REFLECTANCE_THRESHOLD {
            get {
                return ResourceManager.GetString("REFLECTANCE_THRESHOLD", resourceCulture);
            }
        }
        
        public static string REFLECTANCE_WITH_UNIT {
            get {
                return ResourceManager.GetString("REFLECTANCE_WITH_UNIT", resourceCulture);
            }
        }
        
        public static string REFLECTIVE {
            get {
                return ResourceManager.GetString("REFLECTIVE", resourceCulture);
            }
        }
        
        public static string REFLECTIVE_END_OF_FIBER_DETECTION {
            get {
                return ResourceManager.GetString("REFLECTIVE_END_OF_FIBER_DETECTION", resourceCulture);
            }
        }
        
        public static string REFLECTIVE_EVENT {
            get {
                return ResourceManager.GetString("REFLECTIVE_EVENT", resourceCulture);
            }
        }
        
        public static string REFLECTIVE_POSSIBLE_ECHO {
            get {
                return ResourceManager.GetString("REFLECTIVE_POSSIBLE_ECHO", resourceCulture);
            }
        }
        
        public static string REMAIN_AUTO_SETTINGS {
            get {
                return ResourceManager.GetString("REMAIN_AUTO_SETTINGS", resourceCulture);
            }
        }
        
        public static string REMOTE_BIDIR_GENERATION_ERROR {
            get {
                return ResourceManager.GetString("REMOTE_BIDIR_GENERATION_ERROR", resourceCulture);
            }
        }
        
        public static string REMOTE_BIDIR_GENERATION_ERROR_TITLE {
            get {
                return ResourceManager.GetString("REMOTE_BIDIR_GENERATION_ERROR_TITLE", resourceCulture);
            }
        }
        
        public static string REMOTE_COMPATIBILITY_ANALYSIS_VERSION {
            get {
                return ResourceManager.GetString("REMOTE_COMPATIBILITY_ANALYSIS_VERSION", resourceCulture);
            }
        }
        
        public static string REMOTE_COMPATIBILITY_JOB_WAVELENGTH {
            get {
                return ResourceManager.GetString("REMOTE_COMPATIBILITY_JOB_WAVELENGTH", resourceCulture);
            }
        }
        
        public static string REMOTE_COMPATIBILITY_SELECTED_WAVELENGTHS {
            get {
                return ResourceManager.GetString("REMOTE_COMPATIBILITY_SELECTED_WAVELENGTHS", resourceCulture);
            }
        }
        
        public static string REMOTE_COMPATIBILITY_WAVELENGTHS {
            get {
                return ResourceManager.GetString("REMOTE_COMPATIBILITY_WAVELENGTHS", resourceCulture);
            }
        }
        
        public static string REMOTE_CONFIG_INCOMPATIBLE_CONTENT {
            get {
                return ResourceManager.GetString("REMOTE_CONFIG_INCOMPATIBLE_CONTENT", resourceCulture);
            }
        }
        
        public static string REMOTE_CONFIG_INCOMPATIBLE_CONTENT_START {
            get {
                return ResourceManager.GetString("REMOTE_CONFIG_INCOMPATIBLE_CONTENT_START", resourceCulture);
            }
        }
        
        public static string REMOTE_CONFIG_INCOMPATIBLE_MAIN_TITLE {
            get {
                return ResourceManager.GetString("REMOTE_CONFIG_INCOMPATIBLE_MAIN_TITLE", resourceCulture);
            }
        }
        
        public static string REMOTE_CONFIG_INCOMPATIBLE_REMOTE {
            get {
                return ResourceManager.GetString("REMOTE_CONFIG_INCOMPATIBLE_REMOTE", resourceCulture);
            }
        }
        
        public static string REMOTE_CONFIG_INCOMPATIBLE_TITLE {
            get {
                return ResourceManager.GetString("REMOTE_CONFIG_INCOMPATIBLE_TITLE", resourceCulture);
            }
        }
        
        public static string REMOTE_CONNECT_SUBTITLE {
            get {
                return ResourceManager.GetString("REMOTE_CONNECT_SUBTITLE", resourceCulture);
            }
        }
        
        public static string REMOTE_CONNECTED {
            get {
                return ResourceManager.GetString("REMOTE_CONNECTED", resourceCulture);
            }
        }
        
        public static string REMOTE_CONNECTING {
            get {
                return ResourceManager.GetString("REMOTE_CONNECTING", resourceCulture);
            }
        }
        
        public static string REMOTE_CONNECTION_DIALOG_CONTENT {
            get {
                return ResourceManager.GetString("REMOTE_CONNECTION_DIALOG_CONTENT", resourceCulture);
            }
        }
        
        public static string REMOTE_CONNECTION_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("REMOTE_CONNECTION_DIALOG_TITLE", resourceCulture);
            }
        }
        
        public static string REMOTE_CONNECTION_ENDED_TITLE {
            get {
                return ResourceManager.GetString("REMOTE_CONNECTION_ENDED_TITLE", resourceCulture);
            }
        }
        
        public static string REMOTE_CONNECTION_FAILED {
            get {
                return ResourceManager.GetString("REMOTE_CONNECTION_FAILED", resourceCulture);
            }
        }
        
        public static string REMOTE_CONNECTION_LOST {
            get {
                return ResourceManager.GetString("REMOTE_CONNECTION_LOST", resourceCulture);
            }
        }
        
        public static string REMOTE_CONNECTION_TITLE {
            get {
                return ResourceManager.GetString("REMOTE_CONNECTION_TITLE", resourceCulture);
            }
        }
        
        public static string REMOTE_CONNECTION_UNAVALAIBLE {
            get {
                return ResourceManager.GetString("REMOTE_CONNECTION_UNAVALAIBLE", resourceCulture);
            }
        }
        
        public static string REMOTE_CONNECTION_VERSION_INCOMPATIBLE {
            get {
                return ResourceManager.GetString("REMOTE_CONNECTION_VERSION_INCOMPATIBLE", resourceCulture);
            }
        }
        
        public static string REMOTE_HEAVY_SPLIT {
            get {
                return ResourceManager.GetString("REMOTE_HEAVY_SPLIT", resourceCulture);
            }
        }
        
        public static string REMOTE_HEAVY_SPLIT_TITLE {
            get {
                return ResourceManager.GetString("REMOTE_HEAVY_SPLIT_TITLE", resourceCulture);
            }
        }
        
        public static string REMOTE_INCOMPATIBLE_MODELS {
            get {
                return ResourceManager.GetString("REMOTE_INCOMPATIBLE_MODELS", resourceCulture);
            }
        }
        
        public static string REMOTE_INCOMPATIBLE_WAVELENGTHS {
            get {
                return ResourceManager.GetString("REMOTE_INCOMPATIBLE_WAVELENGTHS", resourceCulture);
            }
        }
        
        public static string REMOTE_IP_INVALID {
            get {
                return ResourceManager.GetString("REMOTE_IP_INVALID", resourceCulture);
            }
        }
        
        public static string REMOTE_IPADDRESS {
            get {
                return ResourceManager.GetString("REMOTE_IPADDRESS", resourceCulture);
            }
        }
        
        public static string REMOTE_SPF_EXPLANATIONS {
            get {
                return ResourceManager.GetString("REMOTE_SPF_EXPLANATIONS", resourceCulture);
            }
        }
        
        public static string REMOTE_UNBALANCE_SPLITTER_UNSUPPORTED {
            get {
                return ResourceManager.GetString("REMOTE_UNBALANCE_SPLITTER_UNSUPPORTED", resourceCulture);
            }
        }
        
        public static string REPORT {
            get {
                return ResourceManager.GetString("REPORT", resourceCulture);
            }
        }
        
        public static string REPORT_ABB_6 {
            get {
                return ResourceManager.GetString("REPORT_ABB_6", resourceCulture);
            }
        }
        
        public static string REPORT_THREE_DOTS {
            get {
                return ResourceManager.GetString("REPORT_THREE_DOTS", resourceCulture);
            }
        }
        
        public static string REQUIRED {
            get {
                return ResourceManager.GetString("REQUIRED", resourceCulture);
            }
        }
        
        public static string RESTORE_FACTORY_SETTINGS {
            get {
                return ResourceManager.GetString("RESTORE_FACTORY_SETTINGS", resourceCulture);
            }
        }
        
        public static string RESTORE_FACTORY_SETTINGS_ABB_30 {
            get {
                return ResourceManager.GetString("RESTORE_FACTORY_SETTINGS_ABB_30", resourceCulture);
            }
        }
        
        public static string RESULTS {
            get {
                return ResourceManager.GetString("RESULTS", resourceCulture);
            }
        }
        
        public static string RETRY {
            get {
                return ResourceManager.GetString("RETRY", resourceCulture);
            }
        }
        
        public static string SAVE_ABB_16 {
            get {
                return ResourceManager.GetString("SAVE_ABB_16", resourceCulture);
            }
        }
        
        public static string SAVE_ABB_6 {
            get {
                return ResourceManager.GetString("SAVE_ABB_6", resourceCulture);
            }
        }
        
        public static string SAVE_AS_ABB_13 {
            get {
                return ResourceManager.GetString("SAVE_AS_ABB_13", resourceCulture);
            }
        }
        
        public static string SAVE_AS_THREE_DOTS_ABB_11 {
            get {
                return ResourceManager.GetString("SAVE_AS_THREE_DOTS_ABB_11", resourceCulture);
            }
        }
        
        public static string SAVE_CHANGES_SUBTITLE {
            get {
                return ResourceManager.GetString("SAVE_CHANGES_SUBTITLE", resourceCulture);
            }
        }
        
        public static string SAVE_MULTIFIBER_REPORT {
            get {
                return ResourceManager.GetString("SAVE_MULTIFIBER_REPORT", resourceCulture);
            }
        }
        
        public static string SAVE_REPORT {
            get {
                return ResourceManager.GetString("SAVE_REPORT", resourceCulture);
            }
        }
        
        public static string SAVE_TO_DORLEREX_EXCHANGE_THREE_DOTS {
            get {
                return ResourceManager.GetString("SAVE_TO_DORLEREX_EXCHANGE_THREE_DOTS", resourceCulture);
            }
        }
        
        public static string SECTION {
            get {
                return ResourceManager.GetString("SECTION", resourceCulture);
            }
        }
        
        public static string SECTIONS_COLON {
            get {
                return ResourceManager.GetString("SECTIONS_COLON", resourceCulture);
            }
        }
        
        public static string SELECT_ALL_SUBTITLE {
            get {
                return ResourceManager.GetString("SELECT_ALL_SUBTITLE", resourceCulture);
            }
        }
        
        public static string SELECT_EXPECTED_LOSS_COLON {
            get {
                return ResourceManager.GetString("SELECT_EXPECTED_LOSS_COLON", resourceCulture);
            }
        }
        
        public static string SELECT_EXPECTED_LOSS_LOOPBACK_COLON {
            get {
                return ResourceManager.GetString("SELECT_EXPECTED_LOSS_LOOPBACK_COLON", resourceCulture);
            }
        }
        
        public static string SELECT_TEST_FIBERS_MEASURE_COLON {
            get {
                return ResourceManager.GetString("SELECT_TEST_FIBERS_MEASURE_COLON", resourceCulture);
            }
        }
        
        public static string SELECT_THREE_DOTS_ABB_16 {
            get {
                return ResourceManager.GetString("SELECT_THREE_DOTS_ABB_16", resourceCulture);
            }
        }
        
        public static string SELECT_WAVELENGTHS_THRESHOLDS_APPLIED {
            get {
                return ResourceManager.GetString("SELECT_WAVELENGTHS_THRESHOLDS_APPLIED", resourceCulture);
            }
        }
        
        public static string SELECTED_CHANNEL_COLON {
            get {
                return ResourceManager.GetString("SELECTED_CHANNEL_COLON", resourceCulture);
            }
        }
        
        public static string SELF_TEST_STARTED {
            get {
                return ResourceManager.GetString("SELF_TEST_STARTED", resourceCulture);
            }
        }
        
        public static string SELF_TEST_SUBTITLE {
            get {
                return ResourceManager.GetString("SELF_TEST_SUBTITLE", resourceCulture);
            }
        }
        
        public static string SELFTEST_INVALID_OPERATION_EXCEPTION_MESSAGE {
            get {
                return ResourceManager.GetString("SELFTEST_INVALID_OPERATION_EXCEPTION_MESSAGE", resourceCulture);
            }
        }
        
        public static string SELFTEST_INVALID_OPERATION_TITLE {
            get {
                return ResourceManager.GetString("SELFTEST_INVALID_OPERATION_TITLE", resourceCulture);
            }
        }
        
        public static string SELFTEST_LIVEFIBERDETECTED_EXCEPTION_MESSAGE {
            get {
                return ResourceManager.GetString("SELFTEST_LIVEFIBERDETECTED_EXCEPTION_MESSAGE", resourceCulture);
            }
        }
        
        public static string SEPARATOR {
            get {
                return ResourceManager.GetString("SEPARATOR", resourceCulture);
            }
        }
        
        public static string SEPARATOR_COLON_ABB_12 {
            get {
                return ResourceManager.GetString("SEPARATOR_COLON_ABB_12", resourceCulture);
            }
        }
        
        public static string SERIAL_NUMBER_ABB_10 {
            get {
                return ResourceManager.GetString("SERIAL_NUMBER_ABB_10", resourceCulture);
            }
        }
        
        public static string SERIAL_NUMBER_COLON {
            get {
                return ResourceManager.GetString("SERIAL_NUMBER_COLON", resourceCulture);
            }
        }
        
        public static string SET_AS_REFERENCE_SUBTITLE {
            get {
                return ResourceManager.GetString("SET_AS_REFERENCE_SUBTITLE", resourceCulture);
            }
        }
        
        public static string SET_ELEMENT_AS_LINK_END {
            get {
                return ResourceManager.GetString("SET_ELEMENT_AS_LINK_END", resourceCulture);
            }
        }
        
        public static string SET_ELEMENT_AS_LINK_START {
            get {
                return ResourceManager.GetString("SET_ELEMENT_AS_LINK_START", resourceCulture);
            }
        }
        
        public static string SETTINGS {
            get {
                return ResourceManager.GetString("SETTINGS", resourceCulture);
            }
        }
        
        public static string SETTINGS_THREE_DOTS {
            get {
                return ResourceManager.GetString("SETTINGS_THREE_DOTS", resourceCulture);
            }
        }
        
        public static string SFP_CONFIG {
            get {
                return ResourceManager.GetString("SFP_CONFIG", resourceCulture);
            }
        }
        
        public static string SFP_MEASURE_RECOMMENDATION {
            get {
                return ResourceManager.GetString("SFP_MEASURE_RECOMMENDATION", resourceCulture);
            }
        }
        
        public static string SHOW_CONFIRMATION_FIRST_SAVE {
            get {
                return ResourceManager.GetString("SHOW_CONFIRMATION_FIRST_SAVE", resourceCulture);
            }
        }
        
        public static string SIGNATURE_COLON {
            get {
                return ResourceManager.GetString("SIGNATURE_COLON", resourceCulture);
            }
        }
        
        public static string SINGLE_FIBER_BIDIR {
            get {
                return ResourceManager.GetString("SINGLE_FIBER_BIDIR", resourceCulture);
            }
        }
        
        public static string SOR_CUSTOM_PULSE_TITLE {
            get {
                return ResourceManager.GetString("SOR_CUSTOM_PULSE_TITLE", resourceCulture);
            }
        }
        
        public static string SOUND_NOTIFICATIONS {
            get {
                return ResourceManager.GetString("SOUND_NOTIFICATIONS", resourceCulture);
            }
        }
        
        public static string SOURCE {
            get {
                return ResourceManager.GetString("SOURCE", resourceCulture);
            }
        }
        
        public static string SOURCE_COLON {
            get {
                return ResourceManager.GetString("SOURCE_COLON", resourceCulture);
            }
        }
        
        public static string SPACE {
            get {
                return ResourceManager.GetString("SPACE", resourceCulture);
            }
        }
        
        public static string SPAN {
            get {
                return ResourceManager.GetString("SPAN", resourceCulture);
            }
        }
        
        public static string SPAN_END {
            get {
                return ResourceManager.GetString("SPAN_END", resourceCulture);
            }
        }
        
        public static string SPAN_LENGTH {
            get {
                return ResourceManager.GetString("SPAN_LENGTH", resourceCulture);
            }
        }
        
        public static string SPAN_LENGTH_COLON {
            get {
                return ResourceManager.GetString("SPAN_LENGTH_COLON", resourceCulture);
            }
        }
        
        public static string SPAN_LENGTH_COLON_CAP {
            get {
                return ResourceManager.GetString("SPAN_LENGTH_COLON_CAP", resourceCulture);
            }
        }
        
        public static string SPAN_LENGTH_THRESHOLD {
            get {
                return ResourceManager.GetString("SPAN_LENGTH_THRESHOLD", resourceCulture);
            }
        }
        
        public static string SPAN_LOSS {
            get {
                return ResourceManager.GetString("SPAN_LOSS", resourceCulture);
            }
        }
        
        public static string SPAN_LOSS_COLON {
            get {
                return ResourceManager.GetString("SPAN_LOSS_COLON", resourceCulture);
            }
        }
        
        public static string SPAN_LOSS_THRESHOLD {
            get {
                return ResourceManager.GetString("SPAN_LOSS_THRESHOLD", resourceCulture);
            }
        }
        
        public static string SPAN_ORL {
            get {
                return ResourceManager.GetString("SPAN_ORL", resourceCulture);
            }
        }
    }
}
