/*
 * Adapts DateTime values to the IValueFormatter<DateTime> contract and keeps a DateTimeStyle and a
 * TimeFormatType, which callers can change later through Style and TimeFormat. GetString and
 * GetValue are virtual and pass straight to the private conversion helpers, so a subclass can
 * replace either direction.
 */
using System;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Design.Presentation
{
    public class DateTimeFormatter : IValueFormatter<DateTime>
    {

        private DateTimeStyle m_dateTimeStyles;
        /// <summary>
        /// Holds the TimeFormatType exposed as TimeFormat, despite the field name.
        /// </summary>
        private TimeFormatType m_culture;

        /// <summary>
        /// With no arguments the style is DateShortTime and the format is ISO. Each shorter
        /// constructor fills in the missing value from these defaults and chains to the
        /// two-argument constructor, the only one that assigns the fields.
        /// </summary>
        public DateTimeFormatter() : this(DateTimeStyle.DateShortTime, TimeFormatType.ISO)
        {
            
        }
        public DateTimeFormatter(TimeFormatType culture) : this(DateTimeStyle.DateShortTime, culture)
        {

        }
        public DateTimeFormatter(DateTimeStyle dateTimeStyles) : this (dateTimeStyles, TimeFormatType.ISO)
        {

        }

        public DateTimeFormatter(DateTimeStyle dateTimeStyles, TimeFormatType culture)
        {
            m_dateTimeStyles = dateTimeStyles;
            m_culture = culture;
        }
        public TimeFormatType TimeFormat
        {
            get 
            {
                return m_culture;
            }
            set
            {
                m_culture = value;
            }
        }

        public DateTimeStyle Style
        {
            get
            {
                return m_dateTimeStyles;
            }
            set
            {
                m_dateTimeStyles = value;
            }
        }

        private string ConvertDateTimeToString(DateTime dateTime)
        {
            throw new NotImplementedException(@"Should Implement this method if you need to convert a DateTime to String");
           
        }

        private DateTime ConvertStringToDateTime(string textDateTime)
        {
            throw new NotImplementedException(@"Should Implement this method if you need to convert a String to DateTime");

        }

        #region IValueFormatter<DateTime> Members

        public virtual string GetString(DateTime value)
        {
            return ConvertDateTimeToString(value);
        }

        public virtual DateTime GetValue(string textValue)
        {
            return ConvertStringToDateTime(textValue);
        }


    }
    #endregion

}
