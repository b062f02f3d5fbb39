using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// Results for a given modulation of the source, and possibly a given wavelength, for both modulated outputs of an instrument.
    /// </summary>
    [Description("Results for a given modulation of the source, and possibly a given wavelength, for both modulated outputs of an instrument.")]
    [Serializable]
    [DataContract(Name = "DetectorPairResults")]
    public class DetectorPairResults : ICloneable
    {
        #region " ICloneable "
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        public virtual object Clone()
        {
            DetectorPairResults detectorPairResults = (DetectorPairResults)MemberwiseClone();
            detectorPairResults.CloneReferenceMembers();
            return detectorPairResults;
        }

        /// <summary>
        /// Clones the reference members.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            // Both sides and the modulation are cloned when present. Wavelength is a value and is
            // already copied by MemberwiseClone.
            if (this.Detector != null)
            {
                this.Detector = (DetectorResults)this.Detector.Clone();
            }

            if (this.Monitor != null)
            {
                this.Monitor = (DetectorResults)this.Monitor.Clone();
            }

            if (this.SourceModulation != null)
            {
                this.SourceModulation = (SourceModulation)this.SourceModulation.Clone();
            }
        }
        #endregion

        #region " Properties "
        /// <summary>
        /// Gets or sets the Detector.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Results of the detector side.")]
        public DetectorResults Detector
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Monitor.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Results of the monitor side. This detector is to evaluate the output of the source.")]
        public DetectorResults Monitor
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the wavelength.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Wavelength at which the measurements have taken place.")]
        [Ralsanex.Kernos.Annotations.NvTableAxisKeyDimension(Ralsanex.Kernos.Annotations.AxisKeyDimension.Wavelength)]
        public double Wavelength
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the SourceModulation.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Modulation scheme of the output of the source during these measurements.")]
        public SourceModulation SourceModulation
        {
            get;
            set;
        }
        #endregion
    }
}
