using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// This class represents the structure "macrobend detection thresholds" defined in Telcordia SR-4731.
    /// </summary>
    [Serializable]
    [DataContract(Name = "OtdrMacrobendDetectionThreshold")]
    public class MacrobendDetectionThreshold : ICloneable, ISerializableInfo
    {
        // Fields
        private double firstWavelength;
        /// <summary>
        /// Both wavelengths are in nm and the threshold is in dB, matching the unit attributes
        /// below.
        /// </summary>
        private double secondWavelength;
        private double threshold;

        /// <summary>
        /// Creates a new instance of the <see cref="MacrobendDetectionThreshold"/> class.
        /// </summary>
        public MacrobendDetectionThreshold() { }

        /// <summary>
        /// Gets the minimum allowed value for the <see cref="MacrobendDetectionThreshold"/> class.
        /// </summary>
        public static double MinimumMacrobendDetectionThreshold
        {
            // These bounds are advisory. The Threshold setter does not enforce them.
            get { return 0d; }
        }

        /// <summary>
        /// Gets the maximum allowed value for the <see cref="MacrobendDetectionThreshold"/> class.
        /// </summary>
        public static double MaximumMacrobendDetectionThreshold
        {
            get { return 20d; }
        }

        /// <summary>
        /// Gets the default value for the <see cref="MacrobendDetectionThreshold"/> class.
        /// </summary>
        public static double DefaultMacrobendDetectionThreshold
        {
            get { return 0.5d; }
        }

        /// <summary>
        /// Initializes an instance of the <see cref="MacrobendDetectionThreshold"/> class from serialized data.
        /// </summary>
        /// <param name="info">The information about the current exception.</param>
        /// <param name="context">The contextual information about the source for destination.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="info"/> is null.</exception>
        [CLSCompliant(false)]
        protected MacrobendDetectionThreshold(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // The values are read in order. If a key is missing, reading stops, and that field and
            // any later ones keep their default of 0.
            try
            {
                this.firstWavelength = info.GetDouble("firstWavelength");
                this.secondWavelength = info.GetDouble("secondWavelength");
                this.threshold = info.GetDouble("threshold");
            }
            catch (SerializationException) { }
        }

        /// <summary>
        /// Sets the <see cref="SerializationInfo"/> with information required to serialize this instance.
        /// </summary>
        /// <param name="info">The information about the current exception.</param>
        /// <param name="context">The contextual information about the source for destination.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="info"/> is null.</exception>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // These key names must match the ones read in the serialization constructor.
            info.AddValue("firstWavelength", this.firstWavelength);
            info.AddValue("secondWavelength", this.secondWavelength);
            info.AddValue("threshold", this.threshold);
        }

        // Methods: public
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public virtual object Clone()
        {
            // MemberwiseClone already copies the double fields. The hook below lets derived
            // classes copy any reference members they add.
            MacrobendDetectionThreshold newValue = (MacrobendDetectionThreshold)MemberwiseClone();
            newValue.CloneReferenceMembers();
            return newValue;
        }

        // Methods: protected
        /// <summary>
        /// Clones the reference members of the <see cref="MacrobendDetectionThreshold"/> class and all its derivatives.
        /// </summary>
        protected virtual void CloneReferenceMembers() { }

        /// <summary>
        /// Gets or sets the first wavelength in nm.
        /// </summary>
        [Unit(Unit.nm)]
        [DataMember(IsRequired = false)]
        public double FirstWavelength
        {
            get { return this.firstWavelength; }
            set { this.firstWavelength = value; }
        }

        /// <summary>
        /// Gets or sets the second wavelength in nm.
        /// </summary>
        [Unit(Unit.nm)]
        [DataMember(IsRequired = false)]
        public double SecondWavelength
        {
            get { return this.secondWavelength; }
            set { this.secondWavelength = value; }
        }

        /// <summary>
        /// Gets or sets the threshold in dB.
        /// </summary>
        [Unit(Unit.dB)]
        [DataMember(IsRequired = false)]
        public double Threshold
        {
            get { return this.threshold; }
            set { this.threshold = value; }
        }
    }
}
