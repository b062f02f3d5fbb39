using System;
using System.Globalization;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Value {
    /// <summary>
    ///   Represents a OTDR Pulse value and providers utility methods.
    /// </summary>
    [Serializable()]
    public struct Pulse : IComparable, IComparable<Pulse>, IEquatable<Pulse>, IFormattable, IConvertible {
        /// <summary>
        ///   Epsilon value used for equality operations
        /// </summary>
        public const double Epsilon = 1e-11;

        /// <summary>
        ///   Value of this Pulse in meters.
        /// </summary>
        private double value;

        /// <summary>
        ///   Initializes a new instance of the <see cref="Pulse" /> struct.
        /// </summary>
        /// <param name='value'>
        ///   Value in meters.
        /// </param>
        public Pulse([Unit(Unit.m)] double value) {
            // No range check is made. Negative, NaN and infinite widths are stored as given, and
            // the formatting paths below test for NaN and infinity themselves.
            this.value = value;
        }

        /// <summary>
        ///   Value in meters.
        /// </summary>
        /// <value>
        ///   The value in meters.
        /// </value>
        [Unit(Unit.m)]
        public double Value {
            get { return value; }
            set { this.value = value; }
        }

        /// <summary>
        ///   Returns this instance's hash code.
        /// </summary>
        /// <returns>
        ///   Returns this instance's hash code.
        /// </returns>
        /// <seealso cref="Object.GetHashCode()" />
        /// <seealso cref="Equals(Pulse)" />
        /// <seealso cref="Equals(object)" />
        /// <seealso cref="Equals(Pulse,Pulse)" />
        public override int GetHashCode() {
            // Equality allows an Epsilon tolerance that no bucketing of the width can respect, so
            // every width shares one hash.
            return 0;
        }

        /// <summary>
        ///   Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name='obj'>
        ///   The object to compare with the current object.
        /// </param>
        /// <returns>
        ///   <c>true</c> if the specified object is equal to the current object; otherwise, <c>false</c>.
        /// </returns>
        /// <seealso cref="Object.Equals(object)" />
        /// <seealso cref="Equals(Pulse)" />
        /// <seealso cref="Equals(Pulse,Pulse)" />
        /// <seealso cref="GetHashCode()" />
        public override bool Equals(object obj) {
            // Null and boxed values of any other type give false rather than an exception.
            return obj is Pulse && this.Equals((Pulse)obj);
        }

        /// <summary>
        ///   Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name='other'>
        ///   An object to compare with this object
        /// </param>
        /// <returns>
        ///   <c>true</c> if the current object is equal to the <paramref name="other" /> parameter; otherwise, <c>false</c>.
        /// </returns>
        /// <seealso cref="Equals(object)" />
        /// <seealso cref="Equals(Pulse,Pulse)" />
        /// <seealso cref="GetHashCode()" />
        public bool Equals(Pulse other) {
            // Every equality path ends in CompareTo, so equality has the same Epsilon tolerance as
            // ordering.
            return Equals(this, other);
        }

        /// <summary>
        ///   Determines whether the specified value is equal to another specified value.
        /// </summary>
        /// <param name='obj1'>
        ///   <see cref="Pulse" /> value.
        /// </param>
        /// <param name='obj2'>
        ///   <see cref="Pulse" /> value.
        /// </param>
        /// <returns>
        ///   <c>true</c> if value is equal to <paramref name="obj2" />; otherwise, <c>false</c>.
        /// </returns>
        /// <seealso cref="Operator.Equal" />
        /// <seealso cref="Equals(object)" />
        /// <seealso cref="Equals(Pulse)" />
        /// <seealso cref="GetHashCode()" />
        public static bool Equals(Pulse obj1, Pulse obj2) {
            // Returns true exactly when CompareTo reports 0. That happens when the widths differ
            // by less than Epsilon, or when both are NaN.
            return obj1.CompareTo(obj2) == 0;
        }

        /// <summary>
        ///   Determines whether the specified value is equal to another specified value.
        /// </summary>
        /// <param name='obj1'>
        ///   <see cref="Pulse" /> value.
        /// </param>
        /// <param name='obj2'>
        ///   <see cref="Pulse" /> value.
        /// </param>
        /// <returns>
        ///   <c>true</c> if value is equal to <paramref name="obj2" />; otherwise, <c>false</c>.
        /// </returns>
        /// <seealso cref="Equals(Pulse,Pulse)" />
        /// <seealso cref="Operator.Inequal" />
        public static bool operator ==(Pulse obj1, Pulse obj2) {
            return Equals(obj1, obj2);
        }

        /// <summary>
        ///   Determines whether the specified value is not equal to another specified value.
        /// </summary>
        /// <param name='obj1'>
        ///   <see cref="Pulse" /> value.
        /// </param>
        /// <param name='obj2'>
        ///   <see cref="Pulse" /> value.
        /// </param>
        /// <returns>
        ///   <c>true</c> if value is not equal to <paramref name="obj2" />; otherwise, <c>false</c>.
        /// </returns>
        /// <seealso cref="Equals(Pulse,Pulse)" />
        /// <seealso cref="Operator.Inequal" />
        public static bool operator !=(Pulse obj1, Pulse obj2) {
            return !Equals(obj1, obj2);
        }

        /// <summary>
        ///   Compares this instance to another specific instance of the same type and returns an integer that
        ///   indicates whether this instance precedes, succeeds, or occurs in the same position in the sort
        ///   order as the other object.
        /// </summary>
        /// <param name="other">
        ///   Another instance to compare.
        /// </param>
        /// <returns>
        ///   A value that indicates the relative order of this instance and <see langword="other" />.
        ///   <para>
        ///     A negative integer if this instance is less than <see langword="other" />;
        ///   </para>
        ///   <para>
        ///     0 if this instance is equal to <see langword="other" />; or
        ///   </para>
        ///   <para>
        ///     a positive integer if this instance is greater than <see langword="other" />.
        ///   </para>
        /// </returns>
        /// <seealso cref="IComparable.CompareTo(object)" />
        /// <seealso cref="IComparable{Pulse}.CompareTo(Pulse)" />
        public int CompareTo(Pulse other) {
            // Widths closer than Epsilon (1e-11) count as equal, so 0 and 5e-12 compare as 0. This
            // tolerance is not transitive: 0 equals 0.6e-11 and 0.6e-11 equals 1.2e-11, but 0 does
            // not equal 1.2e-11. A NaN on either side fails this test, because any comparison with
            // NaN is false.
            if (Math.Abs(value - other.value) < Epsilon) {
                return 0;
            }

            // Double.CompareTo puts NaN below every number and treats two NaNs as equal. As a
            // result NaN widths sort first, and NaN == NaN holds for Pulse.
            return value.CompareTo(other.value);
        }

        /// <summary>
        ///   Compares this instance to another specific instance of the same type and returns an integer that
        ///   indicates whether this instance precedes, succeeds, or occurs in the same position in the sort
        ///   order as the other object.
        /// </summary>
        /// <param name="obj">
        ///   Another instance to compare.
        /// </param>
        /// <returns>
        ///   A value that indicates the relative order of this instance and <see langword="obj" />.
        ///   <para>
        ///     A negative integer if this instance is less than <see langword="obj" />;
        ///   </para>
        ///   <para>
        ///     0 if this instance is equal to <see langword="obj" />; or
        ///   </para>
        ///   <para>
        ///     a positive integer if this instance is greater than <see langword="obj" />.
        ///   </para>
        /// </returns>
        /// <exception cref="ArgumentException">
        ///   Thrown if <see langword="obj" /> is not the same type as this instance.
        /// </exception>
        /// <seealso cref="IComparable.CompareTo(object)" />
        public int CompareTo(object obj) {
            // A null reference sorts before every Pulse, as the IComparable convention requires.
            if (obj == null) {
                return 1;
            }

            if (obj is Pulse) {
                return CompareTo((Pulse)obj);
            }

            // Only boxed Pulse values can be compared. A boxed double is rejected too, even though
            // Pulse converts implicitly from double.
            throw new ArgumentException("obj is not the same type as this instance.", "obj");
        }

        /// <summary>
        ///   Tests if value is greater than another specified value.
        /// </summary>
        /// <param name='left'>
        ///   <see cref="Pulse" /> value.
        /// </param>
        /// <param name='right'>
        ///   <see cref="Pulse" /> value.
        /// </param>
        /// <returns>
        ///   <c>true</c> if value is greater than <see langword="right" />; otherwise, <c>false</c>.
        /// </returns>
        /// <seealso cref="IComparable.CompareTo(object)" />
        /// <seealso cref="Operator.Greater" />
        /// <seealso cref="Operator.GreaterOrEqual" />
        /// <seealso cref="Operator.Less" />
        /// <seealso cref="Operator.LessOrEqual" />
        public static bool operator >(Pulse left, Pulse right) {
            // All four relational operators go through CompareTo, so they use the same Epsilon
            // tolerance as ==.
            return left.CompareTo(right) > 0;
        }

        /// <summary>
        ///   Tests if value is greater than or equal to another specified value.
        /// </summary>
        /// <param name='left'>
        ///   <see cref="Pulse" /> value.
        /// </param>
        /// <param name='right'>
        ///   <see cref="Pulse" /> value.
        /// </param>
        /// <returns>
        ///   <c>true</c> if value is greater than or equal to <see langword="right" />; otherwise, <c>false</c>.
        /// </returns>
        /// <seealso cref="IComparable.CompareTo(object)" />
        /// <seealso cref="Operator.Greater" />
        /// <seealso cref="Operator.GreaterOrEqual" />
        /// <seealso cref="Operator.Less" />
        /// <seealso cref="Operator.LessOrEqual" />
        public static bool operator >=(Pulse left, Pulse right) {
            return left.CompareTo(right) >= 0;
        }

        /// <summary>
        ///   Tests if value is less than another specified value.
        /// </summary>
        /// <param name='left'>
        ///   <see cref="Pulse" /> value.
        /// </param>
        /// <param name='right'>
        ///   <see cref="Pulse" /> value.
        /// </param>
        /// <returns>
        ///   <c>true</c> if value is less than <see langword="right" />; otherwise, <c>false</c>.
        /// </returns>
        /// <seealso cref="IComparable.CompareTo(object)" />
        /// <seealso cref="Operator.Greater" />
        /// <seealso cref="Operator.GreaterOrEqual" />
        /// <seealso cref="Operator.Less" />
        /// <seealso cref="Operator.LessOrEqual" />
        public static bool operator <(Pulse left, Pulse right) {
            return left.CompareTo(right) < 0;
        }

        /// <summary>
        ///   Tests if value is less than or equal to another specified value.
        /// </summary>
        /// <param name='left'>
        ///   <see cref="Pulse" /> value.
        /// </param>
        /// <param name='right'>
        ///   <see cref="Pulse" /> value.
        /// </param>
        /// <returns>
        ///   <c>true</c> if value is less than or equal to <see langword="right" />; otherwise, <c>false</c>.
        /// </returns>
        /// <seealso cref="IComparable.CompareTo(object)" />
        /// <seealso cref="Operator.Greater" />
        /// <seealso cref="Operator.GreaterOrEqual" />
        /// <seealso cref="Operator.Less" />
        /// <seealso cref="Operator.LessOrEqual" />
        public static bool operator <=(Pulse left, Pulse right) {
            return left.CompareTo(right) <= 0;
        }

        /// <summary>
        ///   Defines an implicit conversion of a <see cref="Double" /> value to a <see cref="Pulse" /> value.
        /// </summary>
        /// <param name='value'>
        ///   Value to implicitly convert.
        /// </param>
        public static implicit operator Pulse(double value) {
            // The double is stored as is, with no unit conversion, so round trips through double
            // lose nothing.
            return new Pulse(value);
        }

        /// <summary>
        ///   Defines an implicit conversion of a <see cref="Pulse" /> to a <see cref="Double" /> value.
        /// </summary>
        /// <param name='value'>
        ///   Value to implicitly convert.
        /// </param>
        public static implicit operator double(Pulse value) {
            return value.value;
        }

        /// <summary>
        ///   Returns a string representation of this instance.
        /// </summary>
        /// <returns>
        ///   Returns a string representation of this instance.
        /// </returns>
        /// <seealso cref="ToString(string)" />
        /// <seealso cref="ToString(string,IFormatProvider)" />
        /// <seealso cref="ToString(IFormatProvider)" />
        /// <seealso cref="ToString(string,IFormatProvider,out Unit)" />
        /// <seealso cref="ToString(string,out Unit)" />
        /// <seealso cref="Parse(string)" />
        /// <seealso cref="Parse(string,IFormatProvider)" />
        /// <seealso cref="TryParse(string,out Pulse)" />
        /// <seealso cref="TryParse(string,IFormatProvider,out Pulse)" />
        public override string ToString() {
            // Same as format "G" with the current OTDR formatter's pulse settings, so the text
            // carries the scaled unit suffix.
            return ToString(null, null);
        }

        /// <summary>
        ///   Displays this Pulse using the specified format.
        /// </summary>
        /// <returns>
        ///   A string representation of this <see cref="Pulse" />.
        /// </returns>
        /// <param name='format'>
        ///   A standard or custom number format or <see langword="null" />. If <see langword="format" />
        ///   is <see langword="null" />, the standard G (General) format is used instead.
        /// </param>
        /// <seealso cref="ToString()" />
        /// <seealso cref="ToString(IFormatProvider)" />
        /// <seealso cref="ToString(string,IFormatProvider)" />
        /// <seealso cref="ToString(string,IFormatProvider,out Unit)" />
        /// <seealso cref="ToString(string,out Unit)" />
        /// <seealso cref="Parse(string)" />
        /// <seealso cref="Parse(string,IFormatProvider)" />
        /// <seealso cref="TryParse(string,out Pulse)" />
        /// <seealso cref="TryParse(string,IFormatProvider,out Pulse)" />
        public string ToString(string format) {
            return ToString(format, null);
        }

        /// <summary>
        ///   Displays this Pulse using the specified format format provider.
        /// </summary>
        /// <returns>
        ///   A string representation of this <see cref="Pulse" />.
        /// </returns>
        /// <param name='formatProvider'>
        ///   An <see cref="System.IFormatProvider" />, or <see langword="null" />.
        ///   If <see langword="formatProvider" /> is <see langword="null" />, this instance's
        ///   <see cref="System.IFormatProvider" /> is used instead.
        /// </param>
        /// <seealso cref="ToString()" />
        /// <seealso cref="ToString(string)" />
        /// <seealso cref="ToString(string,IFormatProvider)" />
        /// <seealso cref="ToString(string,IFormatProvider,out Unit)" />
        /// <seealso cref="ToString(string,out Unit)" />
        /// <seealso cref="Parse(string)" />
        /// <seealso cref="Parse(string,IFormatProvider)" />
        /// <seealso cref="TryParse(string,out Pulse)" />
        /// <seealso cref="TryParse(string,IFormatProvider,out Pulse)" />
        public string ToString(IFormatProvider formatProvider) {
            return ToString(null, formatProvider);
        }

        /// <summary>
        ///   Displays this Pulse using the specified format and format provider.
        /// </summary>
        /// <returns>
        ///   A string representation of this <see cref="Pulse" />.
        /// </returns>
        /// <param name='format'>
        ///   A standard or custom number format or <see langword="null" />. If <see langword="format" />
        ///   is <see langword="null" />, the standard G (General) format is used instead.
        /// </param>
        /// <param name='formatProvider'>
        ///   An <see cref="System.IFormatProvider" />, or <see langword="null" />. If
        ///   <see langword="formatProvider" /> is <see langword="null" />, this instance's
        ///   <see cref="System.IFormatProvider" /> is used instead.
        /// </param>
        /// <seealso cref="ToString()" />
        /// <seealso cref="ToString(string)" />
        /// <seealso cref="ToString(IFormatProvider)" />
        /// <seealso cref="ToString(string,IFormatProvider,out Unit)" />
        /// <seealso cref="ToString(string,out Unit)" />
        /// <seealso cref="Parse(string)" />
        /// <seealso cref="Parse(string,IFormatProvider)" />
        /// <seealso cref="TryParse(string,out Pulse)" />
        /// <seealso cref="TryParse(string,IFormatProvider,out Pulse)" />
        public string ToString(string format, IFormatProvider formatProvider) {
            Unit scaledUnit;
            // The scaled unit is discarded here. Callers that need it use the overload with the
            // out parameter.
            return ToString(format, formatProvider, out scaledUnit);
        }

        /// <summary>
        ///   Displays the Value using the specified format and scaled unit.
        /// </summary>
        /// <returns>
        ///   Value using the specified format and scaled unit.
        /// </returns>
        /// <param name='format'>
        ///   A standard or custom number format or <see langword="null" />. If <see langword="format" />
        ///   is <see langword="null" />, the standard G (General) format is used instead.
        /// </param>
        /// <param name='scaledUnit'>
        ///   Scaled unit if Value was formatted using a unit format, zero otherwise.
        /// </param>
        /// <seealso cref="ToString()" />
        /// <seealso cref="ToString(string)" />
        /// <seealso cref="ToString(IFormatProvider)" />
        /// <seealso cref="ToString(string,IFormatProvider)" />
        /// <seealso cref="ToString(string,IFormatProvider,out Unit)" />
        /// <seealso cref="Parse(string)" />
        /// <seealso cref="Parse(string,IFormatProvider)" />
        /// <seealso cref="TryParse(string,out Pulse)" />
        /// <seealso cref="TryParse(string,IFormatProvider,out Pulse)" />
        [CLSCompliant(false)]
        public string ToString(string format, out Unit scaledUnit) {
            return ToString(format, null, out scaledUnit);
        }

        /// <summary>
        ///   Displays the Value using the specified format, format provider and scaled unit.
        /// </summary>
        /// <returns>
        ///   Value using the specified format and scaled unit.
        /// </returns>
        /// <param name='format'>
        ///   A standard or custom number format or <see langword="null" />. If <see langword="format" />
        ///   is <see langword="null" />, the standard G (General) format is used instead.
        /// </param>
        /// <param name='formatProvider'>
        ///   An <see cref="System.IFormatProvider" />, or <see langword="null" />. If
        ///   <see langword="formatProvider" /> is <see langword="null" />, this instance's
        ///   <see cref="System.IFormatProvider" /> is used instead.
        /// </param>
        /// <param name='scaledUnit'>
        ///   Scaled unit if Value was formatted using a unit format, zero otherwise.
        /// </param>
        /// <remarks>
        ///   Default format strings output values with pico-meter resolution. Values will be clipped
        ///   exactly like how datagrid displays back their values. Values such as '1.' and '0.0002' will
        ///   be displayed back just like so, unless the value is formatted as a unit which will be
        ///   scaled appropriately, or in a fixed point then the unit will be replaced with 'E'.
        /// </remarks>
        /// <seealso cref="ToString()" />
        /// <seealso cref="ToString(string)" />
        /// <seealso cref="ToString(IFormatProvider)" />
        /// <seealso cref="ToString(string,IFormatProvider)" />
        /// <seealso cref="ToString(string,out Unit)" />
        /// <seealso cref="Parse(string)" />
        /// <seealso cref="Parse(string,IFormatProvider)" />
        /// <seealso cref="TryParse(string,out Pulse)" />
        /// <seealso cref="TryParse(string,IFormatProvider,out Pulse)" />
        [CLSCompliant(false)]
        public string ToString(string format, IFormatProvider formatProvider, out Unit scaledUnit) {
            // A null or empty format falls back to "G". This also guarantees that format[0] exists
            // below.
            if (string.IsNullOrEmpty(format)) {
                format = "G";
            }

            // Kept because formatProvider is replaced by the resolved pulse provider below. The W
            // and D cases need to look up a distance provider on what the caller actually passed.
            IFormatProvider originalFormatProvider = formatProvider;
            OtdrFormatter.PulseFormatProvider pulseProvider;
            if (formatProvider != null) {
                // A provider that supplies a PulseFormatProvider is used directly. A CultureInfo
                // with an empty name, the invariant culture, maps to the invariant OTDR formatter.
                // Any other provider, including a specific culture, falls back to the current OTDR
                // formatter, so that culture's own number settings are not used.
                pulseProvider = formatProvider.GetFormat(typeof(OtdrFormatter.PulseFormatProvider)) as OtdrFormatter.PulseFormatProvider;
                if (pulseProvider != null) {
                    formatProvider = pulseProvider;
                }
                else if ((formatProvider as CultureInfo) != null && string.IsNullOrEmpty((formatProvider as CultureInfo).Name)) {
                    formatProvider = pulseProvider = OtdrFormatter.InvariantCulture.Pulse;
                }
                else {
                    formatProvider = pulseProvider = OtdrFormatter.CurrentFormatter.Pulse;
                }
            }
            else {
                // A null provider uses the current OTDR formatter's pulse settings.
                formatProvider = pulseProvider = OtdrFormatter.CurrentFormatter.Pulse;
            }

            string prefixNumberFormat = string.Empty;
            string suffixNumberFormat = string.Empty;
            double result;
            // The out parameter must be assigned on every path. Every case that returns calls
            // ToUnit, which overwrites this zero, and the default case throws.
            scaledUnit = 0;

            // Only the first letter selects the mode; any following characters become a precision
            // further down. Letters other than G, U, N, W and D throw FormatException, including
            // standard numeric ones such as F or E.
            switch (format[0]) {
                case 'G':
                case 'g':
                case 'U':
                case 'u':
                    {
                        // G and U scale the width and append the separator and the scaled unit's
                        // name. N below scales the same way but writes the number alone.
                        result = Kernos.Convert.ToUnit(value, Unit.m, Unit.m, out scaledUnit);
                        prefixNumberFormat = "0.#";
                        // The unit suffix is left off for NaN and infinity, so those print as the
                        // provider's bare symbol.
                        if (!double.IsNaN(value) && !double.IsInfinity(value)) {
                            suffixNumberFormat = pulseProvider.UnitSeparator + Kernos.Convert.ToString(scaledUnit, true);
                        }

                      break;
                    }

                case 'N':
                case 'n':
                    {
                        result = Kernos.Convert.ToUnit(value, Unit.m, Unit.m, out scaledUnit);
                        prefixNumberFormat = "0.#";
                        break;
                    }

                case 'w':
                case 'W':
                    {
                        // Looks for a distance provider on the caller's original provider, not on
                        // the resolved pulse provider.
                        formatProvider = null;
                        if (originalFormatProvider != null) {
                            formatProvider = originalFormatProvider.GetFormat(typeof(OtdrFormatter.DistanceFormatProvider)) as IFormatProvider;
                        }

                        // Null here means the caller's provider offered no DistanceFormatProvider.
                        if (formatProvider == null) {
                            formatProvider = OtdrFormatter.CurrentFormatter.Distance;
                        }

                        // Rescales the width from meters, with PicoMeter passed as the second
                        // unit. The unit picked comes back in scaledUnit, and result is expressed
                        // in it.
                        result = Kernos.Convert.ToUnit(value, Unit.m, Unit.pm, out scaledUnit);
                        if (!double.IsNaN(value) && !double.IsInfinity(value)) {
                            // Scaled values below 1 keep up to four decimals and larger ones round
                            // to whole units. For example, 0.25 prints as "0.25" and 12.7 as "13".
                            // The separator still comes from the pulse provider even though the
                            // number uses the distance provider.
                            prefixNumberFormat = result < 1 ? "0.####" : "0";
                            suffixNumberFormat = pulseProvider.UnitSeparator + Kernos.Convert.ToString(scaledUnit, true);
                        }
                        else {
                            // NaN and infinity get no unit suffix.
                            prefixNumberFormat = "0.#";
                        }

                        break;
                    }

                case 'd':
                case 'D':
                    {
                        formatProvider = null;
                        if (originalFormatProvider != null) {
                            formatProvider = originalFormatProvider.GetFormat(typeof(OtdrFormatter.DistanceFormatProvider)) as IFormatProvider;
                        }

                        if (formatProvider == null) {
                            formatProvider = OtdrFormatter.CurrentFormatter.Distance;
                        }

                        // Same scaling as W, but the number is written without a unit suffix.
                        result = Kernos.Convert.ToUnit(value, Unit.m, Unit.pm, out scaledUnit);
                        prefixNumberFormat = "0.#";
                        break;
                    }

                default: {
                        throw new FormatException(string.Format(
                            "The {0} format string is not supported.",
                            format));
                      }
            }

            // A precision after the letter replaces the pattern chosen above with the standard N
            // format. For example, "W2" writes result with "N2", which adds group separators and
            // fixed decimals. The unit suffix, if any, is still appended.
            if (format.Length > 1) {
                prefixNumberFormat = "N" + format.Remove(0, 1);
            }

            // The NaN and infinity tests above look at the unscaled width, while the number
            // written here is the scaled result.
            return result.ToString(prefixNumberFormat, formatProvider) + suffixNumberFormat;
        }

        /// <summary>
        ///   Converts a string to a <see cref="Pulse" /> equivalent.
        /// </summary>
        /// <returns>
        ///   A <see cref="Pulse" /> equivalent to the <see cref="Pulse" /> contained in s.
        /// </returns>
        /// <param name='s'>
        ///   String containing the Pulse to convert.
        /// </param>
        /// <seealso cref="Parse(string)" />
        /// <seealso cref="Parse(string,IFormatProvider)" />
        /// <seealso cref="TryParse(string,out Pulse)" />
        /// <seealso cref="TryParse(string,IFormatProvider,out Pulse)" />
        public static Pulse Parse(string s) {
            // Uses the current OTDR formatter's pulse settings.
            return Parse(s, null);
        }

        /// <summary>
        ///   Converts a string to a <see cref="Pulse" /> equivalent, using the format provider.
        /// </summary>
        /// <returns>
        ///   A <see cref="Pulse" /> equivalent to the <see cref="Pulse" /> contained in s.
        /// </returns>
        /// <param name='s'>
        ///   String containing the Pulse to convert.
        /// </param>
        /// <param name='formatProvider'>
        ///   An <see cref="System.IFormatProvider" />, or <see langword="null" />. If
        ///   <see langword="formatProvider" /> is <see langword="null" />, this instance's
        ///   <see cref="System.IFormatProvider" /> is used instead.
        /// </param>
        /// <remarks>
        ///   Default format strings output values with pico-meter resolution. Values will be clipped
        ///   exactly like how datagrid displays back their values. Values such as '1.' and '0.0002' will
        ///   be displayed back just like so, unless the value is formatted as a unit which will be
        ///   scaled appropriately, or in a fixed point then the unit will be replaced with 'E'.
        /// </remarks>
        /// <seealso cref="Parse(string)" />
        /// <seealso cref="Parse(string,IFormatProvider)" />
        /// <seealso cref="TryParse(string,out Pulse)" />
        /// <seealso cref="TryParse(string,IFormatProvider,out Pulse)" />
        public static Pulse Parse(string s, IFormatProvider formatProvider) {
            OtdrFormatter.PulseFormatProvider pulseProvider;
            if (formatProvider == null) {
                // Resolves the provider the same way as formatting. Only pulseProvider is passed
                // on to the parser.
                formatProvider = pulseProvider = OtdrFormatter.CurrentFormatter.Pulse;
            }
            else {
                pulseProvider = formatProvider.GetFormat(typeof(OtdrFormatter.PulseFormatProvider)) as OtdrFormatter.PulseFormatProvider;
                if (pulseProvider == null) {
                    if ((formatProvider as CultureInfo) != null && string.IsNullOrEmpty((formatProvider as CultureInfo).Name)) {
                        pulseProvider = OtdrFormatter.InvariantCulture.Pulse;
                    }
                    else {
                        pulseProvider = OtdrFormatter.CurrentFormatter.Pulse;
                    }
                }
            }

            // NaN is accepted in the provider's spelling and in the invariant culture's, compared
            // ordinally. Case must match, and surrounding spaces are not trimmed here. The NaN
            // text never reaches DoubleParse.
            if (string.Equals(s, pulseProvider.NumberFormat.NaNSymbol, StringComparison.Ordinal) ||
                string.Equals(s, CultureInfo.InvariantCulture.NumberFormat.NaNSymbol, StringComparison.Ordinal)) {
                return new Pulse(double.NaN);
            }

            // Units and parse option are handed to DoubleParse, and the double it returns is
            // stored as the width with no further conversion.
            return new Pulse(OtdrFormatter.DoubleParse(
                s,
                pulseProvider,
                Unit.ns,
                Unit.m,
                OtdrFormatter.ParseOption.NegativeExponentDefaultReturnUnit));
        }

        /// <summary>
        ///   Converts the string representation of a <see cref="Pulse" /> value to its equivalent.
        /// </summary>
        /// <returns>
        ///   <see langword="true" /> if s was converted successfully; otherwise, <see langword="false" />.
        /// </returns>
        /// <param name="s">
        ///   A string containing the <see cref="Pulse" /> value to convert.
        /// <param name="result">
        ///   When this method returns, contains the <see cref="Pulse" /> value equivalent of the
        ///   numeric value or symbol contained in <see langword="s" />, if the conversion succeeded,
        ///   or zero if the conversion failed. The conversion fails if the
        ///   <see langword="s" /> parameter is <see langword="null" />, is not of the correct format.
        /// </param>
        /// <remarks>
        ///   Default format strings output values with pico-meter resolution. Values will be clipped
        ///   exactly like how datagrid displays back their values. Values such as '1.' and '0.0002' will
        ///   be displayed back just like so, unless the value is formatted as a unit which will be
        ///   scaled appropriately, or in a fixed point then the unit will be replaced with 'E'.
        /// </remarks>
        /// <seealso cref="Parse(string)" />
        /// <seealso cref="Parse(string,IFormatProvider)" />
        /// <seealso cref="TryParse(string,out Pulse)" />
        /// <seealso cref="TryParse(string,IFormatProvider,out Pulse)" />
        public static bool TryParse(string s, out Pulse result) {
            // Uses the current OTDR formatter's pulse settings.
            return TryParse(s, null, out result);
        }

        /// <summary>
        ///   Converts the string representation of a <see cref="Pulse" /> value to its equivalent,
        ///   using the format provider.
        /// </summary>
        /// <returns>
        ///   <see langword="true" /> if s was converted successfully; otherwise, <see langword="false" />.
        /// </returns>
        /// <param name="s">
        ///   A string containing the <see cref="Pulse" /> value to convert.
        /// <param name='formatProvider'>
        ///   An <see cref="System.IFormatProvider" />, or <see langword="null" />. If
        ///   <see langword="formatProvider" /> is <see langword="null" />, this instance's
        ///   <see cref="System.IFormatProvider" /> is used instead.
        /// </param>
        /// <param name="result">
        ///   When this method returns, contains the <see cref="Pulse" /> value equivalent of the
        ///   numeric value or symbol contained in <see langword="s" />, if the conversion succeeded,
        ///   or zero if the conversion failed. The conversion fails if the
        ///   <see langword="s" /> parameter is <see langword="null" />, is not of the correct format.
        /// </param>
        /// <remarks>
        ///   Default format strings output values with pico-meter resolution. Values will be clipped
        ///   exactly like how datagrid displays back their values. Values such as '1.' and '0.0002' will
        ///   be displayed back just like so, unless the value is formatted as a unit which will be
        ///   scaled appropriately, or in a fixed point then the unit will be replaced with 'E'.
        /// </remarks>
        /// <seealso cref="Parse(string)" />
        /// <seealso cref="Parse(string,IFormatProvider)" />
        /// <seealso cref="TryParse(string,out Pulse)" />
        /// <seealso cref="TryParse(string,IFormatProvider,out Pulse)" />
        public static bool TryParse(string s, IFormatProvider formatProvider, out Pulse result) {
            OtdrFormatter.PulseFormatProvider pulseProvider;
            if (formatProvider == null) {
                // Resolves the provider the same way as Parse.
                formatProvider = pulseProvider = OtdrFormatter.CurrentFormatter.Pulse;
            }
            else {
                pulseProvider = formatProvider.GetFormat(typeof(OtdrFormatter.PulseFormatProvider)) as OtdrFormatter.PulseFormatProvider;
                if (pulseProvider == null) {
                    if ((formatProvider as CultureInfo) != null && string.IsNullOrEmpty((formatProvider as CultureInfo).Name)) {
                        pulseProvider = OtdrFormatter.InvariantCulture.Pulse;
                    }
                    else {
                        pulseProvider = OtdrFormatter.CurrentFormatter.Pulse;
                    }
                }
            }

            // A NaN symbol succeeds and returns true, matched exactly as in Parse.
            if (string.Equals(s, pulseProvider.NumberFormat.NaNSymbol, StringComparison.Ordinal) ||
                string.Equals(s, CultureInfo.InvariantCulture.NumberFormat.NaNSymbol, StringComparison.Ordinal)) {
                result = new Pulse(double.NaN);
                return true;
            }

            double valueInMeter;
            bool returnValue = OtdrFormatter.TryDoubleParse(
                s,
                pulseProvider,
                Unit.ns,
                Unit.m,
                OtdrFormatter.ParseOption.NegativeExponentDefaultReturnUnit,
                out valueInMeter);

            // The result is built even when parsing fails, holding whatever TryDoubleParse wrote
            // to valueInMeter. Callers must check the returned flag.
            result = new Pulse(valueInMeter);
            return returnValue;
        }

    #region IConvertible Member

        /// <summary>
        /// Object tells System.Convert this is not a built-in type, so its conversions come back
        /// through the members below.
        /// </summary>
        TypeCode IConvertible.GetTypeCode() {
            return TypeCode.Object;
        }

        bool IConvertible.ToBoolean(IFormatProvider provider) {
            // Every numeric conversion goes through the raw double, so System.Convert rules apply.
            // Integral targets round to nearest, ties to even, and throw OverflowException when
            // out of range; for example, 2.5 becomes 2.
            return System.Convert.ToBoolean(value);
        }

        byte IConvertible.ToByte(IFormatProvider provider) {
            return System.Convert.ToByte(value);
        }

        char IConvertible.ToChar(IFormatProvider provider) {
            // System.Convert has no double-to-char conversion, so this throws
            // InvalidCastException.
            return System.Convert.ToChar(value);
        }

        DateTime IConvertible.ToDateTime(IFormatProvider provider) {
            // System.Convert has no double-to-DateTime conversion, so this throws
            // InvalidCastException.
            return System.Convert.ToDateTime(value);
        }

        decimal IConvertible.ToDecimal(IFormatProvider provider) {
            return System.Convert.ToDecimal(value);
        }

        double IConvertible.ToDouble(IFormatProvider provider) {
            return value;
        }

        short IConvertible.ToInt16(IFormatProvider provider) {
            return System.Convert.ToInt16(value);
        }

        int IConvertible.ToInt32(IFormatProvider provider) {
            return System.Convert.ToInt32(value);
        }

        long IConvertible.ToInt64(IFormatProvider provider) {
            return System.Convert.ToInt64(value);
        }

        sbyte IConvertible.ToSByte(IFormatProvider provider) {
            return System.Convert.ToSByte(value);
        }

        float IConvertible.ToSingle(IFormatProvider provider) {
            return System.Convert.ToSingle(value);
        }

        object IConvertible.ToType(Type conversionType, IFormatProvider provider) {
            // Pulse returns a boxed copy of this instance. String goes through ToString(provider),
            // so the text carries the unit suffix rather than a bare number. Every other target is
            // converted from the double.
            TypeCode typeCode = System.Type.GetTypeCode(conversionType);
            if (typeCode == TypeCode.Object) {
                if (conversionType.Equals(typeof(Pulse))) {
                    return this;
                }
            }
            else if (typeCode == TypeCode.String) {
                return ToString(provider);
            }

            return System.Convert.ChangeType(value, conversionType, provider);
        }

        ushort IConvertible.ToUInt16(IFormatProvider provider) {
            return System.Convert.ToUInt16(value);
        }

        uint IConvertible.ToUInt32(IFormatProvider provider) {
            return System.Convert.ToUInt32(value);
        }

        ulong IConvertible.ToUInt64(IFormatProvider provider) {
            return System.Convert.ToUInt64(value);
        }

    #endregion
    }
}
