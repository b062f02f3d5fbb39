/*
 * Formats a double in short scientific notation and parses such text back, serving as the value
 * formatter for rates. With the default pattern 0.0E00, 1500000 becomes "1.5E06", and GetValue
 * accepts exponent text, so that string parses back to 1500000.
 */
using System;
using System.Text;
using System.Globalization;

namespace Ralsanex.Protocol.Design.Presentation
{
    public class BitRateFormatter:IValueFormatter<double>
    {
        private string m_exponentialFormatTruncated;


        public BitRateFormatter()
        {
            m_exponentialFormatTruncated = "{0:0.0E00}";
        }

        /// <summary>
        /// Any composite format string with a {0} placeholder can be set here, and
        /// ConvertRateToString applies it to the next value.
        /// </summary>
        public string ExponentialFormat
        {
            get { return m_exponentialFormatTruncated; }
            set { m_exponentialFormatTruncated = value; }
        }

        public string ConvertRateToString(Double rate)
        {
            StringBuilder rateString = new StringBuilder(m_exponentialFormatTruncated, m_exponentialFormatTruncated.Length);
            string formattedString = String.Format(rateString.ToString(), rate);
            return formattedString;
        }

        #region IValueFormatter<double> Members

        public virtual string GetString(double value)
        {
            return ConvertRateToString(value);
        }

        public virtual double GetValue(string textValue)
        {
            // Formatting and parsing both use the current culture. The one-digit mantissa rounds,
            // so 1234567 shows as "1.2E06" and reads back as 1200000.
            return Double.Parse(textValue, NumberStyles.Number | NumberStyles.AllowExponent);
        }

        #endregion
    }
}
