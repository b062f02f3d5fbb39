/*
 * Formats doubles as text with a configurable number of decimals and parses text back, using one
 * culture fixed at construction. The decimal count and a force-precision flag build a custom
 * numeric mask on each call. An optional ConversionType first truncates or rounds up at that
 * precision, trimming binary error before doing so.
 */
using System;
using System.Globalization;
using System.Text;


namespace Ralsanex.Protocol.Design.Presentation
{
    public class DoubleFormatter : IValueFormatter<double>
    {
        const string NoDecimalsMask = "0";
        const string OneDecimalMask = "0.0";

        /// <summary>
        /// When true, every decimal place is a fixed '0' and trailing zeros are shown. When false,
        /// places beyond the first are optional '#'.
        /// </summary>
        private bool m_forcePrecison;
        private int m_nbOfDecimal;
        private readonly IFormatProvider m_culture;

        public DoubleFormatter() : this(0, CultureInfo.CurrentCulture) { }
        public DoubleFormatter(CultureInfo culture) : this(0, culture) { }
        public DoubleFormatter(int nbOfDecimal) : this(nbOfDecimal, CultureInfo.CurrentCulture) { }
        public DoubleFormatter(int nbOfDecimal, bool forcePrecison) : this(nbOfDecimal, CultureInfo.CurrentCulture)
        {
            m_forcePrecison = forcePrecison;
        }
        public DoubleFormatter(int nbOfDecimal, CultureInfo culture)
        {
            m_nbOfDecimal = nbOfDecimal;
            // A neutral culture is replaced by the invariant culture, so in that case formatting
            // and parsing follow invariant number rules.
            m_culture = culture.IsNeutralCulture ? CultureInfo.InvariantCulture : culture;
        }

        public int MaxDisplayDecimal
        {
            get { return m_nbOfDecimal; }
            set
            {
                m_nbOfDecimal = value;
                // Setting the count through this property also forces fixed precision, unlike the
                // constructors that take only a count.
                m_forcePrecison = true;
            }
        }

        private string ConvertDoubleToString(double doubleValue)
        {
            // Zero decimals uses the mask "0", which rounds to a whole number: 2.7 gives "3". Any
            // other count, including a negative one, yields at least one fixed decimal through
            // "0.0".
            if (m_nbOfDecimal == 0)
            {
                return doubleValue.ToString(NoDecimalsMask, m_culture);
            }
            else
            {
                StringBuilder mask = new StringBuilder(OneDecimalMask);
                // The first decimal is already in "0.0". For 3 decimals this adds two more places,
                // giving "0.0##" (2.5 gives "2.5") or, when forced, "0.000" (2.5 gives "2.500").
                for (int i = 1; i < m_nbOfDecimal; i++)
                {
                    if (m_forcePrecison)
                    {
                        mask.Append("0");
                    }
                    else
                    {
                        mask.Append("#");
                    }
                }
                return doubleValue.ToString(mask.ToString(), m_culture);
            }
        }

        private string ConvertDoubleToString(double doubleValue, ConversionType conversionType)
        {
            if (m_nbOfDecimal == 0)
            {
                return doubleValue.ToString(NoDecimalsMask, m_culture);
            }
            else
            {
                StringBuilder mask = new StringBuilder(OneDecimalMask);
                for (int i = 1; i < m_nbOfDecimal; i++)
                {
                    if (m_forcePrecison)
                    {
                        mask.Append("0");
                    }
                    else
                    {
                        mask.Append("#");
                    }
                }
                switch (conversionType)
                {
                    case ConversionType.Truncate:
                        // Scales up, floors and scales back. For 0.29 at 2 decimals, the product
                        // 28.999999999999996 is trimmed to 29 and floored to 29, giving 0.29
                        // instead of 0.28. Floor moves negatives downward: -1.234 gives -1.24.
                        double tempDoubleValueTruncate = Math.Floor(TrimBinaryError(doubleValue * Math.Pow(10, m_nbOfDecimal))) / Math.Pow(10, m_nbOfDecimal);
                        return tempDoubleValueTruncate.ToString(mask.ToString(), m_culture);
                    case ConversionType.StrongRoundUp:
                        double tempDoubleValueStrongRoundUp = Math.Ceiling(TrimBinaryError(doubleValue * Math.Pow(10, m_nbOfDecimal))) / Math.Pow(10, m_nbOfDecimal);
                        return tempDoubleValueStrongRoundUp.ToString(mask.ToString(), m_culture);
                }
                // Any other ConversionType formats the value directly and lets the mask round it.
                return doubleValue.ToString(mask.ToString(), m_culture);
            }
        }

        // Keeps the 15 significant digits a double holds reliably, so 28.999999999999996 reads as 29.
        private static double TrimBinaryError(double value)
        {
            return Double.Parse(value.ToString("G15", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        }

        #region IValueFormatter<double> Members

        public virtual string GetString(double value)
        {
            return ConvertDoubleToString(value);
        }

        public virtual string GetString(double value, ConversionType conversionType)
        {
            return ConvertDoubleToString(value, conversionType);
        }

        public virtual double GetValue(string textValue)
        {
            return Double.Parse(textValue, m_culture);
        }

        #endregion
    }
}
