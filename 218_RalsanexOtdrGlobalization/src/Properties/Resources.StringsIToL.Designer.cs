namespace Ralsanex.Otdr.Globalization.Properties {

using global::System;

public partial class Resources {
    
    public static string INJECTION_LEVEL_COLON {
        get {
            return ResourceManager.GetString("INJECTION_LEVEL_COLON", resourceCulture);
        }
    }
    
    public static string INSERT {
        get {
            return ResourceManager.GetString("INSERT", resourceCulture);
        }
    }
    
    public static string INSTRUCTIONS {
        get {
            return ResourceManager.GetString("INSTRUCTIONS", resourceCulture);
        }
    }

    public static string INTELLIGENT_OPTICAL_LINK_MAPPER_LOOPBACK {
        get {
            return ResourceManager.GetString("INTELLIGENT_OPTICAL_LINK_MAPPER_LOOPBACK", resourceCulture);
        }
    }
    
    public static string INTELLIGENT_OPTICAL_LINK_MAPPER_LOOPBACK_BIDIR {
        get {
            return ResourceManager.GetString("INTELLIGENT_OPTICAL_LINK_MAPPER_LOOPBACK_BIDIR", resourceCulture);
        }
    }
    
    public static string INVALID_CHARACTERS {
        get {
            return ResourceManager.GetString("INVALID_CHARACTERS", resourceCulture);
        }
    }
    
    public static string INVALID_CUSTOM_ELEMENT_IMAGE_FORMAT {
        get {
            return ResourceManager.GetString("INVALID_CUSTOM_ELEMENT_IMAGE_FORMAT", resourceCulture);
        }
    }
    
    public static string INVALID_CUSTOM_ELEMENT_IMAGE_FORMAT_TITLE {
        get {
            return ResourceManager.GetString("INVALID_CUSTOM_ELEMENT_IMAGE_FORMAT_TITLE", resourceCulture);
        }
    }
    
    public static string INVALID_CUSTOM_ELEMENT_IMAGE_SIZE {
        get {
            return ResourceManager.GetString("INVALID_CUSTOM_ELEMENT_IMAGE_SIZE", resourceCulture);
        }
    }
    
    public static string INVALID_CUSTOM_ELEMENT_IMAGE_SIZE_TITLE {
        get {
            return ResourceManager.GetString("INVALID_CUSTOM_ELEMENT_IMAGE_SIZE_TITLE", resourceCulture);
        }
    }

    public static string INVARIANT_1_COLON {
        get {
            return ResourceManager.GetString("INVARIANT_1_COLON", resourceCulture);
        }
    }
    
    public static string INVARIANT_10_SECONDS_IL {
        get {
            return ResourceManager.GetString("INVARIANT_10_SECONDS_IL", resourceCulture);
        }
    }
    
    public static string INVARIANT_2_COLON {
        get {
            return ResourceManager.GetString("INVARIANT_2_COLON", resourceCulture);
        }
    }
    
    public static string INVARIANT_A {
        get {
            return ResourceManager.GetString("INVARIANT_A", resourceCulture);
        }
    }
    
    public static string INVARIANT_A_B {
        get {
            return ResourceManager.GetString("INVARIANT_A_B", resourceCulture);
        }
    }
    
    public static string INVARIANT_A_B_PARENTHESIS {
        get {
            return ResourceManager.GetString("INVARIANT_A_B_PARENTHESIS", resourceCulture);
        }
    }
    
    public static string INVARIANT_A_LC {
        get {
            return ResourceManager.GetString("INVARIANT_A_LC", resourceCulture);
        }
    }
    
    public static string INVARIANT_A_PARENTHESIS {
        get {
            return ResourceManager.GetString("INVARIANT_A_PARENTHESIS", resourceCulture);
        }
    }
    
    public static string INVARIANT_AB {
        get {
            return ResourceManager.GetString("INVARIANT_AB", resourceCulture);
        }
    }

    public static string INVARIANT_B {
        get {
            return ResourceManager.GetString("INVARIANT_B", resourceCulture);
        }
    }
    
    public static string INVARIANT_B_A {
        get {
            return ResourceManager.GetString("INVARIANT_B_A", resourceCulture);
        }
    }
    
    public static string INVARIANT_B_LC {
        get {
            return ResourceManager.GetString("INVARIANT_B_LC", resourceCulture);
        }
    }
    
    public static string INVARIANT_B_PARENTHESIS {
        get {
            return ResourceManager.GetString("INVARIANT_B_PARENTHESIS", resourceCulture);
        }
    }
    
    public static string INVARIANT_BA {
        get {
            return ResourceManager.GetString("INVARIANT_BA", resourceCulture);
        }
    }
    
    public static string INVARIANT_CABLE {
        get {
            return ResourceManager.GetString("INVARIANT_CABLE", resourceCulture);
        }
    }
    
    public static string INVARIANT_CABLE_ID {
        get {
            return ResourceManager.GetString("INVARIANT_CABLE_ID", resourceCulture);
        }
    }
    
    public static string INVARIANT_CALIBRATION {
        get {
            return ResourceManager.GetString("INVARIANT_CALIBRATION", resourceCulture);
        }
    }
    
    public static string INVARIANT_CALIBRATION_CONNECTOR_LAUNCH {
        get {
            return ResourceManager.GetString("INVARIANT_CALIBRATION_CONNECTOR_LAUNCH", resourceCulture);
        }
    }
    
    public static string INVARIANT_CALIBRATION_CONNECTOR_LOOP {
        get {
            return ResourceManager.GetString("INVARIANT_CALIBRATION_CONNECTOR_LOOP", resourceCulture);
        }
    }

    public static string INVARIANT_CALIBRATION_CONNECTOR_RECEIVE {
        get {
            return ResourceManager.GetString("INVARIANT_CALIBRATION_CONNECTOR_RECEIVE", resourceCulture);
        }
    }
    
    public static string INVARIANT_CONFIGURATION {
        get {
            return ResourceManager.GetString("INVARIANT_CONFIGURATION", resourceCulture);
        }
    }
    
    public static string INVARIANT_CUSTOM_FILENAME {
        get {
            return ResourceManager.GetString("INVARIANT_CUSTOM_FILENAME", resourceCulture);
        }
    }
    
    public static string INVARIANT_DATA {
        get {
            return ResourceManager.GetString("INVARIANT_DATA", resourceCulture);
        }
    }
    
    public static string INVARIANT_DIRECTION_AB {
        get {
            return ResourceManager.GetString("INVARIANT_DIRECTION_AB", resourceCulture);
        }
    }
    
    public static string INVARIANT_DIRECTION_BA {
        get {
            return ResourceManager.GetString("INVARIANT_DIRECTION_BA", resourceCulture);
        }
    }
    
    public static string INVARIANT_DROP_TERMINAL {
        get {
            return ResourceManager.GetString("INVARIANT_DROP_TERMINAL", resourceCulture);
        }
    }
    
    public static string INVARIANT_DTCS {
        get {
            return ResourceManager.GetString("INVARIANT_DTCS", resourceCulture);
        }
    }
    
    public static string INVARIANT_FDH {
        get {
            return ResourceManager.GetString("INVARIANT_FDH", resourceCulture);
        }
    }

    public static string INVARIANT_FIBER {
        get {
            return ResourceManager.GetString("INVARIANT_FIBER", resourceCulture);
        }
    }
    
    public static string INVARIANT_FIBER_C_CLASSIFICATION {
        get {
            return ResourceManager.GetString("INVARIANT_FIBER_C_CLASSIFICATION", resourceCulture);
        }
    }
    
    public static string INVARIANT_FIBER_D_CLASSIFICATION {
        get {
            return ResourceManager.GetString("INVARIANT_FIBER_D_CLASSIFICATION", resourceCulture);
        }
    }
    
    public static string INVARIANT_FIBER_ID {
        get {
            return ResourceManager.GetString("INVARIANT_FIBER_ID", resourceCulture);
        }
    }
    
    public static string INVARIANT_FIBER_TYPE_OM1 {
        get {
            return ResourceManager.GetString("INVARIANT_FIBER_TYPE_OM1", resourceCulture);
        }
    }
    
    public static string INVARIANT_FIBER_TYPE_OM2 {
        get {
            return ResourceManager.GetString("INVARIANT_FIBER_TYPE_OM2", resourceCulture);
        }
    }
    
    public static string INVARIANT_FIBER_TYPE_OM3 {
        get {
            return ResourceManager.GetString("INVARIANT_FIBER_TYPE_OM3", resourceCulture);
        }
    }
    
    public static string INVARIANT_FIBER_TYPE_OM4 {
        get {
            return ResourceManager.GetString("INVARIANT_FIBER_TYPE_OM4", resourceCulture);
        }
    }
    
    public static string INVARIANT_FIBER_TYPE_OS1 {
        get {
            return ResourceManager.GetString("INVARIANT_FIBER_TYPE_OS1", resourceCulture);
        }
    }
    
    public static string INVARIANT_FIBER_TYPE_OS2 {
        get {
            return ResourceManager.GetString("INVARIANT_FIBER_TYPE_OS2", resourceCulture);
        }
    }
    
    public static string INVARIANT_INTELLIGENT_OPTICAL_LINK_MAPPER {
        get {
            return ResourceManager.GetString("INVARIANT_INTELLIGENT_OPTICAL_LINK_MAPPER", resourceCulture);
        }
    }
    
    public static string INVARIANT_IOLM {
        get {
            return ResourceManager.GetString("INVARIANT_IOLM", resourceCulture);
        }
    }
    
    public static string INVARIANT_IOLM_BIDIR_EXTENSION {
        get {
            return ResourceManager.GetString("INVARIANT_IOLM_BIDIR_EXTENSION", resourceCulture);
        }
    }

    public static string INVARIANT_IOLM_BIDIR_EXTENSION_WITH_POINT {
        get {
            return ResourceManager.GetString("INVARIANT_IOLM_BIDIR_EXTENSION_WITH_POINT", resourceCulture);
        }
    }
    
    public static string INVARIANT_IOLM_CHM {
        get {
            return ResourceManager.GetString("INVARIANT_IOLM_CHM", resourceCulture);
        }
    }
    
    public static string INVARIANT_IOLM_CONFIG_EXTENSION_WITH_POINT {
        get {
            return ResourceManager.GetString("INVARIANT_IOLM_CONFIG_EXTENSION_WITH_POINT", resourceCulture);
        }
    }
    
    public static string INVARIANT_IOLM_CSV_WITH_POINT {
        get {
            return ResourceManager.GetString("INVARIANT_IOLM_CSV_WITH_POINT", resourceCulture);
        }
    }
    
    public static string INVARIANT_IOLM_EXTENSION {
        get {
            return ResourceManager.GetString("INVARIANT_IOLM_EXTENSION", resourceCulture);
        }
    }
    
    public static string INVARIANT_IOLM_EXTENSION_WITH_POINT {
        get {
            return ResourceManager.GetString("INVARIANT_IOLM_EXTENSION_WITH_POINT", resourceCulture);
        }
    }
    
    public static string INVARIANT_IOLM_MPO_EXTENSION_WITH_POINT {
        get {
            return ResourceManager.GetString("INVARIANT_IOLM_MPO_EXTENSION_WITH_POINT", resourceCulture);
        }
    }
    
    public static string INVARIANT_JSON_EXTENSION {
        get {
            return ResourceManager.GetString("INVARIANT_JSON_EXTENSION", resourceCulture);
        }
    }
    
    public static string INVARIANT_JSON_EXTENSION_WITH_POINT {
        get {
            return ResourceManager.GetString("INVARIANT_JSON_EXTENSION_WITH_POINT", resourceCulture);
        }
    }

    public static string INVARIANT_L1 {
        get {
            return ResourceManager.GetString("INVARIANT_L1", resourceCulture);
        }
    }
    
    public static string INVARIANT_L1_AB {
        get {
            return ResourceManager.GetString("INVARIANT_L1_AB", resourceCulture);
        }
    }
    
    public static string INVARIANT_L1_BA {
        get {
            return ResourceManager.GetString("INVARIANT_L1_BA", resourceCulture);
        }
    }
    
    public static string INVARIANT_L1_BIDIR {
        get {
            return ResourceManager.GetString("INVARIANT_L1_BIDIR", resourceCulture);
        }
    }
    
    public static string INVARIANT_L2 {
        get {
            return ResourceManager.GetString("INVARIANT_L2", resourceCulture);
        }
    }
    
    public static string INVARIANT_L2_AB {
        get {
            return ResourceManager.GetString("INVARIANT_L2_AB", resourceCulture);
        }
    }
    
    public static string INVARIANT_L2_BA {
        get {
            return ResourceManager.GetString("INVARIANT_L2_BA", resourceCulture);
        }
    }
    
    public static string INVARIANT_L2_BIDIR {
        get {
            return ResourceManager.GetString("INVARIANT_L2_BIDIR", resourceCulture);
        }
    }
    
    public static string INVARIANT_LICENSE_RTF {
        get {
            return ResourceManager.GetString("INVARIANT_LICENSE_RTF", resourceCulture);
        }
    }
    
    public static string INVARIANT_LICENSE_TXT {
        get {
            return ResourceManager.GetString("INVARIANT_LICENSE_TXT", resourceCulture);
        }
    }
    
    public static string INVARIANT_LINK_1 {
        get {
            return ResourceManager.GetString("INVARIANT_LINK_1", resourceCulture);
        }
    }
    
    public static string INVARIANT_LINK_2 {
        get {
            return ResourceManager.GetString("INVARIANT_LINK_2", resourceCulture);
        }
    }
    
    public static string INVARIANT_LOCATION {
        get {
            return ResourceManager.GetString("INVARIANT_LOCATION", resourceCulture);
        }
    }
    
    public static string INVARIANT_LOCATION_A {
        get {
            return ResourceManager.GetString("INVARIANT_LOCATION_A", resourceCulture);
        }
    }
    
    public static string INVARIANT_LOCATION_B {
        get {
            return ResourceManager.GetString("INVARIANT_LOCATION_B", resourceCulture);
        }
    }
    
    public static string INVARIANT_MAX_715B {
        get {
            return ResourceManager.GetString("INVARIANT_MAX_715B", resourceCulture);
        }
    }
    
    public static string INVARIANT_RALSANEX {
        get {
            return ResourceManager.GetString("INVARIANT_RALSANEX", resourceCulture);
        }
    }
    
    public static string INVARIANT_MHTML {
        get {
            return ResourceManager.GetString("INVARIANT_MHTML", resourceCulture);
        }
    }
    
    public static string INVARIANT_MHTML_EXTENSION {
        get {
            return ResourceManager.GetString("INVARIANT_MHTML_EXTENSION", resourceCulture);
        }
    }
    
    public static string INVARIANT_MHTML_EXTENSION_WITH_POINT {
        get {
            return ResourceManager.GetString("INVARIANT_MHTML_EXTENSION_WITH_POINT", resourceCulture);
        }
    }
    
    public static string INVARIANT_MODEL_715D {
        get {
            return ResourceManager.GetString("INVARIANT_MODEL_715D", resourceCulture);
        }
    }
    
    public static string INVARIANT_MODEL_730B {
        get {
            return ResourceManager.GetString("INVARIANT_MODEL_730B", resourceCulture);
        }
    }
    
    public static string INVARIANT_MODEL_730C {
        get {
            return ResourceManager.GetString("INVARIANT_MODEL_730C", resourceCulture);
        }
    }
    
    public static string INVARIANT_MODEL_730D {
        get {
            return ResourceManager.GetString("INVARIANT_MODEL_730D", resourceCulture);
        }
    }
    
    public static string INVARIANT_MODEL_730GV2 {
        get {
            return ResourceManager.GetString("INVARIANT_MODEL_730GV2", resourceCulture);
        }
    }
    
    public static string INVARIANT_MODEL_735C {
        get {
            return ResourceManager.GetString("INVARIANT_MODEL_735C", resourceCulture);
        }
    }
    
    public static string INVARIANT_MPO_REFERENCE_VERIFICATION {
        get {
            return ResourceManager.GetString("INVARIANT_MPO_REFERENCE_VERIFICATION", resourceCulture);
        }
    }
    
    public static string INVARIANT_NONE {
        get {
            return ResourceManager.GetString("INVARIANT_NONE", resourceCulture);
        }
    }
    
    public static string INVARIANT_NS {
        get {
            return ResourceManager.GetString("INVARIANT_NS", resourceCulture);
        }
    }
    
    public static string INVARIANT_NS_2134 {
        get {
            return ResourceManager.GetString("INVARIANT_NS_2134", resourceCulture);
        }
    }
    
    public static string INVARIANT_OLT {
        get {
            return ResourceManager.GetString("INVARIANT_OLT", resourceCulture);
        }
    }

    public static string INVARIANT_ONT {
        get {
            return ResourceManager.GetString("INVARIANT_ONT", resourceCulture);
        }
    }

    public static string INVARIANT_OPM {
        get {
            return ResourceManager.GetString("INVARIANT_OPM", resourceCulture);
        }
    }
    
    public static string INVARIANT_OPTIMODE {
        get {
            return ResourceManager.GetString("INVARIANT_OPTIMODE", resourceCulture);
        }
    }
    
    public static string INVARIANT_OPTIMODE_COLON {
        get {
            return ResourceManager.GetString("INVARIANT_OPTIMODE_COLON", resourceCulture);
        }
    }
    
    public static string INVARIANT_ORL {
        get {
            return ResourceManager.GetString("INVARIANT_ORL", resourceCulture);
        }
    }
    
    public static string INVARIANT_OTDR {
        get {
            return ResourceManager.GetString("INVARIANT_OTDR", resourceCulture);
        }
    }
    
    public static string INVARIANT_OTDR_BELLCORE_EXTENSION {
        get {
            return ResourceManager.GetString("INVARIANT_OTDR_BELLCORE_EXTENSION", resourceCulture);
        }
    }
    
    public static string INVARIANT_OTDR_BELLCORE_EXTENSION_WITH_POINT {
        get {
            return ResourceManager.GetString("INVARIANT_OTDR_BELLCORE_EXTENSION_WITH_POINT", resourceCulture);
        }
    }
    
    public static string INVARIANT_OTDR_BIDIR_EXTENSION_WITH_POINT {
        get {
            return ResourceManager.GetString("INVARIANT_OTDR_BIDIR_EXTENSION_WITH_POINT", resourceCulture);
        }
    }
    
    public static string INVARIANT_OTDR_EXTENSION_WITH_POINT {
        get {
            return ResourceManager.GetString("INVARIANT_OTDR_EXTENSION_WITH_POINT", resourceCulture);
        }
    }
    
    public static string INVARIANT_PDF {
        get {
            return ResourceManager.GetString("INVARIANT_PDF", resourceCulture);
        }
    }
    
    public static string INVARIANT_PDF_EXTENSION {
        get {
            return ResourceManager.GetString("INVARIANT_PDF_EXTENSION", resourceCulture);
        }
    }
    
    public static string INVARIANT_PDF_EXTENSION_WITH_POINT {
        get {
            return ResourceManager.GetString("INVARIANT_PDF_EXTENSION_WITH_POINT", resourceCulture);
        }
    }
    
    public static string INVARIANT_SPLITTER {
        get {
            return ResourceManager.GetString("INVARIANT_SPLITTER", resourceCulture);
        }
    }
    
    public static string INVARIANT_SPLITTER_RATIO_EIGHT {
        get {
            return ResourceManager.GetString("INVARIANT_SPLITTER_RATIO_EIGHT", resourceCulture);
        }
    }
    
    public static string INVARIANT_SPLITTER_RATIO_FOUR {
        get {
            return ResourceManager.GetString("INVARIANT_SPLITTER_RATIO_FOUR", resourceCulture);
        }
    }
    
    public static string INVARIANT_SPLITTER_RATIO_ONE_TWENTY_EIGHT {
        get {
            return ResourceManager.GetString("INVARIANT_SPLITTER_RATIO_ONE_TWENTY_EIGHT", resourceCulture);
        }
    }
    
    public static string INVARIANT_SPLITTER_RATIO_SIXTEEN {
        get {
            return ResourceManager.GetString("INVARIANT_SPLITTER_RATIO_SIXTEEN", resourceCulture);
        }
    }
    
    public static string INVARIANT_SPLITTER_RATIO_SIXTY_FOUR {
        get {
            return ResourceManager.GetString("INVARIANT_SPLITTER_RATIO_SIXTY_FOUR", resourceCulture);
        }
    }
    
    public static string INVARIANT_SPLITTER_RATIO_THIRTY_TWO {
        get {
            return ResourceManager.GetString("INVARIANT_SPLITTER_RATIO_THIRTY_TWO", resourceCulture);
        }
    }

    public static string INVARIANT_SPLITTER_RATIO_TWO {
        get {
            return ResourceManager.GetString("INVARIANT_SPLITTER_RATIO_TWO", resourceCulture);
        }
    }
    
    public static string INVARIANT_SPLITTER_RATIO_TWO_EIGHT {
        get {
            return ResourceManager.GetString("INVARIANT_SPLITTER_RATIO_TWO_EIGHT", resourceCulture);
        }
    }
    
    public static string INVARIANT_SPLITTER_RATIO_TWO_FOUR {
        get {
            return ResourceManager.GetString("INVARIANT_SPLITTER_RATIO_TWO_FOUR", resourceCulture);
        }
    }
    
    public static string INVARIANT_SPLITTER_RATIO_TWO_ONE_TWENTY_EIGHT {
        get {
            return ResourceManager.GetString("INVARIANT_SPLITTER_RATIO_TWO_ONE_TWENTY_EIGHT", resourceCulture);
        }
    }
    
    public static string INVARIANT_SPLITTER_RATIO_TWO_SIXTEEN {
        get {
            return ResourceManager.GetString("INVARIANT_SPLITTER_RATIO_TWO_SIXTEEN", resourceCulture);
        }
    }
    
    public static string INVARIANT_SPLITTER_RATIO_TWO_SIXTY_FOUR {
        get {
            return ResourceManager.GetString("INVARIANT_SPLITTER_RATIO_TWO_SIXTY_FOUR", resourceCulture);
        }
    }
    
    public static string INVARIANT_SPLITTER_RATIO_TWO_THIRTY_TWO {
        get {
            return ResourceManager.GetString("INVARIANT_SPLITTER_RATIO_TWO_THIRTY_TWO", resourceCulture);
        }
    }
    
    public static string INVARIANT_SPLITTER_RATIO_TWO_TWO {
        get {
            return ResourceManager.GetString("INVARIANT_SPLITTER_RATIO_TWO_TWO", resourceCulture);
        }
    }

    public static string INVARIANT_SPLITTER_RATIO_UNKNOWN {
        get {
            return ResourceManager.GetString("INVARIANT_SPLITTER_RATIO_UNKNOWN", resourceCulture);
        }
    }
    
    public static string INVARIANT_SYMBOL_ASTERISK {
        get {
            return ResourceManager.GetString("INVARIANT_SYMBOL_ASTERISK", resourceCulture);
        }
    }
    
    public static string INVARIANT_SYMBOL_BULLET {
        get {
            return ResourceManager.GetString("INVARIANT_SYMBOL_BULLET", resourceCulture);
        }
    }
    
    public static string INVARIANT_SYMBOL_COLON {
        get {
            return ResourceManager.GetString("INVARIANT_SYMBOL_COLON", resourceCulture);
        }
    }
    
    public static string INVARIANT_SYMBOL_DASH {
        get {
            return ResourceManager.GetString("INVARIANT_SYMBOL_DASH", resourceCulture);
        }
    }
    
    public static string INVARIANT_SYMBOL_DIEZE {
        get {
            return ResourceManager.GetString("INVARIANT_SYMBOL_DIEZE", resourceCulture);
        }
    }
    
    public static string INVARIANT_SYMBOL_DIEZE_1 {
        get {
            return ResourceManager.GetString("INVARIANT_SYMBOL_DIEZE_1", resourceCulture);
        }
    }
    
    public static string INVARIANT_SYMBOL_DIEZE_2 {
        get {
            return ResourceManager.GetString("INVARIANT_SYMBOL_DIEZE_2", resourceCulture);
        }
    }
    
    public static string INVARIANT_SYMBOL_DIEZE_3 {
        get {
            return ResourceManager.GetString("INVARIANT_SYMBOL_DIEZE_3", resourceCulture);
        }
    }
    
    public static string INVARIANT_SYMBOL_NO_VALUE {
        get {
            return ResourceManager.GetString("INVARIANT_SYMBOL_NO_VALUE", resourceCulture);
        }
    }
    
    public static string INVARIANT_SYMBOL_PLUS {
        get {
            return ResourceManager.GetString("INVARIANT_SYMBOL_PLUS", resourceCulture);
        }
    }
    
    public static string INVARIANT_SYMBOL_QUESTION {
        get {
            return ResourceManager.GetString("INVARIANT_SYMBOL_QUESTION", resourceCulture);
        }
    }
    
    public static string INVARIANT_SYMBOL_SEMI_COLON {
        get {
            return ResourceManager.GetString("INVARIANT_SYMBOL_SEMI_COLON", resourceCulture);
        }
    }
    
    public static string INVARIANT_SYMBOL_THREE_DOTS {
        get {
            return ResourceManager.GetString("INVARIANT_SYMBOL_THREE_DOTS", resourceCulture);
        }
    }
    
    public static string INVARIANT_SYMBOL_UNDERSCORE {
        get {
            return ResourceManager.GetString("INVARIANT_SYMBOL_UNDERSCORE", resourceCulture);
        }
    }
    
    public static string INVARIANT_TAM {
        get {
            return ResourceManager.GetString("INVARIANT_TAM", resourceCulture);
        }
    }
    
    public static string INVARIANT_TEST_CONFIGURATIONS {
        get {
            return ResourceManager.GetString("INVARIANT_TEST_CONFIGURATIONS", resourceCulture);
        }
    }
    
    public static string INVARIANT_TESTFLOW {
        get {
            return ResourceManager.GetString("INVARIANT_TESTFLOW", resourceCulture);
        }
    }
    
    public static string INVARIANT_USER_GUIDE_IOLM_PDF {
        get {
            return ResourceManager.GetString("INVARIANT_USER_GUIDE_IOLM_PDF", resourceCulture);
        }
    }
    
    public static string INVARIANT_USER_GUIDE_OTDR_PDF {
        get {
            return ResourceManager.GetString("INVARIANT_USER_GUIDE_OTDR_PDF", resourceCulture);
        }
    }
    
    public static string INVARIANT_VOCS {
        get {
            return ResourceManager.GetString("INVARIANT_VOCS", resourceCulture);
        }
    }
    
    public static string INVARIANT_XML {
        get {
            return ResourceManager.GetString("INVARIANT_XML", resourceCulture);
        }
    }
    
    public static string INVARIANT_XML_EXTENSION_WITH_POINT {
        get {
            return ResourceManager.GetString("INVARIANT_XML_EXTENSION_WITH_POINT", resourceCulture);
        }
    }

    public static string INVERTED_COLORS {
        get {
            return ResourceManager.GetString("INVERTED_COLORS", resourceCulture);
        }
    }
    
    public static string iOLM_LOOPBACK {
        get {
            return ResourceManager.GetString("iOLM_LOOPBACK", resourceCulture);
        }
    }
    
    public static string iOLM_LOOPBACK_BIDIR {
        get {
            return ResourceManager.GetString("iOLM_LOOPBACK_BIDIR", resourceCulture);
        }
    }
    
    public static string IOLM_PARAMETERS_SETTINGS_SUBTITLE {
        get {
            return ResourceManager.GetString("IOLM_PARAMETERS_SETTINGS_SUBTITLE", resourceCulture);
        }
    }
    
    public static string IOLM_PASS_FAIL_THRESHOLDS_SUBTITLE {
        get {
            return ResourceManager.GetString("IOLM_PASS_FAIL_THRESHOLDS_SUBTITLE", resourceCulture);
        }
    }
    
    public static string IOLM_POWER_METER_REPORT_SUBTITLE {
        get {
            return ResourceManager.GetString("IOLM_POWER_METER_REPORT_SUBTITLE", resourceCulture);
        }
    }
    
    public static string IOLM_REPORT_SUBTITLE {
        get {
            return ResourceManager.GetString("IOLM_REPORT_SUBTITLE", resourceCulture);
        }
    }
    
    public static string IOLM_RESULTS_SUBTITLE {
        get {
            return ResourceManager.GetString("IOLM_RESULTS_SUBTITLE", resourceCulture);
        }
    }
    
    public static string IOR {
        get {
            return ResourceManager.GetString("IOR", resourceCulture);
        }
    }
    
    public static string IOR_BY_DISTANCE {
        get {
            return ResourceManager.GetString("IOR_BY_DISTANCE", resourceCulture);
        }
    }
    
    public static string IOR_BY_DISTANCE_SUBTITLE {
        get {
            return ResourceManager.GetString("IOR_BY_DISTANCE_SUBTITLE", resourceCulture);
        }
    }
    
    public static string IOR_COLON {
        get {
            return ResourceManager.GetString("IOR_COLON", resourceCulture);
        }
    }
    
    public static string JOB {
        get {
            return ResourceManager.GetString("JOB", resourceCulture);
        }
    }
    
    public static string JOB_ID {
        get {
            return ResourceManager.GetString("JOB_ID", resourceCulture);
        }
    }
    
    public static string JOB_ID_COLON {
        get {
            return ResourceManager.GetString("JOB_ID_COLON", resourceCulture);
        }
    }
    
    public static string JOB_NAME_COLON {
        get {
            return ResourceManager.GetString("JOB_NAME_COLON", resourceCulture);
        }
    }
    
    public static string JOB_SUMMARY_PDF {
        get {
            return ResourceManager.GetString("JOB_SUMMARY_PDF", resourceCulture);
        }
    }
    
    public static string JOB_SUMMARY_PDF_TITLE {
        get {
            return ResourceManager.GetString("JOB_SUMMARY_PDF_TITLE", resourceCulture);
        }
    }
    
    public static string KEEP_CURRENT {
        get {
            return ResourceManager.GetString("KEEP_CURRENT", resourceCulture);
        }
    }
    
    public static string LAST {
        get {
            return ResourceManager.GetString("LAST", resourceCulture);
        }
    }
    
    public static string LAUNCH {
        get {
            return ResourceManager.GetString("LAUNCH", resourceCulture);
        }
    }
    
    public static string LAUNCH_ABB {
        get {
            return ResourceManager.GetString("LAUNCH_ABB", resourceCulture);
        }
    }
    
    public static string LAUNCH_CABLE_CALIBRATION_COLON {
        get {
            return ResourceManager.GetString("LAUNCH_CABLE_CALIBRATION_COLON", resourceCulture);
        }
    }
    
    public static string LAUNCH_CABLE_STATUS {
        get {
            return ResourceManager.GetString("LAUNCH_CABLE_STATUS", resourceCulture);
        }
    }
    
    public static string LAUNCH_CABLE_SUBTITLE {
        get {
            return ResourceManager.GetString("LAUNCH_CABLE_SUBTITLE", resourceCulture);
        }
    }
    
    public static string LAUNCH_EVENT {
        get {
            return ResourceManager.GetString("LAUNCH_EVENT", resourceCulture);
        }
    }
    
    public static string LAUNCH_EVENT_COLON {
        get {
            return ResourceManager.GetString("LAUNCH_EVENT_COLON", resourceCulture);
        }
    }
    
    public static string LAUNCH_FIBER {
        get {
            return ResourceManager.GetString("LAUNCH_FIBER", resourceCulture);
        }
    }
    
    public static string LAUNCH_FIBER_COLON {
        get {
            return ResourceManager.GetString("LAUNCH_FIBER_COLON", resourceCulture);
        }
    }
    
    public static string LAUNCH_FIBER_LC {
        get {
            return ResourceManager.GetString("LAUNCH_FIBER_LC", resourceCulture);
        }
    }
    
    public static string LAUNCH_FIBER_LENGTH {
        get {
            return ResourceManager.GetString("LAUNCH_FIBER_LENGTH", resourceCulture);
        }
    }
    
    public static string LAUNCH_FIBER_LENGTH_COLON {
        get {
            return ResourceManager.GetString("LAUNCH_FIBER_LENGTH_COLON", resourceCulture);
        }
    }
    
    public static string LAUNCH_FIBERS_LC {
        get {
            return ResourceManager.GetString("LAUNCH_FIBERS_LC", resourceCulture);
        }
    }
    
    public static string LAUNCH_MULTIFIBER {
        get {
            return ResourceManager.GetString("LAUNCH_MULTIFIBER", resourceCulture);
        }
    }
    
    public static string LAUNCH_OTDR_THREE_DOTS_ABB_19 {
        get {
            return ResourceManager.GetString("LAUNCH_OTDR_THREE_DOTS_ABB_19", resourceCulture);
        }
    }
    
    public static string LAUNCH_RECEIVE_FIBER_SUBTITLE {
        get {
            return ResourceManager.GetString("LAUNCH_RECEIVE_FIBER_SUBTITLE", resourceCulture);
        }
    }
}
}
