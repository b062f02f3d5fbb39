/*
 * Formats doubles as exponent text by rounding to one digit more than ExponentialFormat shows and
 * then deleting that digit, and parses such text back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Ralsanex.Protocol.Application.Core;
using System.Globalization;

namespace Ralsanex.Protocol.Design.Presentation
{
    public class RateFormatter : IValueFormatter<double>
    {
        private const string ExponentialUpperCase = "E";
        private string m_exponentialFormatTruncated;
        
        public RateFormatter()
            :base()
        {
           
            m_exponentialFormatTruncated = "{0:0.0E00}"; 
           

        }

        public string ExponentialFormat
        {
            get
            {
                return m_exponentialFormatTruncated;
            }
            set
            {
                m_exponentialFormatTruncated = value;
            }
        }

        /// <summary>
        /// The default format gets an extra 0 inserted before E, giving {0:0.00E00}. For example,
        /// 12.56 formats as 1.26E01, and removing the digit just before E yields 1.2E01, where
        /// {0:0.0E00} alone would give 1.3E01. ExponentialFormat must contain an upper-case E;
        /// otherwise IndexOf returns -1 and Insert throws.
        /// </summary>
        public string ConvertRateToString(double rate)
        {

            StringBuilder res = new StringBuilder(m_exponentialFormatTruncated, m_exponentialFormatTruncated.Length + 1); 
            int indexOfE = m_exponentialFormatTruncated.IndexOf(ExponentialUpperCase);
            res.Insert(indexOfE, "0", 1);
            string resBeforeRemoveOperator = String.Format(res.ToString(), rate);
            indexOfE = resBeforeRemoveOperator.IndexOf(ExponentialUpperCase);
            return resBeforeRemoveOperator.Remove(indexOfE - 1, 1);
             
        }
        #region IValueFormatter<double> Members

        public virtual string GetString(double value)
        {
            return ConvertRateToString(value);
        }

        public virtual double GetValue(string textValue)
        {
            // Parses using the current culture and also accepts thousands separators and a
            // trailing sign. Text that does not parse throws FormatException.
            return double.Parse(textValue, NumberStyles.Float | NumberStyles.AllowThousands | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowTrailingSign);
        }

        #endregion
    }
}
