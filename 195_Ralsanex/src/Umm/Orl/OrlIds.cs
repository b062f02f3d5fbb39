/*
 * String identifiers for ORL measure values and the ORL threshold; the threshold id has the same
 * text as OrlId.
 */
namespace Ralsanex.Umm.Orl {
    /// <summary>
    /// ORL measure ids
    /// </summary>
    internal sealed class OrlIds {
        // measure
        public const string ParasiticPowerId = "ORLParasiticPower";
        public const string ReflectPowerId = "ORLReflectPower";
        public const string EmittedPowerId = "ORLEmittedPower";
        public const string ReferenceId = "ORLReference";
        public const string OrlId = "ORL";
        public const string SensitivityId = "ORLSensitivity";

        // threshold
        public const string ThresholdOrlId = "ORL";

        /// <summary>
        /// The private constructor prevents instances, so only the constants are used.
        /// </summary>
        private OrlIds() {
            // static class
        }
    }
}
