using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Pmd
{
    /// <summary>
    /// The acquisitions of one optical frequency within a state of polarization (SOP): the two analyzer outputs
    /// (Px, Py) acquired twice, before (1) and after (2) the frequency step.
    /// </summary>
    [Serializable]
    public class PmdAcquisitionData : ICloneable, ISerializableInfo
    {
        public PmdAcquisitionData()
        {
        }

        /// <summary>The values GetObjectData wrote (a measure saved with its intermediate data).</summary>
        [CLSCompliant(false)]
        protected PmdAcquisitionData(ISerializationInfo info, StreamingContext context)
        {
            this.Frequency = info.GetDouble("frequency");
            this.NumberOfAverages = info.GetInt32("numberOfAverages");
            this.ExpectedInjectionLinear = info.GetDouble("expectedInjectionLinear");
            this.SaturationLevelLinear = info.GetDouble("saturationLevelLinear");
            this.RawDataRmsNoise = info.GetDouble("rawDataRmsNoise");
            this.Px1 = (PolarizationData)info.GetValue("px1", typeof(PolarizationData));
            this.Py1 = (PolarizationData)info.GetValue("py1", typeof(PolarizationData));
            this.Px2 = (PolarizationData)info.GetValue("px2", typeof(PolarizationData));
            this.Py2 = (PolarizationData)info.GetValue("py2", typeof(PolarizationData));
            this.Px1StartTime = (TimeSpan)info.GetValue("px1StartTime", typeof(TimeSpan));
            this.Px2StartTime = (TimeSpan)info.GetValue("px2StartTime", typeof(TimeSpan));
            this.PolarizationTimeVariationAcquisitionCheck = info.GetBoolean("polarizationTimeVariationAcquisitionCheck");
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            info.AddValue("frequency", this.Frequency);
            info.AddValue("numberOfAverages", this.NumberOfAverages);
            info.AddValue("expectedInjectionLinear", this.ExpectedInjectionLinear);
            info.AddValue("saturationLevelLinear", this.SaturationLevelLinear);
            info.AddValue("rawDataRmsNoise", this.RawDataRmsNoise);
            info.AddValue("px1", this.Px1);
            info.AddValue("py1", this.Py1);
            info.AddValue("px2", this.Px2);
            info.AddValue("py2", this.Py2);
            info.AddValue("px1StartTime", this.Px1StartTime);
            info.AddValue("px2StartTime", this.Px2StartTime);
            info.AddValue("polarizationTimeVariationAcquisitionCheck", this.PolarizationTimeVariationAcquisitionCheck);
        }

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
