using System;
using System.Globalization;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Value
{
    /// <summary>
    /// A frequency, in hertz: an optical frequency (see <see cref="Wavelength.ToFrequency"/>) or the
    /// modulation tone found in a power reading.
    /// </summary>
    [Serializable]
    public struct Frequency : IComparable, IComparable<Frequency>, IEquatable<Frequency>, IFormattable
    {
        private double value;

        public Frequency([Unit(Unit.Hz)] double value)
        {
            this.value = value;
        }

        [Unit(Unit.Hz)]
        public double Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        public static explicit operator Frequency(double value)
        {
            return new Frequency(value);
        }

        public static explicit operator double(Frequency value)
        {
            return value.value;
        }

        public int CompareTo(Frequency other)
        {
            return this.value.CompareTo(other.value);
        }

        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                return 1;
            }
            if (!(obj is Frequency))
            {
                throw new ArgumentException("The object is not a Frequency.", "obj");
            }
            return this.CompareTo((Frequency)obj);
        }

        public bool Equals(Frequency other)
        {
            return this.value.Equals(other.value);
        }

        public override bool Equals(object obj)
        {
            return obj is Frequency && this.Equals((Frequency)obj);
        }

        public override int GetHashCode()
        {
            return this.value.GetHashCode();
        }

        public static bool operator ==(Frequency left, Frequency right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(Frequency left, Frequency right)
        {
            return !left.Equals(right);
        }

        public override string ToString()
        {
            return this.value.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>The frequency in hertz, written with the format and provider of a double.</summary>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            return this.value.ToString(format, formatProvider);
        }
    }
}
