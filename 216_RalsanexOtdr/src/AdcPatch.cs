using System;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// Correction of the ADC pipeline glitch of an acquisition: the converter model, the trigger
    /// level and duration of the patch, and the undershoot correction.
    /// </summary>
    [Serializable]
    public class AdcPatch : ICloneable
    {
        public string AdcModel { get; set; }
        public int AdcPipelinePatchTriggerLevel { get; set; }
        public double AdcPipelinePatchDurationToApply { get; set; }
        public double AdcPipelinePatchFilterBandwidth { get; set; }
        public double HighSnrMaximumTraceDistortion { get; set; }
        public double RelativeGlitchAmplitude { get; set; }
        public int UndershootCorrectionMode { get; set; }

        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
