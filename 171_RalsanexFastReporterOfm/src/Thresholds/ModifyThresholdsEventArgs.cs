/*
 * Carries a threshold type and the edited threshold items together; the type is public while the
 * items can only be read inside this assembly.
 */
using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.Ofm.Thresholds
{
    public sealed class ModifyThresholdsEventArgs
    {
        public ModifyThresholdsEventArgs(string thresholdType, ThresholdItemCollection modifiedThresholds)
        {
            ThresholdType = thresholdType;
            ModifiedThresholds = modifiedThresholds;
        }

        public string ThresholdType { get; }

        internal ThresholdItemCollection ModifiedThresholds { get; }
    }
}
