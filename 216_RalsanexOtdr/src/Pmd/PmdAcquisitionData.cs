using System;

namespace Ralsanex.Otdr.Pmd
{
    /// <summary>
    /// The acquisitions of one optical frequency within a state of polarization (SOP): the two analyzer outputs
    /// (Px, Py) acquired twice, before (1) and after (2) the frequency step.
    /// </summary>
    [Serializable]
    public class PmdAcquisitionData : ICloneable
    {
        /// <summary>Optical frequency of the acquisition, in hertz.</summary>
        public double Frequency { get; set; }

        public int NumberOfAverages { get; set; }

        public double ExpectedInjectionLinear { get; set; }

        public double SaturationLevelLinear { get; set; }

        public double RawDataRmsNoise { get; set; }

        public PolarizationData Px1 { get; set; }

        public PolarizationData Py1 { get; set; }

        public PolarizationData Px2 { get; set; }

        public PolarizationData Py2 { get; set; }

        public TimeSpan Px1StartTime { get; set; }

        public TimeSpan Px2StartTime { get; set; }

        /// <summary>Acquired with the polarization time variation check (the module waits between the two acquisitions).</summary>
        public bool PolarizationTimeVariationAcquisitionCheck { get; set; }

        public virtual object Clone()
        {
            PmdAcquisitionData clone = (PmdAcquisitionData)this.MemberwiseClone();
            clone.Px1 = this.Px1 == null ? null : (PolarizationData)this.Px1.Clone();
            clone.Py1 = this.Py1 == null ? null : (PolarizationData)this.Py1.Clone();
            clone.Px2 = this.Px2 == null ? null : (PolarizationData)this.Px2.Clone();
            clone.Py2 = this.Py2 == null ? null : (PolarizationData)this.Py2.Clone();
            return clone;
        }
    }
}
