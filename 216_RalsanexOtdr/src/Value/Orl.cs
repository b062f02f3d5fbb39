using System;
using Ralsanex.Kernos;
using Convert = System.Convert;

namespace Ralsanex.Otdr.Value
{
	/// <summary>
	/// Represents an Optical Return Loss (ORL) value.
	/// </summary>
	[Serializable]
	public struct Orl : IComparable, IComparable<Orl>, IEquatable<Orl>, IFormattable, IConvertible
	{
		/// <summary>
		/// Initializes a new ORL value.
		/// </summary>
		/// <param name="value">The ORL value in dB.</param>
		/// <remarks>
		/// By default, ORL values are not estimated. A value less than 0 indicates an under estimated ORL value.
		/// To specify an estimated value, <see cref="Orl(double, ValueAccuracy)" /> should be used.
		/// </remarks>
		public Orl([Unit(Unit.dB)] double value)
		{
			// The sign becomes the accuracy and only the magnitude is stored. For example, new
			// Orl(-45.2) stores 45.2 as UnderEstimated, and LegacyValue gives back -45.2.
			this.value = Math.Abs(value);
			if (value < 0.0)
				accuracy = ValueAccuracy.UnderEstimated;
			else
				accuracy = ValueAccuracy.Normal;
		}

		/// <summary>
		/// Initializes a new ORL value.
		/// </summary>
		/// <param name="value">The ORL value in dB.</param>
		/// <param name="underEstimated">Specifies whether the value is estimated or not.</param>
		/// <remarks>
		/// The <paramref name="value" /> should be greater than or equal to 0. A value less than 0 indicates an under
		/// estimated ORL value.
		/// </remarks>
		public Orl([Unit(Unit.dB)] double value, bool underEstimated)
		{
			this.value = Math.Abs(value);
			// A true flag always wins. With false, a negative value still marks the result
			// UnderEstimated, so new Orl(-30, false) is 30 dB UnderEstimated.
			if (underEstimated)
				accuracy = ValueAccuracy.UnderEstimated;
			else
			{
				accuracy = ValueAccuracy.Normal;
				if (value < 0.0)
					accuracy = ValueAccuracy.UnderEstimated;
			}
		}

		/// <summary>
		/// Initializes a new ORL value.
		/// </summary>
		/// <param name="value">The ORL value in dB.</param>
		/// <param name="accuracy">Specifies the accuracy of the value.</param>
		/// <remarks>
		/// The <paramref name="value" /> should be greater than 0. If the <paramref name="accuracy" /> is
		/// <see cref="ValueAccuracy.Normal" /> and a value less than 0 is specified, the accuracy will
		/// automatically be set to <see cref="ValueAccuracy.UnderEstimated" />.
		/// </remarks>
		public Orl([Unit(Unit.dB)] double value, ValueAccuracy accuracy)
		{
			this.value = Math.Abs(value);
			this.accuracy = accuracy;

			// A negative sign overrides Normal only. Any other accuracy is kept and the sign is
			// dropped, so new Orl(-30, ValueAccuracy.OverEstimated) is 30 dB OverEstimated.
			if (this.accuracy == ValueAccuracy.Normal && value < 0.0)
				this.accuracy = ValueAccuracy.UnderEstimated;
		}

		/// <summary>
		/// The current ORL value.
		/// </summary>
		[Unit(Unit.dB)]
		public double Value
		{
			get { return value; }
			// The setter stores the value as given. It does not take the absolute value or change
			// Accuracy, so a negative value set here stays negative.
			set { this.value = value; }
		}

		/// <summary>
		/// The accuracy of this ORL value.
		/// </summary>
		public ValueAccuracy Accuracy
		{
			get { return accuracy; }
			set { accuracy = value; }
		}

		/// <summary>
		/// Indicates whether this ORL value is estimated or not.
		/// </summary>
		public Boolean UnderEstimated
		{
			get { return accuracy == ValueAccuracy.UnderEstimated; }
			set
			{
				// Assigning false always yields Normal, even when the current accuracy is
				// OverEstimated.
				if (value)
					accuracy = ValueAccuracy.UnderEstimated;
				else
					accuracy = ValueAccuracy.Normal;
			}
		}

		/// <summary>
		/// Legacy value including over or under estimated info.
		/// </summary>
		public Double LegacyValue
		{
			get
			{
				// An under-estimate is carried as a negative sign. OverEstimated comes back
				// positive, the same as Normal, so this form cannot express over-estimation.
				if (accuracy == ValueAccuracy.UnderEstimated)
					return -value;
				else
					return value;
			}
		}

		double value;
		ValueAccuracy accuracy;

		#region Equality

		/// <summary>
		/// Returns the hash code for this instance.
		/// </summary>
		/// <returns>The hash code for the instance.</returns>
		public override int GetHashCode()
		{
			// Equal instances have the same value or are both NaN, so hashing the value alone
			// stays consistent with Equals. Values that differ only in accuracy share a hash code.
			return value.GetHashCode();
		}

		/// <summary>
		/// Indicates whether the current object is equal to another object of the same type.
		/// </summary>
		/// <param name="obj">An object to compare with this object.</param>
		/// <returns><see langword="true" /> if obj is equal to this instance.</returns>
		public override bool Equals(object obj)
		{
			return obj is Orl && this.Equals((Orl)obj);
		}

		/// <summary>
		/// Indicates whether the current object is equal to another object of the same type.
		/// </summary>
		/// <param name="other">An object to compare with this object.</param>
		/// <returns><see langword="true" /> if obj is equal to this instance.</returns>
		public bool Equals(Orl other)
		{
			// Equality goes through CompareTo, so it needs matching accuracy as well as matching
			// value: 30 dB Normal is not equal to 30 dB UnderEstimated.
			return Equals(other, this);
		}

		/// <summary>
		/// Returns a value indicating whether the values of two specified <see cref="Orl" /> objects are equal.
		/// </summary>
		/// <param name="obj1">The first ORL.</param>
		/// <param name="obj2">The second ORL.</param>
		/// <returns></returns>
		public static bool Equals(Orl obj1, Orl obj2)
		{
			return obj1.CompareTo(obj2) == 0;
		}

		/// <summary>
		/// Returns a value indicating whether the values of two specified <see cref="Orl" /> objects are equal.
		/// </summary>
		/// <param name="obj1">The first ORL.</param>
		/// <param name="obj2">The second ORL.</param>
		/// <returns></returns>
		public static bool operator ==(Orl obj1, Orl obj2)
		{
			return Orl.Equals(obj1, obj2);
		}

		/// <summary>
		/// Indicates whether the values of two specified <see cref="Orl" /> objects are not equal.
		/// </summary>
		/// <param name="obj1">The first ORL.</param>
		/// <param name="obj2">The second ORL.</param>
		/// <returns></returns>
		public static bool operator !=(Orl obj1, Orl obj2)
		{
			return !Orl.Equals(obj1, obj2);
		}

		#endregion

		#region CompareTo

		/// <summary>
		/// Compares this instance to another Orl instance and returns an indication of their relative values.
		/// </summary>
		/// <param name="other">The other Orl to compare.</param>
		/// <returns>
		/// A signed number indicating the relative values of this instance and <paramref name="other" />.
		/// 
		/// Return value &lt; 0 if this instance is less than value, i.e. this instance has less optical return loss.
		/// 
		/// Return value = 0 if this instance is equal to value, i.e. this instance has the same optical return loss.
		/// 
		/// Return value &gt; 0 if this instance is greater than value, i.e. this instance has more optical return loss.
		/// </returns>
		public int CompareTo(Orl other)
		{
			// Accuracy outranks the number. Every Normal value sorts before every OverEstimated
			// one, and OverEstimated sorts before UnderEstimated, whatever the dB values. Values
			// are compared only when the accuracies match, and then in reverse order, so the
			// higher dB figure sorts first. For example, Orl(50) < Orl(40) is true, and Orl(60) <
			// new Orl(20, ValueAccuracy.OverEstimated) is also true.
			if (value == other.value && accuracy == other.accuracy)
				return 0;
			else
			{
				if (accuracy != other.accuracy)
				{
					if (accuracy == ValueAccuracy.Normal && other.accuracy != ValueAccuracy.Normal)
						return -1;

					if (accuracy != ValueAccuracy.Normal && other.accuracy == ValueAccuracy.Normal)
						return 1;

					if (accuracy == ValueAccuracy.OverEstimated && other.accuracy == ValueAccuracy.UnderEstimated)
						return -1;

					return 1;
				}
				else
				{
					// Comparing NaN without negation keeps NaN before every number; negating would
					// move it to the end. Double.CompareTo treats two NaNs as equal, so two NaN
					// values of the same accuracy compare as 0 and are == to each other.
					if (Double.IsNaN(value) || Double.IsNaN(other.value))
						return value.CompareTo(other.value); // This is because NaNs are never equal.
					else
						return -value.CompareTo(other.value);
				}
			}
		}

		/// <summary>
		/// Compares this instance to another Orl instance and returns an indication of their relative values.
		/// </summary>
		/// <param name="obj">The other Orl to compare.</param>
		/// <returns>
		/// A signed number indicating the relative values of this instance and <paramref name="obj" />.
		/// 
		/// Return value &lt; 0 if this instance is less than value, i.e. this instance has less optical return loss.
		/// 
		/// Return value = 0 if this instance is equal to value, i.e. this instance has the same optical return loss.
		/// 
		/// Return value &gt; 0 if this instance is greater than value, i.e. this instance has more optical return loss.
		/// </returns>
		public int CompareTo(object obj)
		{
			// A null reference sorts before any Orl, following the IComparable convention.
			if (obj == null)
				return 1;
			if (obj is Orl)
				return this.CompareTo((Orl)obj);
			else
				throw new ArgumentException("obj is not the same type as this instance.", "obj");
		}

		/// <summary>
		/// Indicates whether the specified ORL is greater than another ORL.
		/// </summary>
		/// <param name="left">The left hand side.</param>
		/// <param name="right">The right hand side.</param>
		/// <returns>
		/// True if the left hand side comparison does represent a greater ORL than the right hand side.
		/// i.e. the left hand side has a lower ORL value.
		/// </returns>
		public static bool operator >(Orl left, Orl right)
		{
			// Because CompareTo reverses the order, left > right for two values of equal accuracy
			// means left has the lower dB figure.
			return left.CompareTo(right) > 0;
		}

		/// <summary>
		/// Indicates whether the specified ORL is greater than or equal to another ORL.
		/// </summary>
		/// <param name="left">The left hand side.</param>
		/// <param name="right">The right hand side.</param>
		/// <returns>
		/// True if the left hand side comparison does represent a greater or equal ORL than the right hand side.
		/// i.e. the left hand side has a lower or equal ORL value.
		/// </returns>
		public static bool operator >=(Orl left, Orl right)
		{
			return left.CompareTo(right) >= 0;
		}

		/// <summary>
		/// Indicates whether the specified ORL is less than another ORL.
		/// </summary>
		/// <param name="left">The left hand side.</param>
		/// <param name="right">The right hand side.</param>
		/// <returns>
		/// True if the left hand side comparison does represent a lower ORL than the right hand side.
		/// i.e. the left hand side has a higher ORL value.
		/// </returns>
		public static bool operator <(Orl left, Orl right)
		{
			return left.CompareTo(right) < 0;
		}

		/// <summary>
		/// Indicates whether the specified ORL is less than or equal to another ORL.
		/// </summary>
		/// <param name="left">The left hand side.</param>
		/// <param name="right">The right hand side.</param>
		/// <returns>
		/// True if the left hand side comparison does represent a lower or equal ORL than the right hand side.
		/// i.e. the left hand side has a higher or equal ORL value.
		/// </returns>
		public static bool operator <=(Orl left, Orl right)
		{
			return left.CompareTo(right) <= 0;
		}

		#endregion

		#region Implicit cast

		/// <summary>
		/// Converts a double instance to an ORL value.
		/// </summary>
		/// <param name="value">A double representing the ORL value to be converted.</param>
		/// <returns>An ORL object with the specified value.</returns>
		public static implicit operator Orl(double value)
		{
			// This goes through the single-argument constructor, so a negative double becomes an
			// UnderEstimated value of the same magnitude.
			return new Orl(value);
		}

		/// <summary>
		/// Converts an Orl struct to a double.
		/// </summary>
		/// <param name="value">The Orl to be converted to a double.</param>
		/// <returns>A double object representing the ORL value.</returns>
		public static implicit operator double(Orl value)
		{
			// Only the magnitude is returned and the accuracy is lost. Use LegacyValue to keep an
			// under-estimate as a negative sign.
			return value.value;
		}

		#endregion

		#region IFormattable implementation

		/// <summary>
		/// Returns a String containing this ORL value as the standard unit in dB with the supplied format.
		/// </summary>
		/// <returns>A String containing this ORL value as the standard unit in dB with the supplied format.</returns>
		public override String ToString()
		{
			return ToString(null, null);
		}

		/// <summary>
		/// Returns a String containing this ORL value as the standard unit in dB with the supplied format.
		/// </summary>
		/// <param name="format">The format in .NET format, where U adds the dB unit.</param>
		/// <returns>A String containing this ORL value as the standard unit in dB with the supplied format.</returns>
		public String ToString(String format)
		{
			return ToString(format, null);
		}

		/// <summary>
		/// Returns a String containing this ORL value as the current scaled unit in dB.
		/// </summary>
		/// <param name="provider">An IFormatProvider to be used to determine the form of the output.</param>
		/// <returns>A String containing this ORL value as the current scaled unit in dB.</returns>
		public String ToString(IFormatProvider provider)
		{
			return ToString(null, provider);
		}

		/// <summary>
		/// Returns a String containing this ORL value as the current scaled unit in dB with the supplied format.
		/// </summary>
		/// <param name="format">The format in .NET format, where U adds the dB unit.</param>
		/// <param name="formatProvider">An IFormatProvider to be used to determine the form of the output.</param>
		/// <returns>A String containing this ORL value as the current scaled unit in dB with the supplied format.</returns>
		public String ToString(String format, IFormatProvider formatProvider)
		{
			if (String.IsNullOrEmpty(format))
				format = "G";

			OtdrFormatter.OrlFormatProvider formatter;

			if (formatProvider != null)
			{
				// A provider that supplies an OrlFormatProvider is used directly. The invariant
				// culture (empty Name) maps to the invariant formatter. Any other provider,
				// including a specific culture, is replaced by the current formatter.
				formatter = formatProvider.GetFormat(typeof(OtdrFormatter.OrlFormatProvider)) as OtdrFormatter.OrlFormatProvider;

				if (formatter != null)
					formatProvider = formatter;
				else
				{
					if (formatProvider is System.Globalization.CultureInfo && String.IsNullOrEmpty((formatProvider as System.Globalization.CultureInfo).Name))
						formatter = OtdrFormatter.InvariantCulture.Orl;
					else
						formatter = OtdrFormatter.CurrentFormatter.Orl;

					// From here on the number is written through the resolved formatter, not
					// through the caller's provider.
					formatProvider = formatter;
				}
			}
			else
			{
				formatter = OtdrFormatter.CurrentFormatter.Orl;
				formatProvider = formatter;
			}

			String symbol = String.Empty;
			String scaledFormat = String.Empty;
			String separator = String.Empty;

			// Only the first character selects the layout. G and N write the number with an
			// estimate marker, and U also appends the unit. Any further characters become the
			// precision below.
			switch (format[0])
			{
				case 'G':
				case 'N':
				case 'g':
				case 'n':
					scaledFormat = "N";

					// NaN and infinity are written without an estimate marker.
					if (accuracy != ValueAccuracy.Normal && !Double.IsNaN(value) && !Double.IsInfinity(value))
					{
						if (accuracy == ValueAccuracy.UnderEstimated)
						{
							// Special case is in case the negative sign is used for under estimated values (it is needed for
							// the output to be able to be correctly parsed back to this ORL instance.
							Boolean add = true;
							// The stored value is negative only after the Value setter was given a
							// negative number. If the under-estimate marker equals the culture's
							// negative sign, the number already begins with it, and adding it
							// again would not parse back to this value.
							if (value < 0.0 && String.Equals(formatter.UnderEstimatedSymbol, formatter.NumberFormat.NegativeSign, StringComparison.Ordinal))
								add = false;

							if (add)
								symbol = formatter.UnderEstimatedSymbol;
						}
						else
							symbol = formatter.OverEstimatedSymbol;
					}
					break;
				case 'U':
				case 'u':
					{
						scaledFormat = "N";

						// NaN and infinity get neither a marker nor the unit text.
						if (!Double.IsNaN(value) && !Double.IsInfinity(value))
						{
							if (accuracy == ValueAccuracy.UnderEstimated)
							{
								// Special case is in case the negative sign is used for under estimated values (it is needed for
								// the output to be able to be correctly parsed back to this ORL instance.
								Boolean add = true;
								if (value < 0.0 && String.Equals(formatter.UnderEstimatedSymbol, formatter.NumberFormat.NegativeSign, StringComparison.Ordinal))
									add = false;

								if (add)
									symbol = formatter.UnderEstimatedSymbol;
							}
							else if (accuracy == ValueAccuracy.OverEstimated)
								symbol = formatter.OverEstimatedSymbol;

							separator = formatter.UnitSeparator + Kernos.Convert.ToString(Unit.dB, true);
						}
					}
					break;
				default:
					// Any other leading letter is rejected, such as the F in "F2".
					throw new FormatException(String.Format("The {0} format string is not supported.", format));
			}

			// The rest of the format is appended unchanged to "N", so "G2" and "U2" both format
			// the number with "N2".
			if (format.Length > 1)
				scaledFormat += format.Remove(0, 1);

			return symbol + value.ToString(scaledFormat, formatProvider) + separator;
		}

		#endregion

		#region Parse

		/// <overloads>
		/// Converts the string representation of an Orl to its Orl equivalent.
		/// </overloads>
		/// <summary>
		/// Converts the string representation of an Orl to its Orl equivalent.
		/// </summary>
		/// <param name="s">A string representing the Orl to convert. The string value is assumed to be in Decibels, unless a unit string is present.</param>
		/// <returns>An Orl object.</returns>
		/// <exception cref="ArgumentNullException"><tt>s</tt> is null.</exception>
		/// <exception cref="FormatException"><tt>s</tt> is not in a valid Orl format.</exception>
		public static Orl Parse(string s)
		{
			return Parse(s, null);
		}

		/// <summary>
		/// Converts the string representation of an Orl to its Orl equivalent.
		/// </summary>
		/// <param name="s">A string representing the Orl to convert. The string value is assumed to be in Decibels, unless a unit string is present.</param>
		/// <param name="formatProvider">An IFormatProvider to be used to determine the form of the output.</param>
		/// <returns>An Orl object.</returns>
		/// <exception cref="ArgumentNullException"><tt>s</tt> is null.</exception>
		/// <exception cref="FormatException"><tt>s</tt> is not in a valid Orl format.</exception>
		/// <exception cref="FormatException">The Units indicate that s is not standard unit Orl.</exception>
		public static Orl Parse(string s, IFormatProvider formatProvider)
		{
			OtdrFormatter.OrlFormatProvider formatter;
			ValueAccuracy accuracy = ValueAccuracy.Normal;

			if (formatProvider == null)
			{
				formatter = OtdrFormatter.CurrentFormatter.Orl;
				formatProvider = formatter;
			}
			else
			{
				formatter = formatProvider.GetFormat(typeof(OtdrFormatter.OrlFormatProvider)) as OtdrFormatter.OrlFormatProvider;

				if (formatter == null)
				{
					if (formatProvider is System.Globalization.CultureInfo && String.IsNullOrEmpty((formatProvider as System.Globalization.CultureInfo).Name))
						formatter = OtdrFormatter.InvariantCulture.Orl;
					else
						formatter = OtdrFormatter.CurrentFormatter.Orl;
				}
			}

			// A null s skips trimming and marker detection and is passed to DoubleParse unchanged.
			if (s != null)
			{
				s = s.Trim();

				// The NaN text is matched before any marker is stripped. It can come from the
				// formatter's culture or the invariant one, and it always yields a Normal NaN.
				if (String.Equals(s, formatter.NumberFormat.NaNSymbol, StringComparison.Ordinal) || String.Equals(s, System.Globalization.CultureInfo.InvariantCulture.NumberFormat.NaNSymbol, StringComparison.Ordinal))
				{
					return new Orl(Double.NaN);
				}
				else
				{
					// Empty markers are skipped because StartsWith with an empty string matches
					// every input. The over-estimate marker is tested first, and at most one
					// marker is removed.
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

			// The accuracy constructor also turns a negative Normal result into UnderEstimated. So
			// "-30" gives 30 dB UnderEstimated whether or not the under-estimate marker is the
			// negative sign.
			return new Orl(OtdrFormatter.DoubleParse(s, formatter, Unit.dB, Unit.dB), accuracy);
		}

		#endregion

		#region TryParse

		/// <overloads>
		/// Converts the string representation of an Orl to its Orl equivalent and returns a value that indicates whether the conversion succeeded or failed.
		/// </overloads>
		/// <summary>
		/// Converts the string representation of an Orl to its Orl equivalent and returns a value that indicates whether the conversion succeeded or failed.
		/// </summary>
		/// <param name="s">A string representing the Orl to convert. The string value is assumed to be in
		/// Decibels, unless a unit string is present.</param>
		/// <param name="result">When this method returns, contains the Orl equivalent to the numeric value contained in s.</param>
		/// <returns><tt>true</tt> if s was converted successfully; otherwise, <tt>false</tt>.</returns>
		public static bool TryParse(string s, out Orl result)
		{
			return TryParse(s, null, out result);
		}

		/// <summary>
		/// Converts the string representation of an Orl to its Orl equivalent and returns a value that indicates whether the conversion succeeded or failed.
		/// </summary>
		/// <param name="s">A string representing the Orl to convert. The string value is assumed to be in
		/// Decibels, unless a unit string is present.</param>
		/// <param name="formatProvider">An IFormatProvider to be used to determine the form of the output.</param>
		/// <param name="result">When this method returns, contains the Orl equivalent to the numeric value contained in s.</param>
		/// <returns><tt>true</tt> if s was converted successfully; otherwise, <tt>false</tt>.</returns>
		/// <remarks>Returns <tt>false</tt> when the Units indicate that s is not Decibel Orl.</remarks>
		public static bool TryParse(string s, IFormatProvider formatProvider, out Orl result)
		{
			OtdrFormatter.OrlFormatProvider formatter;
			ValueAccuracy accuracy = ValueAccuracy.Normal;

			if (formatProvider == null)
			{
				formatter = OtdrFormatter.CurrentFormatter.Orl;
				formatProvider = formatter;
			}
			else
			{
				formatter = formatProvider.GetFormat(typeof(OtdrFormatter.OrlFormatProvider)) as OtdrFormatter.OrlFormatProvider;

				if (formatter == null)
				{
					if (formatProvider is System.Globalization.CultureInfo && String.IsNullOrEmpty((formatProvider as System.Globalization.CultureInfo).Name))
						formatter = OtdrFormatter.InvariantCulture.Orl;
					else
						formatter = OtdrFormatter.CurrentFormatter.Orl;
				}
			}

			if (s != null)
			{
				s = s.Trim();

				if (String.Equals(s, formatter.NumberFormat.NaNSymbol, StringComparison.Ordinal) || String.Equals(s, System.Globalization.CultureInfo.InvariantCulture.NumberFormat.NaNSymbol, StringComparison.Ordinal))
				{
					// The NaN shortcut reports success without calling TryDoubleParse.
					result = new Orl(Double.NaN);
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
			// result is assigned even when parsing fails, and it keeps any marker already stripped
			// from s.
			Boolean success = OtdrFormatter.TryDoubleParse(s, formatter, Unit.dB, Unit.dB, out value);
			result = new Orl(value, accuracy);
			return success;
		}

		#endregion

		#region IConvertible implementation

		/// <summary>
		/// Returns the TypeCode for value type <see cref="Orl" />.
		/// </summary>
		/// <returns>The enumerated constant, TypeCode.Object.</returns>
		TypeCode IConvertible.GetTypeCode()
		{
			// Returning Object makes Convert.ChangeType call ToType instead of converting
			// directly.
			return TypeCode.Object;
		}

		/// <summary>
		/// Returns the value of the underlying value of the current <see cref="Orl" />
		/// object as a Boolean.
		/// </summary>
		/// <param name="provider">Not used.</param>
		/// <returns>A Boolean that contains the value of the underlying value of the
		/// current <see cref="Orl" />.</returns>
		bool IConvertible.ToBoolean(IFormatProvider provider)
		{
			// These conversions use the stored magnitude only, so the accuracy is lost. Any
			// nonzero value, NaN included, gives true.
			return Convert.ToBoolean(value);
		}

		/// <summary>
		/// Converts the value of the current <see cref="Orl" /> object to an 8-bit unsigned integer.
		/// </summary>
		/// <param name="provider">Not used.</param>
		/// <returns>An 8-bit unsigned integer equivalent to the value of the value of the
		/// current <see cref="Orl" />-derived object.</returns>
		byte IConvertible.ToByte(IFormatProvider provider)
		{
			// Convert rounds to the nearest integer with halves to even. It throws
			// OverflowException for NaN or for values outside the target range. The same holds for
			// the other integer conversions below.
			return Convert.ToByte(value);
		}

		/// <summary>
		/// Converts the value of the current <see cref="Orl" /> object to a Unicode character.
		/// </summary>
		/// <param name="provider">Not used.</param>
		/// <returns>A Unicode character equivalent to the value of the value of the
		/// current <see cref="Orl" />-derived object.</returns>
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
		/// Converts the value of the current <see cref="Orl" /> object to a decimal number.
		/// </summary>
		/// <param name="provider">Not used.</param>
		/// <returns>A decimal number with the same value as the value of the current <see cref="Orl" />.</returns>
		decimal IConvertible.ToDecimal(IFormatProvider provider)
		{
			// NaN and infinity throw OverflowException here.
			return Convert.ToDecimal(value);
		}

		/// <summary>
		/// Converts the value of the current <see cref="Orl" />-derived object to a
		/// double-precision floating-point number.
		/// </summary>
		/// <param name="provider">Not used.</param>
		/// <returns>A double-precision floating-point number equivalent to the value of the value of the
		/// current <see cref="Orl" />-derived object.</returns>
		double IConvertible.ToDouble(IFormatProvider provider)
		{
			return value;
		}

		/// <summary>
		/// Converts the value of the current <see cref="Orl" />-derived object to a
		/// 16-bit signed integer.
		/// </summary>
		/// <param name="provider">Not used.</param>
		/// <returns>A 16-bit signed integer equivalent to the value of the value of the
		/// current <see cref="Orl" />-derived object.</returns>
		short IConvertible.ToInt16(IFormatProvider provider)
		{
			return Convert.ToInt16(value);
		}

		/// <summary>
		/// Converts the value of the current <see cref="Orl" />-derived object to a
		/// 32-bit signed integer.
		/// </summary>
		/// <param name="provider">Not used.</param>
		/// <returns>A 32-bit signed integer equivalent to the value of the value of the
		/// current <see cref="Orl" />-derived object.</returns>
		int IConvertible.ToInt32(IFormatProvider provider)
		{
			return Convert.ToInt32(value);
		}

		/// <summary>
		/// Converts the value of the current <see cref="Orl" />-derived object to a
		/// 64-bit signed integer.
		/// </summary>
		/// <param name="provider">Not used.</param>
		/// <returns>A 64-bit signed integer equivalent to the value of the value of the
		/// current <see cref="Orl" />-derived object.</returns>
		long IConvertible.ToInt64(IFormatProvider provider)
		{
			return Convert.ToInt64(value);
		}

		/// <summary>
		/// Converts the value of the current <see cref="Orl" />-derived object
		/// to an 8-bit signed integer.
		/// </summary>
		/// <param name="provider">Not used.</param>
		/// <returns>An 8-bit signed integer equivalent to the value of the value of the
		/// current <see cref="Orl" />-derived object.</returns>
		sbyte IConvertible.ToSByte(IFormatProvider provider)
		{
			return Convert.ToSByte(value);
		}

		/// <summary>
		/// Converts the value of the current <see cref="Orl" /> object to a
		/// single-precision floating-point number.
		/// </summary>
		/// <param name="provider">Not used.</param>
		/// <returns>A single-precision floating-point number equivalent to the value of the value of the
		/// current <see cref="Orl" />-derived object.</returns>
		float IConvertible.ToSingle(IFormatProvider provider)
		{
			return Convert.ToSingle(value);
		}

		/// <summary>
		/// Converts the value of the current <see cref="Orl" /> object to the specified type.
		/// </summary>
		/// <param name="provider">An IFormatProvider used for string and numeric conversions.</param>
		/// <returns>The value of the value of the
		/// current <see cref="Orl" />-derived object.</returns>
		object IConvertible.ToType(Type conversionType, IFormatProvider provider)
		{
			TypeCode conversionTypeCode = Type.GetTypeCode(conversionType);
			switch (conversionTypeCode)
			{
				case TypeCode.Object:
					// Converting to Orl returns a boxed copy of this instance with its accuracy. A
					// string goes through ToString, so the formatter rules above apply. Every
					// other type is converted from the magnitude alone.
					if (conversionType.Equals(typeof(Orl)))
						return this;
					break;
				case TypeCode.String:
					return ToString(provider);
			}

			return Convert.ChangeType(value, conversionType, provider);
		}

		/// <summary>
		/// Converts the value of the current <see cref="Orl" /> object
		/// to an 16-bit unsigned integer.
		/// </summary>
		/// <param name="provider">Not used.</param>
		/// <returns>An 16-bit signed integer equivalent to the value of the value of the
		/// current <see cref="Orl" />-derived object.</returns>
		ushort IConvertible.ToUInt16(IFormatProvider provider)
		{
			return Convert.ToUInt16(value);
		}

		/// <summary>
		/// Converts the value of the current <see cref="Orl" /> object
		/// to an 32-bit unsigned integer.
		/// </summary>
		/// <param name="provider">Not used.</param>
		/// <returns>A 32-bit signed integer equivalent to the value of the value of the
		/// current <see cref="Orl" />-derived object.</returns>
		uint IConvertible.ToUInt32(IFormatProvider provider)
		{
			return Convert.ToUInt32(value);
		}

		/// <summary>
		/// Converts the value of the current <see cref="Orl" /> object
		/// to an 64-bit unsigned integer.
		/// </summary>
		/// <param name="provider">Not used.</param>
		/// <returns>A 64-bit signed integer equivalent to the value of the value of the
		/// current <see cref="Orl" />-derived object.</returns>
		ulong IConvertible.ToUInt64(IFormatProvider provider)
		{
			return Convert.ToUInt64(value);
		}

		#endregion
	}
}
