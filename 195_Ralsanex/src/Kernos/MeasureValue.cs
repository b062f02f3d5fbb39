using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Security;
using System.Diagnostics.CodeAnalysis;

// ReSharper disable RedundantStringFormatCall
// ReSharper disable RedundantUsingDirective
// ReSharper disable ExceptionNotThrown
// ReSharper disable NotResolvedInText

namespace Ralsanex.Kernos
{
    /// <summary>The MeasureValue class provides a mean value and a variance for a measurement.
    /// </summary>
    [Serializable()]
    [ComVisible(true)]
    [Guid("E7D993DF-DA18-42FA-8DBF-E167B89CD3CA")]
    [DataContract(Name = "MeasurementValue")]
    public class MeasureValue
        : ICloneable, ISerializable, ISerializableInfo
    {
        /// <summary>
        /// Both fields default to 0, not NaN, so a MeasureValue created without arguments reads as
        /// a measured 0 with no spread.
        /// </summary>
        private double value;
        /// <summary>
        /// Holds a standard deviation, not a variance. The unit is the same as Value's.
        /// </summary>
        private double standardDeviation;

        #region Constructors

        /// <summary>The MeasureValue constructor.</summary>
        public MeasureValue()
        { }

        /// <summary>The MeasureValue constructor.</summary>
        /// <param name="value">The value.</param>
        public MeasureValue(double value)
        {
            this.value = value;
        }

        /// <summary>The MeasureValue constructor.</summary>
        /// <param name="value">The value.</param>
        /// <param name="standardDeviation">The standard deviation.</param>
        public MeasureValue(double value, double standardDeviation)
        {
            this.value = value;
            this.standardDeviation = standardDeviation;
        }

        // The special constructor is used to deserialize values.
        [SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.Runtime.Serialization.SerializationInfo.GetDouble(System.String)")]
        [CLSCompliant(false)]
        protected MeasureValue(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // Read with no fallback: a file without either key fails to load, unlike the info
            // classes.
            value = info.GetDouble("value");
            standardDeviation = info.GetDouble("standardDeviation");
        }

        // The special constructor is used to deserialize values.
        protected MeasureValue(SerializationInfo info,
                               StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        {
        }
        #endregion Constructors

        #region ISerializable implementation

        /// <summary>The GetObjectData method fills a SerializationInfo with this object's serializable
        ///          information.
        /// </summary>
        /// <param name="info">The object holding the serialized data associated with this
        ///          exception.</param>
        /// <param name="context">The contextual information about the source or destination.
        ///          Same as StreamingContext in .NET Framework.</param>
        /// <exception
        ///   cref="T:System.ArgumentNullException">The info parameter is null.</exception>
        /// <exception
        ///   cref="T:System.Security.SecurityException">The caller does not have the required
        ///          permission.</exception>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info,
                                          StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // The keys must match the ones read in the deserializing constructor.
            info.AddValue("value", value);
            info.AddValue("standardDeviation", standardDeviation);
        }

        /// <summary>The GetObjectData method fills a SerializationInfo with this object's serializable
        ///          information.
        /// </summary>
        /// <param name="info">The object holding the serialized data.</param>
        /// <param name="context">The contextual information about the source or destination.</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info,
                                          StreamingContext context)
        {
            GetObjectData(new SerializationInfoWrapper(info), context);
        }
        #endregion ISerializable implementation

        #region ICloneable Members

        /// <summary>The Clone method gets a deep copy of this instance of the object
        ///          MeasureValue.
        /// </summary>
        /// <returns>Returns a deep copy of this class.</returns>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual object Clone()
        {
            // A plain memberwise copy is already a deep copy because both fields are doubles.
            MeasureValue result = (MeasureValue)(MemberwiseClone());
            result.CloneReferenceMembers();
            return result;
        }

        /// <summary>The CloneReferenceMembers method clones all references to this class.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
        }
        #endregion ICloneable members

        /// <summary>Gets or sets the measurement value. Depending on the MeasureType value,
        ///          this is a least squared loss [dB] or an OTDR loss at one point of the
        ///          fiber [dB], a return loss [dB], an end-to-end attenuation [dB], a
        ///          background noise level [dBm], a power level [dBm], a cable specific
        ///          attenuation [dB/km], ranging from [dBm/nm] for ASE noise, or a length
        ///          [ps] or [m].</summary>
        [DataMember(IsRequired = false)]
        public double Value
        {
            get
            {
                return value;
            }
            set
            {
                // No range check: NaN, infinity and negative values are all stored as given.
                this.value = value;
            }
        }

        /// <summary>Gets or sets the standard deviation of a measurement value.</summary>
        [DataMember(IsRequired = false)]
        public double StandardDeviation
        {
            get
            {
                return standardDeviation;
            }
            set
            {
                // Not checked to be non-negative.
                standardDeviation = value;
            }
        }
    }
}
