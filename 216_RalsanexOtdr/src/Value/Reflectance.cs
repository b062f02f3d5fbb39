using System;
using System.Globalization;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Value {
    /// <summary>
    ///   Represents a OTDR Reflectance value and providers utility methods.
    /// </summary>
    [Serializable()]
    public struct Reflectance : IComparable, IComparable<Reflectance>, IEquatable<Reflectance>, IFormattable, IConvertible {
        /// <summary>
        ///   Value of this Reflactance value in decibel.
        /// </summary>
        private double value;

        /// <summary>
        ///   The accurary of this Reflectance instance.
        /// </summary>
        private ValueAccuracy accuracy;

        /// <summary>
        ///   Initializes a new instance of the <see cref="Reflectance" /> struct.
        /// </summary>
        /// <param name='value'>
        ///   Value in decibel.
        /// </param>
        /// <param name='underEstimated'>
        ///   Sets whether the value is a under-estimation.
        /// </param>
        public Reflectance([Unit(Unit.dB)] double value, bool underEstimated) {
            // A false flag gives Normal, never OverEstimated. Use the ValueAccuracy overload to
            // mark an over-estimate.
            this.value = value;
            this.accuracy = underEstimated ? ValueAccuracy.UnderEstimated : ValueAccuracy.Normal;
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="Reflectance" /> struct.
        /// </summary>
        /// <param name='value'>
        ///   Value in decibel.
        /// </param>
        public Reflectance([Unit(Unit.dB)] double value) : this(value, false) {
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="Reflectance" /> struct.
        /// </summary>
        /// <param name='value'>
        ///   Value in decibel.
        /// </param>
        /// <param name='status'>
        ///   Event status from returned by Ralsanex.Otdr.Probe.Event.
        /// </param>
        public Reflectance([Unit(Unit.dB)] double value, EventStatus status) : this(value, EventStatusToValueAccuracy(status)) {
        }

        /// <summary>
        ///   Converts event status into value accuracy.
        /// </summary>
        /// <param name='status'>
        ///   Event status to convert.
        /// </param>
        /// <returns>
        ///   Accuracy value
        /// </returns>
        private static ValueAccuracy EventStatusToValueAccuracy(EventStatus status) {
            // Flags are tested bit by bit, so other bits in status are ignored. Under-estimation
            // or saturation wins when the over-estimated bit is also set.
            if ((status & EventStatus.UnderEstimatedReflectance) == EventStatus.UnderEstimatedReflectance ||
                (status & EventStatus.Saturated) == EventStatus.Saturated) {
                return ValueAccuracy.UnderEstimated;
            }

            if ((status & EventStatus.OverEstimatedReflectance) == EventStatus.OverEstimatedReflectance) {
                return ValueAccuracy.OverEstimated;
            }

            return ValueAccuracy.Normal;
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="Reflectance" /> struct.
        /// </summary>
        /// <param name='value'>
        ///   Value in decibel.
        /// </param>
        /// <param name='accuracy'>
        ///   Value accuracy precision.
        /// </param>
        public Reflectance([Unit(Unit.dB)] double value, ValueAccuracy accuracy) {
            // The accuracy is stored as given, without any check on its value.
            this.value = value;
            this.accuracy = accuracy;
        }

        /// <summary>
        ///   Value in decibel.
        /// </summary>
        /// <value>
        ///   The value in decibel.
        /// </value>
        [Unit(Unit.dB)]
        public double Value {
            get { return value; }
            set { this.value = value; }
        }

        /// <summary>
        ///   The accuracy of this Reflectance value.
        /// </summary>
        /// <value>
        ///   The value's accuracy.
        /// </value>
        public ValueAccuracy Accuracy {
            get { return accuracy; }
            set { accuracy = value; }
        }

        /// <summary>
        ///   Gets or sets a value indicating whether this Reflectance value is a Under-Estimation.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this Reflectance value is a Under-Estimation; otherwise, <c>false</c>.
        /// </value>
        public bool UnderEstimated {
            get {
                // Returns false for OverEstimated as well as for Normal.
                return accuracy == ValueAccuracy.UnderEstimated;
            }
            set {
                // Setting false resets to Normal, which also clears an OverEstimated mark.
                accuracy = value ? ValueAccuracy.UnderEstimated : ValueAccuracy.Normal;
            }
        }

        /// <summary>
        ///   Returns this instance's hash code.
        /// </summary>
        /// <returns>
        ///   Returns this instance's hash code.
        /// </returns>
        /// <seealso cref="Object.GetHashCode()" />
        /// <seealso cref="Equals(Reflectance)" />
        /// <seealso cref="Equals(object)" />
        /// <seealso cref="Equals(Reflectance,Reflectance)" />
        public override int GetHashCode() {
            // Only the value is hashed. Instances that differ only in accuracy share a hash, while
            // equal instances, which need the same accuracy and value, hash alike.
            return value.GetHashCode();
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
        /// <seealso cref="Equals(Reflectance)" />
        /// <seealso cref="Equals(Reflectance,Reflectance)" />
        /// <seealso cref="GetHashCode()" />
        public override bool Equals(object obj) {
            // Null and boxed values of any other type give false rather than an exception.
            return obj is Reflectance && this.Equals((Reflectance)obj);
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
        /// <seealso cref="Equals(Reflectance,Reflectance)" />
        /// <seealso cref="GetHashCode()" />
        public bool Equals(Reflectance other) {
            // Delegates to the static overload. Equality therefore means CompareTo returns 0: same
            // accuracy and same value.
            return Equals(other, this);
        }

        /// <summary>
        ///   Determines whether the specified value is equal to another specified value.
        /// </summary>
        /// <param name='obj1'>
        ///   <see cref="Reflectance" /> value.
        /// </param>
        /// <param name='obj2'>
        ///   <see cref="Reflectance" /> value.
        /// </param>
        /// <returns>
        ///   <c>true</c> if value is equal to <paramref name="obj2" />; otherwise, <c>false</c>.
        /// </returns>
        /// <seealso cref="Operator.Equal" />
        /// <seealso cref="Equals(object)" />
        /// <seealso cref="Equals(Reflectance)" />
        /// <seealso cref="GetHashCode()" />
        public static bool Equals(Reflectance obj1, Reflectance obj2) {
            // The comparison is exact. Unlike Pulse, there is no tolerance, so -45.3 and
            // -45.30000001 differ.
            return obj1.CompareTo(obj2) == 0;
        }

        /// <summary>
        ///   Determines whether the specified value is equal to another specified value.
        /// </summary>
        /// <param name='obj1'>
        ///   <see cref="Reflectance" /> value.
        /// </param>
        /// <param name='obj2'>
        ///   <see cref="Reflectance" /> value.
        /// </param>
        /// <returns>
        ///   <c>true</c> if value is equal to <paramref name="obj2" />; otherwise, <c>false</c>.
        /// </returns>
        /// <seealso cref="Equals(Reflectance,Reflectance)" />
        /// <seealso cref="Operator.Inequal" />
        public static bool operator ==(Reflectance obj1, Reflectance obj2) {
            return Equals(obj1, obj2);
        }

        /// <summary>
        ///   Determines whether the specified value is not equal to another specified value.
        /// </summary>
        /// <param name='obj1'>
        ///   <see cref="Reflectance" /> value.
        /// </param>
        /// <param name='obj2'>
        ///   <see cref="Reflectance" /> value.
        /// </param>
        /// <returns>
        ///   <c>true</c> if value is not equal to <paramref name="obj2" />; otherwise, <c>false</c>.
        /// </returns>
        /// <seealso cref="Equals(Reflectance,Reflectance)" />
        /// <seealso cref="Operator.Inequal" />
        public static bool operator !=(Reflectance obj1, Reflectance obj2) {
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
        /// <seealso cref="IComparable{Reflectance}.CompareTo(Reflectance)" />
        public int CompareTo(Reflectance other) {
            // Exact double equality. A NaN fails this test but still yields 0 at the last line
            // when the accuracies match.
            if (this.value == other.value && accuracy == other.accuracy) {
                return 0;
            }

            // Accuracy decides the order before the value. Normal sorts before either estimate,
            // and OverEstimated sorts before UnderEstimated. For example, a normal -20 sorts
            // before an under-estimated -60.
            if (this.accuracy != other.accuracy) {
                if (this.accuracy == ValueAccuracy.Normal && other.accuracy != ValueAccuracy.Normal) {
                    return -1;
                }

                if (this.accuracy != ValueAccuracy.Normal && other.accuracy == ValueAccuracy.Normal) {
                    return 1;
                }

                if (this.accuracy == ValueAccuracy.OverEstimated && other.accuracy == ValueAccuracy.UnderEstimated) {
                    return -1;
                }

                // Reached for this UnderEstimated against other OverEstimated, and for any
                // accuracy pair not matched above.
                return 1;
            }

            // With equal accuracy the order follows the value. NaN sorts below every number and
            // equals another NaN.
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
            // A null reference sorts before every Reflectance, as the IComparable convention
            // requires.
            if (obj == null) {
                return 1;
            }

            if (obj is Reflectance) {
                return CompareTo((Reflectance)obj);
            }

            // Only boxed Reflectance values can be compared. A boxed double is rejected even
            // though Reflectance converts implicitly from double.
            throw new ArgumentException("obj is not the same type as this instance.", "obj");
        }

        /// <summary>
        ///   Tests if value is greater than another specified value.
        /// </summary>
        /// <param name='left'>
        ///   <see cref="Reflectance" /> value.
        /// </param>
        /// <param name='right'>
        ///   <see cref="Reflectance" /> value.
        /// </param>
        /// <returns>
        ///   <c>true</c> if value is greater than <see langword="right" />; otherwise, <c>false</c>.
        /// </returns>
        /// <seealso cref="IComparable.CompareTo(object)" />
        /// <seealso cref="Operator.Greater" />
        /// <seealso cref="Operator.GreaterOrEqual" />
        /// <seealso cref="Operator.Less" />
        /// <seealso cref="Operator.LessOrEqual" />
        public static bool operator >(Reflectance left, Reflectance right) {
            // The relational operators include accuracy. So a < b can hold while a.Value >
            // b.Value, when a is Normal and b is an estimate.
            return left.CompareTo(right) > 0;
        }

        /// <summary>
        ///   Tests if value is greater than or equal to another specified value.
        /// </summary>
        /// <param name='left'>
        ///   <see cref="Reflectance" /> value.
        /// </param>
        /// <param name='right'>
        ///   <see cref="Reflectance" /> value.
        /// </param>
        /// <returns>
        ///   <c>true</c> if value is greater than or equal to <see langword="right" />; otherwise, <c>false</c>.
        /// </returns>
        /// <seealso cref="IComparable.CompareTo(object)" />
        /// <seealso cref="Operator.Greater" />
        /// <seealso cref="Operator.GreaterOrEqual" />
        /// <seealso cref="Operator.Less" />
        /// <seealso cref="Operator.LessOrEqual" />
        public static bool operator >=(Reflectance left, Reflectance right) {
            return left.CompareTo(right) >= 0;
        }

        /// <summary>
        ///   Tests if value is less than another specified value.
        /// </summary>
        /// <param name='left'>
        ///   <see cref="Reflectance" /> value.
        /// </param>
        /// <param name='right'>
        ///   <see cref="Reflectance" /> value.
        /// </param>
        /// <returns>
        ///   <c>true</c> if value is less than <see langword="right" />; otherwise, <c>false</c>.
        /// </returns>
        /// <seealso cref="IComparable.CompareTo(object)" />
        /// <seealso cref="Operator.Greater" />
        /// <seealso cref="Operator.GreaterOrEqual" />
        /// <seealso cref="Operator.Less" />
        /// <seealso cref="Operator.LessOrEqual" />
        public static bool operator <(Reflectance left, Reflectance right) {
            return left.CompareTo(right) < 0;
        }

        /// <summary>
        ///   Tests if value is less than or equal to another specified value.
        /// </summary>
        /// <param name='left'>
        ///   <see cref="Reflectance" /> value.
        /// </param>
        /// <param name='right'>
        ///   <see cref="Reflectance" /> value.
        /// </param>
        /// <returns>
        ///   <c>true</c> if value is less than or equal to <see langword="right" />; otherwise, <c>false</c>.
        /// </returns>
        /// <seealso cref="IComparable.CompareTo(object)" />
        /// <seealso cref="Operator.Greater" />
        /// <seealso cref="Operator.GreaterOrEqual" />
        /// <seealso cref="Operator.Less" />
        /// <seealso cref="Operator.LessOrEqual" />
        public static bool operator <=(Reflectance left, Reflectance right) {
            return left.CompareTo(right) <= 0;
        }

        /// <summary>
        ///   Defines an implicit conversion of a <see cref="Double" /> value to a <see cref="Reflectance" /> value.
        /// </summary>
        /// <param name='value'>
        ///   Value to implicitly convert.
        /// </param>
        public static implicit operator Reflectance(double value) {
            // The result always has Normal accuracy.
            return new Reflectance(value);
        }

        /// <summary>
        ///   Defines an implicit conversion of a <see cref="Reflectance" /> to a <see cref="Double" /> value.
        /// </summary>
        /// <param name='value'>
        ///   Value to implicitly convert.
        /// </param>
        public static implicit operator double(Reflectance value) {
            // The accuracy is dropped, so converting back from double gives Normal.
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
        /// <seealso cref="Parse(string)" />
        /// <seealso cref="Parse(string,IFormatProvider)" />
        /// <seealso cref="TryParse(string,out Reflectance)" />
        /// <seealso cref="TryParse(string,IFormatProvider,out Reflectance)" />
        public override string ToString() {
            return ToString(null, null);
        }

        /// <summary>
        ///   Displays this Reflectance using the specified format.
        /// </summary>
        /// <returns>
        ///   A string representation of this <see cref="Reflectance" />.
        /// </returns>
        /// <param name='format'>
        ///   A standard or custom number format or <see langword="null" />. If <see langword="format" />
        ///   is <see langword="null" />, the standard G (General) format is used instead.
        /// </param>
        /// <seealso cref="ToString()" />
        /// <seealso cref="ToString(IFormatProvider)" />
        /// <seealso cref="ToString(string,IFormatProvider)" />
        /// <seealso cref="Parse(string)" />
        /// <seealso cref="Parse(string,IFormatProvider)" />
        /// <seealso cref="TryParse(string,out Reflectance)" />
        /// <seealso cref="TryParse(string,IFormatProvider,out Reflectance)" />
        public string ToString(string format) {
            return ToString(format, null);
        }

        /// <summary>
        ///   Displays this Reflectance using the specified format format provider.
        /// </summary>
        /// <returns>
        ///   A string representation of this <see cref="Reflectance" />.
        /// </returns>
        /// <param name='formatProvider'>
        ///   An <see cref="System.IFormatProvider" />, or <see langword="null" />.
        ///   If <see langword="formatProvider" /> is <see langword="null" />, this instance's
        ///   <see cref="System.IFormatProvider" /> is used instead.
        /// </param>
        /// <seealso cref="ToString()" />
        /// <seealso cref="ToString(string)" />
        /// <seealso cref="ToString(string,IFormatProvider)" />
        /// <seealso cref="Parse(string)" />
        /// <seealso cref="Parse(string,IFormatProvider)" />
        /// <seealso cref="TryParse(string,out Reflectance)" />
        /// <seealso cref="TryParse(string,IFormatProvider,out Reflectance)" />
        public string ToString(IFormatProvider formatProvider) {
            return ToString(null, formatProvider);
        }

        /// <summary>
        ///   Displays this Reflectance using the specified format and format provider.
        /// </summary>
        /// <returns>
        ///   A string representation of this <see cref="Reflectance" />.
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
        /// <seealso cref="Parse(string)" />
        /// <seealso cref="Parse(string,IFormatProvider)" />
        /// <seealso cref="TryParse(string,out Reflectance)" />
        /// <seealso cref="TryParse(string,IFormatProvider,out Reflectance)" />
        public string ToString(string format, IFormatProvider formatProvider) {
            // A null or empty format falls back to "G". This also guarantees that format[0] exists
            // below.
            if (string.IsNullOrEmpty(format)) {
                format = "G";
            }

            OtdrFormatter.ReflectanceFormatProvider reflectanceProvider;
            // A provider that supplies a ReflectanceFormatProvider is used directly. A CultureInfo
            // with an empty name, the invariant culture, maps to the invariant OTDR formatter. Any
            // other provider, including a specific culture, falls back to the current OTDR
            // formatter.
            if (formatProvider != null) {
                reflectanceProvider = formatProvider.GetFormat(typeof(OtdrFormatter.ReflectanceFormatProvider)) as OtdrFormatter.ReflectanceFormatProvider;
                if (reflectanceProvider != null) {
                    formatProvider = reflectanceProvider;
                }
                else if ((formatProvider as CultureInfo) != null && string.IsNullOrEmpty((formatProvider as CultureInfo).Name)) {
                    formatProvider = reflectanceProvider = OtdrFormatter.InvariantCulture.Reflectance;
                }
                else {
                    formatProvider = reflectanceProvider = OtdrFormatter.CurrentFormatter.Reflectance;
                }
            }
            else {
                formatProvider = reflectanceProvider = OtdrFormatter.CurrentFormatter.Reflectance;
            }

            string accuracySymbol = string.Empty;
            string prefixNumberFormat = string.Empty;
            string suffixNumberFormat = string.Empty;

            // G and N are the same mode, and U adds the unit. Any other first letter throws
            // FormatException.
            switch (format[0]) {
                case 'G':
                case 'g':
                case 'N':
                case 'n':
                    {
                        // The standard N format uses the provider's default decimals and group
                        // separators.
                        prefixNumberFormat = "N";
                        // Only finite values marked as an estimate get a symbol. NaN and infinity
                        // print bare.
                        if (accuracy != ValueAccuracy.Normal && !double.IsNaN(value) && !double.IsInfinity(value)) {
                            if (accuracy == ValueAccuracy.UnderEstimated) {
                                accuracySymbol = reflectanceProvider.UnderEstimatedSymbol;
                            }
                            else if (accuracy == ValueAccuracy.OverEstimated) {
                                accuracySymbol = reflectanceProvider.OverEstimatedSymbol;
                            }
                       }

                      break;
                    }

                case 'u':
                case 'U':
                    {
                        prefixNumberFormat = "N";
                        // NaN and infinity get neither the accuracy symbol nor the unit suffix.
                        // Finite Normal values get the unit only.
                        if (!double.IsNaN(value) && !double.IsInfinity(value)) {
                            if (accuracy == ValueAccuracy.UnderEstimated) {
                                accuracySymbol = reflectanceProvider.UnderEstimatedSymbol;
                            }
                            else if (accuracy == ValueAccuracy.OverEstimated) {
                                accuracySymbol = reflectanceProvider.OverEstimatedSymbol;
                            }

                            suffixNumberFormat = reflectanceProvider.UnitSeparator + Kernos.Convert.ToString(Unit.dB, true);
                        }

                        break;
                    }

                default:
                    {
                        throw new FormatException(string.Format(
                            "The {0} format string is not supported.",
                            format));
                    }
            }

            // Precision digits are appended to "N", so "U2" writes the number with "N2".
            if (format.Length > 1) {
                prefixNumberFormat += format.Remove(0, 1);
            }

            // The symbol goes in front of the whole number, sign included. For example, an
            // under-estimated -45.3 with "N1" gives UnderEstimatedSymbol followed by "-45.3".
            return accuracySymbol + value.ToString(prefixNumberFormat, formatProvider) + suffixNumberFormat;
        }

        /// <summary>
        ///   Converts a string to a <see cref="Reflectance" /> equivalent.
        /// </summary>
        /// <returns>
        ///   A <see cref="Reflectance" /> equivalent to the <see cref="Reflectance" /> contained in s.
        /// </returns>
        /// <param name='s'>
        ///   String containing the Reflectance to convert.
        /// </param>
        /// <seealso cref="Parse(string)" />
        /// <seealso cref="Parse(string,IFormatProvider)" />
        /// <seealso cref="TryParse(string,out Reflectance)" />
        /// <seealso cref="TryParse(string,IFormatProvider,out Reflectance)" />
        public static Reflectance Parse(string s) {
            // Uses the current OTDR formatter's reflectance settings.
            return Parse(s, null);
        }

        /// <summary>
        ///   Converts a string to a <see cref="Reflectance" /> equivalent, using the format provider.
        /// </summary>
        /// <returns>
        ///   A <see cref="Reflectance" /> equivalent to the <see cref="Reflectance" /> contained in s.
        /// </returns>
        /// <param name='s'>
        ///   String containing the Reflectance to convert.
        /// </param>
        /// <param name='formatProvider'>
        ///   An <see cref="System.IFormatProvider" />, or <see langword="null" />. If
        ///   <see langword="formatProvider" /> is <see langword="null" />, this instance's
        ///   <see cref="System.IFormatProvider" /> is used instead.
        /// </param>
        /// <seealso cref="Parse(string)" />
        /// <seealso cref="Parse(string,IFormatProvider)" />
        /// <seealso cref="TryParse(string,out Reflectance)" />
        /// <seealso cref="TryParse(string,IFormatProvider,out Reflectance)" />
        public static Reflectance Parse(string s, IFormatProvider formatProvider) {
            OtdrFormatter.ReflectanceFormatProvider reflectanceProvider;
            if (formatProvider == null) {
                // Resolves the provider the same way as formatting. Only reflectanceProvider is
                // passed on to the parser.
                formatProvider = reflectanceProvider = OtdrFormatter.CurrentFormatter.Reflectance;
            }
            else {
                reflectanceProvider = formatProvider.GetFormat(typeof(OtdrFormatter.ReflectanceFormatProvider)) as OtdrFormatter.ReflectanceFormatProvider;
                if (reflectanceProvider == null) {
                    if ((formatProvider as CultureInfo) != null && string.IsNullOrEmpty((formatProvider as CultureInfo).Name)) {
                        reflectanceProvider = OtdrFormatter.InvariantCulture.Reflectance;
                    }
                    else {
                        reflectanceProvider = OtdrFormatter.CurrentFormatter.Reflectance;
                    }
                }
            }

            ValueAccuracy accuracyPrecision = ValueAccuracy.Normal;

            // Null input skips trimming and symbol handling and goes to DoubleParse with Normal
            // accuracy.
            if (s != null) {
                // Trimmed before the NaN test, so white space around the NaN symbol is accepted
                // here, unlike in Pulse.Parse.
                s = s.Trim();
                
                // NaN is checked before any accuracy prefix is removed, so a NaN result is always
                // Normal. A NaN symbol behind a prefix is left for DoubleParse.
                if (string.Equals(s, reflectanceProvider.NumberFormat.NaNSymbol, StringComparison.Ordinal) ||
                    string.Equals(s, CultureInfo.InvariantCulture.NumberFormat.NaNSymbol, StringComparison.Ordinal)) {
                    return new Reflectance(double.NaN);
                }

                // Empty symbols are skipped, because every string starts with an empty string. The
                // over-estimated symbol is tested first, so it wins when both match the start, and
                // only one prefix is removed.
                if (!string.IsNullOrEmpty(reflectanceProvider.OverEstimatedSymbol) && 
                    s.StartsWith(reflectanceProvider.OverEstimatedSymbol, StringComparison.Ordinal)) {                    
                    accuracyPrecision = ValueAccuracy.OverEstimated;
                    s = s.Remove(0, reflectanceProvider.OverEstimatedSymbol.Length);
                }
                else if (!string.IsNullOrEmpty(reflectanceProvider.UnderEstimatedSymbol) && 
                    s.StartsWith(reflectanceProvider.UnderEstimatedSymbol, StringComparison.Ordinal)) {
                    accuracyPrecision = ValueAccuracy.UnderEstimated;
                    s = s.Remove(0, reflectanceProvider.UnderEstimatedSymbol.Length);                    
                }
            }

            // The accuracy read from the prefix travels with the parsed number.
            return new Reflectance(
                OtdrFormatter.DoubleParse(
                    s,
                    reflectanceProvider,
                    Unit.dB,
                    Unit.dB),
                accuracyPrecision);
        }

        /// <summary>
        ///   Converts the string representation of a <see cref="Reflectance" /> value to its equivalent.
        /// </summary>
        /// <returns>
        ///   <see langword="true" /> if s was converted successfully; otherwise, <see langword="false" />.
        /// </returns>
        /// <param name="s">
        ///   A string containing the <see cref="Reflectance" /> value to convert.
        /// <param name="result">
        ///   When this method returns, contains the <see cref="Reflectance" /> value equivalent of the
        ///   numeric value or symbol contained in <see langword="s" />, if the conversion succeeded,
        ///   or zero if the conversion failed. The conversion fails if the
        ///   <see langword="s" /> parameter is <see langword="null" />, is not of the correct format.
        /// </param>
        /// <seealso cref="Parse(string)" />
        /// <seealso cref="Parse(string,IFormatProvider)" />
        /// <seealso cref="TryParse(string,out Reflectance)" />
        /// <seealso cref="TryParse(string,IFormatProvider,out Reflectance)" />
        public static bool TryParse(string s, out Reflectance result) {
            // Uses the current OTDR formatter's reflectance settings.
            return TryParse(s, null, out result);
        }

        /// <summary>
        ///   Converts the string representation of a <see cref="Reflectance" /> value to its equivalent,
        ///   using the format provider.
        /// </summary>
        /// <returns>
        ///   <see langword="true" /> if s was converted successfully; otherwise, <see langword="false" />.
        /// </returns>
        /// <param name="s">
        ///   A string containing the <see cref="Reflectance" /> value to convert.
        /// <param name='formatProvider'>
        ///   An <see cref="System.IFormatProvider" />, or <see langword="null" />. If
        ///   <see langword="formatProvider" /> is <see langword="null" />, this instance's
        ///   <see cref="System.IFormatProvider" /> is used instead.
        /// </param>
        /// <param name="result">
        ///   When this method returns, contains the <see cref="Reflectance" /> value equivalent of the
        ///   numeric value or symbol contained in <see langword="s" />, if the conversion succeeded,
        ///   or zero if the conversion failed. The conversion fails if the
        ///   <see langword="s" /> parameter is <see langword="null" />, is not of the correct format.
        /// </param>
        /// <seealso cref="Parse(string)" />
        /// <seealso cref="Parse(string,IFormatProvider)" />
        /// <seealso cref="TryParse(string,out Reflectance)" />
        /// <seealso cref="TryParse(string,IFormatProvider,out Reflectance)" />
        public static bool TryParse(string s, IFormatProvider formatProvider, out Reflectance result) {
            OtdrFormatter.ReflectanceFormatProvider reflectanceProvider;
            if (formatProvider == null) {
                // Resolves the provider the same way as Parse.
                formatProvider = reflectanceProvider = OtdrFormatter.CurrentFormatter.Reflectance;
            }
            else {
                reflectanceProvider = formatProvider.GetFormat(typeof(OtdrFormatter.ReflectanceFormatProvider)) as OtdrFormatter.ReflectanceFormatProvider;
                if (reflectanceProvider == null) {
                    if ((formatProvider as CultureInfo) != null && string.IsNullOrEmpty((formatProvider as CultureInfo).Name)) {
                        reflectanceProvider = OtdrFormatter.InvariantCulture.Reflectance;
                    }
                    else {
                        reflectanceProvider = OtdrFormatter.CurrentFormatter.Reflectance;
                    }
                }
            }

            ValueAccuracy accuracyPrecision = ValueAccuracy.Normal;

            if (s != null) {
                s = s.Trim();

                // A NaN symbol succeeds and returns true, with Normal accuracy.
                if (string.Equals(s, reflectanceProvider.NumberFormat.NaNSymbol, StringComparison.Ordinal) ||
                    string.Equals(s, CultureInfo.InvariantCulture.NumberFormat.NaNSymbol, StringComparison.Ordinal)) {
                    result = new Reflectance(double.NaN);
                    return true;
                }

                // Follows Parse's prefix rules: empty symbols are skipped, over-estimated is
                // tested first, and one prefix at most is removed.
                if (!string.IsNullOrEmpty(reflectanceProvider.OverEstimatedSymbol) &&
                    s.StartsWith(reflectanceProvider.OverEstimatedSymbol, StringComparison.Ordinal)) {
                    accuracyPrecision = ValueAccuracy.OverEstimated;
                    s = s.Remove(0, reflectanceProvider.OverEstimatedSymbol.Length);
                }
                else if (!string.IsNullOrEmpty(reflectanceProvider.UnderEstimatedSymbol) &&
                    s.StartsWith(reflectanceProvider.UnderEstimatedSymbol, StringComparison.Ordinal)) {
                    accuracyPrecision = ValueAccuracy.UnderEstimated;
                    s = s.Remove(0, reflectanceProvider.UnderEstimatedSymbol.Length);
                }
            }

            double numericValue;
            bool returnValue = OtdrFormatter.TryDoubleParse(
                s,
                reflectanceProvider,
                Unit.dB,
                Unit.dB,
                out numericValue);

            // The result is built even when parsing fails. It can carry a non-Normal accuracy from
            // a removed prefix together with whatever TryDoubleParse wrote, so callers must check
            // the returned flag.
            result = new Reflectance(numericValue, accuracyPrecision);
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
            // Every numeric conversion goes through the raw value and drops the accuracy.
            // System.Convert rules apply: integral targets round to nearest, ties to even, and
            // throw OverflowException when out of range.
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
            // Reflectance returns a boxed copy with its accuracy. String goes through
            // ToString(provider), so the text carries the accuracy symbol. Every other target is
            // converted from the bare value.
            TypeCode typeCode = System.Type.GetTypeCode(conversionType);
            if (typeCode == TypeCode.Object) {
                if (conversionType.Equals(typeof(Reflectance))) {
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
