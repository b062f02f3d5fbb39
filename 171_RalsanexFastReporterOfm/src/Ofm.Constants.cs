/*
 * Holds string keys, labels, format patterns and default numeric limits for the OFM module, with
 * nested classes grouping the threshold settings. Because these are const, their values are copied
 * into each assembly that uses them at compile time, so a change needs those assemblies rebuilt.
 * Most threshold settings follow one pattern: a default apply flag, a default fail value, and the
 * allowed minimum and maximum for that fail value.
 */
using System;

namespace Ralsanex.FastReporter.Ofm
{
    public static class OfmConstants
    {
        /// <summary>
        /// Matches the *.olx pattern in OFM_FILE_SAVE_AS_FILTER, as FILE_EXTENSION_JSON matches the
        /// *.json one. The filters hold the pattern as literal text, so a change of extension must
        /// be made in both places.
        /// </summary>
        public const string FILE_EXTENSION_OFM = ".olx";
        public const string FILE_EXTENSION_JSON = ".json";
        public const string OFM = "OFM";
        public const string TIME_FORMAT = "TIMEFORMAT";
        public const string SHOW_TIME_DIFFERENCE = "SHOWTIMEDIFFERENCE";
        public const int RIBBON_INDEX = 4;
        /// <summary>
        /// The {0} slot takes the description text; the part after the pipe is the pattern, in the
        /// description|pattern form that file dialogs expect.
        /// </summary>
        public const string OFM_FILE_SAVE_AS_FILTER = "{0} (*.olx) |*.olx";
        public const string OFM_JSON_FILE_SAVE_AS_FILTER = "{0} (*.json) |*.json";
        public const string OFM_THRESHOLD_TAB_PAGE = "OFM ThresholdTabPage";
        public const string OFM_SUMMARY_TAB_PAGE = "OFM SummaryTabPage";
        /// <summary>
        /// Takes two format arguments: "x" and "y" give "x (y)".
        /// </summary>
        public const string LINK_DATA = "{0} ({1})";
        public const string RESULTS = "Results";
        public const string TEST_PARAMETERS = "TestParameters";
        public const string TEST_SETTINGS = "TestSettings";
        public const string ANALYSIS_VERSION = "AnalysisVersion";
        public const string COMPLETION_STATUS = "Acquisition status";
        public const string WAVELENGTH = "Wavelength";
        public const string TEST_FUNCTION = "TestFunction";
        public const string DISTANCE_UNIT = "DISTANCEUNIT";
        public const string LOSS_UNIT = "dB";
        public const string POWER_UNIT = "dBm";
        /// <summary>
        /// The IOR range is 1 to 2, and IOR_DEFAULTVAL is 1, its lower bound. DEFAULTVALUE_IOR,
        /// 1.468325, is a separate default that lies inside that range.
        /// </summary>
        public const double IOR_MINVALUE = 1;
        public const double IOR_MAXVALUE = 2;
        public const double IOR_DEFAULTVAL = 1;
        /// <summary>
        /// The backscatter range spans 20 units, from -91.87 to -71.87. DEFAULTVALUE_BACKSCATTER,
        /// -81.87, sits at its midpoint, and BACKSCATTER_DEFAULTVAL, -91, lies just above the
        /// minimum.
        /// </summary>
        public const double BACKSCATTER_MINVALUE = -91.87;
        public const double BACKSCATTER_MAXVALUE = -71.87;
        public const double BACKSCATTER_DEFAULTVAL = -91;
        public const string WAVELENGTH_UNIT = "nm";
        public const double WAVELENGTH_FIXED_VALUE = 1550;
        public const string IOR1550 = "IOR1550";
        public const double DEFAULTVALUE_IOR = 1.468325;
        public const double DEFAULTVALUE_BACKSCATTER = -81.87;
        public const string BACKSCATTER1550 = "Backscatter1550";

        /// <summary>
        /// OfmUnitConversion.GetLinkLengthUnit returns these labels, with KILOMETER as its
        /// fallback.
        /// </summary>
        public const string KILOMETER = "km";
        public const string METERS = "m";
        public const string MILES = "mi";
        public const string FEET = "ft";
        public const string KILO_FEET = "kft";

        public const string LAUNCH_FIBER_LENGTH = "LaunchFiberLength";
        public const string RECEIVE_FIBER_LENGTH = "ReceiveFiberLength";

        public const string REVERT_FACTORY_SETTINGS = "RevertFactorySettings";

        public const string OFM_RESULT_TABLE = "OfmResultTable";
        public const string OFM_ELEMENTS_TABLE = "OfmElementsTable";
        public const string OFM_MEASUREMENT_DETAIL_TABLE = "OfmMeasurementDetailTable";
        /// <summary>
        /// SIGNIFICANT_DIGIT_ONE and ONE_SIGNIFICANT_DIGIT both hold 1; the latter is the fallback
        /// of OfmUnitConversion.GetSignificantDigit.
        /// </summary>
        public const ushort SIGNIFICANT_DIGIT_ZERO = 0;
        public const ushort SIGNIFICANT_DIGIT_ONE = 1;
        public const ushort SIGNIFICANT_DIGIT_TWO = 2;
        public const ushort SIGNIFICANT_DIGIT_THREE = 3;

        public const string VERDICT_ORL = "VerdictORL";
        public const string VERDICT_LOSS = "VerdictLoss";
        public const string VERDICT_POWER = "VerdictPower";
        public const string VERDICT_LENGTH = "VerdictLength";
        public const string VERDICT = "Verdict";
        /// <summary>
        /// NAN_VALUE and THREEDASHES hold the same "---" text, and LOSS_UNIT and this constant the
        /// same "dB", so changing one of a pair does not change its twin.
        /// </summary>
        public const string LOSS_ORL_DEMARCATION_UNIT = "dB";
        public const string NAN_VALUE = "---";
        public const string VERDICT_DEMARCATION = "VerdictDemarcation";
        public const string MEASUREMENT_OBJECT = "Measurement_Object";
        public const string MEASUREMENT_ID = "MeasurementID";
        public const string STATUS = "Status";
        public const string DIRECTION = "Direction";
        public const string MEASUREMENT_DIAGNOSTICS_COLUMN = "MeasurementDiagnostics";
        public const string IS_REFERENCE_MEASUREMENT_COLUMN = "IsReferanceMeasurement";
        public const string TEMPORARY_COLUMN = "TemporaryColumn";
        public const string ELEMENT_COLUMN = "Element";
        public const string GROUP_COLUMN = "Group";
        public const string ATRATE = "@";
        public const string SECTION_COLUMN = "Section";
        public const string STATISTICS = "Statistics";
        public const string ELEMENTYPE_AS_TEXT = "Text";
        public const string IS_CONTAINS_STATISTICS_COLUMN = "IsContainsStatistics";
        public const string LOSS_COLUMN_NAME = "Loss";
        public const string REFFLECTANCE_COLUMN_NAME = "Reflectance";
        public const string TITLE_COLUMN = "Title";
        public const string OPENING_BRACKET = "(";
        public const string CLOSING_BRACKET = ")";
        public const string NEWLINE = "\n";
        public const string COLON = ":";
        /// <summary>
        /// The escaped literal is a single backslash, held here as a string and in
        /// FORWARD_SLASH_CHAR as a char.
        /// </summary>
        public const string FORWARD_SLASH = "\\";
        public const char FORWARD_SLASH_CHAR = '\\';
        public const string PIPE_SEPARATOR = "|";
        public const ushort ONE_SIGNIFICANT_DIGIT = 1;
        public const char ZERO = '0';
        public const string SEPARATOR = ".";
        /// <summary>
        /// The embedded newline puts the unit on a second line when the column name is shown.
        /// </summary>
        public const string WAVELENGTH_COLUMN_NAME = "λ \n (nm)";
        public const int RE_SHOW_TOOLTIP_DISTANCE = 5;
        public const string SPACE = " ";
        public const string ELEMENT_LOSS = "ElementLoss";
        public const string SEMI_COLAN = ";";
        public const string TYPE = "Type";
        public const string THREEDASHES = "---";
        public const string POSITION = "position";
        public const string DIAGNOSTICS = "Diagnostics";
        public const string LINK_START = "LinkStart";
        public const string LINK_END = "LinkEnd";
        public const string CHANGE_ELEMENT_TYPE = "ChangeElementType";

        public const string OLX = "OLX";
        public const string A_B_DIRECTION = "A->B";
        public const string B_A_DIRECTION = "B->A";

        public const string OPERATOR_A = "operatorA";
        /// <summary>
        /// Keys of the four threshold groups; the nested classes hold each group's defaults.
        /// </summary>
        public static class Thresholds
        {
            public const string OFM_LINK_THRESHOLDS = "OfmLinkThresholds";
            public const string OFM_ELEMENT_THRESHOLDS = "OfmElementThresholds";
            public const string OFM_POWER_THRESHOLDS = "OfmPowerThresholds";
            public const string OFM_DEMARCATION_THRESHOLDS = "OfmDemarcationThresholds";

            /// <summary>
            /// The checkbox flag has no range. Length and loss each have an apply flag that is off
            /// by default, with defaults 20.0 and 5.0 and ranges 20.0 to 1000.0 and 0.0 to 5.0. So
            /// length's default is its minimum and loss's default is its maximum.
            /// </summary>
            internal static class DemarcationThresholds
            {
                public const bool DEMARCATION_CHECKBOX_DEFAULT_APPLY_VALUE = true;
                public const bool DEMARCATION_LENGTH_DEFAULT_APPLY_VALUE = false;
                public const double DEMARCATION_LENGTH_DEFAULT_VALUE = 20.0;
                public const double DEMARCATION_LENGTH_MIN_FAIL_VALUE = 20.0;
                public const double DEMARCATION_LENGTH_MAX_FAIL_VALUE = 1000.0;
                public const bool DEMARCATION_LOSS_DEFAULT_APPLY_VALUE = false;
                public const double DEMARCATION_LOSS_DEFAULT_VALUE = 5.0;
                public const double DEMARCATION_LOSS_MIN_FAIL_VALUE = 0.0;
                public const double DEMARCATION_LOSS_MAX_FAIL_VALUE = 5.0;

            }
            /// <summary>
            /// All three settings apply by default, and each default lies inside its range: splice
            /// loss 0.3 in 0.2 to 3.0, connector loss 0.75 in 0.3 to 3.0, and connector reflectance
            /// -40.0 in -70.0 to -25.0.
            /// </summary>
            internal static class ElementThresholds
            {
                public const bool MAX_SPLICE_LOSS_DEFAULT_APPLY_VALUE = true;
                public const double MAX_SPLICE_LOSS_DEFAULT_FAIL_VALUE = 0.3;
                public const double MAX_SPLICE_LOSS_MIN_FAIL_VALUE = 0.2;
                public const double MAX_SPLICE_LOSS_MAX_FAIL_VALUE = 3.0;
                public const bool MAX_CONNECTOR_LOSS_DEFAULT_APPLY_VALUE = true;
                public const double MAX_CONNECTOR_LOSS_DEFAULT_FAIL_VALUE = 0.75;
                public const double MAX_CONNECTOR_LOSS_MIN_FAIL_VALUE = 0.3;
                public const double MAX_CONNECTOR_LOSS_MAX_FAIL_VALUE = 3.0;
                public const bool MAX_CONNECTOR_REFLECTANCE_DEFAULT_APPLY_VALUE = true;
                public const double MAX_CONNECTOR_REFLECTANCE_DEFAULT_FAIL_VALUE = -40.0;
                public const double MAX_CONNECTOR_REFLECTANCE_MIN_FAIL_VALUE = -70.0;
                public const double MAX_CONNECTOR_REFLECTANCE_MAX_FAIL_VALUE = -25.0;
            }

            /// <summary>
            /// All five settings apply by default. The maximum length and loss defaults equal their
            /// upper bounds, 40000.0 and 15.0. The minimum defaults are 0.0, their lower bound.
            /// ORL's default of 25.0 equals the lower bound of its 25.0 to 70.0 range.
            /// </summary>
            internal static class LinkThresholds
            {
                public const bool MAX_LINK_LENGTH_DEFAULT_APPLY_VALUE = true;
                public const double MAX_LINK_LENGTH_DEFAULT_FAIL_VALUE = 40000.0;
                public const double MAX_LINK_LENGTH_MIN_FAIL_VALUE = 0.0;
                public const double MAX_LINK_LENGTH_MAX_FAIL_VALUE = 40000.0;
                public const bool MIN_LINK_LENGTH_DEFAULT_APPLY_VALUE = true;
                public const double MIN_LINK_LENGTH_DEFAULT_FAIL_VALUE = 0.0;
                public const double MIN_LINK_LENGTH_MIN_FAIL_VALUE = 0.0;
                public const double MIN_LINK_LENGTH_MAX_FAIL_VALUE = 40000.0;
                public const bool MAX_LINK_LOSS_DEFAULT_APPLY_VALUE = true;
                public const double MAX_LINK_LOSS_DEFAULT_FAIL_VALUE = 15.0;
                public const double MAX_LINK_LOSS_MIN_FAIL_VALUE = 0.0;
                public const double MAX_LINK_LOSS_MAX_FAIL_VALUE = 15.0;
                public const bool MIN_LINK_LOSS_DEFAULT_APPLY_VALUE = true;
                public const double MIN_LINK_LOSS_DEFAULT_FAIL_VALUE = 0.0;
                public const double MIN_LINK_LOSS_MIN_FAIL_VALUE = 0.0;
                public const double MIN_LINK_LOSS_MAX_FAIL_VALUE = 15.0;
                public const bool MAX_LINK_ORL_DEFAULT_APPLY_VALUE = true;
                public const double MAX_LINK_ORL_DEFAULT_FAIL_VALUE = 25.0;
                public const double MAX_LINK_ORL_MIN_FAIL_VALUE = 25.0;
                public const double MAX_LINK_ORL_MAX_FAIL_VALUE = 70.0;
            }
            /// <summary>
            /// Maximum and minimum power share the range -60.0 to 30.0, with defaults 10.0 and
            /// -45.0, and both apply by default.
            /// </summary>
            internal static class PowerThresholds
            {
                /* PowerThresholds */
                public const bool MAX_POWER_DEFAULT_APPLY_VALUE = true;
                public const double MAX_POWER_DEFAULT_FAIL_VALUE = 10.0;
                public const double MAX_POWER_MIN_FAIL_VALUE = -60.0;
                public const double MAX_POWER_MAX_FAIL_VALUE = 30.0;
                public const bool MIN_POWER_DEFAULT_APPLY_VALUE = true;
                public const double MIN_POWER_DEFAULT_FAIL_VALUE = -45.0;
                public const double MIN_POWER_MIN_FAIL_VALUE = -60.0;
                public const double MIN_POWER_MAX_FAIL_VALUE = 30.0;

            }
        }
    }
}
