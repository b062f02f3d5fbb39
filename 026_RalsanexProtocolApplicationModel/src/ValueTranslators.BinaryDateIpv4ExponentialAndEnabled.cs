/*
 * Converts stored values to display text and, for IPv4 addresses and exponential numbers, back
 * again. One translator writes a byte as a bit string and one turns Unix seconds into a
 * culture-formatted date. Another maps a boolean to localized enabled or disabled text. The
 * exponential translator matches the mask string to a format and a mantissa digit count. Before
 * formatting, it rounds the value to that many digits plus one significant digit by the chosen
 * method. The injection-rate mask skips rounding and truncates instead.
 */
using System;
using System.Globalization;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Application.ModelServices
{
	public class BinaryValueTranslator : ValueTranslator<byte>
	{
        /// <override />
        public override string ValueToString(byte value)
        {
            // The conversion starts at the bit selected by BitIdentifier.Bit1 and produces eight
            // characters.
            return ValueToString(value, BitIdentifier.Bit1, 8);
        }

        /// <summary>
        /// Translate a byte into a string of bits
        /// </summary>
        /// <param name="myByte">Byte we want to represent</param>
        /// <param name="firstBitToConvert">First bit to translate into string representation</param>
        /// <param name="numberOfBitToExtract">Number of bit to translate</param>
        /// <returns>Representation of the byte in a string of bits</returns>
        public static string ValueToString(byte myByte, BitIdentifier firstBitToConvert, int numberOfBitToExtract)
        {
            // The enum value becomes the starting mask, which then shifts right once per
            // character, so bits appear from the first bit downward. For example, a starting mask
            // of 0x80 on the byte 0x05 gives "00000101".
            byte mask = (byte)firstBitToConvert;
            string bitString = "";

            // If more bits are requested than lie at or below the first bit, the mask becomes 0
            // and the remaining characters are all "0".
            for (int count = 0; count < numberOfBitToExtract; ++count)
            {
                string value = ((myByte & mask) != 0) ? "1" : "0";
                bitString += value;
                mask >>= 1;
            }

            return bitString;
        }
    }

    public class ValueTranslatorUintToDateTimeString : ValueTranslator<uint>
    {
        /// <override />
        public override string ValueToString(uint value)
        {
            // The result has DateTimeKind.Unspecified and is not converted to local time, so it
            // shows the UTC clock time. For example, 86400 gives January 2, 1970 at 00:00:00.
            DateTime myDate = CreateDateTimeFromElapsedTimeSince1970Utc(value);
            // The current culture's short date and long time patterns are joined with a space into
            // a single format.
            string myFormat = string.Format("{0} {1}", CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern, CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern);
            return myDate.ToString(myFormat); 
        }

        /// <summary>
        /// Create a DateTime object from an object that contain the number of 
        /// seconds since January 1st 1970
        /// </summary>
        /// <param name="secondsSinceEpoch">Number of seconds since January 1st, 1970 UTC.</param>
        /// <returns>A converted DateTime object</returns>
        public static DateTime CreateDateTimeFromElapsedTimeSince1970Utc(uint secondsSinceEpoch)
        {
            // The uint range reaches only about 136 years past this start, so every input fits in
            // DateTime.
            DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0);

            return dateTime.AddSeconds(secondsSinceEpoch);
        }
    }

	public sealed class ValueTranslatorIpv4Address : ValueTranslator<IIpv4Address>
	{
        /// <override />
        public override string ValueToString(IIpv4Address value)
        {
            return value.AddressString;
        }

        /// <override />
        public override IIpv4Address StringToValue(string text)
        {
            // Validation of the text, if any, rests on the Ipv4Address AddressString setter; this
            // method only wraps the string.
            IIpv4Address ipAddress = new Ipv4Address {AddressString = text};
            return ipAddress;
        }
	}

	/// <summary>
    /// Translator for a value expressed in exponential notation.
    /// </summary>
	public sealed class ValueTranslatorExponential : MaskValueTranslator<double>
	{
        private const string ExponentialUpperCase = "E";

        /// <summary>
        /// Assigned by SetFormatMask. As a struct it holds default values (null mask string, zero
        /// digits) if it is never set.
        /// </summary>
        private ExponentialNumberFormatMask m_mask;
        /// <summary>
        /// Culture used both for formatting in ValueToString and for parsing in StringToValue,
        /// fixed at construction.
        /// </summary>
        private readonly CultureInfo m_culture = null;
        private readonly RoundingMethod m_roundingMethod;

        /// <summary>
        /// Used only for the injection-rate mask; ConvertRateToString builds a pattern
        /// TruncatedExtraDigits digits longer from this one.
        /// </summary>
        private string m_exponentialFormatTruncated = "{0:0.0E00}";

        /// <summary>
        /// Number of mantissa digits formatted beyond the shown ones and then removed.
        /// </summary>
        private const int TruncatedExtraDigits = 13;

        public ValueTranslatorExponential(string maskString)
            : this(maskString, RoundingMethod.Round, false)
		{
		}

        public ValueTranslatorExponential(string maskString, RoundingMethod roundingMethod)
            : this(maskString, roundingMethod, false)
        {
        }

        public ValueTranslatorExponential(string maskString, RoundingMethod roundingMethod, bool forceInvariantCulture)
            : base(maskString)
        {
            m_roundingMethod = roundingMethod;
            // Invariant culture keeps the decimal separator as "." whatever the user's locale.
            m_culture = forceInvariantCulture ? CultureInfo.InvariantCulture : CultureInfo.CurrentCulture;
        }

        private double RoundValue(double value)
        {
            // Fixed-point text with 99 decimals exposes the position of the first significant
            // digit. Magnitudes too small to show a nonzero digit there print as zeros and round
            // to zero.
            string valueString = value.ToString("F99", CultureInfo.InvariantCulture);

            // Trailing zeros are trimmed and then a bare point, so 100.000 becomes "100" and the
            // integer zeros stay.
            valueString = valueString.TrimEnd('0').TrimEnd('.');

            // roundPosition is the number of decimal places to keep, starting at N+1 for a mask
            // with N digits after the leading mantissa digit. Each integer digit lowers it by one
            // and each zero after the point raises it by one. For example, 0.001234 with N=2 ends
            // at 5 and rounds to 0.00123. The value 1234.5 ends at -1 and rounds to 1230.
            int roundPosition = m_mask.NumberOfDigitsAfterZero + 1;
            bool digitFound = false;
            foreach (char stringChar in valueString)
            {
                if (stringChar == '-')
                {
                    continue;
                }

                if (stringChar == '.')
                {
                    digitFound = true;
                }
                else if (stringChar == '0')
                {
                    // do not count leading zeros before the decimal point
                    if (digitFound)
                    {
                        ++roundPosition;
                    }
                    else if (roundPosition <= m_mask.NumberOfDigitsAfterZero)
                    {
                        --roundPosition;
                    }
                }
                else
                {
                    // here we know that this is a nonzero digit
                    if (digitFound)
                    {
                        // The first nonzero digit after the point fixes the position, so later
                        // digits do not matter.
                        break;
                    }
                    --roundPosition;
                }
            }

            switch (m_roundingMethod)
            {
                case RoundingMethod.Floor:
                {
                    // Floor moves negative values away from zero and Ceiling moves them toward
                    // zero, because both act on the signed scaled value.
                    value = Math.Floor(value * Math.Pow(10.0, roundPosition)) / Math.Pow(10.0, roundPosition);
                    break;
                }
                case RoundingMethod.Ceiling:
                {
                    value = Math.Ceiling(value * Math.Pow(10.0, roundPosition)) / Math.Pow(10.0, roundPosition);
                    break;
                }
                default:
                {
                    // Round and every other method use midpoint-away-from-zero rounding, so
                    // 0.00125 with N=1 scales to 12.5 and becomes 13. Floating-point scaling can
                    // shift exact midpoints.
                    value = Math.Round(value * Math.Pow(10.0, roundPosition), MidpointRounding.AwayFromZero) / Math.Pow(10.0, roundPosition);
                    break;
                }
            }
            return value;
        }

        /// <override />
        protected override void SetFormatMask(string maskString)
        {
            // Each supported mask string selects a .NET custom exponential format and its mantissa
            // digit count. Any other string throws ApplicationException.
            if (maskString == MaskStrings.ExponentialFormatTx)
            {
                m_mask = new ExponentialNumberFormatMask("0.0E00", 1);
            }
            else if (maskString == MaskStrings.ExponentialFormatRx)
            {
                m_mask = new ExponentialNumberFormatMask("0.00E00", 2);
            }
            else if (maskString == MaskStrings.ExponentialFormatRxGfp)
            {
                m_mask = new ExponentialNumberFormatMask("0.000E00", 3);
            }
            else if (maskString == MaskStrings.CountExponentialFormat)
            {
                m_mask = new ExponentialNumberFormatMask("0.00000E00", 5);
            }
            else if (maskString == MaskStrings.CountExponentialFormatSpace9)
            {
                m_mask = new ExponentialNumberFormatMask("0.0000E00", 4);
            }
            else if (maskString == MaskStrings.InjectionRateMask)
            {
                // The injection-rate mask string is used directly as the format. Its digit count
                // is not read, because ValueToString sends that mask to ConvertRateToString.
                m_mask = new ExponentialNumberFormatMask(MaskStrings.InjectionRateMask, 2);
            }
            else
            {
                Guard.Throw(new ApplicationException("This mask string is not supported by ValueTranslatorExponential."));
            }
        }       

        /// <summary>
        /// Truncates instead of rounding. Extra mantissa digits are formatted and then removed;
        /// for example, 1.29E-05 with "0.0E00" formats with the extra digits and returns "1.2E-05".
        /// </summary>
        public string ConvertRateToString(double rate)
        {
            // add extra digits before the exponent
            System.Text.StringBuilder formatPattern = new System.Text.StringBuilder(m_exponentialFormatTruncated, m_exponentialFormatTruncated.Length + TruncatedExtraDigits);
            // The extra zeros go just before the exponent letter, which lengthens only the
            // mantissa decimals.
            int placeHolderPosition = m_exponentialFormatTruncated.IndexOf(ExponentialUpperCase);
            formatPattern.Insert(placeHolderPosition, "0", TruncatedExtraDigits);

            // string.Format without a provider uses the current culture, not m_culture. For
            // example, 345.6 formats as "3.45600000000000E02".
            string exponentialString = string.Format(formatPattern.ToString(), rate);

            // remove the extra digits so that the value is truncated rather than rounded
            placeHolderPosition = exponentialString.IndexOf(ExponentialUpperCase);
            // The 13 characters before the exponent are dropped, so "3.45600000000000E02" becomes
            // "3.4E02". The value is truncated to one decimal rather than rounded.
            return exponentialString.Remove(placeHolderPosition - TruncatedExtraDigits, TruncatedExtraDigits);
        }
        
        /// <override />
        public override string ValueToString(double value)
        {
            if (m_mask.MaskString == MaskStrings.InjectionRateMask)
            {
                return ConvertRateToString(value);
            }
            
            value = RoundValue(value);
            // The value has already been rounded by the selected method, so the format's own
            // rounding does not change the shown digits.
            string valueString = value.ToString(m_mask.MaskString, m_culture);

            return valueString;
        }

        /// <override />
        public override double StringToValue(string text)
        {
            // NumberStyles.Any also accepts exponents, thousands separators, currency symbols and
            // parentheses. Unparseable text throws FormatException.
            return double.Parse(text, NumberStyles.Any, m_culture);
        }

        /// <summary>
        /// Pairs a format string with the number of mantissa digits after the leading digit, which
        /// RoundValue uses to choose its precision.
        /// </summary>
        private struct ExponentialNumberFormatMask
        {
            private readonly string m_maskString;
            private readonly ushort m_numberOfDigitsAfterZero;

            public string MaskString
            {
                get { return m_maskString; }
            }

            public ushort NumberOfDigitsAfterZero
            {
                get { return m_numberOfDigitsAfterZero; }
            }

            public ExponentialNumberFormatMask(string maskString, ushort numberOfDigitsAfterZero)
            {
                m_maskString = maskString;
                m_numberOfDigitsAfterZero = numberOfDigitsAfterZero;
            }
        }
    }

    public class ValueTranslatorEnabled : ValueTranslator<bool>
    {
        /// <override/>
        public override string ValueToString(bool value)
        {
            // The localized text comes from the language resources, so it follows the resource
            // culture rather than m_culture or an invariant string.
            if (value)
            {
                return Properties.LanguageResources.Enabled;
            }
        
            return Properties.LanguageResources.Disabled;
        }        
	}
}
