using System;
using System.Globalization;
using Ralsanex.Kernos;
using Convert = System.Convert;

namespace Ralsanex.Otdr.Value
{
	/// <summary>
	/// Represents a Photocurrent value.
	/// </summary>
    [Serializable]
	public struct Photocurrent : IComparable, IComparable<Photocurrent>, IEquatable<Photocurrent>, IFormattable, IConvertible
	{
		/// <summary>
		/// Initializes a new Photocurrent value.
		/// </summary>
		/// <param name="value">The Photocurrent value, in microamps.</param>
		public Photocurrent([Unit(Unit.uA)] double value)
			: this(value, ValueAccuracy.Normal, null)
		{
		}

		/// <summary>
		/// Initializes a new Photocurrent value.
		/// </summary>
		/// <param name="value">The Photocurrent value, in microamps.</param>
		/// <param name="accuracy">Specifies the accuracy of the value.</param>
		/// <param name="valueLink">Optional data used to convert the value to power.</param>
		public Photocurrent([Unit(Unit.uA)] double value, ValueAccuracy accuracy, Object valueLink)
		{
			// Unlike Orl, the value keeps its sign and the accuracy is not derived from it, so -2
			// stays -2 with the accuracy given.
			this.value = value;
			this.accuracy = accuracy;
			// Without a ValueLink that carries ScaleData, ToPower and Power give NaN.
			this.tag = valueLink;
		}

		/// <summary>
		/// The current Photocurrent value.
		/// </summary>
		[Unit(Unit.uA)]
		public double Value
		{
			get { return value; }
			set { this.value = value; }
		}

		/// <summary>
		/// The accuracy of this Photocurrent value.
		/// </summary>
		public ValueAccuracy Accuracy
		{
			get { return accuracy; }
			set { accuracy = value; }
		}

		/// <summary>
		/// Data that can be used to convert the photocurrent value to power.
		/// </summary>
		public object Tag
		{
			// Tag can be set only through the constructor. Parsing and the conversion from double
			// always leave it null.
			get { return tag; }
		}

		/// <summary>
		/// Converts this value to the <see cref="Power" /> measurement.
		/// </summary>
		public Power Power
		{
			// Wavelength.Any makes ToPower use the wavelength stored in the link.
			get { return ToPower(Wavelength.Any); }
		}

		/// <summary>
		/// Returns the wavelength that the photocurrent value is filtered to.
		/// </summary>
		public Value.Wavelength FilteredWavelength
		{
			get
			{
				// A null tag, or any tag that is not a ValueLink, gives a NaN wavelength.
				var link = Tag as Otdr.PowerValue.ValueLink;

				if (link != null)
					return (Wavelength)link.FilteredWavelength;
				else
					return (Wavelength)Double.NaN;
			}
		}

		/// <summary>
		/// Converts this value to the <see cref="Power" /> measurement at the specified wavelength.
		/// </summary>
		/// <param name="wavelength">The wavelength, required in order to convert the photocurrent
		/// value to power.</param>
		public Power ToPower(Wavelength wavelength)
		{
			// Both the link and its ScaleData are required; otherwise the result is a Normal NaN
			// power.
			var link = tag as Otdr.PowerValue.ValueLink;

			// If there is link data for the conversion, use the constant.
			if (link != null && link.ScaleData != null)
			{
				// Wavelength.Any falls back to the link's wavelength. Any other wavelength is
				// looked up as given.
				if (wavelength.IsAny)
					wavelength = link.Wavelength;

				Otdr.PowerValue.ScaleData.OpticalConstant first = link.ScaleData.FindOpticalConstant(wavelength);

				// The photocurrent is divided by the optical constant for the wavelength. For
				// example, 2.0 microamps with a constant of 0.8 gives 2.5. A constant of 0 gives
				// infinity, or NaN for 0 microamps.
				Double data = value / first.Constant;
				ValueAccuracy accuracy = this.accuracy;
				// Only a Normal value is re-flagged; any other accuracy is passed on unchanged. A
				// limit of 0 means no limit. Power below MinimumPowerDisplay becomes OverEstimated
				// and power above MaximumPowerDisplay becomes UnderEstimated. With a minimum of
				// 0.001, a result of 0.0005 is OverEstimated. NaN fails both tests and stays
				// Normal.
				if (accuracy == ValueAccuracy.Normal)
				{
					// Calculate over or under estimate based on the instrument's active trace limits.
					if (link.ScaleData.MinimumPowerDisplay != 0.0 && data < link.ScaleData.MinimumPowerDisplay)
						accuracy = ValueAccuracy.OverEstimated;
					else if (link.ScaleData.MaximumPowerDisplay != 0.0 && data > link.ScaleData.MaximumPowerDisplay)
						accuracy = ValueAccuracy.UnderEstimated;
				}

				return new Power(data, accuracy);
			}
			else
				return new Power(Double.NaN);
		}

		private double value;
		private ValueAccuracy accuracy;
		private object tag;

		#region Equality

		/// <summary>
		/// Returns the hash code for this instance.
		/// </summary>
		/// <returns>The hash code for the instance.</returns>
		public override int GetHashCode()
		{
			// Equality depends on the value alone, so hashing the value alone stays consistent
			// with it.
			return value.GetHashCode();
		}

		/// <summary>
		/// Indicates whether the current object is equal to another object of the same type.
		/// </summary>
		/// <param name="obj">An object to compare with this object.</param>
		/// <returns><see langword="true" /> if obj is equal to this instance.</returns>
		public override bool Equals(object obj)
		{
			return obj is Photocurrent && this.Equals((Photocurrent)obj);
		}

		/// <summary>
		/// Indicates whether the current object is equal to another object of the same type.
		/// </summary>
		/// <param name="other">An object to compare with this object.</param>
		/// <returns><see langword="true" /> if obj is equal to this instance.</returns>
		public bool Equals(Photocurrent other)
		{
			// Equality goes through CompareTo, so it follows the rules there: accuracy and Tag
			// play no part.
			return Equals(other, this);
		}

		/// <summary>
		/// Returns a value indicating whether the values of two specified <see cref="Photocurrent" /> objects are equal.
		/// </summary>
		/// <param name="obj1">The first photocurrent.</param>
		/// <param name="obj2">The second photocurrent.</param>
		/// <returns></returns>
		public static bool Equals(Photocurrent obj1, Photocurrent obj2)
		{
			return obj1.CompareTo(obj2) == 0;
		}

		/// <summary>
		/// Returns a value indicating whether the values of two specified <see cref="Photocurrent" /> objects are equal.
		/// </summary>
		/// <param name="obj1">The first photocurrent.</param>
		/// <param name="obj2">The second photocurrent.</param>
		/// <returns></returns>
		public static bool operator ==(Photocurrent obj1, Photocurrent obj2)
		{
			return Photocurrent.Equals(obj1, obj2);
		}

		/// <summary>
		/// Indicates whether the values of two specified <see cref="Photocurrent" /> objects are not equal.
		/// </summary>
		/// <param name="obj1">The first photocurrent.</param>
		/// <param name="obj2">The second photocurrent.</param>
		/// <returns></returns>
		public static bool operator !=(Photocurrent obj1, Photocurrent obj2)
		{
			return !Photocurrent.Equals(obj1, obj2);
		}
		#endregion

		#region CompareTo

		/// <summary>
		/// Compares this instance to another Photocurrent instance and returns an indication of their relative values.
		/// </summary>
		/// <param name="other">The other Photocurrent to compare.</param>
		/// <returns>
		/// A signed number indicating the relative values of this instance and <paramref name="other" />.
		/// 
		/// Return value &lt; 0 if this instance is less than value, i.e. this instance is smaller.
		/// 
		/// Return value = 0 if this instance is equal to value, i.e. this instance has the same photocurrent.
		/// 
		/// Return value &gt; 0 if this instance is greater than value, i.e. this instance has a greater photocurrent.
		/// </returns>
		public int CompareTo(Photocurrent other)
		{
			// Accuracy never changes the outcome, because equal values fall through to
			// value.CompareTo, which also returns 0. So Photocurrent(5) equals new Photocurrent(5,
			// ValueAccuracy.OverEstimated, null). Values sort in ascending microamps. NaN sorts
			// before every number, and two NaNs compare as equal. Tag is ignored.
			if (this.value == other.value && this.Accuracy == other.Accuracy)
				return 0;
			else
				return this.value.CompareTo(other.value);
		}

		/// <summary>
		/// Compares this instance to another Photocurrent instance and returns an indication of their relative values.
		/// </summary>
		/// <param name="obj">The other Photocurrent to compare.</param>
		/// <returns>
		/// A signed number indicating the relative values of this instance and <paramref name="obj" />.
		/// 
		/// Return value &lt; 0 if this instance is less than value, i.e. this instance is smaller.
		/// 
		/// Return value = 0 if this instance is equal to value, i.e. this instance has the same photocurrent.
		/// 
		/// Return value &gt; 0 if this instance is greater than value, i.e. this instance has a greater photocurrent.
		/// </returns>
		public int CompareTo(object obj)
		{
			// A null reference sorts before any Photocurrent.
			if (obj == null)
				return 1;
			if (obj is Photocurrent)
				return this.CompareTo((Photocurrent)obj);
			else
				throw new ArgumentException("obj is not the same type as this instance.", "obj");
		}

		/// <summary>
		/// Indicates whether the specified Photocurrent is greater than another Photocurrent.
		/// </summary>
		/// <param name="left">The left hand side.</param>
		/// <param name="right">The right hand side.</param>
		/// <returns>
		/// True if the left hand side comparison does represent a greater Photocurrent than the right hand side.
		/// </returns>
		public static bool operator >(Photocurrent left, Photocurrent right)
		{
			return left.CompareTo(right) > 0;
		}

		/// <summary>
		/// Indicates whether the specified Photocurrent is greater than or equal to another Photocurrent.
		/// </summary>
		/// <param name="left">The left hand side.</param>
		/// <param name="right">The right hand side.</param>
		/// <returns>
		/// True if the left hand side comparison does represent a greater or equal Photocurrent than the right hand side.
		/// </returns>
		public static bool operator >=(Photocurrent left, Photocurrent right)
		{
			return left.CompareTo(right) >= 0;
		}

		/// <summary>
		/// Indicates whether the specified Photocurrent is less than another Photocurrent.
		/// </summary>
		/// <param name="left">The left hand side.</param>
		/// <param name="right">The right hand side.</param>
		/// <returns>
		/// True if the left hand side comparison does represent a lower Photocurrent than the right hand side.
		/// </returns>
		public static bool operator <(Photocurrent left, Photocurrent right)
		{
			return left.CompareTo(right) < 0;
		}

		/// <summary>
		/// Indicates whether the specified Photocurrent is less than or equal to another Photocurrent.
		/// </summary>
		/// <param name="left">The left hand side.</param>
		/// <param name="right">The right hand side.</param>
		/// <returns>
		/// True if the left hand side comparison does represent a lower or equal Photocurrent than the right hand side.
		/// </returns>
		public static bool operator <=(Photocurrent left, Photocurrent right)
		{
			return left.CompareTo(right) <= 0;
		}

		#endregion

		#region Implicit/Explicit cast

		/// <summary>
		/// Converts a double instance to a Photocurrent value.
		/// </summary>
		/// <param name="value">A double representing the Photocurrent value to be converted.</param>
		/// <returns>An Photocurrent object with the specified value.</returns>
		public static implicit operator Photocurrent(double value)
		{
			// The result is Normal and has no tag, so its Power is NaN.
			return new Photocurrent(value);
		}

		/// <summary>
		/// Converts an Photocurrent struct to a double.
		/// </summary>
		/// <param name="value">The Photocurrent to be converted to a double.</param>
		/// <returns>A double object representing the Photocurrent value.</returns>
		public static implicit operator double(Photocurrent value)
		{
			// Only the microamp number is returned; accuracy and tag are lost.
			return value.value;
		}

		/// <summary>
		/// Converts an Photocurrent struct to a power value.
		/// </summary>
		/// <param name="value">The Photocurrent to be converted to a Power struct.</param>
		/// <remarks>This conversion is explicit since using the Photocurrent value as a
		/// Power value will likely not be accurate as conversion of the photocurrent
		/// also requires the wavelength.</remarks>
		public static explicit operator Power(Photocurrent value)
		{
			// This is the same as the Power property: the link's wavelength is used, and without a
			// link the result is NaN.
			return value.Power;
		}
		#endregion

		#region IFormattable implementation

		/// <summary>
		/// Returns a String containing this Photocurrent value as the standard unit in microamps with the supplied format.
		/// </summary>
		/// <returns>A string containing this Photocurrent value as the standard unit in microamps with the supplied format.</returns>
		public override String ToString()
		{
			return ToString(null, null);
		}

		/// <summary>
		/// Returns a String containing this Photocurrent value as the standard unit in microamps with the supplied format.
		/// </summary>
		/// <param name="format">The format in .NET format.</param>
		/// <returns>A string containing this Photocurrent value as the standard unit in microamps with the supplied format.</returns>
		public string ToString(String format)
		{
			return ToString(format, null);
		}

		/// <summary>
		/// Returns a String containing this Photocurrent value as the current scaled unit.
		/// </summary>
		/// <param name="formatProvider">An IFormatProvider to be used to determine the form of the output.</param>
		/// <returns>A string containing this Photocurrent value as the current scaled unit.</returns>
		public String ToString(IFormatProvider formatProvider)
		{
			return ToString(null, formatProvider);
		}

		/// <summary>
		/// Returns a String containing this Photocurrent value as the current scaled unit with the supplied format.
		/// </summary>
		/// <param name="format">The format in .NET format.</param>
		/// <param name="formatProvider">An IFormatProvider to be used to determine the form of the output.</param>
		/// <returns>A string containing this Photocurrent value as the current scaled unit with the supplied format.</returns>
		public String ToString(String format, IFormatProvider formatProvider)
		{
			Unit ignored;
			// The unit chosen by the full overload is discarded.
			return this.ToString(format, formatProvider, out ignored);
		}

		/// <summary>
		/// Returns a string containing this photocurrent value as the appropriate scaled unit based on the current formatter.
		/// </summary>
		/// <param name="format">The format in .NET format.</param>
		/// <param name="scaledUnit">The unit that was used.</param>
		/// <returns>A string containing this photocurrent value as the current scaled unit with the supplied format.</returns>
		[CLSCompliant(false)]
		public String ToString(String format, out Unit scaledUnit)
		{
			return this.ToString(format, null, out scaledUnit);
		}

		/// <summary>
		/// Returns a string containing this photocurrent value as the appropriate scaled unit based on the current formatter.
		/// </summary>
		/// <param name="format">The format in .NET format.</param>
		/// <param name="formatProvider">An IFormatProvider to be used to determine the form of the output.</param>
		/// <param name="scaledUnit">The unit that was used.</param>
		/// <returns>A string containing this photocurrent value as the current scaled unit with the supplied format.</returns>
		[CLSCompliant(false)]
		public String ToString(String format, IFormatProvider formatProvider, out Unit scaledUnit)
		{
			if (String.IsNullOrEmpty(format))
				format = "G";

			OtdrFormatter.PowerFormatProvider formatter;

			if (formatProvider != null)
			{
				// Photocurrent uses the power formatter's markers, unit separator and number
				// format. A provider that supplies no PowerFormatProvider maps to the invariant
				// formatter for the invariant culture and to the current formatter otherwise.
				formatter = formatProvider.GetFormat(typeof(OtdrFormatter.PowerFormatProvider)) as OtdrFormatter.PowerFormatProvider;

				if (formatter != null)
					formatProvider = formatter;
				else
				{
					if (formatProvider is System.Globalization.CultureInfo && String.IsNullOrEmpty((formatProvider as System.Globalization.CultureInfo).Name))
						formatter = OtdrFormatter.InvariantCulture.Power;
					else
						formatter = OtdrFormatter.CurrentFormatter.Power;

					formatProvider = formatter;
				}
			}
			else
			{
				formatter = OtdrFormatter.CurrentFormatter.Power;
				formatProvider = formatter;
			}

			Double scaledValue;
			String symbol = String.Empty;
			String scaledFormat = String.Empty;
			String separator = String.Empty;
			scaledUnit = Unit.None;

			// G and U share one layout: the value is converted through Kernos.Convert.ToUnit,
			// which also yields the unit written after the number.
			switch (format[0])
			{
				case 'G':
				case 'U':
				case 'g':
				case 'u':
					scaledValue = Kernos.Convert.ToUnit(value, Unit.uA, Unit.uA, out scaledUnit);

					scaledFormat = "N";
					// NaN and infinity get no marker and no unit text. scaledUnit is reset to
					// Undefined even though scaledValue came from the conversion.
					if (!Double.IsNaN(value) && !Double.IsInfinity(value))
					{
						if (accuracy == ValueAccuracy.OverEstimated)
							symbol = formatter.OverEstimatedSymbol;
						else if (accuracy == ValueAccuracy.UnderEstimated)
							symbol = formatter.UnderEstimatedSymbol;

						separator = formatter.UnitSeparator + Kernos.Convert.ToString(scaledUnit, true);
					}
					else
						scaledUnit = Unit.None;
					break;
				case 'N':
				case 'n':
					// N writes the raw microamp number with no unit text. scaledUnit is set to
					// Microamp only when an estimate marker is written, and stays Undefined for a
					// Normal value.
					scaledValue = value;

					scaledFormat = "N";
					if (accuracy != ValueAccuracy.Normal && !Double.IsNaN(value) && !Double.IsInfinity(value))
					{
						scaledUnit = Unit.uA;

						if (accuracy == ValueAccuracy.OverEstimated)
							symbol = formatter.OverEstimatedSymbol;
						else if (accuracy == ValueAccuracy.UnderEstimated)
							symbol = formatter.UnderEstimatedSymbol;
					}
					break;
				default:
					// Any other leading letter is rejected, such as the F in "F2".
					throw new FormatException(String.Format("The {0} format string is not supported.", format));
			}

			if (format.Length > 1)
			{
				// Unlike Orl, the trailing characters are not appended unchanged. They pass
				// through OtdrFormatter.ExtractPrecision together with scaledUnit.
				string precision = OtdrFormatter.ExtractPrecision(format.Remove(0, 1), scaledUnit);
				scaledFormat += precision;
			}

			return symbol + scaledValue.ToString(scaledFormat, formatProvider) + separator;
		}

		#endregion

		#region Parse

		/// <overloads>
		/// Converts the string representation of a Photocurrent to its Photocurrent equivalent.
		/// </overloads>
		/// <summary>
		/// Converts the string representation of a Photocurrent to its Photocurrent equivalent.
		/// </summary>
		/// <param name="s">A string representing the Photocurrent to convert. The string value is assumed to be in microamps, unless a unit string is present.</param>
		/// <returns>An Photocurrent object.</returns>
		/// <exception cref="ArgumentNullException"><tt>s</tt> is null.</exception>
		/// <exception cref="FormatException"><tt>s</tt> is not in a valid Photocurrent format.</exception>
		public static Photocurrent Parse(string s)
		{
			return Parse(s, null);
		}

		/// <summary>
		/// Converts the string representation of a Photocurrent to its Photocurrent equivalent.
		/// </summary>
		/// <param name="s">A string representing the Photocurrent to convert. The string value is assumed to be in microamps, unless a unit string is present.</param>
		/// <param name="formatProvider">An IFormatProvider to be used to determine the form of the output.</param>
		/// <returns>An Photocurrent object.</returns>
		/// <exception cref="ArgumentNullException"><tt>s</tt> is null.</exception>
		/// <exception cref="FormatException"><tt>s</tt> is not in a valid Photocurrent format.</exception>
		/// <exception cref="FormatException">The Units indicate that s is not standard unit Photocurrent.</exception>
		public static Photocurrent Parse(string s, IFormatProvider formatProvider)
		{
			OtdrFormatter.PowerFormatProvider formatter;
			ValueAccuracy accuracy = ValueAccuracy.Normal;

			if (formatProvider == null)
			{
				formatter = OtdrFormatter.CurrentFormatter.Power;
				formatProvider = formatter;
			}
			else
			{
				formatter = formatProvider.GetFormat(typeof(OtdrFormatter.PowerFormatProvider)) as OtdrFormatter.PowerFormatProvider;

				if (formatter == null)
				{
					if (formatProvider is System.Globalization.CultureInfo && String.IsNullOrEmpty((formatProvider as System.Globalization.CultureInfo).Name))
						formatter = OtdrFormatter.InvariantCulture.Power;
					else
						formatter = OtdrFormatter.CurrentFormatter.Power;
				}
			}

			// A null s skips trimming and marker detection and is passed to DoubleParse unchanged.
			if (s != null)
			{
				s = s.Trim();

				// The NaN text is matched before any marker is stripped, and it always yields a
				// Normal NaN with no tag.
				if (String.Equals(s, formatter.NumberFormat.NaNSymbol, StringComparison.Ordinal) || String.Equals(s, System.Globalization.CultureInfo.InvariantCulture.NumberFormat.NaNSymbol, StringComparison.Ordinal))
				{
					return new Photocurrent(Double.NaN);
				}
				else
				{
					// Empty markers are skipped because StartsWith with an empty string matches
					// every input. At most one marker is removed, and the over-estimate marker is
					// tested first.
					if (!String.IsNullOrEmpty(formatter.OverEstimatedSymbol) && s.StartsWith(formatter.OverEstimatedSymbol, StringComparison.Ordinal))
					{
						accuracy = ValueAccuracy.OverEstimated;
						s = s.Remove(0, formatter.OverEstimatedSymbol.Length);
					}
					else if (!String.IsNullOrEmpty(formatter.UnderEstimatedSymbol) && s.StartsWith(formatter.UnderEstimatedSymbol, StringComparison.Ordinal))
					{
						accuracy = ValueAccuracy.UnderEstimated;
						s = s.Remove(0, formatter.UnderEstimatedSymbol.Length);
					}
				}
			}

			// The sign is kept and no tag is attached, so a parsed value converts to NaN power. If
			// the under-estimate marker is the negative sign, "-3" is stripped to 3
			// UnderEstimated; otherwise "-3" parses to -3 Normal.
			return new Photocurrent(OtdrFormatter.DoubleParse(s, formatter, Unit.uA, Unit.uA), accuracy, null);
		}
		#endregion

		#region TryParse

		/// <overloads>
		/// Converts the string representation of a Photocurrent to its Photocurrent equivalent and returns a value that indicates whether the conversion succeeded or failed.
		/// </overloads>
		/// <summary>
		/// Converts the string representation of a Photocurrent to its Photocurrent equivalent and returns a value that indicates whether the conversion succeeded or failed.
		/// </summary>
		/// <param name="s">A string representing the Photocurrent to convert. The string value is assumed to be in
		/// microamps, unless a unit string is present.</param>
		/// <param name="result">When this method returns, contains the Photocurrent equivalent to the numeric value contained in s.</param>
		/// <returns><tt>true</tt> if s was converted successfully; otherwise, <tt>false</tt>.</returns>
		public static bool TryParse(string s, out Photocurrent result)
		{
			return TryParse(s, null, out result);
		}

		/// <summary>
		/// Converts the string representation of a Photocurrent to its Photocurrent equivalent and returns a value that indicates whether the conversion succeeded or failed.
		/// </summary>
		/// <param name="s">A string representing the Photocurrent to convert. The string value is assumed to be in
		/// microamps, unless a unit string is present.</param>
		/// <param name="formatProvider">An IFormatProvider to be used to determine the form of the output.</param>
		/// <param name="result">When this method returns, contains the Photocurrent equivalent to the numeric value contained in s.</param>
		/// <returns><tt>true</tt> if s was converted successfully; otherwise, <tt>false</tt>.</returns>
		/// <remarks>Returns <tt>false</tt> when the Units indicate that s is not Microamp Photocurrent.</remarks>
		public static bool TryParse(string s, IFormatProvider formatProvider, out Photocurrent result)
		{
			OtdrFormatter.PowerFormatProvider formatter;
			ValueAccuracy accuracy = ValueAccuracy.Normal;

			if (formatProvider == null)
			{
				formatter = OtdrFormatter.CurrentFormatter.Power;
				formatProvider = formatter;
			}
			else
			{
				formatter = formatProvider.GetFormat(typeof(OtdrFormatter.PowerFormatProvider)) as OtdrFormatter.PowerFormatProvider;

				if (formatter == null)
				{
					if (formatProvider is System.Globalization.CultureInfo && String.IsNullOrEmpty((formatProvider as System.Globalization.CultureInfo).Name))
						formatter = OtdrFormatter.InvariantCulture.Power;
					else
						formatter = OtdrFormatter.CurrentFormatter.Power;
				}
			}

			if (s != null)
			{
				s = s.Trim();

				if (String.Equals(s, formatter.NumberFormat.NaNSymbol, StringComparison.Ordinal) || String.Equals(s, System.Globalization.CultureInfo.InvariantCulture.NumberFormat.NaNSymbol, StringComparison.Ordinal))
				{
					// The NaN shortcut reports success without calling TryDoubleParse.
					result = new Photocurrent(Double.NaN);
					return true;
				}
				else
				{
					if (!String.IsNullOrEmpty(formatter.OverEstimatedSymbol) && s.StartsWith(formatter.OverEstimatedSymbol, StringComparison.Ordinal))
					{
						accuracy = ValueAccuracy.OverEstimated;
						s = s.Remove(0, formatter.OverEstimatedSymbol.Length);
					}
					else if (!String.IsNullOrEmpty(formatter.UnderEstimatedSymbol) && s.StartsWith(formatter.UnderEstimatedSymbol, StringComparison.Ordinal))
					{
						accuracy = ValueAccuracy.UnderEstimated;
						s = s.Remove(0, formatter.UnderEstimatedSymbol.Length);
					}
				}
			}

			Double value;
			// result is assigned even when parsing fails, keeps any stripped marker, and never
			// carries a tag.
			Boolean success = OtdrFormatter.TryDoubleParse(s, formatter, Unit.uA, Unit.uA, out value);
			result = new Photocurrent(value, accuracy, null);
			return success;
		}
		#endregion

		#region IConvertible implementation

		/// <summary>
		/// Returns the TypeCode for value type <see cref="Photocurrent" />.
		/// </summary>
		/// <returns>The enumerated constant, TypeCode.Object.</returns>
		TypeCode IConvertible.GetTypeCode()
		{
			// Returning Object makes Convert.ChangeType call ToType instead of converting
			// directly.
			return TypeCode.Object;
		}

		/// <summary>
		/// Returns the value of the underlying value of the current <see cref="Photocurrent" />
		/// object as a Boolean.
		/// </summary>
		/// <param name="provider">Not used.</param>
		/// <returns>A Boolean that contains the value of the underlying value of the
		/// current <see cref="Photocurrent" />.</returns>
		bool IConvertible.ToBoolean(IFormatProvider provider)
		{
			// These conversions use the signed microamp number only, so accuracy and tag are lost.
			// Any nonzero value, NaN included, gives true.
			return Convert.ToBoolean(value);
		}

		/// <summary>
		/// Converts the value of the current <see cref="Photocurrent" /> object to an 8-bit unsigned integer.
		/// </summary>
		/// <param name="provider">Not used.</param>
		/// <returns>An 8-bit unsigned integer equivalent to the value of the value of the
		/// current <see cref="Photocurrent" />-derived object.</returns>
		byte IConvertible.ToByte(IFormatProvider provider)
		{
			// Convert rounds to the nearest integer with halves to even. It throws
			// OverflowException for NaN or for values outside the target range. The same holds for
			// the other integer conversions below.
			return Convert.ToByte(value);
		}

		/// <summary>
		/// Converts the value of the current <see cref="Photocurrent" /> object to a Unicode character.
		/// </summary>
		/// <param name="provider">Not used.</param>
		/// <returns>A Unicode character equivalent to the value of the value of the
		/// current <see cref="Photocurrent" />-derived object.</returns>
		char IConvertible.ToChar(IFormatProvider provider)
		{
			// Convert rejects a double with InvalidCastException, both here and in ToDateTime.
			return Convert.ToChar(value);
		}

		/// <summary>
		/// This conversion is not supported. Attempting to do so throws an
		/// <see cref="InvalidCastException" /> exception.
		/// </summary>
		/// <param name="provider">Not used.</param>
		/// <returns><c>false</c></returns>
		DateTime IConvertible.ToDateTime(IFormatProvider provider)
		{
			return Convert.ToDateTime(value);
		}

		/// <summary>
		/// Converts the value of the current <see cref="Photocurrent" /> object to a decimal number.
		/// </summary>
		/// <param name="provider">Not used.</param>
		/// <returns>A decimal number with the same value as the value of the current <see cref="Photocurrent" />.</returns>
		decimal IConvertible.ToDecimal(IFormatProvider provider)
		{
			// NaN and infinity throw OverflowException here.
			return Convert.ToDecimal(this.value);
		}

		/// <summary>
		/// Converts the value of the current <see cref="Photocurrent" />-derived object to a
		/// double-precision floating-point number.
		/// </summary>
		/// <param name="provider">Not used.</param>
		/// <returns>A double-precision floating-point number equivalent to the value of the value of the
		/// current <see cref="Photocurrent" />-derived object.</returns>
		double IConvertible.ToDouble(IFormatProvider provider)
		{
			return value;
		}

		/// <summary>
		/// Converts the value of the current <see cref="Photocurrent" />-derived object to a
		/// 16-bit signed integer.
		/// </summary>
		/// <param name="provider">Not used.</param>
		/// <returns>A 16-bit signed integer equivalent to the value of the value of the
		/// current <see cref="Photocurrent" />-derived object.</returns>
		short IConvertible.ToInt16(IFormatProvider provider)
		{
			return Convert.ToInt16(value);
		}

		/// <summary>
		/// Converts the value of the current <see cref="Photocurrent" />-derived object to a
		/// 32-bit signed integer.
		/// </summary>
		/// <param name="provider">Not used.</param>
		/// <returns>A 32-bit signed integer equivalent to the value of the value of the
		/// current <see cref="Photocurrent" />-derived object.</returns>
		int IConvertible.ToInt32(IFormatProvider provider)
		{
			return Convert.ToInt32(value);
		}

		/// <summary>
		/// Converts the value of the current <see cref="Photocurrent" />-derived object to a
		/// 64-bit signed integer.
		/// </summary>
		/// <param name="provider">Not used.</param>
		/// <returns>A 64-bit signed integer equivalent to the value of the value of the
		/// current <see cref="Photocurrent" />-derived object.</returns>
		long IConvertible.ToInt64(IFormatProvider provider)
		{
			return Convert.ToInt64(value);
		}

		/// <summary>
		/// Converts the value of the current <see cref="Photocurrent" />-derived object
		/// to an 8-bit signed integer.
		/// </summary>
		/// <param name="provider">Not used.</param>
		/// <returns>An 8-bit signed integer equivalent to the value of the value of the
		/// current <see cref="Photocurrent" />-derived object.</returns>
		sbyte IConvertible.ToSByte(IFormatProvider provider)
		{
			return Convert.ToSByte(value);
		}

		/// <summary>
		/// Converts the value of the current <see cref="Photocurrent" /> object to a
		/// single-precision floating-point number.
		/// </summary>
		/// <param name="provider">Not used.</param>
		/// <returns>A single-precision floating-point number equivalent to the value of the value of the
		/// current <see cref="Photocurrent" />-derived object.</returns>
		float IConvertible.ToSingle(IFormatProvider provider)
		{
			return Convert.ToSingle(value);
		}

		/// <summary>
		/// Converts the value of the current <see cref="Photocurrent" /> object to the specified type.
		/// </summary>
		/// <param name="provider">An IFormatProvider used for string and numeric conversions.</param>
		/// <returns>The value of the value of the
		/// current <see cref="Photocurrent" />-derived object.</returns>
		object IConvertible.ToType(Type conversionType, IFormatProvider provider)
		{
			TypeCode conversionTypeCode = Type.GetTypeCode(conversionType);
			switch (conversionTypeCode) {
				case TypeCode.Object:
					if (conversionType.Equals(typeof(Power)))
						return this.Power;
					break;
				// A string goes through ToString(provider), so the power formatter rules above
				// apply.
				case TypeCode.String:
					return ToString(provider);
			}

			// Every remaining type is converted from the raw microamp double.
			return Convert.ChangeType(value, conversionType, provider);
		}

		/// <summary>
		/// Converts the value of the current <see cref="Photocurrent" /> object
		/// to an 16-bit unsigned integer.
		/// </summary>
		/// <param name="provider">Not used.</param>
		/// <returns>An 16-bit signed integer equivalent to the value of the value of the
		/// current <see cref="Photocurrent" />-derived object.</returns>
		ushort IConvertible.ToUInt16(IFormatProvider provider)
		{
			return Convert.ToUInt16(value);
		}

		/// <summary>
		/// Converts the value of the current <see cref="Photocurrent" /> object
		/// to an 32-bit unsigned integer.
		/// </summary>
		/// <param name="provider">Not used.</param>
		/// <returns>A 32-bit signed integer equivalent to the value of the value of the
		/// current <see cref="Photocurrent" />-derived object.</returns>
		uint IConvertible.ToUInt32(IFormatProvider provider)
		{
			return Convert.ToUInt32(value);
		}

		/// <summary>
		/// Converts the value of the current <see cref="Photocurrent" /> object
		/// to an 64-bit unsigned integer.
		/// </summary>
		/// <param name="provider">Not used.</param>
		/// <returns>A 64-bit signed integer equivalent to the value of the value of the
		/// current <see cref="Photocurrent" />-derived object.</returns>
		ulong IConvertible.ToUInt64(IFormatProvider provider)
		{
			return Convert.ToUInt64(value);
		}

		#endregion
	}
}
