using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Threshold;

namespace Ralsanex.Otdr.PowerValue
{
    /// <summary>
    /// Represents a threshold that used to validate value for specified wavelength.
    /// </summary>
    [DataContract(Name = "OtdrOpmThreshold")]
    [Serializable]
    public class OpmThreshold : ISerializableInfo, ICloneable
    {
        private double wavelength;
        private ThresholdValue minimumPower;
        private ThresholdValue maximumPower;

        /// <summary>
        /// Initializes a new instance of the <see cref="OpmThreshold"/> class.
        /// </summary>
        public OpmThreshold()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpmThreshold"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        [CLSCompliant(false)]
        [DebuggerNonUserCode]
        [SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames")]
        protected OpmThreshold(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // A missing entry raises SerializationException and stops reading; fields not yet read
            // keep their defaults, for example both thresholds stay null when "minimumPower" is
            // absent.
            try
            {
                this.wavelength = info.GetDouble("wavelength");
                this.minimumPower = (ThresholdValue)info.GetValue("minimumPower", typeof(ThresholdValue));
                this.maximumPower = (ThresholdValue)info.GetValue("maximumPower", typeof(ThresholdValue));
            }
            catch (SerializationException)
            {
            }
        }

        /// <summary>
        /// Gets serializable information about this object.
        /// </summary>
        /// <param name="info">The informations.</param>
        /// <param name="context">The context.</param>
        [CLSCompliant(false)]
        [SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames")]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("wavelength", this.wavelength);
            info.AddValue("minimumPower", this.minimumPower);
            info.AddValue("maximumPower", this.maximumPower);
        }

        /// <summary>
        /// Creates a deep copy of the object.
        /// </summary>
        /// <returns>A deep copy of the object.</returns>
        public virtual object Clone()
        {
            // MemberwiseClone copies the wavelength; the thresholds are then replaced by their own
            // clones so the copy shares no ThresholdValue with this object.
            OpmThreshold newInstance = (OpmThreshold)this.MemberwiseClone();
            newInstance.CloneReferenceMembers();
            return newInstance;
        }

        /// <summary>
        /// Clone objects of type reference.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            // A null threshold stays null in the copy.
            if (this.minimumPower != null)
            {
                this.minimumPower = (ThresholdValue)this.minimumPower.Clone();
            }

            if (this.maximumPower != null)
            {
                this.maximumPower = (ThresholdValue)this.maximumPower.Clone();
            }
        }

        /// <summary>
        /// Gets or sets the wavelength (in meter).
        /// </summary>
        [Unit(Unit.m)]
        [DataMember(IsRequired = false)]
        public double Wavelength
        {
            get
            {
                return this.wavelength;
            }

            set
            {
                this.wavelength = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum threshold for the power.
        /// </summary>
        [DataMember(IsRequired = false)]
        public ThresholdValue MinimumPower
        {
            get
            {
                return this.minimumPower;
            }

            set
            {
                this.minimumPower = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum threshold for the power.
        /// </summary>
        [DataMember(IsRequired = false)]
        public ThresholdValue MaximumPower
        {
            get
            {
                return this.maximumPower;
            }

            set
            {
                this.maximumPower = value;
            }
        }
    }
}
