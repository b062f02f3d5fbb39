using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// Results for one side of an OLTS: Source, Detector, or Monitor.
    /// </summary>
    [Description("Results for one side of an OLTS: Source, Detector, or Monitor.")]
    [Serializable]
    [DataContract(Name = "DetectorResults")]
    public class DetectorResults : ICloneable
    {
        #region " ICloneable "
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        public virtual object Clone()
        {
            // Every property of this type is a double, so the member-wise copy is already a full
            // copy.
            DetectorResults detectorResults = (DetectorResults)MemberwiseClone();
            detectorResults.CloneReferenceMembers();
            return detectorResults;
        }

        /// <summary>
        /// Clones the reference members.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
        }
        #endregion

        #region " Properties "
        /// <summary>
        /// Gets or sets the phase as measured between the source and one detector.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Phase as measured between the source and one detector.")]
        [Ralsanex.Kernos.Annotations.NvTableAxisKeyDimension(Ralsanex.Kernos.Annotations.AxisKeyDimension.Phase)]
        public double Phase
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the phasor noise indication.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description(
            "Value that represent the spread of the phasor around the arithmetic average. It is defined as such: PhasorNoise = log10(sqrt(SquareDistance/(2*Count))/abs(PhasorAverage)).  This is thus relative to the amplitude of the phasor itself and represents a distance between the points and the average of the phasor, in amplitude terms."
            )]
        [Ralsanex.Kernos.Annotations.NvTableAxisKeyDimension(Ralsanex.Kernos.Annotations.AxisKeyDimension.PowerRatio)]
        public double PhasorNoise
        {
            // This value is a base-10 logarithm relative to the phasor amplitude. A spread of one
            // tenth of the amplitude gives -1, and a zero average gives an unbounded value.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the amplitude as measured between the source and one detector.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Amplitude of the signal observed on the detector.")]
        [Ralsanex.Kernos.Annotations.NvTableAxisKeyDimension(Ralsanex.Kernos.Annotations.AxisKeyDimension.PowerRatio)]
        public double Amplitude
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the calibrated delay of the detector.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Unit-specific delay inserted by the detector.")]
        [Ralsanex.Kernos.Annotations.NvTableAxisKeyDimension(Ralsanex.Kernos.Annotations.AxisKeyDimension.Time)]
        public double CalibratedDelay
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the frequency shift (Doppler).
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Frequency shift (Doppler) between the source and one detector.")]
        [Ralsanex.Kernos.Annotations.NvTableAxisKeyDimension(Ralsanex.Kernos.Annotations.AxisKeyDimension.Frequency)]
        public double FrequencyShift
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the variance of the phase.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Variance of the phase.")]
        [Ralsanex.Kernos.Annotations.NvTableAxisKeyDimension(Ralsanex.Kernos.Annotations.AxisKeyDimension.Time)]
        public double PhaseVariance
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the corrected phase.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Phase as corrected for phase non-repeatabilities.")]
        [Ralsanex.Kernos.Annotations.NvTableAxisKeyDimension(Ralsanex.Kernos.Annotations.AxisKeyDimension.Phase)]
        public double CorrectedPhase
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the corrected amplitude of the signal on the detector.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Amplitude of the signal observed on the detector corrected for amplitude non-repeatabilities.")]
        [Ralsanex.Kernos.Annotations.NvTableAxisKeyDimension(Ralsanex.Kernos.Annotations.AxisKeyDimension.PowerRatio)]
        public double CorrectedAmplitude
        {
            get;
            set;
        }
        #endregion
    }
}
