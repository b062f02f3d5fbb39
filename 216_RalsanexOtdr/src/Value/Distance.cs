/*
 * Wraps a length stored in meters, together with an accuracy flag, as a comparable, formattable
 * and parsable value. Formatting first resolves an OtdrFormatter.DistanceFormatProvider from the
 * caller's provider. The "S"/"W" formats then go through InternalToStringScale, which can move to
 * a larger unit. All other letters convert to one fixed display unit and cap the decimals by
 * significant digits. Parse and TryParse resolve the provider the same way, strip an accuracy
 * prefix and hand the rest to OtdrFormatter for conversion back to meters.
 */
using System;

using Ralsanex.Kernos;
using Convert = Ralsanex.Kernos.Convert;

namespace Ralsanex.Otdr.Value {
	[Serializable]
	public struct Distance : IComparable, IComparable<Distance>, IEquatable<Distance>, IFormattable, IConvertible {
		/// <summary>
		/// Length in meters; every conversion and comparison reads this field.
		/// </summary>
		private double value;
		/// <summary>
		/// Marked optional so data serialized without this field still deserializes; the field then
		/// holds the enum's default value.
		/// </summary>
		[System.Runtime.Serialization.OptionalField]
		private ValueAccuracy accuracy;

		public Distance([Unit(Unit.m)] double value) : this(value, ValueAccuracy.Normal) {
			this.value = value;
		}

		public Distance([Unit(Unit.m)] double value, ValueAccuracy accuracy) {
			this.value = value;
			this.accuracy = accuracy;
		}

		[Unit(Unit.m)]
		public double Value {
			get { return value; }
			set { this.value = value; }
		}

		public ValueAccuracy Accuracy {
			get { return accuracy; }
			set { accuracy = value; }
		}

		/// <summary>
		/// Hashes the meters value only, so distances that compare equal also hash equally.
		/// </summary>
		public override int GetHashCode() {
			return value.GetHashCode();
		}

		public override bool Equals(object obj) {
			return ((obj is Distance) && Equals((Distance)obj));
		}

		public bool Equals(Distance other) {
			return Equals(this, other);
		}

		/// <summary>
		/// Equality is defined as CompareTo returning 0, so ==, != and both Equals overloads share
		/// one rule.
		/// </summary>
		public static bool Equals(Distance obj1, Distance obj2) {
			return (obj1.CompareTo(obj2) == 0);
		}

		public static bool operator ==(Distance obj1, Distance obj2) {
			return Equals(obj1, obj2);
		}

		public static bool operator !=(Distance obj1, Distance obj2) {
			return !Equals(obj1, obj2);
		}

		/// <summary>
		/// When the first test fails, the result comes from double.CompareTo on the meters values.
		/// That method treats NaN as equal to NaN and below every number, so NaN distances compare
		/// equal.
		/// </summary>
		public int CompareTo(Distance other) {
			if (value == other.value && accuracy == other.accuracy) {
				return 0;
			} else {
				return value.CompareTo(other.value);
			}
		}

		/// <summary>
		/// A null argument sorts before every distance; any other type throws ArgumentException.
		/// </summary>
		public int CompareTo(object obj) {
			if (obj == null) {
				return 1;
			} else if (obj is Distance) {
				return CompareTo((Distance)obj);
			} else {
				throw new ArgumentException("obj is not the same type as this instance.", "obj");
			}
		}

		public static bool operator >(Distance left, Distance right) {
			return (left.CompareTo(right) > 0);
		}

		public static bool operator >=(Distance left, Distance right) {
			return (left.CompareTo(right) >= 0);
		}

		public static bool operator <(Distance left, Distance right) {
			return (left.CompareTo(right) < 0);
		}

		public static bool operator <=(Distance left, Distance right) {
			return (left.CompareTo(right) <= 0);
		}

		/// <summary>
		/// A plain double is taken as meters with Normal accuracy, so code like d &gt; 500.0
		/// compares against 500 m.
		/// </summary>
		public static implicit operator Distance(double value) {
			return new Distance(value);
		}

		/// <summary>
		/// Drops the accuracy flag and yields meters.
		/// </summary>
		public static implicit operator double(Distance value) {
			return value.value;
		}

		public override string ToString() {
			return ToString(null, null);
		}

		public string ToString(string format) {
			return ToString(format, null);
		}

		public string ToString(IFormatProvider formatProvider) {
			return ToString(null, formatProvider);
		}

		/// <summary>
		/// Discards the unit actually used; callers that need it for a separate label call the
		/// overloads with an out Unit.
		/// </summary>
		public string ToString(string format, IFormatProvider formatProvider) {
			Unit scaledUnit;
			return ToString(format, formatProvider, out scaledUnit);
		}

		[CLSCompliant(false)]
		public string ToString(string format, out Unit scaledUnit) {
			return ToString(format, null, out scaledUnit);
		}

		[CLSCompliant(false)]
		public string ToString(string format, IFormatProvider formatProvider, out Unit scaledUnit) {
			return ToString(format, formatProvider, Unit.None, out scaledUnit);
		}

		[CLSCompliant(false)]
		public string ToString(string format, IFormatProvider formatProvider, Unit formatUnit, out Unit scaledUnit) {
			// Null or empty format falls back to "G": number with accuracy prefix, no unit text.
			if (string.IsNullOrEmpty(format)) {
				format = "G";
			}

			OtdrFormatter.DistanceFormatProvider distanceProvider;
			// A provider that hands out a DistanceFormatProvider is used as is. The invariant
			// culture (empty Name) maps to the invariant distance settings, and any other provider
			// maps to the current formatter. The chosen DistanceFormatProvider then replaces
			// formatProvider, so number formatting also uses it.
			if (formatProvider != null) {
				distanceProvider = formatProvider.GetFormat(typeof(OtdrFormatter.DistanceFormatProvider)) as OtdrFormatter.DistanceFormatProvider;
				if (distanceProvider != null) {
					formatProvider = distanceProvider;
				} else {
					if (formatProvider is System.Globalization.CultureInfo && string.IsNullOrEmpty(((System.Globalization.CultureInfo)formatProvider).Name)) {
						distanceProvider = OtdrFormatter.InvariantCulture.Distance;
					} else {
						distanceProvider = OtdrFormatter.CurrentFormatter.Distance;
					}
					formatProvider = distanceProvider;
				}
			} else {
				distanceProvider = OtdrFormatter.CurrentFormatter.Distance;
				formatProvider = distanceProvider;
			}

			// Unit.None means the caller did not pick a unit, so the provider's configured display
			// unit applies.
			if (formatUnit == Unit.None) {
				formatUnit = distanceProvider.Unit;
			}

			switch (format[0]) {
				case 'S':
				case 's':
				case 'W':
				case 'w':
					// Letters S and W may change the unit with the size of the value; every other
					// letter keeps formatUnit.
					return InternalToStringScale(format, formatProvider, distanceProvider, formatUnit, out scaledUnit);

				default:
					double value = Convert.ToUnit(this.value, Unit.m, formatUnit);
					scaledUnit = formatUnit;

					// Default standard "N" format, used when auto-formatting is off or the unit
					// has no case below.
					string suffix = "N";

					int? autoFormatSignificantDigits = null;
					int? maximumDecimalDigits = null;
					// Format tail is either "<significant>.<max decimals>", e.g. "U5.2", or a
					// precision text resolved by OtdrFormatter.ExtractPrecision for the unit. The
					// dot test is against index 1 or later because index 0 holds the format
					// letter.
					if (format.Length > 1) {
						int dotIndex = format.IndexOf('.');
						if (dotIndex >= 1) {
							string significantDigits = format.Substring(1, dotIndex - 1);
							autoFormatSignificantDigits = int.Parse(significantDigits, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture);
							string currentMaximumDecimalDigits = format.Remove(0, 1 + dotIndex);
							maximumDecimalDigits = int.Parse(currentMaximumDecimalDigits, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture);
						} else {
							string significantDigits = OtdrFormatter.ExtractPrecision(format.Remove(0, 1), scaledUnit);
							autoFormatSignificantDigits = int.Parse(significantDigits, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture);
						}
					}

					// NaN and infinities keep the plain "N" suffix, since digit counting is
					// meaningless for them.
					if (!(double.IsNaN(value) || double.IsInfinity(value))) {
						// Example: 1234.567 m with "G5.2" in meters gives intDigit 4 and 5 - 4 = 1
						// decimal, under the cap of 2, so the suffix is "N1" and the text is
						// 1234.6 with culture grouping.
						if (distanceProvider.AutoFormat || autoFormatSignificantDigits.HasValue) {
							//determine the digits of the integer section
							int intDigit = NumberDigit((int)Math.Round(Math.Abs(value)));
							//determine the maximum decimal digit count
							int currentMaximumDecimalDigits = Math.Max(autoFormatSignificantDigits.GetValueOrDefault(distanceProvider.AutoFormatSignificantDigits) - intDigit, 0);
							//switch on the display unit
							switch (formatUnit) {
								// Example: 1.234567 km with "G5" and a meters limit of 2: intDigit
								// 1, 4 decimals allowed, cap 3 + 2 = 5, so "N4" prints 1.2346.
								case Unit.km:
								case Unit.kft:
								case Unit.mi:
									//the larger units add 3 decimal digits to keep the base unit resolution
									int comparisonMaximumDecimalDigits;
									if (maximumDecimalDigits.HasValue) {
										comparisonMaximumDecimalDigits = maximumDecimalDigits.Value;
									} else {
										comparisonMaximumDecimalDigits = 3 + distanceProvider.MetersMaximumDecimalDigits;
									}
									if (currentMaximumDecimalDigits > comparisonMaximumDecimalDigits) {
										currentMaximumDecimalDigits = comparisonMaximumDecimalDigits;
									}
									suffix = "N" + currentMaximumDecimalDigits.ToString(System.Globalization.CultureInfo.InvariantCulture);
									break;

								case Unit.m:
								case Unit.ft:
									//meter and feet do not need to add anymore decimal digits
									comparisonMaximumDecimalDigits = maximumDecimalDigits.GetValueOrDefault(distanceProvider.MetersMaximumDecimalDigits);
									if (currentMaximumDecimalDigits > comparisonMaximumDecimalDigits) {
										currentMaximumDecimalDigits = comparisonMaximumDecimalDigits;
									}
									suffix = "N" + currentMaximumDecimalDigits.ToString(System.Globalization.CultureInfo.InvariantCulture);
									break;
							}
						}
					}

					// Numeric text is produced with the resolved distance provider, so its number
					// format settings apply.
					string returnValue = value.ToString(suffix, formatProvider);
					string accuracySymbol = string.Empty;

					// Accuracy prefixes are only added to finite values.
					if (!(double.IsNaN(value) || double.IsInfinity(value))) {
						if (accuracy == ValueAccuracy.OverEstimated) {
							accuracySymbol = distanceProvider.OverEstimatedSymbol;
						} else if (accuracy == ValueAccuracy.UnderEstimated) {
							accuracySymbol = distanceProvider.UnderEstimatedSymbol;
						}
					}

					// G and N put the accuracy prefix before the number. U also appends the
					// provider's separator and unit text, except for NaN or infinity, which get
					// the bare number. Other letters throw, but only after the number was
					// formatted.
					switch (format[0]) {
						case 'G':
						case 'g':
						case 'N':
						case 'n':
							returnValue = accuracySymbol + returnValue;
							break;

						case 'U':
						case 'u':
							if (!(double.IsNaN(value) || double.IsInfinity(value))) {
								returnValue = accuracySymbol + returnValue + distanceProvider.UnitSeparator + Convert.ToString(formatUnit, true);
							}
							break;

						default:
							throw new FormatException(string.Format("The {0} format string is not supported.", format));
					}
					return returnValue;
			}
		}

		/// <summary>
		/// Handles the S and W formats. It picks a possibly larger unit for the value, derives a
		/// .NET format string, then adds the accuracy prefix and, for S, the scaled unit name. The
		/// unit chosen is reported through scaledUnit.
		/// </summary>
		internal string InternalToStringScale(string format, IFormatProvider formatProvider, OtdrFormatter.DistanceFormatProvider distanceProvider, Unit formatUnit, out Unit scaledUnit) {
			double currentValue;
			// Meters: values that round below 1000 stay in m. Those rounding to exactly 1000, e.g.
			// 999.6 m, are forced to km (0.9996), so they are not printed as "1000 m". Larger
			// values use the Convert.ToUnit overload that reports its chosen unit.
			if (formatUnit == Unit.m) {
				//meter base unit scales up to kilometer
				double rounds = Math.Round(Math.Abs(value));
				if (rounds == 1000) {
					currentValue = Convert.ToUnit(this.value, Unit.m, Unit.km);
					scaledUnit = Unit.km;
				} else if (rounds >= 1000) {
					currentValue = Convert.ToUnit(this.value, Unit.m, formatUnit, out scaledUnit);
				} else {
					currentValue = this.value;
					scaledUnit = Unit.m;
				}
			} else if (formatUnit == Unit.ft) {
				//feet base unit scales up to the larger unit
				currentValue = Convert.ToUnit(this.value, Unit.m, formatUnit, out scaledUnit);
				double rounds = Math.Round(Math.Abs(currentValue));
				if (rounds == 1000) {
					currentValue = Convert.ToUnit(this.value, Unit.m, Unit.kft);
					scaledUnit = Unit.kft;
				} else if (rounds >= 1000) {
					currentValue = Convert.ToUnit(currentValue, Unit.ft, Unit.kft, out scaledUnit);
				}
			} else {
				// Units other than m and ft are never rescaled.
				currentValue = Convert.ToUnit(this.value, Unit.m, formatUnit);
				scaledUnit = formatUnit;
			}

			string suffix = null;
			int currentMaximumDecimalDigits = int.MaxValue;
			int autoFormatSignificantDigits;
			if (format.Length > 1) {
				// "#" after the letter selects a .NET custom format: the rest of the string, or by
				// default one that shows up to 17 fraction digits without trailing zeros. A
				// non-null suffix skips the auto-format rule below.
				if (format[1] == '#') {
					//Use the significant digit symbol format
					autoFormatSignificantDigits = int.MaxValue;
					if (format.Length > 2) {
						suffix = format.Substring(2);
					} else {
						suffix = "0.#################";
					}
				} else {
					int dotIndex = format.IndexOf('.');
					if (dotIndex >= 1) {
						string significantDigits = format.Substring(1, dotIndex - 1);
						autoFormatSignificantDigits = int.Parse(significantDigits, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture);
						// The explicit decimal cap is only honoured for m and ft. For larger units
						// currentMaximumDecimalDigits stays int.MaxValue, so only the
						// significant-digit rule limits them.
						if (scaledUnit == Unit.m || scaledUnit == Unit.ft) {
							string maximumDecimalDigits = format.Remove(0, 1 + dotIndex);
							currentMaximumDecimalDigits = int.Parse(maximumDecimalDigits, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture);
						}
					} else {
						string significantDigits = OtdrFormatter.ExtractPrecision(format.Remove(0, 1), scaledUnit);
						autoFormatSignificantDigits = int.Parse(significantDigits, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture);
						//informal presumes an unknown mathematical operation, hence an unknown accuracy
						//it can happen since the current value can be further processed by the caller
						if (scaledUnit == Unit.m || scaledUnit == Unit.ft) {
							currentMaximumDecimalDigits = distanceProvider.MetersMaximumDecimalDigits;
						} else {
							currentMaximumDecimalDigits = 3 + distanceProvider.MetersMaximumDecimalDigits;
						}
					}
				}
			} else {
				autoFormatSignificantDigits = distanceProvider.AutoFormatSignificantDigits;
				if (scaledUnit == Unit.m || scaledUnit == Unit.ft) {
					currentMaximumDecimalDigits = distanceProvider.MetersMaximumDecimalDigits;
				} else {
					currentMaximumDecimalDigits = 3 + distanceProvider.MetersMaximumDecimalDigits;
				}
			}
			if (suffix == null) {
				//apply auto-format rule
				//determine the digits of the integer section
				int intDigit = NumberDigit((int)currentValue);
				// Rounding can add an integer digit. With 4 significant digits, 9.9996 rounded to
				// 3 decimals becomes 10.000, so intDigit becomes 2 and the suffix "N2" prints
				// 10.00 instead of 10.000.
				if (intDigit < autoFormatSignificantDigits) {
					//cater for auto round to the next level
					intDigit = NumberDigit((int)Math.Round(currentValue, Math.Max(autoFormatSignificantDigits - intDigit, 0)));
				}
				int currentMaximumFractionDigits = Math.Max(autoFormatSignificantDigits - intDigit, 0);
				//determine the maximum decimal digit count
				if (currentMaximumFractionDigits > currentMaximumDecimalDigits) {
					currentMaximumFractionDigits = currentMaximumDecimalDigits;
				}
				suffix = "N" + currentMaximumFractionDigits.ToString(System.Globalization.CultureInfo.InvariantCulture);
			}

			bool isValueReal = !(double.IsNaN(currentValue) || double.IsInfinity(currentValue));

			string returnValue = currentValue.ToString(suffix, formatProvider);
			string accuracySymbol = string.Empty;

			if (isValueReal) {
				if (accuracy == ValueAccuracy.OverEstimated) {
					accuracySymbol = distanceProvider.OverEstimatedSymbol;
				} else if (accuracy == ValueAccuracy.UnderEstimated) {
					accuracySymbol = distanceProvider.UnderEstimatedSymbol;
				}
			}

			// W gives the number with its accuracy prefix only. S adds the separator and the
			// scaled unit name for finite values.
			switch (format[0]) {
				case 'W':
				case 'w':
					returnValue = accuracySymbol + returnValue;
					break;

				case 'S':
				case 's':
					if (isValueReal) {
						returnValue = accuracySymbol + returnValue + distanceProvider.UnitSeparator + Convert.ToString(scaledUnit, true);
					}
					break;

				default:
					throw new FormatException(string.Format("The {0} format string is not supported.", format));
			}

			return returnValue;
		}

		public static Distance Parse(string s) {
			return Parse(s, null);
		}

		/// <summary>
		/// Counterpart of ToString: the result is always in meters, whatever unit the text is read
		/// in.
		/// </summary>
		public static Distance Parse(string s, IFormatProvider formatProvider) {
			OtdrFormatter.DistanceFormatProvider distanceProvider;
			// Same provider resolution as in ToString, so text written with a provider parses back
			// with it.
			if (formatProvider == null) {
				distanceProvider = OtdrFormatter.CurrentFormatter.Distance;
				formatProvider = distanceProvider;
			} else {
				distanceProvider = formatProvider.GetFormat(typeof(OtdrFormatter.DistanceFormatProvider)) as OtdrFormatter.DistanceFormatProvider;
				if (distanceProvider == null) {
					if (formatProvider is System.Globalization.CultureInfo && string.IsNullOrEmpty(((System.Globalization.CultureInfo)formatProvider).Name)) {
						distanceProvider = OtdrFormatter.InvariantCulture.Distance;
					} else {
						distanceProvider = OtdrFormatter.CurrentFormatter.Distance;
					}
				}
			}

			ValueAccuracy accuracy = ValueAccuracy.Normal;
			if (s != null) {
				s = s.Trim();
				// Either the provider's or the invariant NaN symbol yields NaN with Normal
				// accuracy, without further parsing.
				if (string.Equals(s, distanceProvider.NumberFormat.NaNSymbol, StringComparison.Ordinal) || string.Equals(s, System.Globalization.CultureInfo.InvariantCulture.NumberFormat.NaNSymbol, StringComparison.Ordinal)) {
					return new Distance(double.NaN);
				} else if (!string.IsNullOrEmpty(distanceProvider.OverEstimatedSymbol) && s.StartsWith(distanceProvider.OverEstimatedSymbol, StringComparison.Ordinal)) {
					accuracy = ValueAccuracy.OverEstimated;
					s = s.Remove(0, distanceProvider.OverEstimatedSymbol.Length);
				} else if (!string.IsNullOrEmpty(distanceProvider.UnderEstimatedSymbol) && s.StartsWith(distanceProvider.UnderEstimatedSymbol, StringComparison.Ordinal)) {
					accuracy = ValueAccuracy.UnderEstimated;
					s = s.Remove(0, distanceProvider.UnderEstimatedSymbol.Length);
				}
			}
			// The remaining text is read in the provider's unit and converted to Unit.m by
			// OtdrFormatter.DoubleParse.
			return new Distance(OtdrFormatter.DoubleParse(s, distanceProvider, distanceProvider.Unit, Unit.m), accuracy);
		}

		public static bool TryParse(string s, out Distance result) {
			return TryParse(s, null, out result);
		}

		/// <summary>
		/// Mirrors Parse but reports failure through the return value. result is assigned even on
		/// failure, carrying whatever TryDoubleParse produced and the stripped accuracy.
		/// </summary>
		public static bool TryParse(string s, IFormatProvider formatProvider, out Distance result) {
			OtdrFormatter.DistanceFormatProvider distanceProvider;
			if (formatProvider == null) {
				distanceProvider = OtdrFormatter.CurrentFormatter.Distance;
				formatProvider = distanceProvider;
			} else {
				distanceProvider = formatProvider.GetFormat(typeof(OtdrFormatter.DistanceFormatProvider)) as OtdrFormatter.DistanceFormatProvider;
				if (distanceProvider == null) {
					if (formatProvider is System.Globalization.CultureInfo && string.IsNullOrEmpty(((System.Globalization.CultureInfo)formatProvider).Name)) {
						distanceProvider = OtdrFormatter.InvariantCulture.Distance;
					} else {
						distanceProvider = OtdrFormatter.CurrentFormatter.Distance;
					}
				}
			}

			ValueAccuracy accuracy = ValueAccuracy.Normal;
			if (s != null) {
				s = s.Trim();
				if (string.Equals(s, distanceProvider.NumberFormat.NaNSymbol, StringComparison.Ordinal) || string.Equals(s, System.Globalization.CultureInfo.InvariantCulture.NumberFormat.NaNSymbol, StringComparison.Ordinal)) {
					result = new Distance(double.NaN);
					return true;
				} else if (!string.IsNullOrEmpty(distanceProvider.OverEstimatedSymbol) && s.StartsWith(distanceProvider.OverEstimatedSymbol, StringComparison.Ordinal)) {
					accuracy = ValueAccuracy.OverEstimated;
					s = s.Remove(0, distanceProvider.OverEstimatedSymbol.Length);
				} else if (!string.IsNullOrEmpty(distanceProvider.UnderEstimatedSymbol) && s.StartsWith(distanceProvider.UnderEstimatedSymbol, StringComparison.Ordinal)) {
					accuracy = ValueAccuracy.UnderEstimated;
					s = s.Remove(0, distanceProvider.UnderEstimatedSymbol.Length);
				}
			}
			double currentResult;
			bool parsed = OtdrFormatter.TryDoubleParse(s, distanceProvider, distanceProvider.Unit, Unit.m, out currentResult);
			result = new Distance(currentResult, accuracy);
			return parsed;
		}

		/// <summary>
		/// Counts decimal digits of an integer's magnitude, e.g. 0 gives 1 and -12345 gives 5.
		/// </summary>
		private static int NumberDigit(int n) {
			//Include support for int.MinValue
			if (n < 0) {
				// int.MinValue cannot be negated without overflow, and its magnitude has 10
				// digits.
				if (n == int.MinValue) {
					return 10;
				} else {
					n = -n;
				}
			}
			if (n < 10) {
				return 1;
			} else if (n < 100) {
				return 2;
			} else if (n < 1000) {
				return 3;
			} else if (n < 10000) {
				return 4;
			} else if (n < 100000) {
				return 5;
			} else if (n < 1000000) {
				return 6;
			} else if (n < 10000000) {
				return 7;
			} else if (n < 100000000) {
				return 8;
			} else if (n < 1000000000) {
				return 9;
			} else {
				return 10;
			}
		}

		#region IConvertible Members

		TypeCode IConvertible.GetTypeCode() {
			return TypeCode.Object;
		}

		/// <summary>
		/// Numeric conversions go through System.Convert on the meters value and ignore the
		/// provider. Integer targets round to the nearest even value and throw OverflowException
		/// when out of range.
		/// </summary>
		bool IConvertible.ToBoolean(IFormatProvider provider) {
			return System.Convert.ToBoolean(value);
		}

		byte IConvertible.ToByte(IFormatProvider provider) {
			return System.Convert.ToByte(value);
		}

		char IConvertible.ToChar(IFormatProvider provider) {
			return System.Convert.ToChar(value);
		}

		/// <summary>
		/// System.Convert.ToDateTime(double) always throws InvalidCastException.
		/// </summary>
		DateTime IConvertible.ToDateTime(IFormatProvider provider) {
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

		/// <summary>
		/// A Distance target returns this value, and a string target uses the provider-aware
		/// ToString with format "G". Every other type is converted from the meters double by
		/// System.Convert.ChangeType.
		/// </summary>
		object IConvertible.ToType(Type conversionType, IFormatProvider provider) {
			TypeCode code = Type.GetTypeCode(conversionType);
			switch (code) {
				case TypeCode.Object:
					if (conversionType.Equals(typeof(Distance))) {
						return this;
					}
					break;

				case TypeCode.String:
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

		#endregion IConvertible Members
	}
}
