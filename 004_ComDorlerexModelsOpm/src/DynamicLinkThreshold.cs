/*
 * Adds separate limits for the first and last connector to the shared wavelength loss limits;
 * ThresholdSet holds these as DynamicLinkThresholds.
 */
using Com.Dorlerex.Models.Core;

namespace Com.Dorlerex.Models.Opm
{
    [System.Serializable]
    public class DynamicLinkThreshold : BaseDynamicThreshold
    {
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        [System.ComponentModel.DefaultValue(null)]
        public Threshold FirstConnectorLoss { get; set; }

        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        [System.ComponentModel.DefaultValue(null)]
        public Threshold LastConnectorLoss { get; set; }
    }
}
