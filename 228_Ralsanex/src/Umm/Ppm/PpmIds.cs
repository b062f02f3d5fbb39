namespace Ralsanex.Umm.Ppm
{
    /// <summary>
    /// Holds only string constants naming stored values and thresholds. Several ids share text, so
    /// PPM and PPM_OLM lookups by these keys cannot tell the minimum from the minimum loss, or the
    /// maximum from the maximum loss.
    /// </summary>
    public sealed class PpmIds
    {
        /// <summary>
        /// Id of the minimum value, if this is PPM data
        /// </summary>
        public const string ValueMinId = "Min";
        /// <summary>
        /// Id of the maximum value, if this is PPM_DMT data.
        /// </summary>
        public const string ValueMaxId = "Max";
        /// <summary>
        /// Id of the power value, if this is PPM_DMT data.
        /// </summary>
        public const string ValuePowerId = "Power";
        /// <summary>
        /// Id of the reference value, if this is PPM_DMT data.
        /// </summary>
        public const string ValueReferenceId = "Reference";
        /// <summary>
        /// Id of the insertion loss, if this is PPM_DMT data.
        /// </summary>
        public const string ValueInsertionLossId = "InsertionLoss";
        /// <summary>
        /// Id of the referenced power, if this is PPM_DMT data.
        /// </summary>
        public const string ValueReferencedPowerId = "ReferencedPower";

        /// <summary>
        /// Id of the minimum loss value, if this is PPM_OLM data.
        /// </summary>
        public const string ValueMinLossId = "Min";
        /// <summary>
        /// Id of the maximum loss value, if this is PPM_OLM data.
        /// </summary>
        public const string ValueMaxLossId = "Max";
        /// <summary>
        /// Id of the minimum power threshold.
        /// </summary>
        public const string ThresholdMinId = "MinimumPower";
        /// <summary>
        /// Id of the maximum power threshold.
        /// </summary>
        public const string ThresholdMaxId = "MaximumPower";
        /// <summary>
        /// Id of the minimum referenced power threshold.
        /// </summary>
        public const string ThresholdReferencedId = "MinimumReferencedPower";

        /// <summary>
        /// The private constructor keeps the class from being instantiated, since it only carries
        /// constants.
        /// </summary>
        private PpmIds()
        {
        }
    }
}
