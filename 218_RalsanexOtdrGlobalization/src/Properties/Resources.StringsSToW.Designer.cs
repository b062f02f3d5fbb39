namespace Ralsanex.Otdr.Globalization.Properties {
    public partial class Resources {
        
        public static string SPAN_ORL_COLON {
            get {
                return ResourceManager.GetString("SPAN_ORL_COLON", resourceCulture);
            }
        }
        
        public static string SPAN_ORL_THRESHOLD {
            get {
                return ResourceManager.GetString("SPAN_ORL_THRESHOLD", resourceCulture);
            }
        }
        
        public static string SPAN_START {
            get {
                return ResourceManager.GetString("SPAN_START", resourceCulture);
            }
        }
        
        public static string SPAN_START_END {
            get {
                return ResourceManager.GetString("SPAN_START_END", resourceCulture);
            }
        }
        
        public static string SPANS {
            get {
                return ResourceManager.GetString("SPANS", resourceCulture);
            }
        }
        
        public static string SPLICE {
            get {
                return ResourceManager.GetString("SPLICE", resourceCulture);
            }
        }
        
        public static string SPLICE_COUNT {
            get {
                return ResourceManager.GetString("SPLICE_COUNT", resourceCulture);
            }
        }
        
        public static string SPLICE_LOSS {
            get {
                return ResourceManager.GetString("SPLICE_LOSS", resourceCulture);
            }
        }
        
        public static string SPLICE_LOSS_COLON {
            get {
                return ResourceManager.GetString("SPLICE_LOSS_COLON", resourceCulture);
            }
        }
        
        public static string SPLICE_LOSS_DETECTION_THREHOLD {
            get {
                return ResourceManager.GetString("SPLICE_LOSS_DETECTION_THREHOLD", resourceCulture);
            }
        }
        
        public static string SPLICE_LOSS_THREHOLD {
            get {
                return ResourceManager.GetString("SPLICE_LOSS_THREHOLD", resourceCulture);
            }
        }
        
        public static string SPLICES {
            get {
                return ResourceManager.GetString("SPLICES", resourceCulture);
            }
        }
        
        public static string SPLICES_COLON {
            get {
                return ResourceManager.GetString("SPLICES_COLON", resourceCulture);
            }
        }
        
        public static string SPLICES_COUNT {
            get {
                return ResourceManager.GetString("SPLICES_COUNT", resourceCulture);
            }
        }
        
        public static string SPLITTER {
            get {
                return ResourceManager.GetString("SPLITTER", resourceCulture);
            }
        }
        
        public static string SPLITTER_1_BY_N {
            get {
                return ResourceManager.GetString("SPLITTER_1_BY_N", resourceCulture);
            }
        }
        
        public static string SPLITTER_2_BY_N {
            get {
                return ResourceManager.GetString("SPLITTER_2_BY_N", resourceCulture);
            }
        }
        
        public static string SPLITTER_ABB {
            get {
                return ResourceManager.GetString("SPLITTER_ABB", resourceCulture);
            }
        }
        
        public static string SPLITTER_COUNT {
            get {
                return ResourceManager.GetString("SPLITTER_COUNT", resourceCulture);
            }
        }
        
        public static string SPLITTER_LOSS_COLON {
            get {
                return ResourceManager.GetString("SPLITTER_LOSS_COLON", resourceCulture);
            }
        }
        
        public static string SPLITTER_LOSS_DETECTION_COLON {
            get {
                return ResourceManager.GetString("SPLITTER_LOSS_DETECTION_COLON", resourceCulture);
            }
        }
        
        public static string SPLITTER_LOSS_DETECTION_THRESHOLD {
            get {
                return ResourceManager.GetString("SPLITTER_LOSS_DETECTION_THRESHOLD", resourceCulture);
            }
        }
        
        public static string SPLITTER_LOSS_THRESHOLD {
            get {
                return ResourceManager.GetString("SPLITTER_LOSS_THRESHOLD", resourceCulture);
            }
        }
        
        public static string SPLITTER_RATIO {
            get {
                return ResourceManager.GetString("SPLITTER_RATIO", resourceCulture);
            }
        }
        
        public static string SPLITTER_RATIO_STAGE_COLON_ABB_27 {
            get {
                return ResourceManager.GetString("SPLITTER_RATIO_STAGE_COLON_ABB_27", resourceCulture);
            }
        }
        
        public static string SPLITTER_RATIOS {
            get {
                return ResourceManager.GetString("SPLITTER_RATIOS", resourceCulture);
            }
        }
        
        public static string SPLITTER_TYPE {
            get {
                return ResourceManager.GetString("SPLITTER_TYPE", resourceCulture);
            }
        }
        
        public static string SPLITTER_TYPE_BALANCED {
            get {
                return ResourceManager.GetString("SPLITTER_TYPE_BALANCED", resourceCulture);
            }
        }
        
        public static string SPLITTER_TYPE_UNBALANCED {
            get {
                return ResourceManager.GetString("SPLITTER_TYPE_UNBALANCED", resourceCulture);
            }
        }
        
        public static string SPLITTER_UNBALANCED_SETTINGS {
            get {
                return ResourceManager.GetString("SPLITTER_UNBALANCED_SETTINGS", resourceCulture);
            }
        }
        
        public static string SPLITTERS {
            get {
                return ResourceManager.GetString("SPLITTERS", resourceCulture);
            }
        }
        
        public static string SPLITTERS_COLON {
            get {
                return ResourceManager.GetString("SPLITTERS_COLON", resourceCulture);
            }
        }
        
        public static string SPLITTERS_COUNT {
            get {
                return ResourceManager.GetString("SPLITTERS_COUNT", resourceCulture);
            }
        }
        
        public static string SPLITTERS_RATIOS_SUBTITLE_ABB_14 {
            get {
                return ResourceManager.GetString("SPLITTERS_RATIOS_SUBTITLE_ABB_14", resourceCulture);
            }
        }
        
        public static string STANDARD {
            get {
                return ResourceManager.GetString("STANDARD", resourceCulture);
            }
        }
        
        public static string STANDARD_ABB_6 {
            get {
                return ResourceManager.GetString("STANDARD_ABB_6", resourceCulture);
            }
        }
        
        public static string STANDARD_SPLITTER {
            get {
                return ResourceManager.GetString("STANDARD_SPLITTER", resourceCulture);
            }
        }
        
        public static string STANDARDS_APPLY_COLON {
            get {
                return ResourceManager.GetString("STANDARDS_APPLY_COLON", resourceCulture);
            }
        }
        
        public static string STANDARDS_COMMITTEE_TITLE_FORMAT {
            get {
                return ResourceManager.GetString("STANDARDS_COMMITTEE_TITLE_FORMAT", resourceCulture);
            }
        }
        
        public static string STANDARDS_COMMITTEES_TITLE {
            get {
                return ResourceManager.GetString("STANDARDS_COMMITTEES_TITLE", resourceCulture);
            }
        }
        
        public static string STANDARDS_CUSTOM_THRESHOLDS_TITLE {
            get {
                return ResourceManager.GetString("STANDARDS_CUSTOM_THRESHOLDS_TITLE", resourceCulture);
            }
        }
        
        public static string STANDARDS_EXAMPLE_FORMAT {
            get {
                return ResourceManager.GetString("STANDARDS_EXAMPLE_FORMAT", resourceCulture);
            }
        }
        
        public static string STANDARDS_OTHER_COMMITTEES_TITLE {
            get {
                return ResourceManager.GetString("STANDARDS_OTHER_COMMITTEES_TITLE", resourceCulture);
            }
        }
        
        public static string START {
            get {
                return ResourceManager.GetString("START", resourceCulture);
            }
        }
        
        public static string START_AVERAGED {
            get {
                return ResourceManager.GetString("START_AVERAGED", resourceCulture);
            }
        }
        
        public static string START_BIDIR {
            get {
                return ResourceManager.GetString("START_BIDIR", resourceCulture);
            }
        }
        
        public static string START_BUTTON_CONTINUE_NEXT_TEST {
            get {
                return ResourceManager.GetString("START_BUTTON_CONTINUE_NEXT_TEST", resourceCulture);
            }
        }
        
        public static string START_BUTTON_CONTINUE_TEST {
            get {
                return ResourceManager.GetString("START_BUTTON_CONTINUE_TEST", resourceCulture);
            }
        }
        
        public static string START_BUTTON_START_NEXT_TEST {
            get {
                return ResourceManager.GetString("START_BUTTON_START_NEXT_TEST", resourceCulture);
            }
        }
        
        public static string START_BUTTON_START_NEXT_TEST_AGAIN {
            get {
                return ResourceManager.GetString("START_BUTTON_START_NEXT_TEST_AGAIN", resourceCulture);
            }
        }
        
        public static string START_BUTTON_TEST_AGAIN {
            get {
                return ResourceManager.GetString("START_BUTTON_TEST_AGAIN", resourceCulture);
            }
        }
        
        public static string START_INCREMENT {
            get {
                return ResourceManager.GetString("START_INCREMENT", resourceCulture);
            }
        }
        
        public static string START_IOLM {
            get {
                return ResourceManager.GetString("START_IOLM", resourceCulture);
            }
        }
        
        public static string START_NOUN_ABB_5 {
            get {
                return ResourceManager.GetString("START_NOUN_ABB_5", resourceCulture);
            }
        }
        
        public static string START_NOUN_ABB_8 {
            get {
                return ResourceManager.GetString("START_NOUN_ABB_8", resourceCulture);
            }
        }
        
        public static string START_OPTIMODE {
            get {
                return ResourceManager.GetString("START_OPTIMODE", resourceCulture);
            }
        }
        
        public static string START_REALTIME_ABB {
            get {
                return ResourceManager.GetString("START_REALTIME_ABB", resourceCulture);
            }
        }
        
        public static string START_RT {
            get {
                return ResourceManager.GetString("START_RT", resourceCulture);
            }
        }
        
        public static string STATUS {
            get {
                return ResourceManager.GetString("STATUS", resourceCulture);
            }
        }
        
        public static string STATUS_COLON {
            get {
                return ResourceManager.GetString("STATUS_COLON", resourceCulture);
            }
        }
        
        public static string STEP_INCREMENT {
            get {
                return ResourceManager.GetString("STEP_INCREMENT", resourceCulture);
            }
        }
        
        public static string STEP_NOUN_ABB_5 {
            get {
                return ResourceManager.GetString("STEP_NOUN_ABB_5", resourceCulture);
            }
        }
        
        public static string STOP {
            get {
                return ResourceManager.GetString("STOP", resourceCulture);
            }
        }
        
        public static string STOP_AVERAGED {
            get {
                return ResourceManager.GetString("STOP_AVERAGED", resourceCulture);
            }
        }
        
        public static string STOP_BIDIR {
            get {
                return ResourceManager.GetString("STOP_BIDIR", resourceCulture);
            }
        }
        
        public static string STOP_BIDIR_AB {
            get {
                return ResourceManager.GetString("STOP_BIDIR_AB", resourceCulture);
            }
        }
        
        public static string STOP_BIDIR_BA {
            get {
                return ResourceManager.GetString("STOP_BIDIR_BA", resourceCulture);
            }
        }
        
        public static string STOP_INCREMENT {
            get {
                return ResourceManager.GetString("STOP_INCREMENT", resourceCulture);
            }
        }
        
        public static string STOP_IOLM {
            get {
                return ResourceManager.GetString("STOP_IOLM", resourceCulture);
            }
        }
        
        public static string STOP_NOUN_ABB_5 {
            get {
                return ResourceManager.GetString("STOP_NOUN_ABB_5", resourceCulture);
            }
        }
        
        public static string STOP_OPTIMODE {
            get {
                return ResourceManager.GetString("STOP_OPTIMODE", resourceCulture);
            }
        }
        
        public static string STOP_REALTIME_ABB {
            get {
                return ResourceManager.GetString("STOP_REALTIME_ABB", resourceCulture);
            }
        }
        
        public static string SUGGESTED {
            get {
                return ResourceManager.GetString("SUGGESTED", resourceCulture);
            }
        }
        
        public static string SUMMARY {
            get {
                return ResourceManager.GetString("SUMMARY", resourceCulture);
            }
        }
        
        public static string SUMMARY_COLON {
            get {
                return ResourceManager.GetString("SUMMARY_COLON", resourceCulture);
            }
        }
        
        public static string SWITCH {
            get {
                return ResourceManager.GetString("SWITCH", resourceCulture);
            }
        }
        
        public static string TAKE_UNKNOWN_BIDIR_OPTION {
            get {
                return ResourceManager.GetString("TAKE_UNKNOWN_BIDIR_OPTION", resourceCulture);
            }
        }
        
        public static string TC_POWER_METER_THRESHOLDS {
            get {
                return ResourceManager.GetString("TC_POWER_METER_THRESHOLDS", resourceCulture);
            }
        }
        
        public static string TEST {
            get {
                return ResourceManager.GetString("TEST", resourceCulture);
            }
        }
        
        public static string TEST_AGAIN_SUBTITLE {
            get {
                return ResourceManager.GetString("TEST_AGAIN_SUBTITLE", resourceCulture);
            }
        }
        
        public static string TEST_CONFIG_REMOVE_IDENTIFIERS_BUTTON {
            get {
                return ResourceManager.GetString("TEST_CONFIG_REMOVE_IDENTIFIERS_BUTTON", resourceCulture);
            }
        }
        
        public static string TEST_CONFIG_TEST_METHOD_RECOMMENDED_VALUES_COLON {
            get {
                return ResourceManager.GetString("TEST_CONFIG_TEST_METHOD_RECOMMENDED_VALUES_COLON", resourceCulture);
            }
        }
        
        public static string TEST_CONFIG_TEST_METHOD_SUGGESTED_LENGTHS_COLON {
            get {
                return ResourceManager.GetString("TEST_CONFIG_TEST_METHOD_SUGGESTED_LENGTHS_COLON", resourceCulture);
            }
        }
        
        public static string TEST_CONFIGURATION {
            get {
                return ResourceManager.GetString("TEST_CONFIGURATION", resourceCulture);
            }
        }
        
        public static string TEST_CONFIGURATION_ABB_16 {
            get {
                return ResourceManager.GetString("TEST_CONFIGURATION_ABB_16", resourceCulture);
            }
        }
        
        public static string TEST_CONFIGURATION_COLON {
            get {
                return ResourceManager.GetString("TEST_CONFIGURATION_COLON", resourceCulture);
            }
        }
        
        public static string TEST_CONFIGURATION_MANAGEMENT_SUBTITLE {
            get {
                return ResourceManager.GetString("TEST_CONFIGURATION_MANAGEMENT_SUBTITLE", resourceCulture);
            }
        }
        
        public static string TEST_CONFIGURATION_SELECTION_SUBTITLE {
            get {
                return ResourceManager.GetString("TEST_CONFIGURATION_SELECTION_SUBTITLE", resourceCulture);
            }
        }
        
        public static string TEST_CONFIGURATION_THREE_DOTS_ABB_21 {
            get {
                return ResourceManager.GetString("TEST_CONFIGURATION_THREE_DOTS_ABB_21", resourceCulture);
            }
        }
        
        public static string TEST_DATE_COLON {
            get {
                return ResourceManager.GetString("TEST_DATE_COLON", resourceCulture);
            }
        }
        
        public static string TEST_DISCARDED_TESTFLOW {
            get {
                return ResourceManager.GetString("TEST_DISCARDED_TESTFLOW", resourceCulture);
            }
        }
        
        public static string TEST_FIBER_SUBTITLE_ABB {
            get {
                return ResourceManager.GetString("TEST_FIBER_SUBTITLE_ABB", resourceCulture);
            }
        }
        
        public static string TEST_FIBERS_CALIBRATION_SUBTITLE {
            get {
                return ResourceManager.GetString("TEST_FIBERS_CALIBRATION_SUBTITLE", resourceCulture);
            }
        }
        
        public static string TEST_FIBERS_COLON {
            get {
                return ResourceManager.GetString("TEST_FIBERS_COLON", resourceCulture);
            }
        }
        
        public static string TEST_FIBERS_CONNECTED_TOGETHER {
            get {
                return ResourceManager.GetString("TEST_FIBERS_CONNECTED_TOGETHER", resourceCulture);
            }
        }
        
        public static string TEST_FIBERS_MEASUREMENT_SUBTITLE {
            get {
                return ResourceManager.GetString("TEST_FIBERS_MEASUREMENT_SUBTITLE", resourceCulture);
            }
        }
        
        public static string TEST_FIBERS_SUBTITLE {
            get {
                return ResourceManager.GetString("TEST_FIBERS_SUBTITLE", resourceCulture);
            }
        }
        
        public static string TEST_IDENTIFIERS_SUBTITLE {
            get {
                return ResourceManager.GetString("TEST_IDENTIFIERS_SUBTITLE", resourceCulture);
            }
        }
        
        public static string TEST_METHOD_COLON {
            get {
                return ResourceManager.GetString("TEST_METHOD_COLON", resourceCulture);
            }
        }
        
        public static string TEST_NOT_UPDATED_TESTFLOW {
            get {
                return ResourceManager.GetString("TEST_NOT_UPDATED_TESTFLOW", resourceCulture);
            }
        }
        
        public static string TEST_OVERWRITE_BUTTON {
            get {
                return ResourceManager.GetString("TEST_OVERWRITE_BUTTON", resourceCulture);
            }
        }
        
        public static string TEST_OVERWRITE_DESCRIPTION {
            get {
                return ResourceManager.GetString("TEST_OVERWRITE_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string TEST_OVERWRITE_TITLE {
            get {
                return ResourceManager.GetString("TEST_OVERWRITE_TITLE", resourceCulture);
            }
        }
        
        public static string TEST_PARAMETERS {
            get {
                return ResourceManager.GetString("TEST_PARAMETERS", resourceCulture);
            }
        }
        
        public static string TEST_PARAMETERS_SUBTITLE {
            get {
                return ResourceManager.GetString("TEST_PARAMETERS_SUBTITLE", resourceCulture);
            }
        }
        
        public static string TEST_PORT_SELECTION {
            get {
                return ResourceManager.GetString("TEST_PORT_SELECTION", resourceCulture);
            }
        }
        
        public static string TEST_PREFERENCES_SUBTITLE {
            get {
                return ResourceManager.GetString("TEST_PREFERENCES_SUBTITLE", resourceCulture);
            }
        }
        
        public static string TEST_SETTINGS {
            get {
                return ResourceManager.GetString("TEST_SETTINGS", resourceCulture);
            }
        }
        
        public static string TEST_SETTINGS_SUBTITLE {
            get {
                return ResourceManager.GetString("TEST_SETTINGS_SUBTITLE", resourceCulture);
            }
        }
        
        public static string TEST_TIME_COLON {
            get {
                return ResourceManager.GetString("TEST_TIME_COLON", resourceCulture);
            }
        }
        
        public static string TESTFLOW_TEST_BEING_UPDATED {
            get {
                return ResourceManager.GetString("TESTFLOW_TEST_BEING_UPDATED", resourceCulture);
            }
        }
        
        public static string TESTFLOW_TEST_NOT_UPDATED {
            get {
                return ResourceManager.GetString("TESTFLOW_TEST_NOT_UPDATED", resourceCulture);
            }
        }
        
        public static string TESTNAME_COLON {
            get {
                return ResourceManager.GetString("TESTNAME_COLON", resourceCulture);
            }
        }
        
        public static string TESTS {
            get {
                return ResourceManager.GetString("TESTS", resourceCulture);
            }
        }
        
        public static string TESTS_NOT_UPDATED_EXCHANGE {
            get {
                return ResourceManager.GetString("TESTS_NOT_UPDATED_EXCHANGE", resourceCulture);
            }
        }
        
        public static string THE_FIBER_USED_FOR_COMMUNICATION {
            get {
                return ResourceManager.GetString("THE_FIBER_USED_FOR_COMMUNICATION", resourceCulture);
            }
        }
        
        public static string THRESHOLD {
            get {
                return ResourceManager.GetString("THRESHOLD", resourceCulture);
            }
        }
        
        public static string THRESHOLDS {
            get {
                return ResourceManager.GetString("THRESHOLDS", resourceCulture);
            }
        }
        
        public static string TIME_DURATION {
            get {
                return ResourceManager.GetString("TIME_DURATION", resourceCulture);
            }
        }
        
        public static string TIME_HOUR {
            get {
                return ResourceManager.GetString("TIME_HOUR", resourceCulture);
            }
        }
        
        public static string TIME_REMAINING_SUBTITLE {
            get {
                return ResourceManager.GetString("TIME_REMAINING_SUBTITLE", resourceCulture);
            }
        }
        
        public static string TO {
            get {
                return ResourceManager.GetString("TO", resourceCulture);
            }
        }
        
        public static string TOOLS {
            get {
                return ResourceManager.GetString("TOOLS", resourceCulture);
            }
        }
        
        public static string TOOLS_THREE_DOTS {
            get {
                return ResourceManager.GetString("TOOLS_THREE_DOTS", resourceCulture);
            }
        }
        
        public static string TOOLTIP_ADDED {
            get {
                return ResourceManager.GetString("TOOLTIP_ADDED", resourceCulture);
            }
        }
        
        public static string TOOLTIP_CHANGED {
            get {
                return ResourceManager.GetString("TOOLTIP_CHANGED", resourceCulture);
            }
        }
        
        public static string TOTAL_COLON {
            get {
                return ResourceManager.GetString("TOTAL_COLON", resourceCulture);
            }
        }
        
        public static string TRACE_CUSTOM_COLORS {
            get {
                return ResourceManager.GetString("TRACE_CUSTOM_COLORS", resourceCulture);
            }
        }
        
        public static string TRACE_DISPLAY_CUSTOM_COLORS {
            get {
                return ResourceManager.GetString("TRACE_DISPLAY_CUSTOM_COLORS", resourceCulture);
            }
        }
        
        public static string TRACE_DISPLAY_MODE_COLON {
            get {
                return ResourceManager.GetString("TRACE_DISPLAY_MODE_COLON", resourceCulture);
            }
        }
        
        public static string TURN_OFF {
            get {
                return ResourceManager.GetString("TURN_OFF", resourceCulture);
            }
        }
        
        public static string TURN_ON {
            get {
                return ResourceManager.GetString("TURN_ON", resourceCulture);
            }
        }
        
        public static string TWO_N_SPLITTER {
            get {
                return ResourceManager.GetString("TWO_N_SPLITTER", resourceCulture);
            }
        }
        
        public static string TYPE {
            get {
                return ResourceManager.GetString("TYPE", resourceCulture);
            }
        }
        
        public static string TYPE_COLON {
            get {
                return ResourceManager.GetString("TYPE_COLON", resourceCulture);
            }
        }
        
        public static string TYPICAL_FIBER_LENGTH_SUBTITLE {
            get {
                return ResourceManager.GetString("TYPICAL_FIBER_LENGTH_SUBTITLE", resourceCulture);
            }
        }
        
        public static string UNBALANCED_SPLITTER {
            get {
                return ResourceManager.GetString("UNBALANCED_SPLITTER", resourceCulture);
            }
        }
        
        public static string UNBALANCED_SPLITTER_COUNT {
            get {
                return ResourceManager.GetString("UNBALANCED_SPLITTER_COUNT", resourceCulture);
            }
        }
        
        public static string UNBALANCED_SPLITTER_CUSTOM_THRESHOLDS {
            get {
                return ResourceManager.GetString("UNBALANCED_SPLITTER_CUSTOM_THRESHOLDS", resourceCulture);
            }
        }
        
        public static string UNBALANCED_SPLITTER_DEFAULT_THRESHOLDS {
            get {
                return ResourceManager.GetString("UNBALANCED_SPLITTER_DEFAULT_THRESHOLDS", resourceCulture);
            }
        }
        
        public static string UNBALANCED_SPLITTER_LOW_DENSITY_NET {
            get {
                return ResourceManager.GetString("UNBALANCED_SPLITTER_LOW_DENSITY_NET", resourceCulture);
            }
        }
        
        public static string UNBALANCED_SPLITTER_MERGE_DISTANCE {
            get {
                return ResourceManager.GetString("UNBALANCED_SPLITTER_MERGE_DISTANCE", resourceCulture);
            }
        }
        
        public static string UNBALANCED_SPLITTER_NAME {
            get {
                return ResourceManager.GetString("UNBALANCED_SPLITTER_NAME", resourceCulture);
            }
        }
        
        public static string UNBALANCED_SPLITTER_SEQUENCE_START {
            get {
                return ResourceManager.GetString("UNBALANCED_SPLITTER_SEQUENCE_START", resourceCulture);
            }
        }
        
        public static string UNBALANCED_SPLITTER_TAP {
            get {
                return ResourceManager.GetString("UNBALANCED_SPLITTER_TAP", resourceCulture);
            }
        }
        
        public static string UNBALANCED_SPLITTER_TAP_PORTS {
            get {
                return ResourceManager.GetString("UNBALANCED_SPLITTER_TAP_PORTS", resourceCulture);
            }
        }
        
        public static string UNBALANCED_SPLITTER_THRU {
            get {
                return ResourceManager.GetString("UNBALANCED_SPLITTER_THRU", resourceCulture);
            }
        }
        
        public static string UNBALANCED_SPLITTER_THRU_TAP_RATIO {
            get {
                return ResourceManager.GetString("UNBALANCED_SPLITTER_THRU_TAP_RATIO", resourceCulture);
            }
        }
        
        public static string UNBALANCED_SPLITTERS_COUNT {
            get {
                return ResourceManager.GetString("UNBALANCED_SPLITTERS_COUNT", resourceCulture);
            }
        }
        
        public static string UNDERSCORE {
            get {
                return ResourceManager.GetString("UNDERSCORE", resourceCulture);
            }
        }
        
        public static string UNGROUP {
            get {
                return ResourceManager.GetString("UNGROUP", resourceCulture);
            }
        }
        
        public static string UNIT_A {
            get {
                return ResourceManager.GetString("UNIT_A", resourceCulture);
            }
        }
        
        public static string UNIT_B {
            get {
                return ResourceManager.GetString("UNIT_B", resourceCulture);
            }
        }
        
        public static string UNIT_FT {
            get {
                return ResourceManager.GetString("UNIT_FT", resourceCulture);
            }
        }
        
        public static string UNIT_FT_ABB_18 {
            get {
                return ResourceManager.GetString("UNIT_FT_ABB_18", resourceCulture);
            }
        }
        
        public static string UNIT_KFT {
            get {
                return ResourceManager.GetString("UNIT_KFT", resourceCulture);
            }
        }
        
        public static string UNIT_KFT_ABB_18 {
            get {
                return ResourceManager.GetString("UNIT_KFT_ABB_18", resourceCulture);
            }
        }
        
        public static string UNIT_KM {
            get {
                return ResourceManager.GetString("UNIT_KM", resourceCulture);
            }
        }
        
        public static string UNIT_KM_ABB_18 {
            get {
                return ResourceManager.GetString("UNIT_KM_ABB_18", resourceCulture);
            }
        }
        
        public static string UNIT_M {
            get {
                return ResourceManager.GetString("UNIT_M", resourceCulture);
            }
        }
        
        public static string UNIT_M_ABB_18 {
            get {
                return ResourceManager.GetString("UNIT_M_ABB_18", resourceCulture);
            }
        }
        
        public static string UNIT_MI {
            get {
                return ResourceManager.GetString("UNIT_MI", resourceCulture);
            }
        }
        
        public static string UNIT_MI_ABB_18 {
            get {
                return ResourceManager.GetString("UNIT_MI_ABB_18", resourceCulture);
            }
        }
        
        public static string UNKNOWN {
            get {
                return ResourceManager.GetString("UNKNOWN", resourceCulture);
            }
        }
        
        public static string UNKNOWN_ABB_7 {
            get {
                return ResourceManager.GetString("UNKNOWN_ABB_7", resourceCulture);
            }
        }
        
        public static string UNSPECIFIED {
            get {
                return ResourceManager.GetString("UNSPECIFIED", resourceCulture);
            }
        }
        
        public static string UPC_CORD_LENGTH {
            get {
                return ResourceManager.GetString("UPC_CORD_LENGTH", resourceCulture);
            }
        }
        
        public static string UPC_MM_CORD_LENGTH {
            get {
                return ResourceManager.GetString("UPC_MM_CORD_LENGTH", resourceCulture);
            }
        }
        
        public static string USE_OPTIMIZED_RANGE {
            get {
                return ResourceManager.GetString("USE_OPTIMIZED_RANGE", resourceCulture);
            }
        }
        
        public static string USER_DEFINED_VALUES {
            get {
                return ResourceManager.GetString("USER_DEFINED_VALUES", resourceCulture);
            }
        }
        
        public static string USER_PREFERENCES_SUBTITLE {
            get {
                return ResourceManager.GetString("USER_PREFERENCES_SUBTITLE", resourceCulture);
            }
        }
        
        public static string USER_PREFERENCES_SUBTITLE_ABB_16 {
            get {
                return ResourceManager.GetString("USER_PREFERENCES_SUBTITLE_ABB_16", resourceCulture);
            }
        }
        
        public static string USER_PREFERENCES_THREE_DOTS_ABB_19 {
            get {
                return ResourceManager.GetString("USER_PREFERENCES_THREE_DOTS_ABB_19", resourceCulture);
            }
        }
        
        public static string USING_PROPER_CLEANING {
            get {
                return ResourceManager.GetString("USING_PROPER_CLEANING", resourceCulture);
            }
        }
        
        public static string VALUE {
            get {
                return ResourceManager.GetString("VALUE", resourceCulture);
            }
        }
        
        public static string VERIFICATION {
            get {
                return ResourceManager.GetString("VERIFICATION", resourceCulture);
            }
        }
        
        public static string VIEW_CUSTOM_ELEMENTS_THREE_DOTS {
            get {
                return ResourceManager.GetString("VIEW_CUSTOM_ELEMENTS_THREE_DOTS", resourceCulture);
            }
        }
        
        public static string VIEW_EDIT_COLON {
            get {
                return ResourceManager.GetString("VIEW_EDIT_COLON", resourceCulture);
            }
        }
        
        public static string VIEW_SOR_CUSTOM_PULSE_THREE_DOTS {
            get {
                return ResourceManager.GetString("VIEW_SOR_CUSTOM_PULSE_THREE_DOTS", resourceCulture);
            }
        }
        
        public static string VIEW_THREE_DOTS {
            get {
                return ResourceManager.GetString("VIEW_THREE_DOTS", resourceCulture);
            }
        }
        
        public static string WARNING_LASER_ON {
            get {
                return ResourceManager.GetString("WARNING_LASER_ON", resourceCulture);
            }
        }
        
        public static string WAVELENGTH {
            get {
                return ResourceManager.GetString("WAVELENGTH", resourceCulture);
            }
        }
        
        public static string WAVELENGTH_ABB_10 {
            get {
                return ResourceManager.GetString("WAVELENGTH_ABB_10", resourceCulture);
            }
        }
        
        public static string WAVELENGTH_AUTO {
            get {
                return ResourceManager.GetString("WAVELENGTH_AUTO", resourceCulture);
            }
        }
        
        public static string WAVELENGTH_COLON {
            get {
                return ResourceManager.GetString("WAVELENGTH_COLON", resourceCulture);
            }
        }
        
        public static string WAVELENGTH_COLON_ABB_21 {
            get {
                return ResourceManager.GetString("WAVELENGTH_COLON_ABB_21", resourceCulture);
            }
        }
        
        public static string WAVELENGTH_MM {
            get {
                return ResourceManager.GetString("WAVELENGTH_MM", resourceCulture);
            }
        }
        
        public static string WAVELENGTH_S {
            get {
                return ResourceManager.GetString("WAVELENGTH_S", resourceCulture);
            }
        }
        
        public static string WAVELENGTH_S_ABB_21 {
            get {
                return ResourceManager.GetString("WAVELENGTH_S_ABB_21", resourceCulture);
            }
        }
        
        public static string WAVELENGTH_S_COLON {
            get {
                return ResourceManager.GetString("WAVELENGTH_S_COLON", resourceCulture);
            }
        }
        
        public static string WAVELENGTH_SM {
            get {
                return ResourceManager.GetString("WAVELENGTH_SM", resourceCulture);
            }
        }
        
        public static string WAVELENGTH_WITH_PORT_NUMBER {
            get {
                return ResourceManager.GetString("WAVELENGTH_WITH_PORT_NUMBER", resourceCulture);
            }
        }
        
        public static string WAVELENGTHS {
            get {
                return ResourceManager.GetString("WAVELENGTHS", resourceCulture);
            }
        }
        
        public static string WAVELENGTHS_COLON {
            get {
                return ResourceManager.GetString("WAVELENGTHS_COLON", resourceCulture);
            }
        }
        
        public static string WITHIN_THRESHOLDS {
            get {
                return ResourceManager.GetString("WITHIN_THRESHOLDS", resourceCulture);
            }
        }
    }
}
