/*
 * Shared shape for wavelength-keyed loss limits: a required wavelength plus optional attenuation,
 * connector-loss and splice-loss thresholds, inherited by the cabling and dynamic-link threshold
 * types.
 */
namespace Com.Dorlerex.Models.Opm
{
    [System.Serializable]
    public abstract class BaseDynamicThreshold
    {
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public Wavelength Wavelength { get; set; }

        /// <summary>
        /// Each limit may be null when that check does not apply.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        [System.ComponentModel.DefaultValue(null)]
        public Threshold Attenuation { get; set; }
        
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        [System.ComponentModel.DefaultValue(null)]
        public Threshold ConnectorLoss { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        [System.ComponentModel.DefaultValue(null)]
        public Threshold SpliceLoss { get; set; }
    }
}
