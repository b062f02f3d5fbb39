/*
 * String identifiers for standard threshold values, kept as constants on a class whose private
 * constructor prevents instances.
 */
namespace Ralsanex.Umm.Standard {

    internal sealed class StandardThresholdValueIds {
        public const string Attenuation = "Attenuation";
        public const string ModuleLoss = "ModuleLoss";
        public const string ConnectorLoss = "ConnectorLoss";
        public const string SpliceLoss = "SpliceLoss";
        public const string InsertionLoss = "InsertionLoss";
        public const string MaxLength = "MaxLength";

        private StandardThresholdValueIds() {
            // static class
        }
    }

}
