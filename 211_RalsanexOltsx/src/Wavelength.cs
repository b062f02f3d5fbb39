/*
 * Wraps a wavelength stored in metres as a double, comparing values with a tolerance of Epsilon so
 * that readings a hair apart count as equal. The equality, ordering and relational operators all
 * route through the static Equals and CompareTo. The double-to-Wavelength implicit conversion lets
 * plain doubles join those comparisons, as IsPresent does. Zero serves as the Any value, which
 * classification, PON direction and formatting treat specially. Text output converts to nanometres
 * and formats numbers with the current OltsFormatter's wavelength provider.
 */
namespace Ralsanex.Oltsx
{
    using System;

    /// <summary>
    /// Represents an optical wavelength.
    /// </summary>
    [Serializable]
    public struct Wavelength : IComparable, IComparable<Wavelength>, IEquatable<Wavelength>, IFormattable, System.IConvertible
    {
        /// <summary>
        /// Represents an empty value.
        /// </summary>
        public static readonly Wavelength Any = new Wavelength(0);

        #region Private Fields

        /// <summary>
        /// 1E-11 m is 0.01 nm, so 1550 nm and 1550.005 nm compare equal while 1550 nm and 1550.02
        /// nm do not.
        /// </summary>
        internal const double Epsilon = 1E-11;

        private double value;

        #endregion

        #region Public Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Ralsanex.Oltsx.Wavelength"/> struct.
        /// </summary>
        /// <param name="value">The value expressed in meters.</param>
        public Wavelength([Kernos.UnitAttribute(Kernos.Unit.m)]double value)
        {
            this.value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Ralsanex.Oltsx.Wavelength"/> struct.
        /// </summary>
        /// <param name="nominalValue">The value expressed in nanometers.</param>
        public Wavelength([Kernos.UnitAttribute(Kernos.Unit.m)]int nominalValue)
        {
            // Divides nanometres by 1E09 to get metres, so 1310 gives 1.31E-06. Integer arguments
            // pick this overload, including the 0 behind Any.
            value = nominalValue / 1E09;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the value of the wavelength in meters.
        /// </summary>
        [Kernos.UnitAttribute(Kernos.Unit.m)]
        public double Value { get { return value; } }

        /// <summary>
        /// Gets the nominal value of the wavelength in nanometers.
        /// </summary>
        [Kernos.UnitAttribute(Kernos.Unit.m)]
        public int NominalValue { get { return (int)(value * 1E09); } }

        #endregion

        #region Public Methods

        public bool IsSingleMode()
        {
            // Values above 1300 nm count as single mode under the tolerant comparison. So 1300 nm
            // itself and anything within 0.01 nm of it fall to multimode, and Any is neither.
            return !IsAny() && this > new Wavelength(1.3E-06);
        }

        public bool IsMultiMode()
        {
            return !IsAny() && this <= new Wavelength(1.3E-06);
        }

        public bool IsAny()
        {
            // Any value within Epsilon of zero, including default(Wavelength), counts as Any.
            return this == Any;
        }

        public PonDirection GetPonDirection()
        {
            // Switches on the truncated nanometre value, so a stored value a fraction below 1310
            // nm lands on 1309 and reads as Unspecified.
            switch (NominalValue)
            {
                case 1310:
                    return PonDirection.Upstream;

                case 1490:
                case 1550:
                    return PonDirection.Downstream;

                default:
                    return PonDirection.Unspecified;
            }
        }

        public bool MatchesFiberType(FiberTypes fiberType)
        {
            // A fiber type other than Unspecified matches when either the single-mode flags or the
            // multimode flags agree. For Any both of its own flags are false, so it matches any
            // fiber type that reports either flag false.
            return fiberType == FiberTypes.Unspecified ||
                   fiberType.IsSingleMode() == IsSingleMode() ||
                   fiberType.IsMultiMode() == IsMultiMode();
        }

        #endregion

        #region Object Overrides

        /// <summary>
        /// Returns the HashCode for this instance.
        /// </summary>
        /// <returns>
        /// The hashCode for this instance.
        /// </returns>
        public override int GetHashCode()
        {
            // Values within Epsilon compare equal and that relation is not transitive, so only a
            // constant hash agrees with Equals for every pair.
            return 0;
        }

        /// <summary>
        /// Indicates whether the current instance is equal to a specified object.
        /// </summary>
        /// <param name="obj">The Object to compare with the current instance.</param>
        /// <returns>true if obj and this instance are the same type and represent the same value; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            // The type test keeps null and other boxed types away from the unboxing cast; they
            // return false.
            return obj is Wavelength && this.Equals((Wavelength)obj);
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with  this object..</param>
        /// <returns>true if the current object is equal to the other parameter; otherwise, false.</returns>
        public bool Equals(Wavelength other)
        {
            return Wavelength.Equals(this, other);
        }

        /// <summary>
        /// Determines if the specified instances are considered equal.
        /// </summary>
        /// <param name="obj1">The first object to compare.</param>
        /// <param name="obj2">The second object to compare.</param>
        /// <returns>true if the values differ by less than the tolerance; otherwise, false.</returns>
        public static bool Equals(Wavelength obj1, Wavelength obj2)
        {
            // Strictly less than Epsilon, so two values exactly 1E-11 apart are not equal.
            return Math.Abs(obj1.value - obj2.value) < Wavelength.Epsilon;
        }

        #endregion

        #region System.IEquatable<T> Implementation

        public static bool operator ==(Wavelength obj1, Wavelength obj2)
        {
            return Wavelength.Equals(obj1, obj2);
        }

        public static bool operator !=(Wavelength obj1, Wavelength obj2)
        {
            return !Wavelength.Equals(obj1, obj2);
        }

        #endregion

        #region System.IComparable, System.IComparable<T> Implementations

        public int CompareTo(Wavelength other)
        {
            // The tolerance check comes first so that values the equality operator calls equal
            // also compare as 0, which makes > and < need a gap of at least Epsilon. Otherwise the
            // raw double order applies, in which NaN sorts below every number.
            if (Wavelength.Equals(this, other))
            {
                return 0;
            }
            else
            {
                return value.CompareTo(other.value);
            }
        }

        public int CompareTo(object obj)
        {
            // Unboxes directly, so null throws NullReferenceException and any other type throws
            // InvalidCastException.
            return CompareTo((Wavelength)obj);
        }

        public static bool operator >(Wavelength left, Wavelength right)
        {
            return left.CompareTo(right) > 0;
        }

        public static bool operator >=(Wavelength left, Wavelength right)
        {
            return left.CompareTo(right) >= 0;
        }

        public static bool operator <(Wavelength left, Wavelength right)
        {
            return left.CompareTo(right) < 0;
        }

        public static bool operator <=(Wavelength left, Wavelength right)
        {
            return left.CompareTo(right) <= 0;
        }

        #endregion

        #region Implicit Cast Operator

        /// <summary>
        /// Treats the double as metres. An expression such as wavelength == someDouble converts the
        /// double this way and uses the tolerant operator.
        /// </summary>
        public static implicit operator Wavelength(double value)
        {
            return new Wavelength(value);
        }

        public static implicit operator double(Wavelength wavelength)
        {
            return wavelength.value;
        }

        #endregion

        #region Util Methods

        public static Wavelength[] ConvertArray(double[] wavelengths, bool sort)
        {
            // Null and empty input both give a new empty array, never null.
            if (wavelengths == null || wavelengths.Length == 0)
            {
                return new Wavelength[] { };
            }

            Wavelength[] convert = new Wavelength[wavelengths.Length];
            for (int i = 0; i < wavelengths.Length; i++)
            {
                convert[i] = new Wavelength(wavelengths[i]);
            }

            if (sort)
            {
                // Sorts with the generic default comparer, which uses the tolerant CompareTo
                // above.
                Array.Sort(convert);
            }

            return convert;
        }

        public static double[] ConvertArray(Wavelength[] wavelengths, bool sort)
        {
            if (wavelengths == null || wavelengths.Length == 0)
            {
                return new double[] { };
            }

            double[] convert = new double[wavelengths.Length];
            for (int i = 0; i < wavelengths.Length; i++)
            {
                convert[i] = wavelengths[i].Value;
            }

            if (sort)
            {
                // Sorts the raw metre values, with no tolerance.
                Array.Sort(convert);
            }

            return convert;
        }

        public static string JoinArrayToString(Wavelength[] wavelengths, string separator, bool addUnitOnLast)
        {
            string text = string.Empty;
            if (wavelengths != null && wavelengths.Length != 0)
            {
                // A null separator is treated as empty, and a null or empty array gives an empty
                // string.
                separator = separator ?? string.Empty;
                for (int i = 0; i < wavelengths.Length; i++)
                {
                    if (i > 0)
                    {
                        text += separator;
                    }

                    // Every item is formatted with n, number only, except that the last one uses
                    // u, number plus unit, when addUnitOnLast is set, so the unit appears once at
                    // the end. Items equal to Any print as the AnyWavelength resource text
                    // instead.
                    if (addUnitOnLast && i == wavelengths.Length - 1)
                    {
                        text += wavelengths[i].ToString("u", null);
                    }
                    else
                    {
                        text += wavelengths[i].ToString("n", null);
                    }
                }
            }

            return text;
        }

        #endregion

        #region IFormattable Members

        public override string ToString()
        {
            return ToString(null);
        }

        public string ToString(IFormatProvider provider)
        {
            return ToString(null, provider);
        }

        public string ToString(string format, IFormatProvider provider)
        {
            // Any returns its resource text before the format is checked, so even an unsupported
            // format does not throw for it.
            if (IsAny())
            {
                return Properties.Resources.AnyWavelength;
            }
            
            if (string.IsNullOrEmpty(format))
            {
                format = "G";
            }

            // The provider argument is always replaced here, so callers cannot choose the number
            // style.
            provider = OltsFormatter.CurrentFormatter.Wavelength;

            double val = value * 1E09;
            string fmt = string.Empty;
            string unit = string.Empty;
            // Only the first character picks the style. G and U append a space and the unit text
            // Kernos gives for Unit.m, N gives the bare number, and anything else throws
            // FormatException.
            switch (format[0])
            {
                case 'G':
                case 'U':
                case 'g':
                case 'u':
                    fmt = "F";
                    // No unit is appended to NaN or infinite values.
                    if (!double.IsNaN(value) && !double.IsInfinity(value))
                    {
                        unit = " " + Kernos.Convert.ToString(Kernos.Unit.m, true);
                    }
                    break;

                case 'N':
                case 'n':
                    fmt = "F";
                    break;

                default:
                    throw new FormatException(string.Format("The {0} format string is not supported.", format));
            }

            // Characters after the first become the fixed-point precision. So u2 on 1.55E-06 m
            // gives 1550.00 in the provider's style plus the unit, and n0 gives 1550.
            if (format.Length > 1)
            {
                fmt += format.Remove(0, 1);
            }

            return val.ToString(fmt, provider) + unit;
        }

        #endregion

        public bool IsPresent(double[] wavelengths)
        {
            // Returns true on the first array entry within Epsilon of this value; a null or empty
            // array gives false.
            if (wavelengths != null)
            {
                for (int i = 0; i < wavelengths.Length; i++)
                {
                    if (this == wavelengths[i])
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        #region IConvertible Members

        System.TypeCode IConvertible.GetTypeCode()
        {
            // Reports Object rather than Double, although every conversion below works on the
            // stored metre value.
            return TypeCode.Object;
        }

        bool IConvertible.ToBoolean(IFormatProvider provider)
        {
            return Convert.ToBoolean(value);
        }

        byte IConvertible.ToByte(IFormatProvider provider)
        {
            return Convert.ToByte(value);
        }

        char IConvertible.ToChar(IFormatProvider provider)
        {
            return Convert.ToChar(value);
        }

        DateTime IConvertible.ToDateTime(IFormatProvider provider)
        {
            return Convert.ToDateTime(value);
        }

        decimal IConvertible.ToDecimal(IFormatProvider provider)
        {
            return Convert.ToDecimal(value);
        }

        double IConvertible.ToDouble(IFormatProvider provider)
        {
            return value;
        }

        short IConvertible.ToInt16(IFormatProvider provider)
        {
            return Convert.ToInt16(value);
        }

        int IConvertible.ToInt32(IFormatProvider provider)
        {
            // Converts metres, not nanometres, so a 1550 nm wavelength rounds to 0 here and in the
            // other integer conversions.
            return Convert.ToInt32(value);
        }

        long IConvertible.ToInt64(IFormatProvider provider)
        {
            return Convert.ToInt64(value);
        }

        sbyte IConvertible.ToSByte(IFormatProvider provider)
        {
            return Convert.ToSByte(value);
        }

        float IConvertible.ToSingle(IFormatProvider provider)
        {
            return Convert.ToSingle(value);
        }

        object IConvertible.ToType(Type conversionType, IFormatProvider provider)
        {
            // Only this conversion passes the provider on; the rest ignore it.
            return Convert.ChangeType(value, conversionType, provider);
        }

        ushort IConvertible.ToUInt16(IFormatProvider provider)
        {
            return Convert.ToUInt16(value);
        }

        uint IConvertible.ToUInt32(IFormatProvider provider)
        {
            return Convert.ToUInt32(value);
        }

        ulong IConvertible.ToUInt64(IFormatProvider provider)
        {
            return Convert.ToUInt64(value);
        }

        #endregion
    }
}
