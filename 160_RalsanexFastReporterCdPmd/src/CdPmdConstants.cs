/*
 * Holds string constants for the CD/PMD reporting code: file extensions and save-dialog filters,
 * upper-case and mixed-case names, telemetry type names, single punctuation pieces for composing
 * text, and a nested group of predefined threshold names.
 */
using System;

namespace Ralsanex.FastReporter.CdPmd
{
    /// <summary>
    /// Contains constants related to CD/PMD
    /// </summary>
    public static class CdPmdConstants
    {
        /// <summary>
        /// Filter used for SaveAs dialog of .cdpmdx file (for JSON format).
        /// </summary>
        public const string CD_PMD_X_FILE_SAVE_AS_FILTER = "{0}(*.cdpmdx)|*.cdpmdx";

        /// <summary>
        /// Filter used for SaveAs dialog of .cdpmd file (for XML format).
        /// </summary>
        public const string CDPMD_FILE_SAVEAS_FILTER = "{0}(*.cdpmd)|*.cdpmd";

        /// <summary>
        /// UTC, GMT and PLUS are internal, so only code in this assembly can use them, unlike the
        /// public constants below.
        /// </summary>
        internal const string UTC = "UTC";

        internal const string GMT = "GMT";

        internal const string PLUS = "+";

        /// <summary>
        /// The extension constants include the leading dot, unlike the FILTER_INDEX constants,
        /// which are wildcard patterns such as "*.cdpmd".
        /// </summary>
        public const string FILE_EXTENSION_CD_PMD = ".cdpmd";

        public const string FILE_EXTENSION_CD_PMD_X = ".cdpmdx";

        public const string FILE_EXTENSION_DORLEREX_CD = ".exfocd";

        public const string FILE_EXTENSION_PMD = ".pmd";

        public const string FILE_EXTENSION_PMDB = ".pmdb";

        /// <summary>
        /// Filter for .cdpmd extension.
        /// </summary>
        public const string FILTER_INDEX_CD_PMD = "*.cdpmd";

        /// <summary>
        /// Filter for .cdpmdx extension.
        /// </summary>
        public const string FILTER_INDEX_CD_PMD_X = "*.cdpmdx";

        public const string CD_PMD = "CDPMD";

        public const string FILE_FULL_NAME = "FullFileName";

        public const string FILE_WINDOW = "FILEWINDOW";

        public const string CD = "CD";

        public const string PMD = "PMD";

        /// <summary>
        /// String is System.String, the same type as string; these three declarations are what need
        /// the using System directive at the top.
        /// </summary>
        public const String CDX_TELEMETRY_TYPE = "CDx";

        public const String PMDX_TELEMETRY_TYPE = "PMDx";

        public const String SEDAX_TELEMETRY_TYPE = "SEDAx";

        public const string PMDB = "PMDB";

        public const string IDENTIFICATION_WINDOW = "IDENTIFICATIONWINDOW";

        public const string MEASUREMENT_WINDOW = "MEASUREMENTWINDOW";

        /// <summary>
        /// SPACE, brackets and DASH are one-character strings rather than chars, so they can be
        /// concatenated or passed wherever a string is expected.
        /// </summary>
        public const string SPACE = " ";

        public const string OPENING_BRACKET = "(";

        public const string CLOSING_BRACKET = ")";

        public const string DASH = "-";

        public const string MEASUREMENT_ID = "MeasurementID";

        public const string TIME_FORMAT = "TIMEFORMAT";

        public const string SHOW_TIME_DIFFERENCE = "SHOWTIMEDIFFERENCE";

        public const string IS_STANDARD_THRESHOLD = "IsStandardThreshold";

        public const string CUSTOM = "Custom";

        public const string NONE = "None";

        public const string THRESHOLD = "Threshold";

        /// <summary>
        /// Nesting keeps threshold names under their own qualifier, for example
        /// CdPmdConstants.PredefinedThresholds.G_652_D, apart from the CUSTOM and NONE values
        /// above.
        /// </summary>
        public static class PredefinedThresholds
        {
            /// <summary>
            /// The values are ITU-T optical fibre recommendation designations, written with dots as
            /// the standard does.
            /// </summary>
            public const string G_652_D = "G.652.D";

            public const string G_654_C = "G.654.C";

            public const string G_655_D = "G.655.D";

            public const string G_657_A = "G.657.A";
        }
    }
}
