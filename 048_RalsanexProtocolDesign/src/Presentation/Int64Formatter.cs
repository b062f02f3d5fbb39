namespace Ralsanex.Protocol.Design.Presentation
{
    using System;

	public class Int64Formatter : IValueFormatter<long>
    {
        private const string ExponentialFormatSpace9 = "0.0000E00";
        private const string ExponentialUpperCase = "E";

        private int			m_maxNbOfDigits;
        private bool			m_autoSwitchToExp;

        /// <summary>
        /// Creates an Int64Formatter using default parameters.  
        /// By default, Int64's larger than 9 digits are displayed in Scientific Notation
        /// </summary>
        /// <remarks>
        /// If you need to pass in arguments, overload the constructor.
        /// </remarks>
        public Int64Formatter()
            : this(true, 9)
        {
        }

        /// <summary>
        /// Allows to specify if exponential notation should be activated when the number of digits is above the maximum (in parameter, defaults to 9). 
        /// </summary>
        /// <param name="autoSwitchToExp">Is exponential notation is activated for numbers with more than maxNbOfDigits digits.</param>
        /// <param name="maxNbOfDigits">The maximum number of digits that the resulting string should have.</param>
        public Int64Formatter(bool autoSwitchToExp, int maxNbOfDigits)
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

        /// <summary>
        /// Length counts the minus sign, so with the default of 9 digits, -123456789 has a length
        /// of 10 and is shown in exponential form.
        /// </summary>
        public virtual string GetString(long value)
        {
            if ((m_autoSwitchToExp == true) && (value.ToString().Length > this.m_maxNbOfDigits))
                return value.ToString(ExponentialFormatSpace9);
            else
                return value.ToString();
        }

        public virtual long GetValue(string textValue)
        {
            // Only an upper-case E selects the permissive parse path, so the exponential strings
            // produced by GetString can be read back.
            if (textValue.IndexOf(ExponentialUpperCase) != -1)
            {
                // The parsed value must be integral and within the long range, otherwise Parse
                // throws. A value rounded in exponential form, such as 1.2346E09, comes back as
                // 1234600000 rather than the original number.
                return long.Parse(textValue, System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite | System.Globalization.NumberStyles.AllowLeadingSign
                                        | System.Globalization.NumberStyles.AllowTrailingSign | System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowThousands
                                        | System.Globalization.NumberStyles.AllowExponent);
            }
            else
                return long.Parse(textValue);
        }
    }
}
