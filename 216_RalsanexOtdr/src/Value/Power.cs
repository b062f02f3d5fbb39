using System;
using Ralsanex.Kernos;
using Convert = Ralsanex.Kernos.Convert;

namespace Ralsanex.Otdr.Value
{
	/// <summary>
	/// Represents measurement value of an optical power.
	/// The unit should always "W".
	/// </summary>
	/// <remarks>
	/// Allowed string format is:
	/// G, N: dBm
	/// U: dBm with unit
	/// W: Watt with scaled unit
	/// R: Raw
	/// </remarks>
	[Serializable()]
	public struct Power : IComparable, IComparable<Power>, IEquatable<Power>, IFormattable, global::System.IConvertible
	{
		/// <summary>
		/// In watts. It may be negative, NaN or infinite; negative values have no dBm value and
		/// read as -∞ dBm. default(Power) holds 0 W.
		/// </summary>
		private double value;
		/// <summary>
		/// Only OverEstimated and UnderEstimated change formatting and arithmetic; any other value
		/// is handled like Normal.
		/// </summary>
		private ValueAccuracy accuracy;

		public Power([Unit(Unit.W)]double value)
			: this(value, ValueAccuracy.Normal)
		{ }
		public Power([Unit(Unit.W)]double value, ValueAccuracy accuracy)
		{
			this.value = value;
			this.accuracy = accuracy;
		}

		[Unit(Unit.W)]
		public double Value
		{
			get { return this.value; }
			set { this.value = value; }
		}

		public ValueAccuracy Accuracy
		{
			get { return this.accuracy; }
			set { this.accuracy = value; }
		}

		[Unit(Unit.dBm)]
		public double DbmValue
		{
			get
			{
				// Infinities pass through unchanged, so +∞ W reads as +∞ dBm and -∞ W as -∞ dBm.
				if (double.IsInfinity(this.value)) return this.value;
				// Over-estimated readings and negative watts both read as -∞ dBm. This differs
				// from the G and U formats, which print an over-estimated value as a finite dBm
				// number behind the over-estimated symbol.
				if (
					this.accuracy == ValueAccuracy.OverEstimated ||
					this.value < 0)
				{
					return double.NegativeInfinity;
				}

				return Convert.ToUnit(this.value, Unit.W, Unit.dBm);
			}
			set
			{
				// Infinities are stored directly as watts without conversion, so setting -∞ dBm
				// stores -∞ W. The accuracy flag is left unchanged.
				if (double.IsInfinity(value))
				{
					this.value = value;
					return;
				}

				this.value = Convert.ToUnit(value, Unit.dBm, Unit.W);
			}
		}

		/// <summary>
		/// Return Watt value as string.
		/// Watt unit is not included.
		/// </summary>
		public string WattString
		{
			// For finite values the W format appends the unit separator and the scaled unit, for
			// example "1 mW".
			get { return this.ToString("W", null); }
		}

		#region System.Object Overrides

		/// <summary>
		/// Serves as a hash function for a particular type. 
		/// <b>GetHashCode</b> is suitable for use in hashing algorithms and data structures like a hash table.
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="Power"/>.
		/// </returns>
		public override int GetHashCode()
		{
			// Hashes the watts only, which is consistent with equality ignoring accuracy.
			return this.value.GetHashCode();
		}

		/// <summary>
		/// Determines whether the specified <see cref="Power"/> is equal to the current <see cref="Power"/>.
		/// </summary>
		/// <param name="obj">The object to compare with the current object.</param>
		/// <returns>
		/// true if the specified <see cref="Power"/> is equal to the current <see cref="Power"/>; otherwise, false.
		/// </returns>
		public override bool Equals(object obj)
		{
			// A boxed double is never equal, even with the same watts.
			return obj is Power && this.Equals((Power)obj);
		}

		/// <summary>
		/// Determines whether the specified <see cref="Power"/> is equal to the current <see cref="Power"/>.
		/// </summary>
		/// <param name="other">The <see cref="Power"/> object to compare with the current object.</param>
		/// <returns>
		/// true if the specified <see cref="Power"/> is equal to the current <see cref="Power"/>; otherwise, false.
		/// </returns>
		public bool Equals(Power other)
		{
			return Equals(other, this);
		}

		#endregion

		/// <summary>
		/// Indicates whether the two objects are equal.
		/// </summary>		
		/// <returns>
		/// <see langword="true"/> when two objects are equal; otherwise, <see langword="false"/>.
		/// </returns>
		public static bool Equals(Power obj1, Power obj2)
		{
			return obj1.CompareTo(obj2) == 0;
		}

		/// <summary>
		/// Indicates whether the two objects are equal.
		/// </summary>		
		/// <returns>
		/// <see langword="true"/> when two objects are equal; otherwise, <see langword="false"/>.
		/// </returns>
		public static bool operator ==(Power obj1, Power obj2)
		{
			return Equals(obj1, obj2);
		}

		/// <summary>
		/// Indicates whether the two objects are not equal.
		/// </summary>
		/// <returns>
		/// <see langword="true"/> when two objects are not equal; otherwise, <see langword="false"/>.
		/// </returns>
		public static bool operator !=(Power obj1, Power obj2)
		{
			return !Equals(obj1, obj2);
		}

		#region IComparable Members

		/// <summary>
		/// Compares the current value to another value and returns an integer that indicates 
		/// whether the current value precedes, follows, or occurs in the same position in the 
		/// sort order as the other value.
		/// </summary>
		/// <param name="other">
		/// The <see cref="Power"/> object to compare with this instance.
		/// </param>
		/// <returns>
		/// Negative when this instance is less than the <paramref name="other"/>,
		/// zero when this instance is equal to <paramref name="other"/>, and
		/// positive when this instance is greater than <paramref name="other"/>.
		/// </returns>
		public int CompareTo(Power other)
		{
			// Accuracy never changes the result: equal watts with different accuracy miss this
			// branch but still get zero from double.CompareTo, so == treats them as equal.
			// double.CompareTo also counts NaN equal to NaN and below every number, so two NaN
			// powers are ==, unlike plain double comparison.
			if (
				this.value == other.value &&
				this.accuracy == other.accuracy)
			{
				return 0;
			}

			return this.value.CompareTo(other.value);
		}

		/// <summary>
		/// Compares the current value to another value and returns an integer that indicates 
		/// whether the current value precedes, follows, or occurs in the same position in the 
		/// sort order as the other value.
		/// </summary>
		/// <param name="obj">
		/// The <see cref="Power"/> object to compare with this instance.
		/// </param>
		/// <returns>
		/// Negative when this instance is less than the <paramref name="obj "/>,
		/// zero when this instance is equal to <paramref name="obj "/>, and
		/// positive when this instance is greater than <paramref name="obj "/>.
		/// </returns>
		public int CompareTo(object obj)
		{
			// By the IComparable convention, null sorts before every value.
			if (obj == null) return 1;

			if (!(obj is Power))
			{
				throw new ArgumentException("obj is not the same type as this instance.", "obj");
			}

			return CompareTo((Power)obj);
		}

		#endregion

		#region Operators

		/// <summary>
		/// Determines whether the first Power object is greater than the second.
		/// </summary>
		/// <param name="left">The first <see cref="Power"/> object to compare.</param>
		/// <param name="right">The second <see cref="Power"/> object to compare.</param>
		/// <returns>
		/// 	<c>true</c> if the first <see cref="Power"/> object is greater than the second; otherwise, <c>false</c>.
		/// </returns>
		/// <example>
		/// A: {3dBm} > {2dBm}
		/// B: {3dBm} is greater than {2dBm} : {3dBm} > {2dBm}
		/// </example>
		public static bool operator >(Power left, Power right)
		{
			return left.CompareTo(right) > 0;
		}

		/// <summary>
		/// Determines whether the one Power object is greater than or equal to the second.
		/// </summary>
		/// <param name="left">The first <see cref="Power"/> object to compare.</param>
		/// <param name="right">The second <see cref="Power"/> object to compare.</param>
		/// <returns>
		/// 	<c>true</c> if the first <see cref="Power"/> object is greater than or equal to the second; otherwise, <c>false</c>.
		/// </returns>
		/// <example>
		/// A: {3dBm} ≥ {2dBm}
		/// B: {3dBm} is greater than or equal to {2dBm} : {3dBm} ≥ {2dBm}
		/// </example>
		public static bool operator >=(Power left, Power right)
		{
			return left.CompareTo(right) >= 0;
		}

		/// <summary>
		/// Determines whether the one Power object is less than the second.
		/// </summary>
		/// <param name="left">The first <see cref="Power"/> object to compare.</param>
		/// <param name="right">The second <see cref="Power"/> object to compare.</param>
		/// <returns>
		/// 	<c>true</c> if the first <see cref="Power"/> object is less than the second; otherwise, <c>false</c>.
		/// </returns>
		/// <example>
		/// A: {2dBm} &lt; {3dBm}
		/// B: {2dBm} is less than {3dBm} : {2dBm} &lt; {3dBm}
		/// </example>
		public static bool operator <(Power left, Power right)
		{
			return left.CompareTo(right) < 0;
		}

		/// <summary>
		/// Determines whether the one Power object is less than or equal to the second.
		/// </summary>
		/// <param name="left">The first <see cref="Power"/> object to compare.</param>
		/// <param name="right">The second <see cref="Power"/> object to compare.</param>
		/// <returns>
		/// 	<c>true</c> if the first <see cref="Power"/> object is less than or equal to the second; otherwise, <c>false</c>.
		/// </returns>
		/// <example>
		/// A: {2dBm} ≤ {3dBm}
		/// B: {2dBm} is less than or equal to {3dBm} : {2dBm} ≤ {3dBm}
		/// </example>
		public static bool operator <=(Power left, Power right)
		{
			return left.CompareTo(right) <= 0;
		}

		// Conversion operator cast from double
		/// <summary>
		/// Converts specified value to specific <see cref="Power"/>.
		/// </summary>
		/// <param name="value">The value to be converted.</param>
		/// <returns>Converted <see cref="Power"/> value.</returns>
		public static implicit operator Power(double value)
		{
			// A bare double is read as watts with Normal accuracy.
			return new Power(value);
		}

		/// <summary>
		/// Converts specific <see cref="Power"/> value to double.
		/// </summary>
		/// <param name="value">The <see cref="Power"/> value to be converted.</param>
		/// <returns>Converted <see cref="double"/> value.</returns>
		public static implicit operator double(Power value)
		{
			// Drops the accuracy flag.
			return value.value;
		}

		/// <summary>
		/// Gets the <see cref="Power"/> value amplified by the specified ratio.
		/// </summary>
		/// <param name="left">The <see cref="Power"/> value to be amplified.</param>
		/// <param name="right">The ratio to apply.</param>
		/// <returns>The amplified <see cref="Power"/> value.</returns>
		public static Power operator +(Power left, PowerRatio right)
		{
			// An infinite operand short-circuits to a Normal-accuracy result, and both operands'
			// accuracy flags are dropped. Left is checked first, so an infinite left wins over an
			// infinite right.
			if(double.IsInfinity(left.Value))
			{
				return new Power(left.Value);
			}
			if(double.IsInfinity(right.Value))
			{
				return new Power(right.Value);
			}

			// Adding a ratio multiplies in watts. The power's flag wins, and the ratio's flag is
			// used only when the power is Normal.
			ValueAccuracy accuracy = left.Accuracy;
			if(accuracy == ValueAccuracy.Normal)
			{
				accuracy = right.Accuracy;
			}
			return new Power(left.Value * right.Value, accuracy);
		}

		/// <summary>
		/// The double operand is taken as decibels, not watts. This is unlike the implicit
		/// double-to-Power conversion, which takes watts, so power + 3.0 and power * (Power)3.0
		/// mean different things.
		/// </summary>
		public static Power operator +(Power left, double right)
		{
			return left * PowerRatio.FromDb(right);
		}

		public static Power operator +(PowerRatio left, Power right)
		{
			if (double.IsInfinity(left.Value))
			{
				return new Power(left.Value);
			}
			if (double.IsInfinity(right.Value))
			{
				return new Power(right.Value);
			}

			// With the ratio on the left, only the power's accuracy is kept; the ratio's flag is
			// ignored, unlike Power + PowerRatio.
			ValueAccuracy accuracy = right.Accuracy;
			return new Power(left.Value * right.Value, accuracy);
		}

		public static Power operator +(double left, Power right)
		{
			return PowerRatio.FromDb(left) * right;
		}

		public static Power operator *(Power left, PowerRatio right)
		{
			if (double.IsInfinity(left.Value))
			{
				return new Power(left.Value);
			}
			if (double.IsInfinity(right.Value))
			{
				return new Power(right.Value);
			}

			ValueAccuracy accuracy = left.Accuracy;
			if (accuracy == ValueAccuracy.Normal)
			{
				accuracy = right.Accuracy;
			}
			return new Power(left.Value * right.Value, accuracy);
		}

		public static Power operator *(PowerRatio left, Power right)
		{
			if (double.IsInfinity(left.Value))
			{
				return new Power(left.Value);
			}
			if (double.IsInfinity(right.Value))
			{
				return new Power(right.Value);
			}

			// As with the ratio-first +, only the power's accuracy is carried over.
			ValueAccuracy accuracy = right.Accuracy;
			return new Power(left.Value * right.Value, accuracy);
		}

		/// <summary>
		/// Gets the difference of specified optical powers
		/// </summary>
		public static PowerRatio operator -(Power left, Power right)
		{
			// Delegates to the division operator, so the infinity and accuracy rules of Power /
			// Power apply.
			return left / right;
		}

		/// <summary>
		/// Gets specific <see cref="Power"/> value attenuated by specific <see cref="PowerRatio"/>.
		/// </summary>
		/// <param name="left">Left value to be subtracted.</param>
		/// <param name="right">Right value to be subtracted.</param>
		/// <returns>The result of the subtraction.</returns>
		public static Power operator -(Power left, PowerRatio right)
		{
			// Subtracting a ratio attenuates, which in watts is division. The rules of Power /
			// PowerRatio apply.
			return left / right;
		}

		/// <summary>
		/// Gets the ratio of specified optical powers
		/// </summary>
		public static PowerRatio operator /(Power left, Power right)
		{
			if (double.IsInfinity(left.Value))
			{
				return new PowerRatio(left.Value);
			}
			if (double.IsInfinity(right.Value))
			{
				return new PowerRatio(right.Value);
			}

			// The divisor's error runs the other way in a ratio: dividing by an over-estimated
			// power under-estimates the result, so its flag is swapped. When left is not Normal,
			// its own flag wins unchanged.
			ValueAccuracy accuracy = left.Accuracy;
			if (accuracy == ValueAccuracy.Normal)
			{
				accuracy = right.Accuracy;
				if (accuracy == ValueAccuracy.OverEstimated)
				{
					accuracy = ValueAccuracy.UnderEstimated;
				}
				else if (accuracy == ValueAccuracy.UnderEstimated)
				{
					accuracy = ValueAccuracy.OverEstimated;
				}
			}
			return new PowerRatio(left.Value / right.Value, accuracy);
		}

		/// <summary>
		/// Gets specific <see cref="Power"/> value divided by specific <see cref="PowerRatio"/>.
		/// </summary>
		/// <param name="left">The dividend.</param>
		/// <param name="right">The divisor.</param>
		/// <returns>The quotient.</returns>
		public static Power operator /(Power left, PowerRatio right)
		{
			if (double.IsInfinity(left.Value))
			{
				return new Power(left.Value);
			}
			if (double.IsInfinity(right.Value))
			{
				return new Power(right.Value);
			}

			// The flag is swapped for the same reason as in Power / Power: an over-estimated
			// divisor makes the quotient under-estimated.
			ValueAccuracy accuracy = left.Accuracy;
			if (accuracy == ValueAccuracy.Normal)
			{
				accuracy = right.Accuracy;
				if (accuracy == ValueAccuracy.OverEstimated)
				{
					accuracy = ValueAccuracy.UnderEstimated;
				}
				else if (accuracy == ValueAccuracy.UnderEstimated)
				{
					accuracy = ValueAccuracy.OverEstimated;
				}
			}
			return new Power(left.Value / right.Value, accuracy);
		}

		#endregion

		#region IFormattable Members

		/// <summary>
		/// Formats the value of the current <see cref="Power"/> object using the general format and the formatting conventions of the current culture.
		/// </summary>
		/// <returns>
		/// A <b>System.String</b> with the value of the current <see cref="Power"/> object, formatted with the general format and the formatting conventions of the current culture.
		/// </returns>
		public override string ToString()
		{
			return this.ToString(null, null);
		}

		/// <summary>
		/// Formats the value of the current <see cref="Power"/> object using the specified format and the formatting conventions of the current culture.
		/// </summary>
		/// <returns>
		/// A <b>System.String</b> with the value of the current <see cref="Power"/> object, formatted as specified by the <paramref name="format"/> and the formatting conventions of the current culture.
		/// </returns>
		public string ToString(string format)
		{
			return this.ToString(format, null);
		}

		/// <summary>
		/// Formats the value of the current <see cref="Power"/> object using the general format and the specified formatting conventions.
		/// </summary>
		/// <returns>
		/// A <b>System.String</b> with the value of the current <see cref="Power"/> object, formatted with the general format and the specified formatting conventions.
		/// </returns>
		public string ToString(IFormatProvider formatProvider)
		{
			return this.ToString(null, formatProvider);
		}

		/// <summary>
		/// Formats the value of the current <see cref="Power"/> object using the specified format and the specified formatting conventions.
		/// </summary>
		/// <param name="format">A <b>System.String</b> specifying the format of the output.</param>
		/// <param name="formatProvider">The formatting conventions being used.</param>
		/// <returns>A <b>System.String</b> with the value of the current <see cref="Power"/> object, formatted as specified by the <paramref name="format"/> and the specified formatting conventions.</returns>
		/// <exception cref="System.FormatException">
		/// Provided format string is not valid format string for <see cref="Power"/>.
		/// </exception>
		/// <example>
		/// A: Normally expressed: {0.001 W} -> {"0.001 W"}
		/// B: Engineering expressed: {0.001 W} -> {"1 mW"}
		/// </example>
		public string ToString(string format, IFormatProvider formatProvider)
		{
			Unit unit;
			return this.ToString(format, formatProvider, out unit);
		}

		/// <summary>
		/// Formats the value of the current <see cref="Power"/> object using the specified format and the specified formatting conventions.
		/// </summary>
		/// <param name="format">A <b>System.String</b> specifying the format of the output.</param>
		/// <param name="scaledUnit">The scaled unit of result string.</param>
		/// <returns>A <b>System.String</b> with the value of the current <see cref="Power"/> object, formatted as specified by the <paramref name="format"/> and the specified formatting conventions.</returns>
		/// <exception cref="System.FormatException">
		/// Provided format string is not valid format string for <see cref="Power"/>.
		/// </exception>
		[CLSCompliant(false)]
		public string ToString(string format, out Unit scaledUnit)
		{
			return this.ToString(format, null, out scaledUnit);
		}

		/// <summary>
		/// Formats the value of the current <see cref="Power"/> object using the specified format and the specified formatting conventions.
		/// </summary>
		/// <param name="format">A <b>System.String</b> specifying the format of the output.</param>
		/// <param name="formatProvider">The formatting conventions being used.</param>
		/// <param name="scaledUnit">The scaled unit of result string.</param>
		/// <returns>A <b>System.String</b> with the value of the current <see cref="Power"/> object, formatted as specified by the <paramref name="format"/> and the specified formatting conventions.</returns>
		/// <exception cref="System.FormatException">
		/// Provided format string is not valid format string for <see cref="Power"/>.
		/// </exception>
		[CLSCompliant(false)]
		public string ToString(string format, IFormatProvider formatProvider, out Unit scaledUnit)
		{
			// A null or empty format means G, which prints dBm.
			if (string.IsNullOrEmpty(format))
			{
				format = "G";
			}

			OtdrFormatter.PowerFormatProvider deviceFormatter;
			// A PowerFormatProvider supplied by the caller wins. A culture with an empty Name,
			// such as the invariant culture, selects the invariant power formatter. Any other
			// culture falls back to the current formatter, so that culture's own number format is
			// not used.
			if (formatProvider != null)
			{
				deviceFormatter = formatProvider.GetFormat(typeof(OtdrFormatter.PowerFormatProvider)) as OtdrFormatter.PowerFormatProvider;
				if (deviceFormatter != null)
				{
					// From here on, numbers are formatted with the power formatter, not with the
					// caller's provider.
					formatProvider = deviceFormatter;
				}
				else
				{
					System.Globalization.CultureInfo info = formatProvider as System.Globalization.CultureInfo;
					if (info != null && string.IsNullOrEmpty(info.Name))
					{
						deviceFormatter = OtdrFormatter.InvariantCulture.Power;
					}
					else
					{
						deviceFormatter = OtdrFormatter.CurrentFormatter.Power;
					}
					formatProvider = deviceFormatter;
				}
			}
			else
			{
				deviceFormatter = OtdrFormatter.CurrentFormatter.Power;
				formatProvider = deviceFormatter;
			}

			System.Globalization.NumberFormatInfo numberFormat = null;
			string accuracyPrefix = string.Empty;
			string accuracyPostfix = string.Empty;
			string suffix = string.Empty;
			scaledUnit = Unit.None;
			string precision = string.Empty;
			int length = 0;
			// Everything after the first letter is the precision. For example, "W4" gives
			// precision "4".
			if (format.Length > 1)
			{
				precision = format.Remove(0, 1);
			}
			double innerValue;
			switch (format[0])
			{
				case 'G':
				case 'N':
				case 'g':
				case 'n':
					if (double.IsInfinity(this.value))
					{
						innerValue = this.value;
					}
					else if (this.value < 0)
					{
						// Negative watts have no dBm value and print as -∞. The format "N" then
						// adds group separators and the precision.
						innerValue = double.NegativeInfinity;
					}
					else
					{
						innerValue = Convert.ToUnit(this.value, Unit.W, Unit.dBm);
					}

					suffix = "N";
					// The accuracy symbol is written only for finite values. In this format,
					// scaledUnit stays None unless the flag is over or under.
					if (
						this.accuracy != ValueAccuracy.Normal &&
						!double.IsNaN(innerValue) && !double.IsInfinity(innerValue))
					{
						scaledUnit = Unit.dBm;
						if (this.accuracy == ValueAccuracy.OverEstimated)
						{
							accuracyPrefix = deviceFormatter.OverEstimatedSymbol;
						}
						else if (this.accuracy == ValueAccuracy.UnderEstimated)
						{
							accuracyPrefix = deviceFormatter.UnderEstimatedSymbol;
						}
					}

					if (!string.IsNullOrEmpty(precision))
					{
						string added = OtdrFormatter.ExtractPrecision(precision, scaledUnit);
						suffix += added;
					}
					break;

				case 'U':
				case 'u':
					if (double.IsInfinity(this.value))
					{
						innerValue = this.value;
					}
					else if (this.value < 0)
					{
						innerValue = double.NegativeInfinity;
					}
					else
					{
						innerValue = Convert.ToUnit(this.value, Unit.W, Unit.dBm);
					}
					suffix = "N";
					// The dBm unit and the accuracy symbol are added only for finite values, so
					// NaN and the infinities print bare.
					if (!double.IsNaN(innerValue) && !double.IsInfinity(innerValue))
					{
						scaledUnit = Unit.dBm;
						if (this.accuracy == ValueAccuracy.OverEstimated)
						{
							accuracyPrefix = deviceFormatter.OverEstimatedSymbol;
						}
						else if (this.accuracy == ValueAccuracy.UnderEstimated)
						{
							accuracyPrefix = deviceFormatter.UnderEstimatedSymbol;
						}

						accuracyPostfix = deviceFormatter.UnitSeparator + Convert.ToString(Unit.dBm, true);
					}

					if (!string.IsNullOrEmpty(precision))
					{
						string added = OtdrFormatter.ExtractPrecision(precision, scaledUnit);
						suffix += added;
					}
					break;

				case 'W':
				case 'w':
					// Picks a scaled watt unit and scales the number to match, as in 0.001 W -> 1
					// mW.
					innerValue = Convert.ToUnit(this.value, Unit.W, Unit.W, out scaledUnit);
					numberFormat = (System.Globalization.NumberFormatInfo)formatProvider.GetFormat(typeof(System.Globalization.NumberFormatInfo));
					if (string.IsNullOrEmpty(precision))
					{
						suffix = "G" + deviceFormatter.WattNumberSignificantDigits.ToString("G", System.Globalization.CultureInfo.InvariantCulture);
						length = numberFormat.NumberDecimalSeparator.Length + deviceFormatter.WattNumberSignificantDigits;
					}
					else
					{
						suffix = "G" + precision;
						// A precision that is not an integer makes int.Parse throw FormatException
						// here.
						int parsedPrecision = int.Parse(precision, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture);
						length = numberFormat.NumberDecimalSeparator.Length + parsedPrecision;
					}
					// Leaves room for the minus sign, so negative values are padded to the same
					// number of digits.
					if (innerValue < 0)
					{
						length += numberFormat.NegativeSign.Length;
					}

					if (!double.IsNaN(innerValue) && !double.IsInfinity(innerValue))
					{
						if (this.accuracy == ValueAccuracy.OverEstimated)
						{
							accuracyPrefix = deviceFormatter.OverEstimatedSymbol;
						}
						else if (this.accuracy == ValueAccuracy.UnderEstimated)
						{
							accuracyPrefix = deviceFormatter.UnderEstimatedSymbol;
						}

						accuracyPostfix = deviceFormatter.UnitSeparator + Convert.ToString(scaledUnit, true);
					}
					else
					{
						// NaN and infinities get no symbol and no unit, and length 0 turns off the
						// zero padding.
						scaledUnit = Unit.None;
						length = 0;
					}
					break;

				case 'R':
				case 'r':
					innerValue = this.value;

					// G17 round-trips a double exactly. Unlike the other formats, the accuracy
					// symbol is written even for NaN and infinities, and no unit is added.
					suffix = "G17";
					if (this.accuracy == ValueAccuracy.OverEstimated)
					{
						accuracyPrefix = deviceFormatter.OverEstimatedSymbol;
					}
					else if (this.accuracy == ValueAccuracy.UnderEstimated)
					{
						accuracyPrefix = deviceFormatter.UnderEstimatedSymbol;
					}

					break;

				default:
					// Only the first character is checked; unknown letters throw, and lower case
					// is accepted.
					throw new System.FormatException(string.Format("The {0} format string is not supported.", format));
			}

			string numberString = innerValue.ToString(suffix, formatProvider);
			// Pads the W output with zeros so the number shows its full precision. Example with
			// format "W4" and "." as separator, so length is 1 + 4 = 5: 1 becomes "1.000", 1.5
			// becomes "1.500", 123 becomes "123.0", and 1234 stays "1234" because adding the
			// separator would not leave room for a digit.
			if (length != 0 && numberString.Length < length)
			{
				int indexDecimalSeparator = numberString.IndexOf(numberFormat.NumberDecimalSeparator);
				// A G result without a separator gets one only when a digit still fits after it.
				// This avoids ending on a bare separator.
				if (indexDecimalSeparator < 0)
				{
					if (numberString.Length + numberFormat.NumberDecimalSeparator.Length < length)
					{
						numberString += numberFormat.NumberDecimalSeparator;
						numberString = numberString.PadRight(length, '0');
					}
				}
				else
				{
					numberString = numberString.PadRight(length, '0');
				}
			}

			return accuracyPrefix + numberString + accuracyPostfix;
		}

		#endregion

		#region IParsable members

		/// <summary>
		/// Converts the string representation of a <see cref="Power"/> value to its 
		/// <see cref="Power"/> equivalent. 
		/// </summary>
		/// <param name="s">A string representing a <see cref="Power"/> value in any of the formats 
		/// defined by the Format method.</param>
		/// <returns>
		/// A <see cref="Power"/> type value that is equivalent to the <see cref="Power"/> 
		/// value s. 
		/// </returns>
		/// <exception cref="System.ArgumentNullException">s is a null reference (Nothing in Visual Basic .NET) 
		/// or an empty string. 
		/// </exception>
		/// <exception cref="System.FormatException">s is not in any of the formats defined by Format.</exception>
		/// <exception cref="System.OverflowException">s is in one of the formats defined by Format, but is a positive or negative 
		/// value less than <b>Min</b> or greater than <b>Max</b></exception>
		public static Power Parse(string s)
		{
			return Parse(s, null);
		}

		/// <summary>
		/// Converts the string representation of a <see cref="Power"/> to its <see cref="Power"/> 
		/// equivalent using the specified formatting conventions.
		/// </summary>
		/// <param name="s">A string representing a <see cref="Power"/> value in any of the formats 
		/// defined by the Format method.</param>
		/// <param name="formatProvider">format provider</param>
		/// <returns>A <see cref="Power"/> type value that is equivalent to the <see cref="Power"/> 
		/// value s.</returns>
		public static Power Parse(string s, IFormatProvider formatProvider)
		{
			OtdrFormatter.PowerFormatProvider deviceFormatter;
			if (formatProvider == null)
			{
				deviceFormatter = OtdrFormatter.CurrentFormatter.Power;
				formatProvider = deviceFormatter;
			}
			else
			{
				deviceFormatter = formatProvider.GetFormat(typeof(OtdrFormatter.PowerFormatProvider)) as OtdrFormatter.PowerFormatProvider;
				if (deviceFormatter == null)
				{
					System.Globalization.CultureInfo info = formatProvider as System.Globalization.CultureInfo;
					if (info != null && string.IsNullOrEmpty(info.Name))
					{
						deviceFormatter = OtdrFormatter.InvariantCulture.Power;
					}
					else
					{
						deviceFormatter = OtdrFormatter.CurrentFormatter.Power;
					}
				}
			}

			ValueAccuracy accuracy = ValueAccuracy.Normal;
			if (s != null)
			{
				s = s.Trim();
				// The NaN check runs before the accuracy symbol is removed. An exact NaN text
				// returns NaN with Normal accuracy, and a NaN behind an accuracy symbol is left to
				// the number parser.
				if (
					string.Equals(s, deviceFormatter.NumberFormat.NaNSymbol, StringComparison.Ordinal) ||
					string.Equals(s, System.Globalization.CultureInfo.InvariantCulture.NumberFormat.NaNSymbol, StringComparison.Ordinal)
				)
				{
					return new Power(double.NaN);
				}

				// Empty symbols are skipped because StartsWith with an empty string is always
				// true. The over-estimated symbol is tested first, so it wins if one symbol is a
				// prefix of the other.
				if (
					!string.IsNullOrEmpty(deviceFormatter.OverEstimatedSymbol) &&
					s.StartsWith(deviceFormatter.OverEstimatedSymbol, StringComparison.Ordinal)
				)
				{
					accuracy = ValueAccuracy.OverEstimated;
					s = s.Remove(0, deviceFormatter.OverEstimatedSymbol.Length);
				}
				else if (
					!string.IsNullOrEmpty(deviceFormatter.UnderEstimatedSymbol) &&
					s.StartsWith(deviceFormatter.UnderEstimatedSymbol, StringComparison.Ordinal)
				)
				{
					accuracy = ValueAccuracy.UnderEstimated;
					s = s.Remove(0, deviceFormatter.UnderEstimatedSymbol.Length);
				}
			}

			// Unit arguments match the G and U output, which is in dBm, while the stored value is
			// in watts. A null s reaches the parser untrimmed.
			return new Power(OtdrFormatter.DoubleParse(s, deviceFormatter, Unit.dBm, Unit.W), accuracy);
		}

		/// <summary>
		/// Converts the specified string representation of a <see cref="Power"/> to its <see cref="Power"/> equivalent using the specified format and culture-specific format information.
		/// </summary>
		/// <param name="input">
		/// A string containing a <see cref="Power"/> to convert. Irrelevant white space before and after is trimmed as part of the parsing process.
		/// </param>
		/// <param name="format">A <see cref="Power"/> format specifier that defines the required format of <paramref name="input"/>.</param>
		/// <param name="formatProvider">An <see cref="IFormatProvider"/> object that supplies culture-specific parsing information about <paramref name="input"/>.</param>
		/// <returns>An object that is equivalent to the <see cref="Power"/> contained in <paramref name="input"/>, as specified by <paramref name="format"/> and <paramref name="formatProvider"/>.</returns>
		public static Power ParseExact(string input, string format, IFormatProvider formatProvider)
		{
			if (string.IsNullOrEmpty(format))
			{
				format = "G";
			}

			OtdrFormatter.PowerFormatProvider deviceFormatter;
			if (formatProvider == null)
			{
				deviceFormatter = OtdrFormatter.CurrentFormatter.Power;
				formatProvider = deviceFormatter;
			}
			else
			{
				deviceFormatter = formatProvider.GetFormat(typeof(OtdrFormatter.PowerFormatProvider)) as OtdrFormatter.PowerFormatProvider;
				if (deviceFormatter == null)
				{
					System.Globalization.CultureInfo info = formatProvider as System.Globalization.CultureInfo;
					if (info != null && string.IsNullOrEmpty(info.Name))
					{
						deviceFormatter = OtdrFormatter.InvariantCulture.Power;
					}
					else
					{
						deviceFormatter = OtdrFormatter.CurrentFormatter.Power;
					}
				}
			}

			ValueAccuracy accuracy = ValueAccuracy.Normal;
			if (input != null)
			{
				input = input.Trim();
				if (
					string.Equals(input, deviceFormatter.NumberFormat.NaNSymbol, StringComparison.Ordinal) ||
					string.Equals(input, System.Globalization.CultureInfo.InvariantCulture.NumberFormat.NaNSymbol, StringComparison.Ordinal)
				)
				{
					return new Power(double.NaN);
				}

				if (
					!string.IsNullOrEmpty(deviceFormatter.OverEstimatedSymbol) &&
					input.StartsWith(deviceFormatter.OverEstimatedSymbol, StringComparison.Ordinal)
				)
				{
					accuracy = ValueAccuracy.OverEstimated;
					input = input.Remove(0, deviceFormatter.OverEstimatedSymbol.Length);
				}
				else if (
					!string.IsNullOrEmpty(deviceFormatter.UnderEstimatedSymbol) &&
					input.StartsWith(deviceFormatter.UnderEstimatedSymbol, StringComparison.Ordinal)
				)
				{
					accuracy = ValueAccuracy.UnderEstimated;
					input = input.Remove(0, deviceFormatter.UnderEstimatedSymbol.Length);
				}
			}

			double innerValue;
			// Only R is handled as raw watts. Every other letter, including unknown ones, goes to
			// the dBm parser, so this method does not throw for an unknown format.
			switch (format[0])
			{
				case 'R':
				case 'r':
					// These styles accept what the R format writes, including an exponent and the
					// formatter's own separators.
					innerValue = double.Parse(
						input,
						System.Globalization.NumberStyles.AllowLeadingWhite |
						System.Globalization.NumberStyles.AllowTrailingWhite |
						System.Globalization.NumberStyles.AllowLeadingSign |
						System.Globalization.NumberStyles.AllowDecimalPoint |
						System.Globalization.NumberStyles.AllowThousands |
						System.Globalization.NumberStyles.AllowExponent,
						deviceFormatter
					);

					return new Power(innerValue, accuracy);

				default:
					return new Power(OtdrFormatter.DoubleParse(input, deviceFormatter, Unit.dBm, Unit.W), accuracy);
			}
		}

		/// <summary>
		/// Converts a specified string representation of a <see cref="Power"/> to its 
		/// <see cref="Power"/> equivalent and returns a value that indicates whether the 
		/// conversion succeeded.
		/// </summary>
		/// <param name="s">A string representing a <see cref="Power"/> value in any of the formats 
		/// defined by the Format method.</param>
		/// <param name="result"> When this method returns, result contains the 
		/// <see cref="Power"/> equivalent of the <see cref="Power"/> value s if the 
		/// conversion succeeded. The conversion fails if the s parameter is a 
		/// null reference (Nothing in Visual Basic .NET), is an empty string, or contains a string that 
		/// is not in one of the acceptable formats. This parameter is passed uninitialized.
		/// </param>
		/// <returns>
		/// true if s was converted successfully; otherwise, <b>false</b>.
		/// </returns>
		public static bool TryParse(string s, out Power result)
		{
			return TryParse(s, null, out result);
		}

		/// <summary>
		/// Converts the string representation of a <see cref="Power"/> to its <see cref="Power"/> 
		/// equivalent. A return value indicates whether the conversion succeeded or failed and it 
		/// is using the specified formatting conventions.
		/// </summary>
		/// <param name="s">A string representing a <see cref="Power"/> value in any of the formats 
		/// defined by the Format method.</param>
		/// <param name="formatProvider">A <see cref="IFormatProvider"/> that contains culture-specific information 
		/// about the format of s.</param>
		/// <param name="result"> When this method returns, result contains the 
		/// <see cref="Power"/> equivalent of the <see cref="Power"/> value s if the 
		/// conversion succeeded. The conversion fails if the s parameter is a 
		/// null reference (Nothing in Visual Basic .NET), is an empty string, or contains a string that 
		/// is not in one of the acceptable formats. This parameter is passed uninitialized.
		/// </param>
		/// <returns>
		/// true if s was converted successfully; otherwise, <b>false</b>.
		/// </returns>
		public static bool TryParse(string s, IFormatProvider formatProvider, out Power result)
		{
			OtdrFormatter.PowerFormatProvider deviceFormatter;
			if (formatProvider == null)
			{
				deviceFormatter = OtdrFormatter.CurrentFormatter.Power;
				formatProvider = deviceFormatter;
			}
			else
			{
				deviceFormatter = formatProvider.GetFormat(typeof(OtdrFormatter.PowerFormatProvider)) as OtdrFormatter.PowerFormatProvider;
				if (deviceFormatter == null)
				{
					System.Globalization.CultureInfo info = formatProvider as System.Globalization.CultureInfo;
					if (info != null && string.IsNullOrEmpty(info.Name))
					{
						deviceFormatter = OtdrFormatter.InvariantCulture.Power;
					}
					else
					{
						deviceFormatter = OtdrFormatter.CurrentFormatter.Power;
					}
				}
			}

			ValueAccuracy accuracy = ValueAccuracy.Normal;
			if (s != null)
			{
				s = s.Trim();
				if (
					string.Equals(s, deviceFormatter.NumberFormat.NaNSymbol, StringComparison.Ordinal) ||
					string.Equals(s, System.Globalization.CultureInfo.InvariantCulture.NumberFormat.NaNSymbol, StringComparison.Ordinal)
				)
				{
					result = new Power(double.NaN);
					return true;
				}

				if (
					!string.IsNullOrEmpty(deviceFormatter.OverEstimatedSymbol) &&
					s.StartsWith(deviceFormatter.OverEstimatedSymbol, StringComparison.Ordinal)
				)
				{
					accuracy = ValueAccuracy.OverEstimated;
					s = s.Remove(0, deviceFormatter.OverEstimatedSymbol.Length);
				}
				else if (
					!string.IsNullOrEmpty(deviceFormatter.UnderEstimatedSymbol) &&
					s.StartsWith(deviceFormatter.UnderEstimatedSymbol, StringComparison.Ordinal)
				)
				{
					accuracy = ValueAccuracy.UnderEstimated;
					s = s.Remove(0, deviceFormatter.UnderEstimatedSymbol.Length);
				}
			}

			double innerValue;
			bool isSuccess = OtdrFormatter.TryDoubleParse(s, deviceFormatter, Unit.dBm, Unit.W, out innerValue);
			// result is set even when parsing fails, and it keeps any accuracy symbol already
			// removed.
			result = new Power(innerValue, accuracy);
			return isSuccess;
		}

		/// <summary>
		/// Converts the specified string representation of a <see cref="Power"/> 
		/// to its <see cref="Power"/> equivalent using the specified format and 
		/// culture-specific format information. A return value indicates whether the conversion succeeded or failed.
		/// </summary>
		/// <param name="input">
		/// A string containing a power to convert. Irrelevant white space before and after is trimmed as part of the parsing process.
		/// </param>
		/// <param name="format">A format specifier that defines the required format of <paramref name="input"/>.</param>
		/// <param name="formatProvider">An <see cref="IFormatProvider"/> object that supplies culture-specific parsing information about <paramref name="input"/>.</param>
		/// <param name="result">
		/// When this method returns, if the conversion succeeded, contains a <see cref="Power"/> data type value that is
		/// equivalent to power contained in <paramref name="input"/>, as specified by <paramref name="format"/> and
		/// <paramref name="formatProvider"/>. 
		/// </param>
		/// <returns>
		/// 	<b>true</b> if <paramref name="input"/> was converted successfully; otherwise, <b>false</b>.
		/// </returns>
		public static bool TryParseExact(string input, string format, IFormatProvider formatProvider, out Power result)
		{
			if (string.IsNullOrEmpty(format))
			{
				format = "G";
			}

			OtdrFormatter.PowerFormatProvider deviceFormatter;
			if (formatProvider == null)
			{
				deviceFormatter = OtdrFormatter.CurrentFormatter.Power;
				formatProvider = deviceFormatter;
			}
			else
			{
				deviceFormatter = formatProvider.GetFormat(typeof(OtdrFormatter.PowerFormatProvider)) as OtdrFormatter.PowerFormatProvider;
				if (deviceFormatter == null)
				{
					System.Globalization.CultureInfo info = formatProvider as System.Globalization.CultureInfo;
					if (info != null && string.IsNullOrEmpty(info.Name))
					{
						deviceFormatter = OtdrFormatter.InvariantCulture.Power;
					}
					else
					{
						deviceFormatter = OtdrFormatter.CurrentFormatter.Power;
					}
				}
			}

			ValueAccuracy accuracy = ValueAccuracy.Normal;
			if (input != null)
			{
				input = input.Trim();
				if (
					string.Equals(input, deviceFormatter.NumberFormat.NaNSymbol, StringComparison.Ordinal) ||
					string.Equals(input, System.Globalization.CultureInfo.InvariantCulture.NumberFormat.NaNSymbol, StringComparison.Ordinal)
				)
				{
					result = new Power(double.NaN);
					return true;
				}
				if (
					!string.IsNullOrEmpty(deviceFormatter.OverEstimatedSymbol) &&
					input.StartsWith(deviceFormatter.OverEstimatedSymbol, StringComparison.Ordinal)
				)
				{
					accuracy = ValueAccuracy.OverEstimated;
					input = input.Remove(0, deviceFormatter.OverEstimatedSymbol.Length);
				}
				else if (
					!string.IsNullOrEmpty(deviceFormatter.UnderEstimatedSymbol) &&
					input.StartsWith(deviceFormatter.UnderEstimatedSymbol, StringComparison.Ordinal)
				)
				{
					accuracy = ValueAccuracy.UnderEstimated;
					input = input.Remove(0, deviceFormatter.UnderEstimatedSymbol.Length);
				}
			}

			double innerValue;
			bool isSuccess;
			switch (format[0])
			{
				case 'R':
				case 'r':
					// On failure double.TryParse leaves innerValue at zero, so result becomes 0 W
					// with the removed accuracy flag.
					isSuccess = double.TryParse(
						input,
						System.Globalization.NumberStyles.AllowLeadingWhite |
						System.Globalization.NumberStyles.AllowTrailingWhite |
						System.Globalization.NumberStyles.AllowLeadingSign |
						System.Globalization.NumberStyles.AllowDecimalPoint |
						System.Globalization.NumberStyles.AllowThousands |
						System.Globalization.NumberStyles.AllowExponent,
						deviceFormatter,
						out innerValue
					);

					result = new Power(innerValue, accuracy);
					return isSuccess;

				default:
					isSuccess = OtdrFormatter.TryDoubleParse(input, formatProvider, Unit.dBm, Unit.W, out innerValue);
					result = new Power(innerValue, accuracy);
					return isSuccess;
			}
		}
		#endregion

		#region Creation Methods

		/// <summary>
		/// Create Power from a value of dBm unit.
		/// </summary>
		public static Power FromDbm(double dbmValue)
		{
			return FromDbm(dbmValue, ValueAccuracy.Normal);
		}

		/// <summary>
		/// Create Power from a value of dBm unit.
		/// </summary>
		public static Power FromDbm(double dbmValue, ValueAccuracy accuracy)
		{
			// Unlike the DbmValue setter, infinities are not special-cased here; they go through
			// the unit conversion.
			return new Power(Convert.ToUnit(dbmValue, Unit.dBm, Unit.W), accuracy);
		}

		#endregion

		#region IConvertible Members

		global::System.TypeCode global::System.IConvertible.GetTypeCode()
		{
			// Object, not Double, so Convert.ChangeType does not treat a Power as a plain double.
			return TypeCode.Object;
		}

		bool global::System.IConvertible.ToBoolean(IFormatProvider provider)
		{
			return System.Convert.ToBoolean(value);
		}

		byte global::System.IConvertible.ToByte(IFormatProvider provider)
		{
			return System.Convert.ToByte(value);
		}

		char global::System.IConvertible.ToChar(IFormatProvider provider)
		{
			// System.Convert throws InvalidCastException for a double-to-char conversion, and
			// likewise for a double-to-DateTime conversion.
			return System.Convert.ToChar(value);
		}

		DateTime global::System.IConvertible.ToDateTime(IFormatProvider provider)
		{
			return System.Convert.ToDateTime(value);
		}

		decimal global::System.IConvertible.ToDecimal(IFormatProvider provider)
		{
			return System.Convert.ToDecimal(value);
		}

		double global::System.IConvertible.ToDouble(IFormatProvider provider)
		{
			return value;
		}

		short global::System.IConvertible.ToInt16(IFormatProvider provider)
		{
			return System.Convert.ToInt16(value);
		}

		int global::System.IConvertible.ToInt32(IFormatProvider provider)
		{
			// System.Convert rounds half to even and throws OverflowException for NaN or values
			// out of range. The other integer conversions behave the same way.
			return System.Convert.ToInt32(value);
		}

		long global::System.IConvertible.ToInt64(IFormatProvider provider)
		{
			return System.Convert.ToInt64(value);
		}

		sbyte global::System.IConvertible.ToSByte(IFormatProvider provider)
		{
			return System.Convert.ToSByte(value);
		}

		float global::System.IConvertible.ToSingle(IFormatProvider provider)
		{
			return System.Convert.ToSingle(value);
		}

		object global::System.IConvertible.ToType(Type conversionType, IFormatProvider provider)
		{
			// A request for Power returns this value. A request for string returns the default dBm
			// text. Any other type converts the raw watt value, so numeric conversions see watts
			// and lose the accuracy flag.
			TypeCode conversionTypeCode = Type.GetTypeCode(conversionType);
			if (conversionTypeCode == TypeCode.Object)
			{
				if (conversionType.Equals(typeof(Power)))
				{
					return this;
				}
			}
			else if (conversionTypeCode == TypeCode.String)
			{
				return this.ToString(provider);
			}

			return System.Convert.ChangeType(value, conversionType, provider);
		}

		ushort global::System.IConvertible.ToUInt16(IFormatProvider provider)
		{
			return System.Convert.ToUInt16(value);
		}

		uint global::System.IConvertible.ToUInt32(IFormatProvider provider)
		{
			return System.Convert.ToUInt32(value);
		}

		ulong global::System.IConvertible.ToUInt64(IFormatProvider provider)
		{
			return System.Convert.ToUInt64(value);
		}

		#endregion
	}
}
