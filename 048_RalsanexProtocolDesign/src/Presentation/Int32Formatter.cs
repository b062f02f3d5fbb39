namespace Ralsanex.Protocol.Design.Presentation
{
    using System;

	/// <summary>
	/// Implements the IValueFormatter for Int32's.  When Int32's are displayed beyond the maximum number of digits,
	/// they will switch to Exponential notation automatically.
	/// </summary>
    public class Int32Formatter : IValueFormatter<int>
    {
        private const string ExponentialFormatSpace9 = "0.0000E00";
        private const string ExponentialUpperCase = "E";

        private int			m_maxNbOfDigits;
        private bool			m_autoSwitchToExp;

        /// <summary>
        /// Creates an Int32Formatter using default parameters.  
        /// By default, Int32's larger than 9 digits are displayed in Scientific Notation 
        /// </summary>
        /// <remarks>
        /// If you need to pass in arguments, overload the constructor.
        /// </remarks>
        public Int32Formatter()
            : this(true, 9)
        {
        }

        /// <summary>
        /// Allows to specify if exponential notation should be activated when the number of digits is above the maximum (in parameter, defaults to 9). 
        /// </summary>
        /// <param name="autoSwitchToExp">Is exponential notation is activated for numbers with more than maxNbOfDigits digits.</param>
        /// <param name="maxNbOfDigits">The maximum number of digits that the resulting string should have.</param>
        public Int32Formatter(bool autoSwitchToExp, int maxNbOfDigits)
        {
            m_maxNbOfDigits = maxNbOfDigits;
            m_autoSwitchToExp = autoSwitchToExp;
        }

        public int MaxDisplayDigits
        {
            get 
            {
                return m_maxNbOfDigits;
            }
            set 
            {
                m_maxNbOfDigits = value;
            }
        }

        public bool AutoSwitchToExp
        {
            get 
            {
                return m_autoSwitchToExp;
            }
            set 
            {
                m_autoSwitchToExp = value;
            }
        }

        public virtual string GetString(int value)
        {
            // Length counts the minus sign. With the default of 9 digits, int.MinValue (11
            // characters) and 1234567890 (10 characters) both switch to exponential form.
            if ((m_autoSwitchToExp == true) && (value.ToString().Length > this.m_maxNbOfDigits))
                return value.ToString(ExponentialFormatSpace9);
            else
                return value.ToString();
        }

        public virtual int GetValue(string textValue)
        {
            // The E check is case-sensitive, which matches the upper-case output of GetString.
            if (textValue.IndexOf(ExponentialUpperCase) != -1)
            {
                // The result must be integral, otherwise Parse throws; text rounded beyond the int
                // range is clamped to the nearest int limit. A
                // rounded value such as 1.2346E09 parses as 1234600000, so the round trip can lose
                // digits.
                System.Globalization.NumberStyles styles = System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite | System.Globalization.NumberStyles.AllowLeadingSign
                                        | System.Globalization.NumberStyles.AllowTrailingSign | System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowThousands
                                        | System.Globalization.NumberStyles.AllowExponent;
                decimal parsed = decimal.Parse(textValue, styles);
                if (parsed > int.MaxValue)
                    return int.MaxValue;
                if (parsed < int.MinValue)
                    return int.MinValue;
                return int.Parse(textValue, styles);
            }
            else
                return int.Parse(textValue);
        }
    }
}
