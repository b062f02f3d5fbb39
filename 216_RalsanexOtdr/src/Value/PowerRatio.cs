using System;
using System.Globalization;
using Ralsanex.Kernos;
using Convert = Ralsanex.Kernos.Convert;

namespace Ralsanex.Otdr.Value
{
	/// <summary>Power ratio.</summary>
	[Serializable]
	public struct PowerRatio : IComparable, IComparable<PowerRatio>, IEquatable<PowerRatio>, IFormattable, IConvertible
	{
		/// <summary>Default constructor.</summary>
		/// <param name="value">Power ratio in W/W.</param>
		public PowerRatio([Unit(Unit.Ratio)] double value)
			: this(value, ValueAccuracy.Normal)
		{ }

		/// <summary>Initializes a new instance.</summary>
		/// <param name="value">Power ratio in W/W.</param>
		public PowerRatio([Unit(Unit.Ratio)] double value, ValueAccuracy accuracy)
		{
			// A new instance of this type is built with Normal accuracy unless another accuracy is
			// given.
			this.value = value;
			this.accuracy = accuracy;
		}

		private double value;
		private ValueAccuracy accuracy;
	  	
		/// <summary>Accesses the ratio in W/W.</summary>
		[Unit(Unit.Ratio)]
		public double Value
		{
			get
			{
				return value;
			}

			set
			{
				this.value = value;
			}
		}

		/// <summary>Accesses the accuracy as is known for the reading leading to the time stamp value. </summary>
		public ValueAccuracy Accuracy
		{
			get
			{
				return accuracy;
			}

			set
			{
				accuracy = value;
			}
		}

		/// <summary>Accesses the decibel value relative to W with a redundant scale factor defined in the scaled unit.</summary>
		[Unit(Unit.dB)]
		public double DbValue
		{
			get
			{
				// Infinity passes through unconverted in both directions. +∞ W/W therefore reads
				// as +∞ dB, and −∞ dB is stored as −∞ W/W.
				if (double.IsInfinity(value))
				{
					return value;
				}

				return Convert.ToUnit(this.value, Unit.Ratio, Unit.dB);
			}

			set
			{
				if (double.IsInfinity(value))
				{
					this.value = value;
					return;
				}

				this.value = Convert.ToUnit(value, Unit.dB, Unit.Ratio);
			}
		}

		/// <summary>The string presentation of the power ratio value in watt.</summary>
		/// <value>String presentation of the value.</value>
		/// <remarks>
		/// The presentation is in a fixed format with all significant digits included, to be easily parsed back to a
		/// PowerRatio instance again. For the string version function you can control the resulting
		/// format, but not easily parse back to the same value.
		/// </remarks>
		public string WattString
		{
			get
			{
				// A null provider means the current formatter's power settings, with padding to
				// the configured number of significant digits.
				return ToString("W", null);
			}
		}

		/// <summary>Gives the string with the unit symbol of the power ratio.</summary>
		[CLSCompliant(false)]
		public static string ToUnitString(Unit unit)
		{
			// Units with Watt as their base get "/W" so that they read as a ratio. Unit.None gives
			// an empty string.
			if (unit == Unit.None)
			{
				return String.Empty;
			}

			if (Convert.ToBaseUnit(unit) == Unit.W)
			{
				return Convert.ToString(unit) + "/W";
			}

			return Convert.ToString(unit);
		}

		/// <summary>Calculates the object's hashcode.</summary>
		/// <returns>The object's hash code.</returns>
		public override int GetHashCode()
		{
			// Only the value is hashed. This stays consistent with Equals, because equal instances
			// always share their value.
			return value.GetHashCode();
		}

		/// <summary>Determines whether this instance and a specified object have the same value.</summary>
		/// <returns>
		/// True if this PowerRatio instance has the same value as obj;
		/// otherwise, false.
		/// </returns>
		public override bool Equals(object obj)
		{
			return obj is PowerRatio && Equals((PowerRatio)obj);
		}

		/// <summary>Determines whether this instance and a specified object have the same value.</summary>
		/// <returns>
		/// True if this PowerRatio instance has the same value as value;
		/// otherwise, false.
		/// </returns>
		public bool Equals(PowerRatio other)
		{
			return Equals(other, this);
		}

		/// <summary>Determines whether two specified PowerRatio objects have
		/// the same value.</summary>
		public static bool Equals(PowerRatio obj1, PowerRatio obj2)
		{
			// Equality needs both the value and the accuracy to match. A NaN value is never equal,
			// even to itself.
			return obj1.value == obj2.value && obj1.accuracy == obj2.accuracy;
		}

		/// <summary>Determines whether two specified PowerRatio objects have
		/// the same value.</summary>
		/// <returns>
		/// True if value of obj1 is the same as the value
		/// of obj2; otherwise, false.
		/// </returns>
		public static bool operator ==(PowerRatio obj1, PowerRatio obj2)
		{
			return Equals(obj1, obj2);
		}

		/// <summary>Determines whether two specified PowerRatio objects have
		/// different values.</summary>
		/// <returns>
		/// True if the value of obj1 is different from
		/// the value of obj2; otherwise, false.
		/// </returns>
		public static bool operator !=(PowerRatio obj1, PowerRatio obj2)
		{
			return !Equals(obj1, obj2);
		}

		/// <summary>Compares current instance with another object of the same type.</summary>
		/// <returns>
		/// Returns a 32-bit signed integer that indicates the relative order of the
		/// comparands.
		/// It can be less than zero, zero or greater than zero indicating less than, equal
		/// to or greater than respectively.
		/// </returns>
		public int CompareTo(PowerRatio other)
		{
			// Ordering ignores accuracy, so two instances can compare as 0 and still be unequal.
			// Following double.CompareTo, NaN sorts below every number and compares equal to NaN.
			return value.CompareTo(other.value);
		}

		/// <summary>Compares current instance with another object of the same type.</summary>
		/// <returns>
		/// Returns a 32-bit signed integer that indicates the relative order of the
		/// comparands.
		/// It can be less than zero, zero or greater than zero indicating less than, equal
		/// to or greater than respectively.
		/// </returns>
		public int CompareTo(object obj)
		{
			// Unboxing means a null argument throws NullReferenceException, and a boxed value of
			// another type throws InvalidCastException.
			return CompareTo((PowerRatio)obj);
		}
		#region Relational operators

		/// <summary>Indicates whether the value of left is more than
		/// the value of right.</summary>
		/// <returns>
		/// True if the value of left is more than the value of
		/// right; otherwise, false.
		/// </returns>
		public static bool operator >(PowerRatio left, PowerRatio right)
		{
			// The relational operators compare only the W/W value and are false whenever either
			// side is NaN.
			return left.value > right.value;
		}

		/// <summary>Indicates whether the value of left is more than or equal to
		/// the value of right.</summary>
		/// <returns>
		/// True if the value of left is more than or equal to the value of
		/// right; otherwise, false.
		/// </returns>
		public static bool operator >=(PowerRatio left, PowerRatio right)
		{
			return left.value >= right.value;
		}

		/// <summary>Indicates whether the value of left is less than
		/// the value of right.</summary>
		/// <returns>
		/// True if the value of left is less than the value of
		/// right; otherwise, false.
		/// </returns>
		public static bool operator <(PowerRatio left, PowerRatio right)
		{
			return left.value < right.value;
		}

		/// <summary>Indicates whether the value of left is less than or equal to
		/// the value of right.</summary>
		/// <returns>
		/// True if the value of left is less than or equal to the value of
		/// right; otherwise, false.
		/// </returns>
		public static bool operator <=(PowerRatio left, PowerRatio right)
		{
			return left.value <= right.value;
		}
		#endregion
		#region Implicit casting operators

		/// <summary>Casts double to a PowerRatio.</summary>
		public static implicit operator PowerRatio(double value)
		{
			// A plain double always becomes Normal accuracy.
			return new PowerRatio(value);
		}

		/// <summary>Casts PowerRatio to double.</summary>
		public static implicit operator double(PowerRatio value)
		{
			// The accuracy is dropped, so mixing this type with double arithmetic loses it.
			return value.value;
		}
		#endregion //Implicit casting operator
		#region Mathematical operators

		/// <summary>Divides two PowerRatio instances.</summary>
		/// <param name="left">The numerator.</param>
		/// <param name="right">The denominator.</param>
		/// <returns>
		/// A PowerRatio instance with a value equal to the division of
		/// left by right, and accuracy is set according
		/// to the first option if available, or is not specified:
		///  <list type="number">
		///   <item>The accuracy of the numerator</item>
		///   <item>The reverse of the accuracy of the denominator</item>
		///   <item>The default accuracy</item>
		/// </list>
		/// </returns>
		public static PowerRatio operator /(PowerRatio left, PowerRatio right)
		{
			// An infinite operand is returned unchanged, with the left one checked first, and its
			// accuracy is reset to Normal. No division takes place.
			if (double.IsInfinity(left.Value))
			{
				return new PowerRatio(left.Value);
			}

			if (double.IsInfinity(right.Value))
			{
				return new PowerRatio(right.Value);
			}

			// The numerator's accuracy wins unless it is Normal. In that case the denominator's
			// accuracy is flipped, because over-estimating a divisor under-estimates the quotient.
			// For example, an exact 10 divided by an over-estimated 5 gives 2, which is then
			// under-estimated.
			ValueAccuracy accuracy = left.Accuracy;
			//use inverted accuracy of denominator if default doesn't matter
			if (accuracy == ValueAccuracy.Normal)
			{
				accuracy = right.Accuracy;
				switch (accuracy)
				{
					case ValueAccuracy.OverEstimated:
						accuracy = ValueAccuracy.UnderEstimated;
						break;
					case ValueAccuracy.UnderEstimated:
						accuracy = ValueAccuracy.OverEstimated;
						break;
				}
			}

			return new PowerRatio(
				left.Value / right.Value, accuracy);
		}

		/// <summary>Multiplies two PowerRatio instances.</summary>
		/// <returns>
		/// A PowerRatio instance with a value equal to the multiplication 
		/// of left by right,
		/// and accuracy is set according to the first option if available,
		/// or is not specified:
		///  <list type="number">
		///   <item>The accuracy of the left operand</item>
		///   <item>The accuracy of the right operand</item>
		///   <item>The default accuracy</item>
		/// </list>
		/// </returns>
		public static PowerRatio operator *(PowerRatio left, PowerRatio right)
		{
			// As in division, an infinite operand is returned as is with Normal accuracy, before
			// any accuracy is combined.
			if (double.IsInfinity(left.Value))
			{
				return new PowerRatio(left.Value);
			}

			if (double.IsInfinity(right.Value))
			{
				return new PowerRatio(right.Value);
			}

			// The left accuracy wins unless it is Normal. An under-estimated left operand times an
			// over-estimated right one stays under-estimated.
			ValueAccuracy accuracy = left.Accuracy;
			//use accuracy of right operand if default doesn't matter
			if (accuracy == ValueAccuracy.Normal)
			{
				accuracy = right.Accuracy;
			}

			return new PowerRatio(left.Value * right.Value, accuracy);
		}

		/// <summary>Subtracts PowerRatio instances.</summary>
		/// <returns>
		/// A PowerRatio instance with a value equal to the division of
		/// left by right, and 
		/// accuracy is set according to the first option if available,
		/// or is not specified:
		///  <list type="number">
		///   <item>The accuracy of the left operand</item>
		///   <item>The reverse of the accuracy of the right operand</item>
		///   <item>The default accuracy</item>
		/// </list>
		/// </returns>
		/// <remarks>
		/// Subtractions are actually done by division, because the OTDR power values are ratios.
		/// </remarks>
		public static PowerRatio operator -(PowerRatio left, PowerRatio right)
		{
			// In decibels, A minus B is the decibel value of A/B, so the ratios are divided.
			return left / right;
		}

		/// <summary>Adds two PowerRatio instances.</summary>
		/// <returns>
		/// A PowerRatio instance with a value equal to the multiplication
		/// of left by right, and accuracy is equal to the
		/// accuracy of left.
		/// </returns>
		/// <remarks>
		/// Additions are actually done by multiplying, because the OTDR power values are ratios.
		/// </remarks>
		public static PowerRatio operator +(PowerRatio left, PowerRatio right)
		{
			// In decibels, A plus B is the decibel value of A·B, so the ratios are multiplied.
			return left * right;
		}
		#endregion //Mathematical operators
		#region IFormattable

		/// <summary>Converts the numeric value of this instance to its equivalent string
		/// representation, using the specified format.</summary>
		/// <returns>
		/// A string representation for the value of this instance,
		/// as specified by format.
		/// </returns>
		public override string ToString()
		{
			return ToString(null, null);
		}

		/// <summary>Converts the numeric value of this instance to its equivalent string
		/// representation, using the specified format.</summary>
		/// <param name="format">A PowerRatio format string.</param>
		/// <returns>
		/// A string representation for the value of this instance,
		/// as specified by format.
		/// </returns>
		public string ToString(string format)
		{
			return ToString(format, null);
		}

		/// <summary>Converts the numeric value of this instance to its equivalent string
		/// representation, using the specified provider.</summary>
		/// <param name="provider">
		/// A PowerRatioFormatProvider XxxXxx like 
		/// OtdrFormatter.CurrentFormatter.Power.
		/// </param>
		/// <returns>
		/// A string representation for the value of this instance,
		/// as specified by format.
		/// </returns>
		public string ToString(IFormatProvider provider)
		{
			return ToString(null, provider);
		}

		/// <summary>Converts the numeric value of this instance to its equivalent string
		/// representation, using the specified format and provider.</summary>
		/// <param name="format">A floating format string.</param>
		/// <param name="formatProvider">
		/// A PowerRatioFormatProvider 
		/// XxxXxx like OtdrFormatter.CurrentFormatter.Power.
		/// </param>
		/// <returns>
		/// A string representation for the value of this instance,
		/// as specified by format.
		/// </returns>
		public string ToString(string format, IFormatProvider formatProvider)
		{
			Unit unusedUnit;
			return ToString(format, formatProvider, out unusedUnit);
		}

		/// <summary>Converts the numeric value of this instance to its equivalent string
		/// representation, using the specified format and provider.</summary>
		/// <param name="format">A PowerRatio format string.</param>
		/// <param name="formatProvider">
		/// A PowerRatioFormatProvider 
		/// like OtdrFormatter.CurrentFormatter.Power.
		/// </param>
		/// <param name="scaledUnit">
		/// The scaled unit that is expressed in the returned string,
		/// which is useful for databinding between fields of a grid.
		/// </param>
		/// <returns>
		/// A string representation for the value of this instance,
		/// as specified by format,
		/// with an appropriately scaled measuring unit, which can be converted to a string using
		/// Ralsanex.Kernos.Convert.ToString(Ralsanex.Kernos.Unit, bool)
		/// if required.
		/// </returns>
		[CLSCompliant(false)]
		public string ToString(string format, IFormatProvider formatProvider, out Unit scaledUnit)
		{
			if (string.IsNullOrEmpty(format))
			{
				// A null or empty format means "G", which is decibels without a unit.
				format = "G";
			}
			OtdrFormatter.PowerFormatProvider provider;
			if (formatProvider != null)
			{
				// A provider that supplies a PowerFormatProvider is used directly. A CultureInfo
				// with an empty name, which is the invariant culture, maps to the invariant power
				// formatter. Any other provider falls back to the current formatter, so a specific
				// culture passed here does not itself decide the number format.
				provider = formatProvider.GetFormat(typeof(OtdrFormatter.PowerFormatProvider)) as OtdrFormatter.PowerFormatProvider;
				if (provider == null)
				{
					CultureInfo cInfo = formatProvider as CultureInfo;
					if (cInfo != null && string.IsNullOrEmpty(cInfo.Name))
					{
						provider = OtdrFormatter.InvariantCulture.Power as OtdrFormatter.PowerFormatProvider;
					}
					else
					{
						provider =OtdrFormatter.CurrentFormatter.Power as OtdrFormatter.PowerFormatProvider;
					}
				}
				// From here on, numbers are formatted through the power provider, not through the
				// provider the caller passed in.
				formatProvider = provider;
			}
			else
			{
				provider = OtdrFormatter.CurrentFormatter.Power as OtdrFormatter.PowerFormatProvider;
				formatProvider = provider;
			}
			NumberFormatInfo numberFormat = null;
			string symbol = string.Empty;
			string numberFormatString = string.Empty;
			string unitPostString = string.Empty;
			scaledUnit = Unit.None;
			string numberSuffix = string.Empty;
			int totalLength = 0;

			if (format.Length > 1)
			{
				// Everything after the style letter is the precision. "N2" gives "2", and "W5"
				// gives "5", which sets both the G precision and the padded length.
				numberSuffix = format.Remove(0, 1);
			}

			double converted;
			// Only the first character picks the style. 'G' and 'N' give plain decibels, 'U' gives
			// decibels with a unit, 'W' and 'V' give scaled watts, 'X' gives the raw W/W value,
			// and 'R' gives a round-trip value. Any other letter throws.
			switch (format[0])
			{
				case 'G':
				case 'N':
				case 'g':
				case 'n':
					if (double.IsInfinity(value))
					{
						converted = value;
					}
					else
					{
						converted = Convert.ToUnit(value, Unit.Ratio, Unit.dB);
					}
					numberFormatString = "N";

					// An accuracy symbol and the dB unit are only reported for finite values. For
					// NaN or infinity, scaledUnit stays None.
					if (!double.IsNaN(converted) && !double.IsInfinity(converted))
					{
						scaledUnit = Unit.dB;
						if (accuracy != ValueAccuracy.Normal)
						{
							if (accuracy == ValueAccuracy.OverEstimated)
							{
								symbol = "<";
							}
							else
							{
								symbol = ">";
							}
						}
					}

					if (!string.IsNullOrEmpty(numberSuffix))
					{
						string temp = OtdrFormatter.ExtractPrecision(numberSuffix, scaledUnit);
						numberFormatString += temp;
					}
					break;
				case 'U':
				case 'u':
					if (double.IsInfinity(value))
					{
						converted = value;
					}
					else
					{
						converted = Convert.ToUnit(value, Unit.Ratio, Unit.dB);
					}
					numberFormatString = "N";

					if (!double.IsNaN(converted) && !double.IsInfinity(converted))
					{
						scaledUnit = Unit.dB;
						if (accuracy == ValueAccuracy.OverEstimated)
						{
							symbol = "<";
						}
                        else if (accuracy == ValueAccuracy.UnderEstimated)
                        {
                            symbol = ">";
                        }

						unitPostString = provider.UnitSeparator + Convert.ToString(Unit.dB, true);
					}

					if (!string.IsNullOrEmpty(numberSuffix))
					{
						string temp = OtdrFormatter.ExtractPrecision(numberSuffix, scaledUnit);
						numberFormatString += temp;
					}
					break;
				case 'W'://with padding
				case 'V':
				case 'X':
				case 'v':
				case 'w':
				case 'x':
					scaledUnit = Unit.None;
					if (double.IsInfinity(value))
					{
						converted = value;
					}
					else
					{
						if (format[0] == 'X' || format[0] == 'x')
						{
							// The 'X' style writes the W/W value unscaled, yet still reports Watt
							// as the scaled unit.
							converted = value;
							scaledUnit = Unit.W;
						}
						else
						{
							converted = Convert.ToUnit(value,
								Unit.W, Unit.W, out scaledUnit);// no conversion, only scaled unit determination
						}
					}
					numberFormat = (NumberFormatInfo)formatProvider.GetFormat(typeof(NumberFormatInfo));
					if (string.IsNullOrEmpty(numberSuffix))
					{
						// The digit count is written with the invariant culture so that "G" plus
						// the digits always forms a valid standard format string, whatever the
						// provider's culture.
						numberFormatString = "G" + provider.WattNumberSignificantDigits.ToString(
							"G", CultureInfo.InvariantCulture);
						totalLength = numberFormat.NumberDecimalSeparator.Length +
							provider.WattNumberSignificantDigits;
					}
					else
					{
						numberFormatString = "G" + numberSuffix;
						// The watt styles need the suffix as a plain integer in invariant form.
						// "W3" gives 3, while "W3.5" or "Wx" throws FormatException.
						int n = int.Parse(numberSuffix, NumberStyles.Integer, CultureInfo.InvariantCulture);
						totalLength = numberFormat.NumberDecimalSeparator.Length + n;
					}
					// A minus sign is added to the target length so that negative numbers get the
					// same number of digits. With a target of 6, "-1.5" has a target of 7 and
					// becomes "-1.5000". NaN fails this test, so it adds nothing.
					if (converted < 0.0)
					{
						totalLength += numberFormat.NegativeSign.Length;
					}
					if (!double.IsNaN(converted) && !double.IsInfinity(converted))
					{
						if (accuracy == ValueAccuracy.OverEstimated)
						{
							symbol = "<";
						}
						else if (accuracy == ValueAccuracy.UnderEstimated)
						{
							symbol = ">";
						}

						if (format[0] == 'W' || format[0] == 'w')
						{
							//WATT/WATT is never the required unit, dunno how to display it
							unitPostString = provider.UnitSeparator + Convert.ToString(scaledUnit, true) + "/W";
						}
					}
					else
					{
						// NaN and infinity get no unit, no accuracy symbol and no padding. Their
						// text from the number format is returned bare.
						scaledUnit = Unit.None;
						totalLength = 0;
					}
					break;
				case 'R':
				case 'r':
				{
					converted = value;
					// "G17" keeps every significant digit of a double, so ParseExact with an 'R'
					// format reads back the same W/W value.
					numberFormatString = "G17";
					if (accuracy == ValueAccuracy.OverEstimated)
					{
						// Only 'R' writes the provider's accuracy symbols. This matches what the
						// parse methods strip from the front of the text.
						symbol = provider.OverEstimatedSymbol;
					}
					else if (accuracy == ValueAccuracy.UnderEstimated)
					{
						symbol = provider.UnderEstimatedSymbol;
					}
				}
				break;
				default:
					throw new FormatException(string.Format(
						"The {0} format string is not supported.", format));
			}
			string numberString = converted.ToString(numberFormatString, formatProvider);

			// Padding only runs for the 'W', 'V' and 'X' styles, since only they set a total
			// length, and only when the number came out short. The target is the separator length
			// plus the significant digits, so "." with 5 digits gives 6, and "1.5" becomes
			// "1.5000".
			if (totalLength != 0 && numberString.Length < totalLength)//pad it
			{
				// numberFormat is only assigned in the 'W', 'V' and 'X' branch. That branch is the
				// only one that makes totalLength non-zero, so this lookup never happens without
				// it.
				int separatorIndex = numberString.IndexOf(numberFormat.NumberDecimalSeparator);
				if (separatorIndex < 0)
				{
					// A number with no separator gets one only if it still leaves room for a
					// digit. With a target of 6, "2" becomes "2.0000", but "12345" stays as it is
					// because "12345." would already use up all 6 characters.
					if (numberString.Length + numberFormat.NumberDecimalSeparator.Length < totalLength)
					{
						numberString += numberFormat.NumberDecimalSeparator;
						numberString = numberString.PadRight(totalLength, '0');
					}
				}
				else
				{
					numberString = numberString.PadRight(totalLength, '0');
				}
			}
			
			return symbol + numberString + unitPostString;
		}
		#endregion //IFormattable
		#region Parse
		/// <summary>Parses the specified string into a power ratio.</summary>
		/// <param name="s">PowerRatio as a string.</param>
		/// <returns>PowerRatio instance corresponding to the string.</returns>
		public static PowerRatio Parse(string s)
		{
			return Parse(s, null);
		}

		/// <summary>Parses the specified string into a power ratio.</summary>
		/// <param name="s">Power ratio as a string.</param>
		/// <param name="formatProvider">
		/// A PowerRatioFormatProvider 
		/// like OtdrFormatter.CurrentFormatter.Power.
		/// </param>
		/// <returns>PowerRatio instance corresponding to the string.</returns>
		public static PowerRatio Parse(string s, IFormatProvider formatProvider)
		{
			OtdrFormatter.PowerFormatProvider provider;
			if (formatProvider == null)
			{
				provider = OtdrFormatter.CurrentFormatter.Power as OtdrFormatter.PowerFormatProvider;
				formatProvider = provider;
			}
			else
			{
				provider = formatProvider.GetFormat(typeof(OtdrFormatter.PowerFormatProvider)) as OtdrFormatter.PowerFormatProvider;
				if (provider == null)
				{
					CultureInfo cInfo = formatProvider as CultureInfo;
					if (cInfo != null && string.IsNullOrEmpty(cInfo.Name))
					{
						provider = OtdrFormatter.InvariantCulture.Power as OtdrFormatter.PowerFormatProvider;
					}
					else
					{
						provider = OtdrFormatter.CurrentFormatter.Power as OtdrFormatter.PowerFormatProvider;
					}
				} 
			}
			
			ValueAccuracy accuracy = ValueAccuracy.Normal;
			if (s != null)
			{
				s = s.Trim();
				// The text is trimmed before NaN is tested. Both the provider's NaN symbol and the
				// invariant one are accepted by ordinal comparison. An accuracy prefix in front of
				// NaN is not stripped before this test.
				if (string.Equals(s, provider.NumberFormat.NaNSymbol, StringComparison.Ordinal) || 
					string.Equals(s, CultureInfo.InvariantCulture.NumberFormat.NaNSymbol, StringComparison.Ordinal))
				{
					return new PowerRatio(double.NaN);
				}

				// The over-estimated symbol is tested first. If one symbol starts with the other,
				// the over-estimated one takes precedence.
				if (!string.IsNullOrEmpty(provider.OverEstimatedSymbol) &&
					s.StartsWith(provider.OverEstimatedSymbol, StringComparison.Ordinal))
				{
					accuracy = ValueAccuracy.OverEstimated;
					s = s.Remove(0, provider.OverEstimatedSymbol.Length);
				}
				else if (!string.IsNullOrEmpty(provider.UnderEstimatedSymbol) &&
					s.StartsWith(provider.UnderEstimatedSymbol, StringComparison.Ordinal))
				{
					accuracy = ValueAccuracy.UnderEstimated;
					s = s.Remove(0, provider.UnderEstimatedSymbol.Length);
				}
			}
			// Text without the 'R' format is read as decibels and stored in W/W.
			double value = OtdrFormatter.DoubleParse(s, provider, Unit.dB,
					Unit.Ratio);
			return new PowerRatio(value, accuracy);
		}

		/// <summary>Parses the specified string into a power ratio according to the specified format.</summary>
		/// <param name="input">PowerRatio as a string. If the input surpasses an accuracy symbol, it is interpreted as dB.</param>
		/// <param name="format">PowerRatio format to be applied to input.</param>
		/// <param name="formatProvider">
		/// A PowerRatioFormatProvider 
		/// like OtdrFormatter.CurrentFormatter.Power.
		/// </param>
		/// <returns>PowerRatio instance corresponding to the string.</returns>
		public static PowerRatio ParseExact(string input, string format, IFormatProvider formatProvider)
		{
			OtdrFormatter.PowerFormatProvider provider;
			if (formatProvider == null)
			{
				provider = OtdrFormatter.CurrentFormatter.Power as OtdrFormatter.PowerFormatProvider;
				formatProvider = provider;
			}
			else
			{
				provider = formatProvider.GetFormat(typeof(OtdrFormatter.PowerFormatProvider)) as OtdrFormatter.PowerFormatProvider;
				if (provider == null)
				{
					CultureInfo cInfo = formatProvider as CultureInfo;
					if (cInfo != null && string.IsNullOrEmpty(cInfo.Name))
					{
						provider = OtdrFormatter.InvariantCulture.Power as OtdrFormatter.PowerFormatProvider;
					}
					else
					{
						provider = OtdrFormatter.CurrentFormatter.Power as OtdrFormatter.PowerFormatProvider;
					}
				} 
			}
			
			ValueAccuracy accuracy = ValueAccuracy.Normal;
			if (input != null)
			{
				input = input.Trim();
				if (string.Equals(input, provider.NumberFormat.NaNSymbol, StringComparison.Ordinal) ||
					string.Equals(input, CultureInfo.InvariantCulture.NumberFormat.NaNSymbol, StringComparison.Ordinal))
				{
					return new PowerRatio(double.NaN);
				}

				if (!string.IsNullOrEmpty(provider.OverEstimatedSymbol) &&
					input.StartsWith(provider.OverEstimatedSymbol, StringComparison.Ordinal))
				{
					accuracy = ValueAccuracy.OverEstimated;
					input = input.Remove(0, provider.OverEstimatedSymbol.Length);
				}
				else if (!string.IsNullOrEmpty(provider.UnderEstimatedSymbol) &&
					input.StartsWith(provider.UnderEstimatedSymbol, StringComparison.Ordinal))
				{
					accuracy = ValueAccuracy.UnderEstimated;
					input = input.Remove(0, provider.UnderEstimatedSymbol.Length);
				}
			}
			// The format must have at least one character. An 'R' format means the text is a plain
			// W/W number, as written by the 'R' style, and no decibel conversion is applied.
			if (format[0] == 'R' || format[0] == 'r')
			{
				double doubleVal = double.Parse(input, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite |
					 NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands |
					 NumberStyles.AllowExponent, provider);
				return new PowerRatio(doubleVal, accuracy);
			}
			
			double value = OtdrFormatter.DoubleParse(input, provider, Unit.dB, Unit.Ratio);
			return new PowerRatio(value, accuracy);
		}

		/// <summary>Tries to parse the specified string into a power ratio.</summary>
		/// <param name="s">PowerRatio as a string.</param>
		/// <param name="result">PowerRatio instance corresponding to the string, automatically adapted to English decimal point in erroneous cases.</param>
		/// <returns>
		/// True if s is parsed successfully; otherwise, false.
		/// </returns>
		public static bool TryParse(string s, out PowerRatio result)
		{
			return TryParse(s, null, out result);
		}

		/// <summary>Parses the specified string into a power ratio.</summary>
		/// <param name="s">Power ratio as a string.</param>
		/// <param name="formatProvider">
		/// A PowerRatioFormatProvider 
		/// like OtdrFormatter.CurrentFormatter.Power.
		/// </param>
		/// <param name="result">
		/// PowerRatio instance corresponding to the string,
		/// automatically adapted to English decimal point in erroneous
		/// cases.
		/// </param>
		/// <returns>
		/// True if s is parsed successfully; otherwise, false.
		/// </returns>
		public static bool TryParse(string s, IFormatProvider formatProvider, out PowerRatio result)
		{
			OtdrFormatter.PowerFormatProvider provider;
			if (formatProvider == null)
			{
				provider = OtdrFormatter.CurrentFormatter.Power as OtdrFormatter.PowerFormatProvider;
				formatProvider = provider;
			}
			else
			{
				provider = formatProvider.GetFormat(typeof(OtdrFormatter.PowerFormatProvider)) as OtdrFormatter.PowerFormatProvider;
				if (provider == null)
				{
					CultureInfo cInfo = formatProvider as CultureInfo;
					if (cInfo != null && string.IsNullOrEmpty(cInfo.Name))
					{
						provider = OtdrFormatter.InvariantCulture.Power as OtdrFormatter.PowerFormatProvider;
					}
					else
					{
						provider = OtdrFormatter.CurrentFormatter.Power as OtdrFormatter.PowerFormatProvider;
					}
				} 
			}
			
			ValueAccuracy accuracy = ValueAccuracy.Normal;
			if (s != null)
			{
				s = s.Trim();
				if (string.Equals(s, provider.NumberFormat.NaNSymbol, StringComparison.Ordinal) ||
					string.Equals(s, CultureInfo.InvariantCulture.NumberFormat.NaNSymbol, StringComparison.Ordinal))
				{
					result = new PowerRatio(double.NaN);
					return true;
				}

				if (!string.IsNullOrEmpty(provider.OverEstimatedSymbol) &&
					s.StartsWith(provider.OverEstimatedSymbol, StringComparison.Ordinal))
				{
					accuracy = ValueAccuracy.OverEstimated;
					s = s.Remove(0, provider.OverEstimatedSymbol.Length);
				}
				else if (!string.IsNullOrEmpty(provider.UnderEstimatedSymbol) &&
					s.StartsWith(provider.UnderEstimatedSymbol, StringComparison.Ordinal))
				{
					accuracy = ValueAccuracy.UnderEstimated;
					s = s.Remove(0, provider.UnderEstimatedSymbol.Length);
				}
			}
			double value;
			bool res = OtdrFormatter.TryDoubleParse(s, provider, Unit.dB,
					Unit.Ratio, out value);
			
			// The result is assigned even when parsing fails. It then carries any accuracy that
			// was read from the prefix.
			result = new PowerRatio(value, accuracy);
			return res;
		}

		/// <summary>Parses the specified string into a power ratio according to the specified format.</summary>
		/// <param name="input">PowerRatio as a string.</param>
		/// <param name="format">PowerRatio format to be applied to input.</param>
		/// <param name="formatProvider">
		/// A PowerRatioFormatProvider 
		/// like OtdrFormatter.CurrentFormatter.Power.
		/// </param>
		/// <param name="result">PowerRatio instance corresponding to the string.</param>
		/// <returns>PowerRatio instance corresponding to the string.</returns>
		public static bool TryParseExact(string input, string format, IFormatProvider formatProvider, out PowerRatio result)
		{
			OtdrFormatter.PowerFormatProvider provider;
			if (formatProvider == null)
			{
				provider = OtdrFormatter.CurrentFormatter.Power as OtdrFormatter.PowerFormatProvider;
				formatProvider = provider;
			}
			else
			{
				provider = formatProvider.GetFormat(typeof(OtdrFormatter.PowerFormatProvider)) as OtdrFormatter.PowerFormatProvider;
				if (provider == null)
				{
					CultureInfo cInfo = formatProvider as CultureInfo;
					if (cInfo != null && string.IsNullOrEmpty(cInfo.Name))
					{
						provider = OtdrFormatter.InvariantCulture.Power as OtdrFormatter.PowerFormatProvider;
					}
					else
					{
						provider = OtdrFormatter.CurrentFormatter.Power as OtdrFormatter.PowerFormatProvider;
					}
				} 
			}
			
			ValueAccuracy accuracy = ValueAccuracy.Normal;
			if (input != null)
			{
				input = input.Trim();
				if (string.Equals(input, provider.NumberFormat.NaNSymbol, StringComparison.Ordinal) ||
					string.Equals(input, CultureInfo.InvariantCulture.NumberFormat.NaNSymbol, StringComparison.Ordinal))
				{
					result = new PowerRatio(double.NaN);
					return true;
				}

				if (!string.IsNullOrEmpty(provider.OverEstimatedSymbol) &&
					input.StartsWith(provider.OverEstimatedSymbol, StringComparison.Ordinal))
				{
					accuracy = ValueAccuracy.OverEstimated;
					input = input.Remove(0, provider.OverEstimatedSymbol.Length);
				}
				else if (!string.IsNullOrEmpty(provider.UnderEstimatedSymbol) &&
					input.StartsWith(provider.UnderEstimatedSymbol, StringComparison.Ordinal))
				{
					accuracy = ValueAccuracy.UnderEstimated;
					input = input.Remove(0, provider.UnderEstimatedSymbol.Length);
				}
			}
			if (format[0] == 'R' || format[0] == 'r')
			{
				double doubleVal;
				bool result1 = double.TryParse(input, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite |
					 NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands |
					 NumberStyles.AllowExponent, provider, out doubleVal);
				// On failure, double.TryParse yields 0, so the result is 0 W/W with the parsed
				// accuracy, and false is returned.
				result = new PowerRatio(doubleVal, accuracy);
				return result1;
			}
			else
			{
				double value;
				bool result2 = OtdrFormatter.TryDoubleParse(input, formatProvider, Unit.dB,
						Unit.Ratio, out value);
				result = new PowerRatio(value, accuracy);
				return result2;
			}
		}
		#endregion //Parse
		/// <summary>Creates a PowerRatio from a decibel value in  redundant decibel unit W/W.</summary>
		/// <param name="dbValue">The decibel value in redundant decibel unit W/W.</param>
		/// <returns>PowerRatio containing the predominantly overestimated power value in W/W.</returns>
		public static PowerRatio FromDb(double dbValue)
		{
			return FromDb(dbValue, ValueAccuracy.Normal);
		}

		/// <summary>Creates a PowerRatio from a decibel value in  redundant decibel unit W/W.</summary>
		/// <param name="dbValue">The decibel value in redundant decibel unit W/W.</param>
		/// <param name="accuracy">The accuracy of the decibel value.</param>
		/// <returns>PowerRatio containing the predominantly overestimated power value in W/W.</returns>
		public static PowerRatio FromDb(double dbValue, ValueAccuracy accuracy)
		{
			// Infinity is stored unconverted, just as in the DbValue setter.
			if (double.IsInfinity(dbValue))
			{
				return new PowerRatio(dbValue, accuracy);
			}
			else
			{
				return new PowerRatio(
					Convert.ToUnit(dbValue, Unit.dB, Unit.Ratio),
					accuracy);
			}
		}
		#region IConvertible Members
		/// <summary>Returns the TypeCode.</summary>
		TypeCode IConvertible.GetTypeCode()
		{
			return TypeCode.Object;
		}

		/// <summary>Converts to bool.</summary>
		bool IConvertible.ToBoolean(IFormatProvider provider)
		{
			// Any non-zero value, NaN included, gives true.
			return System.Convert.ToBoolean(value);
		}

		/// <summary>Converts to byte.</summary>
		byte IConvertible.ToByte(IFormatProvider provider)
		{
			return System.Convert.ToByte(value);
		}

		/// <summary>Converts to char.</summary>
		char IConvertible.ToChar(IFormatProvider provider)
		{
			return System.Convert.ToChar(value);
		}

		/// <summary>Converts to DateTime.</summary>
		DateTime IConvertible.ToDateTime(IFormatProvider provider)
		{
			return System.Convert.ToDateTime(value);
		}

		/// <summary>Converts to decimal.</summary>
		decimal IConvertible.ToDecimal(IFormatProvider provider)
		{
			return System.Convert.ToDecimal(value);
		}

		/// <summary>Converts to double.</summary>
		double IConvertible.ToDouble(IFormatProvider provider)
		{
			return value;
		}

		/// <summary>Converts to short.</summary>
		short IConvertible.ToInt16(IFormatProvider provider)
		{
			return System.Convert.ToInt16(value);
		}

		/// <summary>Converts to int.</summary>
		int IConvertible.ToInt32(IFormatProvider provider)
		{
			// The integer conversions round to the nearest integer, with ties going to even. A
			// value that is out of range, NaN or infinite throws OverflowException.
			return System.Convert.ToInt32(value);
		}

		/// <summary>Converts to long.</summary>
		long IConvertible.ToInt64(IFormatProvider provider)
		{
			return System.Convert.ToInt64(value);
		}

		/// <summary>Converts to sbyte.</summary>
		sbyte IConvertible.ToSByte(IFormatProvider provider)
		{
			return System.Convert.ToSByte(value);
		}

		/// <summary>Converts to float.</summary>
		float IConvertible.ToSingle(IFormatProvider provider)
		{
			return System.Convert.ToSingle(value);
		}

		/// <summary>Converts to specified type.</summary>
		object IConvertible.ToType(Type conversionType, IFormatProvider provider)
		{
			// Asking for PowerRatio returns a boxed copy that keeps its accuracy. Every other
			// target type converts only the W/W value.
			if (Type.GetTypeCode(conversionType) == TypeCode.Object && 
				conversionType.Equals(typeof(PowerRatio)))
			{
				return this;
			}

			return System.Convert.ChangeType(value, conversionType, provider);
		}

		/// <summary>Converts to ushort.</summary>
		ushort IConvertible.ToUInt16(IFormatProvider provider)
		{
			return System.Convert.ToUInt16(value);
		}

		/// <summary>Converts to uint.</summary>
		uint IConvertible.ToUInt32(IFormatProvider provider)
		{
			return System.Convert.ToUInt32(value);
		}

		/// <summary>Converts to ulong.</summary>
		ulong IConvertible.ToUInt64(IFormatProvider provider)
		{
			return System.Convert.ToUInt64(value);
		}
		#endregion
	}
}
