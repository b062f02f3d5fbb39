using System;
using Ralsanex.Kernos;
using Ralsanex.Kernos.ComponentModel;
using NominalWavelength = System.Int32;

namespace Ralsanex.Otdr.Value
{
    /// <summary>
    ///		A struct that holds value for a wavelength and provides conversion 
    ///		methods between wavelength and OTDR nominal wavelength and frequency.
    /// </summary>
    [Serializable]
    public struct Wavelength :
        IComparable, IComparable<Wavelength>,
        IEquatable<Wavelength>, IFormattable, IConvertible
    {
        /// <summary>
        /// Tolerance, in meters, under which two wavelengths are considered equal.
        /// </summary>
        public const double Epsilon = 0.000000000001;

        #region Publicly Available Fields and Constants

        //*************************************************************************
        /// <summary>
        ///		Default wavelength value having NominalValue = 0. 
        ///		Used to indicate any wavelength.
        /// </summary>
        //*************************************************************************
        public static readonly Wavelength Any = new Wavelength(0);

        #endregion


        #region Private Fields and Constants

        /// <summary>
        /// This is the only state and is always held in metres. default(Wavelength) has 0 here and
        /// so equals Any.
        /// </summary>
        private double value;

        #endregion


        #region Constructors

        //*****************************************************************************
        /// <summary>
        /// Creates an instance of a Wavelength class.
        /// </summary>
        /// <param name="value">Wavelength value, in meters.</param>
        //*****************************************************************************
        public Wavelength([Unit(Unit.m)] double value)
        {
            // The value is stored without validation and must be in metres.
            this.value = value;
        }

        //*****************************************************************************
        /// <summary>
        /// Creates an instance of a Wavelength class.
        /// </summary>
        /// <param name="nominalValue">Nominal wavelength value.</param>
        //*****************************************************************************
        public Wavelength([Unit(Unit.nm)] NominalWavelength nominalValue)
        {
            // 1e9 is a double, so this is floating division. For example, 1310 gives 1.31e-6 m. An
            // integer divisor would truncate every real wavelength to 0.
            value = nominalValue/1e9;
        }

        #endregion


        #region Properties


        //*************************************************************************
        /// <summary>
        ///		Returns the wavelength value in <see cref="Unit.m"/>.
        /// </summary>
        //*************************************************************************
        [Unit(Unit.m)]
        public double Value
        {
            get { return value; }

            // There is no range check. Negative, NaN and infinite values are stored as given.
            set { this.value = value; }
        }


        //*************************************************************************
        /// <summary>
        ///		Converts the wavelength value to a <see cref="Unit.nm"/>.
        ///		Rounds the value.
        /// </summary>
        //*************************************************************************
        [Unit(Unit.nm)]
        public NominalWavelength NominalValue
        {
            // Math.Round rounds midpoints to even, so 1550.5 nm gives 1550 and 1551.5 nm gives
            // 1552. For example, 1.5500004e-6 m gives 1550.
            get { return (int) Math.Round(value*1e9); }
        }


        //*************************************************************************
        /// <summary>
        /// Converts the Wavelength to a Frequency.
        /// </summary>
        //*************************************************************************
        public Frequency ToFrequency()
        {
            return (Frequency) this;
        }


        //*************************************************************************
        /// <summary>
        ///		Indicates whether the instance is a set for any value.
        /// </summary>
        //*************************************************************************
        public bool IsAny
        {
            // This holds for any value within 1e-12 m of zero, including default(Wavelength).
            get { return this == Any; }
        }


        //*************************************************************************
        /// <summary>
        /// Indicates whether this wavelength is set for a multimode fiber.
        /// </summary>
        //*************************************************************************
        public bool IsMultimode
        {
            get {
                // The literals pass through the implicit double conversion and are therefore
                // metres, 850 nm and 1300 nm. A wavelength within 0.001 nm of either counts.
                return this == (Wavelength) 850e-9 ||
                       this == (Wavelength) 1300e-9;
            }
        }

        #endregion


        #region Publicly Available Methods

        #region Equals and GetHashCode

        //*************************************************************************
        /// <summary>
        ///		Gets the hash code for this class. 
        /// </summary>
        /// <returns>
        ///		The hash code for this class.
        ///	</returns>
        //*************************************************************************
        public override int GetHashCode()
        {
            unchecked {
                // Equality tolerates differences below Epsilon and is not transitive, so any
                // bucketing of the value would split some equal pairs across a boundary. Every
                // instance therefore shares one hash code.
                return 0;
            }
        }


        //*************************************************************************
        /// <summary>
        ///		Compares this instance to a specified object and returns an 
        ///		indication of their relative values.
        /// </summary>
        /// <param name="obj">
        ///		An object to compare, or null.
        ///	</param>
        /// <returns>
        ///		<p>
        ///			Returns <c>true</c> if <c>obj</c> is an instance of 
        ///			<see cref="Wavelength"/> and
        ///			equals the value of this instance; returns <c>false</c> 
        ///			otherwise.
        ///		</p>
        ///	</returns>
        //*************************************************************************
        public override bool Equals(object obj)
        {
            // Only a boxed Wavelength can match. A boxed double or Frequency with the same value
            // returns false.
            return (obj is Wavelength) && Equals((Wavelength) obj);
        }


        //*************************************************************************
        /// <summary>
        ///		Compares this instance to a specified object and returns an 
        ///		indication of their relative values.
        /// </summary>
        /// <param name="other">
        ///		An object to compare, or null.
        ///	</param>
        /// <returns>
        ///		<p>
        ///			Returns <c>true</c> if <c>obj</c> is an instance of 
        ///			<see cref="Wavelength"/> and
        ///			equals the value of this instance; returns <c>false</c> 
        ///			otherwise.
        ///		</p>
        ///	</returns>
        //*************************************************************************
        public bool Equals(Wavelength other)
        {
            // Overload resolution picks the static Equals(Wavelength, Wavelength) here, not
            // object.Equals. Every equality path therefore ends in the tolerant CompareTo.
            return Equals(this, other);
        }


        //*************************************************************************
        /// <summary>
        ///		Compares two object instances for equality.
        /// </summary>
        /// <param name="obj1">
        ///		The first object to be compared.
        ///	</param>
        /// <param name="obj2">
        ///		The second object to be compared.
        ///	</param>
        /// <returns>
        ///		<c>true</c> if the values of <paramref name="obj1"/> and 
        ///		<paramref name="obj2"/> differ by less than <see cref="Epsilon"/>; 
        ///		<c>false</c> otherwise.
        ///	</returns>
        //*************************************************************************
        public static bool Equals(Wavelength obj1, Wavelength obj2)
        {
            // Two values are equal when they differ by less than Epsilon, 0.001 nm. For example,
            // 1550 nm and 1550.0005 nm are equal.
            return obj1.CompareTo(obj2) == 0;
        }


        //*************************************************************************
        /// <summary>
        ///		Compares two object instances for equality.
        /// </summary>
        /// <param name="obj1">
        ///		The first object to be compared.
        ///	</param>
        /// <param name="obj2">
        ///		The second object to be compared.
        ///	</param>
        /// <returns>
        ///		<c>true</c> if <paramref name="obj1"/> is equal to 
        ///		<paramref name="obj2"/>; <c>false</c> otherwise.
        ///	</returns>
        //*************************************************************************
        public static bool operator ==(Wavelength obj1, Wavelength obj2)
        {
            return Equals(obj1, obj2);
        }


        //*************************************************************************
        /// <summary>
        ///		Compares two object instances for inequality.
        /// </summary>
        /// <param name="obj1">
        ///		The first object to be compared.
        ///	</param>
        /// <param name="obj2">
        ///		The second object to be compared.
        ///	</param>
        /// <returns>
        ///		<c>true</c> if <paramref name="obj1"/> is not equal to 
        ///		<paramref name="obj2"/>; <c>false</c> otherwise.
        ///	</returns>
        //*************************************************************************
        public static bool operator !=(Wavelength obj1, Wavelength obj2)
        {
            return !Equals(obj1, obj2);
        }

        #endregion

        #region Sorting

        //*************************************************************************
        /// <summary>
        ///		Compares the current instance with another object of the same 
        ///		type and returns an integer that indicates whether the current 
        ///		instance precedes, follows or occurs in the same position in the 
        ///		sort order as the other object.
        /// </summary>
        /// <param name="other">
        ///		An object to compare with this instance.
        ///	</param>
        /// <returns>
        ///		<list type="bullet">
        ///			<item>
        ///				<p>
        ///					A negative number if <paramref name="other"/> 
        ///					occurs in a higher rank than the current instance;
        ///				</p>
        ///			</item>
        ///			<item>
        ///				<p>
        ///					Zero if the current instance and 
        ///					<paramref name="other"/> occurs in
        ///					the same rank; or
        ///				</p>
        ///			</item>
        ///			<item>
        ///				<p>
        ///					A positive number if <paramref name="other"/> 
        ///					occurs in a lower rank than the current instance.
        ///				</p>
        ///			</item>
        ///		</list>
        ///	</returns>
        //*************************************************************************
        public int CompareTo(Wavelength other)
        {
            // The tolerance test must come first. Without it, values less than 1 pm apart (Epsilon
            // is 1e-12 m) would get a strict order, and ==, <= and >= would disagree with the
            // tolerant equality. A NaN operand fails this test and falls through to
            // double.CompareTo, which puts NaN below every number.
            if (Math.Abs(value - other.value) < Wavelength.Epsilon)
                return 0;

            return value.CompareTo(other.value);
        }


        //*************************************************************************
        /// <summary>
        ///		Compares the current instance with another object and returns an 
        ///		integer that indicates whether the current instance precedes, 
        ///		follows or occurs in the same position in the sort order as the 
        ///		other object.
        /// </summary>
        /// <param name="obj">
        ///		An object to compare with this instance.
        ///	</param>
        /// <returns>
        ///		<list type="bullet">
        ///			<item>
        ///				<p>
        ///					A negative number if <paramref name="obj"/> 
        ///					occurs in a higher rank than the current instance;
        ///				</p>
        ///			</item>
        ///			<item>
        ///				<p>
        ///					Zero if the current instance and 
        ///					<paramref name="obj"/> occurs in
        ///					the same rank; or
        ///				</p>
        ///			</item>
        ///			<item>
        ///				<p>
        ///					A positive number if <paramref name="obj"/> 
        ///					occurs in a lower rank than the current instance.
        ///				</p>
        ///			</item>
        ///		</list>
        ///	</returns>
        //*************************************************************************
        public int CompareTo(object obj)
        {
            // This makes a Wavelength sort after null when compared through the non-generic
            // interface.
            if (obj == null)
                // consider null greater than the current instance
                return 1;

            if (obj is Wavelength)
                return CompareTo((Wavelength) obj);

            // A boxed double is rejected here too, even though it converts implicitly.
            throw new ArgumentException(
                "obj is not the same type as this instance.", "obj");
        }


        //*************************************************************************
        /// <summary>
        ///		Compares two object instances and indicates whether one follows 
        ///		the other in the sort order.
        /// </summary>
        /// <param name="left">
        ///		An object to compare, or null.
        ///	</param>
        /// <param name="right">
        ///		An object to compare, or null.
        ///	</param>
        /// <returns>
        ///		<c>true</c> if <paramref name="left"/> contains a greater value 
        ///		than <paramref name="right"/>; otherwise, <c>False</c>.
        ///	</returns>
        //*************************************************************************
        public static bool operator >(Wavelength left, Wavelength right)
        {
            // Uses the tolerant CompareTo. Values less than Epsilon apart are neither greater nor
            // less, but satisfy both >= and <=.
            return left.CompareTo(right) > 0;
        }


        //*************************************************************************
        /// <summary>
        ///		Compares two object instances and indicates whether one precedes 
        ///		or follows the other in the sort order.
        /// </summary>
        /// <param name="left">
        ///		An object to compare, or null.
        ///	</param>
        /// <param name="right">
        ///		An object to compare, or null.
        ///	</param>
        /// <returns>
        ///		<c>true</c> if <paramref name="left"/> contains a greater or to 
        ///		equal value than <paramref name="right"/>; otherwise, 
        ///		<c>False</c>.
        ///	</returns>
        //*************************************************************************
        public static bool operator >=(Wavelength left, Wavelength right)
        {
            return left.CompareTo(right) >= 0;
        }


        //*************************************************************************
        /// <summary>
        ///		Compares two object instances and indicates whether one precedes 
        ///		the other in the sort order.
        /// </summary>
        /// <param name="left">
        ///		An object to compare, or null.
        ///	</param>
        /// <param name="right">
        ///		An object to compare, or null.
        ///	</param>
        /// <returns>
        ///		<c>true</c> if <paramref name="left"/> contains a lesser 
        ///		value than <paramref name="right"/>; otherwise, 
        ///		<c>False</c>.
        ///	</returns>
        //*************************************************************************
        public static bool operator <(Wavelength left, Wavelength right)
        {
            return left.CompareTo(right) < 0;
        }


        //*************************************************************************
        /// <summary>
        ///		Compares two object instances and indicates whether one precedes 
        ///		the other in the sort order.
        /// </summary>
        /// <param name="left">
        ///		An object to compare, or null.
        ///	</param>
        /// <param name="right">
        ///		An object to compare, or null.
        ///	</param>
        /// <returns>
        ///		<c>true</c> if <paramref name="left"/> contains a lesser or 
        ///		equal value than <paramref name="right"/>; otherwise, <c>False</c>.
        ///	</returns>
        //*************************************************************************
        public static bool operator <=(Wavelength left, Wavelength right)
        {
            return left.CompareTo(right) <= 0;
        }

        #endregion

        #region Casting

        //*************************************************************************
        /// <summary>
        ///		Converts the given wavelength <paramref name="value"/> to 
        ///		<see cref="Wavelength"/>.
        /// </summary>
        /// <param name="value">
        ///		Wavelength value, in meters.
        ///	</param>
        /// <returns>
        ///		<paramref name="value"/> as <see cref="Wavelength"/> object.
        ///	</returns>
        //*************************************************************************
        public static implicit operator Wavelength(double value)
        {
            // The double is taken as metres. Because C# also applies this conversion after an
            // implicit int-to-double widening, "Wavelength w = 1550;" means 1550 m, not 1550 nm.
            // Use the int constructor for nanometres.
            return new Wavelength(value);
        }


        //*************************************************************************
        /// <summary>
        ///		Converts the given <paramref name="value"/> to its wavelength 
        ///		in meters.
        /// </summary>
        /// <param name="value">
        ///		Wavelength to convert.
        ///	</param>
        /// <returns>
        ///		The wavelength value, in meters.
        ///	</returns>
        //*************************************************************************
        public static implicit operator double(Wavelength value)
        {
            // This lets a Wavelength take part directly in double arithmetic, always in metres.
            return value.value;
        }


        //*************************************************************************
        /// <summary>
        ///		Converts the given wavelength <paramref name="value"/> to 
        ///		<see cref="Frequency"/>.
        /// </summary>
        /// <param name="value">
        ///		Wavelength value (in meters) for which the corresponding 
        ///		frequency value to be returned.
        ///	</param>
        /// <returns>
        ///		<paramref name="value"/> as <see cref="Frequency"/> object.
        ///	</returns>
        //*************************************************************************
        public static explicit operator Frequency(Wavelength value)
        {
            // The value passed is in metres. The unit conversion to hertz is left to
            // Kernos.Convert.
            return
                new Frequency(Kernos.Convert.ToUnit(value, Unit.m, Unit.Hz));
        }

        #endregion

        #region Parsing

        //*****************************************************************************
        /// <summary> 
        ///		Converts the formatted string representation of a wavelength
        ///		value to its <see cref="Wavelength"/> object equivalent.
        ///	</summary>
        /// <param name="s"> 
        ///		A string that contains a wavelength to convert. 
        ///	</param>
        /// <returns> 
        ///		A <see cref="Wavelength"/> object that is equivalent to the 
        ///		wavelength contained in <paramref name="s"/>.
        ///	</returns>
        //*****************************************************************************
        public static Wavelength Parse(string s)
        {
            // A null provider selects the current formatter's wavelength settings.
            return Parse(s, null);
        }


        //*****************************************************************************
        /// <summary> 
        ///		Converts the formatted string representation of a wavelength
        ///		value to its <see cref="Wavelength"/> object equivalent using the 
        ///		specified culture-specific format information.
        ///	</summary>
        /// <param name="s"> 
        ///		A string that contains a wavelength to convert. 
        ///	</param>
        /// <param name="formatProvider"> 
        ///		An IFormatProvider that supplies culture-specific format 
        ///		information. 
        ///	</param>
        /// <returns> A <see cref="Wavelength"/> object that is equivalent to 
        /// the wavelength contained in s.
        ///	</returns>
        //*****************************************************************************
        public static Wavelength Parse(
            string s, IFormatProvider formatProvider)
        {
            // The provider is resolved in this order: a null provider uses the current formatter's
            // wavelength settings; a provider that supplies a WavelengthFormatProvider uses that;
            // the invariant culture, whose Name is empty, uses OtdrFormatter.InvariantCulture; any
            // other provider, including a named culture, falls back to the current formatter.
            // TryParse and ToString resolve it the same way.
            OtdrFormatter.WavelengthFormatProvider wavelengthProvider;

            if (formatProvider == null) {
                wavelengthProvider = OtdrFormatter.CurrentFormatter.Wavelength;
                formatProvider = wavelengthProvider;
            }
            else {
                wavelengthProvider =
                    formatProvider.GetFormat(
                        typeof(OtdrFormatter.WavelengthFormatProvider)) as
                            OtdrFormatter.WavelengthFormatProvider;

                if (wavelengthProvider == null) {
                    var culture = formatProvider as System.Globalization.CultureInfo;
                    if (culture != null && culture.Name == string.Empty) {
                        wavelengthProvider = OtdrFormatter.InvariantCulture.Wavelength;
                    } else {
                        wavelengthProvider = OtdrFormatter.CurrentFormatter.Wavelength;
                    }
                }
            }

            // Both the provider's NaN symbol and the invariant "NaN" are accepted, matched
            // case-sensitively. NaN is tested before the any symbol, so if the two symbols were
            // the same text, the result would be NaN.
            if (string.Equals(
                s, wavelengthProvider.NumberFormat.NaNSymbol,
                StringComparison.Ordinal) ||
                string.Equals(
                    s, System.Globalization.CultureInfo.
                        InvariantCulture.NumberFormat.NaNSymbol,
                    StringComparison.Ordinal)) {
                // A NaN wavelength still equals another NaN wavelength, because CompareTo falls
                // through to double.CompareTo, which ranks NaN equal to NaN.
                return new Wavelength(double.NaN);
            }

            // The any symbol is matched ignoring case, so a lower-case form still parses to Any.
            if (String.Equals(
                s, wavelengthProvider.AnySymbol,
                StringComparison.OrdinalIgnoreCase)) {
                return Wavelength.Any;
            }

            // Nanometre and metre are passed as the units for the text. The returned double goes
            // to the metre constructor.
            return new Wavelength(
                OtdrFormatter.DoubleParse(
                    s,
                    wavelengthProvider,
                    Unit.nm,
                    Unit.m,
                    OtdrFormatter.ParseOption.NegativeExponentDefaultReturnUnit));
        }


        //*****************************************************************************
        /// <summary> 
        ///		Converts the formatted string representation of a wavelength
        ///		value to its <see cref="Wavelength"/> object equivalent.
        ///	</summary>
        /// <param name="s"> 
        ///		A string that contains a wavelength to convert. 
        ///	</param>
        /// <param name="result">
        ///		When this method returns, contains the 
        ///		<see cref="Wavelength"/> value equivalent to the 
        ///		number contained in <paramref name="s"/> if the conversion 
        ///		succeeded, or zero if the conversion failed. The conversion 
        ///		fails if the <paramref name="s"/> parameter is a null reference, 
        ///		is not of a valid format. This parameter is passed uninitialized.
        ///	</param>
        /// <returns> <c>true</c> if <paramref name="s"/> was converted 
        /// successfully; otherwise, <c>false</c>.
        ///	</returns>
        //*****************************************************************************
        public static bool TryParse(string s, out Wavelength result)
        {
            // A null provider selects the current formatter's wavelength settings.
            return TryParse(s, null, out result);
        }


        //*****************************************************************************
        /// <summary> 
        ///		Converts the formatted string representation of a 
        ///		wavelength value to its <see cref="Wavelength"/> object 
        ///		equivalent using the specified culture-specific format 
        ///		information.
        ///	</summary>
        /// <param name="s"> 
        ///		A string that contains a wavelength to convert. 
        ///	</param>
        /// <param name="formatProvider"> 
        ///		An IFormatProvider that supplies culture-specific format 
        ///		information. 
        ///	</param>
        /// <param name="result">
        ///		When this method returns, contains the 
        ///		<see cref="Wavelength"/> value equivalent to the 
        ///		number contained in <paramref name="s"/> if the conversion 
        ///		succeeded, or zero if the conversion failed. The conversion 
        ///		fails if the <paramref name="s"/> parameter is a null reference, 
        ///		is not of a valid format. This parameter is passed uninitialized.
        ///	</param>
        /// <returns> <c>true</c> if <paramref name="s"/> was converted 
        /// successfully; otherwise, <c>false</c>.
        ///	</returns>
        //*****************************************************************************
        public static bool TryParse(
            string s, IFormatProvider formatProvider, out Wavelength result)
        {
            OtdrFormatter.WavelengthFormatProvider wavelengthProvider;

            if (formatProvider == null) {
                wavelengthProvider = OtdrFormatter.CurrentFormatter.Wavelength;
                formatProvider = wavelengthProvider;
            }
            else {
                wavelengthProvider =
                    formatProvider.GetFormat(
                        typeof(OtdrFormatter.WavelengthFormatProvider)) as
                            OtdrFormatter.WavelengthFormatProvider;
                if (wavelengthProvider == null) {
                    var culture = formatProvider as System.Globalization.CultureInfo;
                    if (culture != null && culture.Name == string.Empty) {
                        wavelengthProvider = OtdrFormatter.InvariantCulture.Wavelength;
                    } else {
                        wavelengthProvider = OtdrFormatter.CurrentFormatter.Wavelength;
                    }
                }
            }

            if (string.Equals(
                s, wavelengthProvider.NumberFormat.NaNSymbol,
                StringComparison.Ordinal) ||
                string.Equals(
                    s, System.Globalization.CultureInfo.
                        InvariantCulture.NumberFormat.NaNSymbol,
                    StringComparison.Ordinal)) {
                result = new Wavelength(double.NaN);
                return true;
            }

            if (String.Equals(
                s, wavelengthProvider.AnySymbol,
                StringComparison.OrdinalIgnoreCase)) {
                result = Wavelength.Any;
                return true;
            }

            // result is always assigned, even when the parse fails, from whatever v holds. Callers
            // must check the returned flag.
            double v;

            bool ret =
                OtdrFormatter.TryDoubleParse(
                    s,
                    wavelengthProvider,
                    Unit.nm,
                    Unit.m,
                    OtdrFormatter.ParseOption.NegativeExponentDefaultReturnUnit, 
                    out v);
            result = new Wavelength(v);
            return ret;
        }

        #endregion

        #region Converting

        /// <summary>
        /// Converts the numeric value of this instance to its equivalent string 
        /// representation.
        /// </summary>
        /// <returns>
        ///		The string representation of the value of this instance.
        ///	</returns>
        /// <remarks>
        ///		Uses default configuration.
        ///	</remarks>
        public override string ToString()
        {
            return ToString(null, null);
        }


        //*************************************************************************
        /// <summary>
        ///		Formats the value of the current instance using the specified 
        ///		format.
        /// </summary>
        /// <param name="format">
        ///		The format to use. -or- A null reference (<c>Nothing</c> in 
        ///		Visual Basic) to use the default format defined for the type 
        ///		of the <see cref="IFormattable"/> 
        ///		implementation.
        ///	</param>
        /// <returns>
        ///		A <see cref="String"/> containing the value of the current instance 
        ///		in the specified format.
        ///	</returns>
        //*************************************************************************
        public string ToString(string format)
        {
            return ToString(format, null);
        }


        //*****************************************************************************
        /// <summary>
        ///		Converts the numeric value of this instance to its equivalent 
        ///		string representation, using the specified format.
        /// </summary>
        /// <param name="formatProvider">
        ///		An <see cref="IFormatProvider"/> that supplies culture-specific 
        ///		formatting information. 
        ///	</param>
        /// <returns>
        ///		A <see cref="String"/> containing the value of the current instance 
        ///		in the specified format.
        ///	</returns>
        //*****************************************************************************
        public string ToString(IFormatProvider formatProvider)
        {
            return ToString(null, formatProvider);
        }


        //*************************************************************************
        /// <summary>
        ///		Formats the value of the current instance using the specified 
        ///		format.
        /// </summary>
        /// <param name="format">
        ///		The format to use. -or- A null reference (<c>Nothing</c> in 
        ///		Visual Basic) to use the default format defined for the type 
        ///		of the <see cref="IFormattable"/> 
        ///		implementation.
        ///	</param>
        /// <param name="formatProvider">
        ///		The provider to use to format the value. 
        ///		-or- 
        ///		A null reference (<c>Nothing</c> in 
        ///		Visual Basic) to obtain the numeric format information from 
        ///		the current locale setting of the operating system.
        ///	</param>
        /// <returns>
        ///		A <see cref="String"/> containing the value of the current instance 
        ///		in the specified format.
        ///	</returns>
        //*************************************************************************
        public string ToString(string format, IFormatProvider formatProvider)
        {
            OtdrFormatter.WavelengthFormatProvider wavelengthProvider;

            // An empty format is replaced here, so format[0] below cannot fail on an empty string.
            if (String.IsNullOrEmpty(format))
                format = "G";

            if (formatProvider != null) {
                wavelengthProvider =
                    formatProvider.GetFormat(typeof(
                        OtdrFormatter.WavelengthFormatProvider)) as
                            OtdrFormatter.WavelengthFormatProvider;
                // Once resolved, the wavelength provider replaces formatProvider, so the number
                // below is formatted with its culture settings.
                if (wavelengthProvider != null) {
                    formatProvider = wavelengthProvider;
                }
                else {
                    var culture = formatProvider as System.Globalization.CultureInfo;
                    if (culture != null && culture.Name == string.Empty) {
                        wavelengthProvider = OtdrFormatter.InvariantCulture.Wavelength;
                    } else {
                        wavelengthProvider = OtdrFormatter.CurrentFormatter.Wavelength;
                    }
                    formatProvider = wavelengthProvider;
                }
            } else {
                wavelengthProvider = OtdrFormatter.CurrentFormatter.Wavelength;
                formatProvider = wavelengthProvider;
            }

            // Only when the symbol is non-empty. Otherwise a zero value is printed as an ordinary
            // number.
            if (IsAny && !string.IsNullOrEmpty(wavelengthProvider.AnySymbol))
                return wavelengthProvider.AnySymbol;

            // The value is formatted in nanometres. For example, 1.55e-6 m gives 1550.
            double wavelengthValue =
                Kernos.Convert.ToUnit(value, Unit.m, Unit.nm);

            string formatStr = string.Empty;
            string unitStr = string.Empty;
            // Only the first character selects the style; the rest is taken as precision.
            switch (format[0]) {
                case 'G':
                case 'U':
                case 'g':
                case 'u':
                    formatStr = @"F";
                    if (
                        !double.IsNaN(this.value) &&
                        !double.IsInfinity(this.value)) {
                        // NaN and infinity get no unit suffix, so the text stays just the number
                        // symbol.
                        unitStr =
                            wavelengthProvider.UnitSeparator +
                            Kernos.Convert.ToString(Unit.nm, true);
                    }

                    break;

                // N gives the bare number without the unit suffix.
                case 'N':
                case 'n':
                    formatStr = @"F";
                    break;

                default:
                    // Any other leading letter, such as E or X, is rejected.
                    throw new FormatException(string.Format(
                        @"The {0} format string is not supported.", format));
            }

            // The remaining characters are appended to "F". For example, "G2" becomes "F2" and
            // gives 1550.00 plus the unit. A single letter uses "0.###", so 1550.1234 nm prints as
            // 1550.123.
            if (format.Length > 1)
                formatStr += format.Remove(0, 1);
            else
                formatStr = @"0.###";

            return wavelengthValue.ToString(formatStr, formatProvider) +
                   unitStr;
        }

        #endregion

        #region IConvertible Members

        //*************************************************************************
        /// <summary>
        ///		Returns the <see cref="TypeCode"/> for the of the value type.
        /// </summary>
        //*************************************************************************
        TypeCode IConvertible.GetTypeCode()
        {
            // Object, because the struct is not one of the built-in convertible types.
            return TypeCode.Object;
        }


        //*************************************************************************
        /// <summary>
        ///		Converts this value to a <see cref="Boolean"/>.
        /// </summary>
        //*************************************************************************
        bool IConvertible.ToBoolean(IFormatProvider provider)
        {
            // Converts the metre value. Any, being zero, gives false. Any non-zero value, NaN
            // included, gives true.
            return System.Convert.ToBoolean(this.value);
        }


        //*************************************************************************
        /// <summary>
        ///		Converts this value to a <see cref="Byte"/>.
        /// </summary>
        //*************************************************************************
        byte IConvertible.ToByte(IFormatProvider provider)
        {
            return System.Convert.ToByte(this.value);
        }


        //*************************************************************************
        /// <summary>
        ///		Converts this value to a <see cref="Char"/>.
        /// </summary>
        //*************************************************************************
        char IConvertible.ToChar(IFormatProvider provider)
        {
            return System.Convert.ToChar(this.value);
        }


        //*************************************************************************
        /// <summary>
        ///		Converts this value to a <see cref="DateTime"/>.
        /// </summary>
        //*************************************************************************
        DateTime IConvertible.ToDateTime(IFormatProvider provider)
        {
            return System.Convert.ToDateTime(this.value);
        }


        //*************************************************************************
        /// <summary>
        ///		Converts this value to a <see cref="Decimal"/>.
        /// </summary>
        //*************************************************************************
        decimal IConvertible.ToDecimal(IFormatProvider provider)
        {
            return System.Convert.ToDecimal(this.value);
        }


        //*************************************************************************
        /// <summary>
        ///		Converts this value to a <see cref="Double"/>.
        /// </summary>
        //*************************************************************************
        double IConvertible.ToDouble(IFormatProvider provider)
        {
            // The conversions here all act on the metre value. Integer targets use System.Convert
            // rounding, so a typical wavelength such as 1.55e-6 m becomes 0.
            return this.value;
        }


        //*************************************************************************
        /// <summary>
        ///		Converts this value to a <see cref="Int16"/>.
        /// </summary>
        //*************************************************************************
        short IConvertible.ToInt16(IFormatProvider provider)
        {
            return System.Convert.ToInt16(this.value);
        }


        //*************************************************************************
        /// <summary>
        ///		Converts this value to a <see cref="Int32"/>.
        /// </summary>
        //*************************************************************************
        int IConvertible.ToInt32(IFormatProvider provider)
        {
            return System.Convert.ToInt32(this.value);
        }


        //*************************************************************************
        /// <summary>
        ///		Converts this value to a <see cref="Int64"/>.
        /// </summary>
        //*************************************************************************
        long IConvertible.ToInt64(IFormatProvider provider)
        {
            return System.Convert.ToInt64(this.value);
        }


        //*************************************************************************
        /// <summary>
        ///		Converts this value to a <see cref="SByte"/>.
        /// </summary>
        //*************************************************************************
        sbyte IConvertible.ToSByte(IFormatProvider provider)
        {
            return System.Convert.ToSByte(this.value);
        }


        //*************************************************************************
        /// <summary>
        ///		Converts this value to a <see cref="Single"/>.
        /// </summary>
        //*************************************************************************
        float IConvertible.ToSingle(IFormatProvider provider)
        {
            return System.Convert.ToSingle(this.value);
        }


        //*************************************************************************
        /// <summary>
        ///		Converts this value to the specified type.
        /// </summary>
        //*************************************************************************
        object IConvertible.ToType(Type conversionType, IFormatProvider provider)
        {
            // Frequency and Wavelength are handled directly, and strings go through ToString so
            // they keep the unit. Every other target, object included, gets the raw metre double
            // through Convert.ChangeType.
            var typeCode = Type.GetTypeCode(conversionType);

            if (typeCode == TypeCode.Object) {
                if (conversionType.Equals(typeof(Frequency)))
                    return (Frequency)this;
                if (conversionType.Equals(typeof(Wavelength)))
                    return this;
            }
            else if (typeCode == TypeCode.String)
                return this.ToString(provider);

            return System.Convert.ChangeType(this.value, conversionType, provider);
        }


        //*************************************************************************
        /// <summary>
        ///		Converts this value to a <see cref="UInt16"/>.
        /// </summary>
        //*************************************************************************
        ushort IConvertible.ToUInt16(IFormatProvider provider)
        {
            return System.Convert.ToUInt16(this.value);
        }


        //*************************************************************************
        /// <summary>
        ///		Converts this value to a <see cref="UInt32"/>.
        /// </summary>
        //*************************************************************************
        uint IConvertible.ToUInt32(IFormatProvider provider)
        {
            return System.Convert.ToUInt32(this.value);
        }


        //*************************************************************************
        /// <summary>
        ///		Converts this value to a <see cref="UInt64"/>.
        /// </summary>
        //*************************************************************************
        ulong IConvertible.ToUInt64(IFormatProvider provider)
        {
            return System.Convert.ToUInt64(this.value);
        }

        #endregion

        #endregion
    }
}
