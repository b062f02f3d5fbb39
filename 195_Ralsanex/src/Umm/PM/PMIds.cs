/*
 * String identifiers for PM power values and thresholds, kept as constants on a class that cannot
 * be instantiated.
 */
namespace Ralsanex.Umm.PM {
    /// <summary>
    /// PM ids
    /// </summary>
    internal sealed class PMIds {

        // power values...

        public const string ValueMinId = "Min";
        public const string ValueMaxId = "Max";
        public const string ValuePowerId = "Power";
        public const string ValueReferenceId = "Reference";
        public const string ValueInsertionLossId = "InsertionLoss";
        public const string ValueReferencedPowerId = "ReferencedPower";
        public const string ValueMinLossId = "MinLoss";
        public const string ValueMaxLossId = "MaxLoss";

        // thresholds...

        public const string ThresholdMinId = "MinimumPower";
        public const string ThresholdMaxId = "MaximumLoss";
        /// <summary>
        /// Same text as StandardThresholdValueIds.Attenuation, so the string alone does not tell
        /// the two apart.
        /// </summary>
        public const string ThresholdAttenuationId = "Attenuation";
        public const string ThresholdReferencedId = "MinimumReferencedPower";
        public const string ThresholdMaximumPowerId = "MaximumPower";
        public const string ThresholdMinimumLossId = "MinimumLoss";

        /// <summary>
        /// The private constructor keeps the type a holder of constants only.
        /// </summary>
        private PMIds() {
            // static class
        }
    }
}
