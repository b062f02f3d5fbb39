/*
 * Formats doubles as text with a custom .NET numeric format string, and parses text back into
 * doubles. The mask can be changed at any time through MaskString, and the same culture is used in
 * both directions. A neutral culture is replaced by the invariant culture when the formatter is
 * constructed.
 */
using System;
using System.Globalization;

namespace Ralsanex.Protocol.Design.Presentation
{
    public class DoubleMaskFormatter : IValueFormatter<double>
    {
        /// <summary>
        /// With invariant formatting, DigitsOnlyMask turns 7.6 into "8", and FloatMask2Decimal
        /// turns 3.14159 into "3.14" and 2 into "2.0". The leading '#' characters do not change the
        /// output, because each mask's '0' before the point always shows at least one integer
        /// digit.
        /// </summary>
        public static readonly string DigitsOnlyMask = "#############0";
        public static readonly string FloatMask = "################0.0################";
        public static readonly string FloatMask1Decimal = "################0.0";
        public static readonly string FloatMask2Decimal = "################0.0#";
        public static readonly string FloatMask3Decimal = "################0.0##";
        public static readonly string FloatMask4Decimal = "################0.0###";
        public static readonly string FloatMask5Decimal = "################0.0####";
        public static readonly string FloatMask6Decimal = "################0.0#####";
        public static readonly string FloatMask7Decimal = "################0.0######";
        public static readonly string FloatMask8Decimal = "################0.0#######";
        public static readonly string FloatMask9Decimal = "################0.0########";
        public static readonly string FloatMask10Decimal = "################0.0#########";

        private const double MaxValueForFloatStringFormat = 1E-4;
        private const string DoubleMaxTwentySignificantDigitsFormat = "0.0###################";
        private IFormatProvider m_culture;

        public DoubleMaskFormatter()
            : this(FloatMask, CultureInfo.CurrentCulture)
        { }

        public DoubleMaskFormatter(CultureInfo culture)
            : this(FloatMask, culture)
        { }

        public DoubleMaskFormatter(string maskFormat)
            : this(maskFormat, CultureInfo.CurrentCulture)
        {}

        public DoubleMaskFormatter(string maskFormat, CultureInfo culture)
        {
            m_mask = maskFormat;

            // A neutral culture such as "fr" falls back to InvariantCulture, while a specific
            // culture such as "fr-FR" is kept.
            if (!culture.IsNeutralCulture)
            {
                m_culture = culture;
            }
            else
            {   
                m_culture = CultureInfo.InvariantCulture;
            }
        }

        private string m_mask = string.Empty;
        public string MaskString
        {
            get { return m_mask; }
            set { m_mask = value; }
        }

        #region IDataFormatterService Members

        private string ConvertDoubleToString(double doubleValue)
        {
            // The mask drops digits, so GetValue(GetString(x)) can return a different number. With
            // FloatMask1Decimal, 2.34 becomes "2.3".
            return doubleValue.ToString(m_mask, m_culture);
        }

        public virtual string GetString(double value)
        {
            return ConvertDoubleToString(value);
        }

        public virtual double GetValue(string textValue)
        {
            // The text is parsed as a plain number in the formatter's culture, and the mask is not
            // applied. Null input throws ArgumentNullException, and text that is not a number
            // throws FormatException.
            return double.Parse(textValue, m_culture);
        }

        #endregion
    }
}
