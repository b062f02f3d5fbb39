namespace Ralsanex.FastReporter.OtdrOlm
{
    /// <summary>
    /// Constants for Statistics
    /// </summary>
    public static class StatisticsConstants
    {
        /// <summary>
        /// Statistics
        /// </summary>
        public const string STATISTICS = "Statistics";

        /// <summary>
        /// Minimum splice loss
        /// </summary>
        public const string SPLICE_MIN = "Statistics_Splice_Minimum";
        /// <summary>
        /// Maximum splice loss
        /// </summary>
        public const string SPLICE_MAX = "Statistics_Splice_Maximum";
        /// <summary>
        /// Average splice loss
        /// </summary>
        public const string SPLICE_AVG = "Statistics_Splice_Average";
        /// <summary>
        /// Splice name prefix
        /// </summary>
        public const string SPLICE_PREFIX = "Statistics_Splice";

        /// <summary>
        /// Minimum connector loss
        /// </summary>
        public const string CONNECTOR_MIN = "Statistics_Connector_Minimum";
        /// <summary>
        /// Maximum connector loss
        /// </summary>
        public const string CONNECTOR_MAX = "Statistics_Connector_Maximum";
        /// <summary>
        /// Average connector loss
        /// </summary>
        public const string CONNECTOR_AVG = "Statistics_Connector_Average";
        /// <summary>
        /// Connector name prefix
        /// </summary>
        public const string CONNECTOR_PREFIX = "Statistics_Connector";

        /// <summary>
        /// Minimum section loss
        /// </summary>
        public const string SECTION_MIN = "Statistics_Section_Minimum";
        /// <summary>
        /// Maximum section loss
        /// </summary>
        public const string SECTION_MAX = "Statistics_Section_Maximum";
        /// <summary>
        /// Average section loss
        /// </summary>
        public const string SECTION_AVG = "Statistics_Section_Average";
        /// <summary>
        /// Section name prefix
        /// </summary>
        public const string SECTION_PREFIX = "Statistics_Section";

        /// <summary>
        /// Maximum position
        /// </summary>
        public const string POSITION_MAX = "Position_Max";
        /// <summary>
        /// Minimum position
        /// </summary>
        public const string POSITION_MIN = "Position_Min";
        /// <summary>
        /// Average position
        /// </summary>
        public const string POSITION_AVG = "Position_Avg";

        /// <summary>
        /// Maximum loss
        /// </summary>
        public const string LOSS_MAX = "Loss_Max";
        /// <summary>
        /// Minimum loss
        /// </summary>
        public const string LOSS_MIN = "Loss_Min";
        /// <summary>
        /// Average loss
        /// </summary>
        public const string LOSS_AVG = "Loss_Avg";
        /// <summary>
        /// Loss name prefix
        /// </summary>
        public const string LOSS_PREFIX = "Loss";

        /// <summary>
        /// Maximum reflectance or attenuation
        /// </summary>
        public const string REFL_OR_ATT_MAX = "ReflOrAtt_Max";
        /// <summary>
        /// Minimum reflectance or attenuation
        /// </summary>
        public const string REFL_OR_ATT_MIN = "ReflOrAtt_Min";
        /// <summary>
        /// Average reflectance or attenuation
        /// </summary>
        public const string REFL_OR_ATT_AVG = "ReflOrAtt_Avg";
        /// <summary>
        /// Reflectance or attenuation name prefix
        /// </summary>
        public const string REFL_OR_ATT_PREFIX = "ReflOrAtt";
    }
}
