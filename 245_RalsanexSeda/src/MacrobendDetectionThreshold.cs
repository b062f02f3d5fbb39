/*
 * Serializable data contract pairing two wavelengths in metres with a macrobend detection
 * threshold in dB. The static properties publish a 0 to 20 dB range and a 0.5 dB default. The
 * Threshold setter does not enforce that range, so callers must check values against it
 * themselves. Clone makes a memberwise copy and then runs a virtual hook so subclasses can copy
 * their own reference members.
 */
using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Seda
{
    [Serializable]
    [DataContract(Name = "OtdrMacrobendDetectionThreshold")]
    public class MacrobendDetectionThreshold : ICloneable
    {
        private double firstWavelength;
        private double secondWavelength;
        private double threshold;

        public MacrobendDetectionThreshold()
        {
        }

        /// <summary>
        /// These limits are constants exposed for callers; nothing in this class applies them.
        /// </summary>
        public static double MinimumMacrobendDetectionThreshold
        {
            get { return 0.0; }
        }

        public static double MaximumMacrobendDetectionThreshold
        {
            get { return 20.0; }
        }

        public static double DefaultMacrobendDetectionThreshold
        {
            get { return 0.50; }
        }

        #region ICloneable Implementation

        /// <overloads>
        /// Returns a clone of this instance.
        /// </overloads>
        /// <summary>
        /// Creates a shallow copy of the object.
        /// </summary>
        /// <seealso cref="M:System.Object.MemberwiseClone" />
        public virtual object Clone()
        {
            var clone = (MacrobendDetectionThreshold)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Empty because every field here is a double; subclasses override it to deep-copy what
        /// they add.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Wavelengths are stored in metres, for example 1550e-9 for 1550 nm.
        /// </summary>
        [Unit(Unit.m)]
        [DataMember(IsRequired = false)]
        public double FirstWavelength
        {
            get { return firstWavelength; }
            set { firstWavelength = value; }
        }

        [Unit(Unit.m)]
        [DataMember(IsRequired = false)]
        public double SecondWavelength
        {
            get { return secondWavelength; }
            set { secondWavelength = value; }
        }

        /// <summary>
        /// Starts at 0 rather than the default, so callers should assign
        /// DefaultMacrobendDetectionThreshold explicitly when they need it.
        /// </summary>
        [Unit(Unit.dB)]
        [DataMember(IsRequired = false)]
        public double Threshold
        {
            get { return threshold; }
            set { threshold = value; }
        }

        #endregion
    }
}
