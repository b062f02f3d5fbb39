using System;
using System.IO;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx.Thresholds
{
    /// <summary>
    /// Represents a limiting value applicable to a measured fiber.
    /// </summary>
    [Serializable]
    public class ThresholdValue :
        System.ICloneable, IEquatable<ThresholdValue>,
        ISerializableInfo
    {
        #region members

        /// <summary>
        /// Version 2 added the enabled flag after the fail value. CreateFrom reads that flag only
        /// when the stored version is above 1.
        /// </summary>
        private const byte FieldsStreamVersion = 2;

        /// <summary>
        /// This flag is static, so it is shared by every instance in the process. While it is set,
        /// IsEnabled reports true for all values, but the stored isEnabled field is left unchanged.
        /// </summary>
        private static bool ignoreEnabledStatus = false;

        private ValueKind kind;
        private FiberTypes fiberTypes;
        private Wavelength wavelength;
        private double fail;

        /// <summary>
        /// New objects start enabled, and so do values read from streams or serialized data that
        /// carry no enabled flag.
        /// </summary>
        private bool isEnabled = true;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <b>ThresholdValue</b>.
        /// </summary>
        public ThresholdValue()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <b>ThresholdValue</b> class
        /// with the specified values.
        /// </summary>
        /// <param name="kind">
        /// One of the <see cref="ValueKind"/> values that determines what
        /// kind of threshold values the object will represent.
        /// </param>
        /// <param name="fiberTypes">
        /// A combination of the <see cref="FiberTypes"/> values that specifies
        /// among which kinds of fibers the threshold values will be applicable.
        /// </param>
        /// <param name="wavelength">
        /// One of the <see cref="Wavelength"/> constants that determines at
        /// which wavelength the values represented by
        /// the <b>ThresholdValue</b> object will be applicable.
        /// </param>
        /// <param name="fail">
        /// The value which determines the minimum acceptable value of the fiber parameter
        /// measured at the wavelength specified by the <paramref name="wavelength"/> parameter.
        /// The value is represented in the units determined by
        /// the <paramref name="kind"/> parameter.
        /// </param>
        public ThresholdValue(ValueKind kind, FiberTypes fiberTypes, Wavelength wavelength, double fail)
        {
            this.kind = kind;
            this.fiberTypes = fiberTypes;
            this.wavelength = wavelength;
            this.fail = fail;
        }

        /// <summary>
        /// Initializes a new instance of the <b>ThresholdValue</b> class
        /// with the specified values.
        /// </summary>
        /// <param name="kind">
        /// One of the <see cref="ValueKind"/> values that determines what
        /// kind of threshold values the object will represent.
        /// </param>
        /// <param name="fiberTypes">
        /// A combination of the <see cref="FiberTypes"/> values that specifies
        /// among which kinds of fibers the threshold values will be applicable.
        /// </param>
        /// <param name="wavelength">
        /// The wavelength in nanometers at which the values represented by
        /// the <b>ThresholdValue</b> object will be applicable.
        /// </param>
        /// <param name="fail">
        /// The value which determines the minimum acceptable value of the fiber parameter
        /// measured at the wavelength specified by the <paramref name="wavelength"/> parameter.
        /// The value is represented in the units determined by
        /// the <paramref name="kind"/> parameter.
        /// </param>
        public ThresholdValue(ValueKind kind, FiberTypes fiberTypes, [Unit(Unit.nm)] double wavelength, double fail)
            : this(kind, fiberTypes, new Wavelength(wavelength), fail)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <b>ThresholdValue</b> class
        /// with the specified values.
        /// </summary>
        /// <param name="kind">
        /// One of the <see cref="ValueKind"/> values that determines what
        /// kind of threshold values the object will represent.
        /// </param>
        /// <param name="fiberTypes">
        /// A combination of the <see cref="FiberTypes"/> values that specifies
        /// among which kinds of fibers the threshold values will be applicable.
        /// </param>
        /// <param name="nominalWavelength">
        /// The wavelength in nanometers at which the values represented by
        /// the <b>ThresholdValue</b> object will be applicable.
        /// </param>
        /// <param name="fail">
        /// The value which determines the minimum acceptable value of the fiber parameter
        /// measured at the wavelength specified by the <paramref name="nominalWavelength"/> parameter.
        /// The value is represented in the units determined by
        /// the <paramref name="kind"/> parameter.
        /// </param>
        public ThresholdValue(ValueKind kind, FiberTypes fiberTypes, [Unit(Unit.nm)] int nominalWavelength, double fail)
            : this(kind, fiberTypes, new Wavelength(nominalWavelength), fail)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <b>ThresholdValue</b> class from the serialized data.
        /// </summary>
        /// <param name="info">Serialized information.</param>
        /// <param name="context">Serialization context.</param>
        [CLSCompliant(false)]
        protected ThresholdValue(ISerializationInfo info, StreamingContext context)
        {
            try
            {
                // These keys must match the ones written by GetObjectData. "e" is read last, so
                // when it is missing the earlier fields are already filled. A
                // SerializationException from any earlier key also lands in the catch below and
                // leaves the remaining fields at their defaults.
                kind = (ValueKind)info.GetInt32("k");
                fiberTypes = (FiberTypes)info.GetInt32("t");
                wavelength = new Wavelength(info.GetDouble("w"));
                fail = info.GetDouble("f");

                isEnabled = true;
                isEnabled = info.GetBoolean("e");
            }
            // in case "e" is missing, just default to true
            catch (SerializationException)
            {
            }
        }

        #endregion

        #region interface ISerializableInfo

        /// <summary>
        /// Gets serialization data of the object.
        /// </summary>
        /// <param name="info">Serialized information.</param>
        /// <param name="context">Serialization context.</param>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            // The wavelength is stored here as its double Value. The binary form stores only the
            // short NominalValue, so the two formats can restore different wavelengths from the
            // same object.
            info.AddValue("k", (int)kind);
            info.AddValue("t", (int)fiberTypes);
            info.AddValue("w", wavelength.Value);
            info.AddValue("f", fail);
            info.AddValue("e", isEnabled);
        }

        #endregion

        #region binary stream

        /// <summary>
        /// Writes a threshold value object to the binary stream.
        /// </summary>
        /// <param name="tv">Threshold value to write; may be <b>null</b>.</param>
        /// <param name="bw">Binary writer.</param>
        internal static void WriteTo(ThresholdValue tv, BinaryWriter bw)
        {
            // A null value is written as a single 0 byte in place of the version byte. CreateFrom
            // builds an object only when the version is above 0, so it reads that byte back as
            // null.
            if (tv != null)
            {
                using (FsWriter writer = new FsWriter(bw))
                {
                    // The field order below is fixed and must match CreateFrom: version, kind as
                    // byte, fiber types as Int16, nominal wavelength as Int16, fail as double,
                    // enabled flag.
                    bw.Write(FieldsStreamVersion);
                    writer.AddVersion(new TypeCode[] { TypeCode.Boolean });
                    bw.Write((byte)tv.kind);
                    // The casts keep only 16 bits of the fiber types and of the nominal
                    // wavelength, and only 8 bits of the kind.
                    bw.Write((short)tv.fiberTypes);
                    bw.Write((short)tv.wavelength.NominalValue);
                    bw.Write(tv.fail);
                    bw.Write(tv.isEnabled);
                }
            }
            else
            {
                bw.Write((byte)0);
            }
        }

        /// <summary>
        /// Reads a threshold value object from the binary stream.
        /// </summary>
        /// <param name="br">Binary reader.</param>
        /// <returns>The read object, or <b>null</b> if none was written.</returns>
        internal static ThresholdValue CreateFrom(BinaryReader br)
        {
            ThresholdValue value = null;
            // Streams of version 1 have no enabled flag; values read from them keep the default
            // enabled state.
            using (FsReader reader = new FsReader(br, (byte)1, FieldsStreamVersion))
            {
                if (reader.Version > 0)
                {
                    byte valueKind = br.ReadByte();
                    FiberTypes types = (FiberTypes)br.ReadInt16();
                    int nominalWavelength = br.ReadInt16();
                    double failValue = br.ReadDouble();
                    // The int overload rebuilds the wavelength from its nominal value only, so any
                    // fractional part of the original Value is not restored.
                    value = new ThresholdValue((ValueKind)valueKind, types, nominalWavelength, failValue);
                    if (reader.Version > 1)
                    {
                        value.isEnabled = br.ReadBoolean();
                    }
                    reader.Align();
                }
            }

            return value;
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets or sets the value that determines
        /// what kind of threshold values the object represents.
        /// </summary>
        /// <value>
        /// One of the <see cref="ValueKind"/> values.
        /// </value>
        public ValueKind Kind
        {
            get { return kind; }
            set { kind = value; }
        }

        /// <summary>
        /// Gets or sets a combination of the <see cref="FiberTypes"/> values
        /// that specifies among which kinds of fibers the threshold values
        /// represented by the <b>ThresholdValue</b> object are applicable.
        /// </summary>
        public FiberTypes FiberTypes
        {
            get { return fiberTypes; }
            set { fiberTypes = value; }
        }

        /// <summary>
        /// Gets the wavelength at which the values represented by
        /// the <b>ThresholdValue</b> object will be applicable.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Wavelength Wavelength
        {
            // There is no setter; XmlWavelength is the only way to replace the wavelength after
            // construction.
            get { return wavelength; }
        }

        /// <summary>
        /// Gets or sets the nominal wavelength value. 
        /// </summary>
        [System.Xml.Serialization.XmlElement("Wvl")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public double XmlWavelength
        {
            get { return wavelength.Value; }
            // Each set replaces the wavelength with a new one built from the double value.
            set { wavelength = new Wavelength(value); }
        }

        /// <summary>
        /// Gets or set the value which determines the minimum acceptable value of a fiber parameter
        /// measured at the wavelength specified by the <see cref="Wavelength"/> property.
        /// The value is represented in the units determined by the <see cref="Kind"/> property.
        /// </summary>
        public double Fail
        {
            get { return fail; }
            set { fail = value; }
        }

        /// <summary>
        /// Determines whether the threshold value object is in enabled state.
        /// </summary>
        public virtual bool IsEnabled
        {
            // The static IgnoreEnabledStatus overrides the per-instance flag, so
            // RemoveDisabledValues and SelectFirst treat every value as enabled while it is set.
            get { return ignoreEnabledStatus || isEnabled; }
            set { isEnabled = value; }
        }

        /// <summary>
        /// Gets a Boolean value indicating whether the values is defined,
        /// i.e. all properties are not set to the values that represent undefined value.
        /// </summary>
        public bool IsDefined
        {
            // Only the fail value decides this. NaN or either infinity counts as undefined, and
            // SelectFirst skips such values.
            get { return !Double.IsNaN(fail) && !Double.IsInfinity(fail); }
        }

        #endregion

        #region methods

        /// <summary>
        /// Creates a copy of this <see cref="ThresholdValue"/> object.
        /// </summary>
        /// <returns>Copy of the value.</returns>
        public object Clone()
        {
           
            // This is a shallow field copy, so isEnabled is carried over together with the
            // compared fields.
            return (ThresholdValue)this.MemberwiseClone();
        }

        /// <summary>
        /// Determines whether one threshold value object sorts before or after another.
        /// </summary>
        /// <param name="obj">Another object to compare to.</param>
        /// <returns><see cref="ThresholdValue.CompareTo(ThresholdValue)"/></returns>
        public int CompareTo(object obj)
        {
            return this.CompareTo(obj as ThresholdValue);
        }

        /// <summary>
        /// Determines whether one <see cref="ThresholdValue"/> object sorts before or after another object
        /// of the same type.
        /// </summary>
        /// <param name="value">Another <see cref="ThresholdValue"/> object.</param>
        /// <returns>
        /// A 32-bit signed integer that indicates whether this instance precedes,
        /// follows, or appears in the same position in the sort order as
        /// the specified <paramref name="value"/> parameter.
        /// If the method returns less than zero, the instance precedes <paramref name="value"/>.
        /// If the method returns zero, the instance occurs in the same position in the sort order as <paramref name="value"/>.
        /// If the method returns greater than zero, the instance follows <paramref name="value"/>.
        /// </returns>
        public int CompareTo(ThresholdValue value)
        {
            // Null sorts before any instance. Otherwise the order is by kind, then fiber types,
            // then wavelength, then fail; the enabled flag is not compared.
            if (value == null) return 1;

            int res = kind.CompareTo(value.kind);
            if (res == 0)
            {
                res = fiberTypes.CompareTo(value.fiberTypes);
                if (res == 0)
                {
                    res = wavelength.CompareTo(value.wavelength);
                    if (res == 0)
                    {
                        res = fail.CompareTo(value.fail);
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Gets hash code of the <b>ThresholdValue</b> object.
        /// </summary>
        /// <returns>Hash code value.</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = ((int)kind * 397) ^ (int)fiberTypes;
                return (hash * 397) ^ (fail == 0.0 ? 0 : fail.GetHashCode());
            }
        }

        /// <summary>
        /// Determines whether an <b>ThresholdValue</b> object is equal to another object of the same type.
        /// </summary>
        /// <param name="obj">Another object to compare to.</param>
        /// <returns><b>true</b> if the two values are equal; otherwise, <b>false</b>.</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as ThresholdValue);
        }
        /// <summary>
        /// Determines whether an <b>ThresholdValue</b> object is equal to another <b>ThresholdValue</b> object.
        /// </summary>
        /// <param name="other">Another <b>ThresholdValue</b> object to compare to.</param>
        /// <returns><b>true</b> if the two values are equal; otherwise, <b>false</b>.</returns>
        public bool Equals(ThresholdValue other)
        {
            // The enabled flag is ignored, so an enabled and a disabled value with equal fields
            // are equal. Because fail is compared with !=, a NaN fail makes a value unequal even
            // to itself.
            if (other == null
                || kind != other.kind
                || fiberTypes != other.fiberTypes
                || wavelength != other.wavelength
                || fail != other.fail)
            {
                return false;
            }

            return true;
        }

        #endregion

        #region static methods

        /// <summary>
        /// Gets or sets the value indicating whether the threshold value objects
        /// are considered always enabled regardless of the set <see cref="IsEnabled"/>
        /// property value.
        /// </summary>
        public static bool IgnoreEnabledStatus
        {
            // Setting this affects every ThresholdValue and every collection at once, not only the
            // instances of one list.
            get { return ThresholdValue.ignoreEnabledStatus; }
            set { ThresholdValue.ignoreEnabledStatus = value; }
        }

        #endregion
    }
}
