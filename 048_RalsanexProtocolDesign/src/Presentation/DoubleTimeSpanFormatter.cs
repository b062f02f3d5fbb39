/*
 * Converts a count of seconds to and from duration text in one of three layouts, chosen by Style.
 * GetString rounds the value to whole seconds, builds a TimeSpan and prints its parts. GetValue
 * splits the text on ':' and 'd' and sums the parts times 86400, 3600 and 60. The token count must
 * match the current Style, so text written under one style is rejected under another.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
namespace Ralsanex.Protocol.Design.Presentation
{
    public class DoubleTimeSpanFormatter : IValueFormatter<double>
    {
        readonly double SecondsInMinute = 60;
        readonly double SecondsInHour = 60 *60;
        readonly double SecondsInDay = 60 * 60 * 24;

        TimeDurationStyle m_timeDurationStyle;

        public DoubleTimeSpanFormatter() : this(TimeDurationStyle.DaysHoursMinutesSeconds)
        {

        }

        public DoubleTimeSpanFormatter(TimeDurationStyle timeDurationStyles)
        {
            m_timeDurationStyle = timeDurationStyles;
        }

        public TimeDurationStyle Style
		{
			get
			{
				return m_timeDurationStyle;
			}
			set
			{
				m_timeDurationStyle = value;
			}
		}


        string ConvertdoubleToTimeSpanString(double valueToConvert)
        {
            // Convert.ToInt64 rounds to the nearest whole second, with halves going to even, so
            // 90.5 becomes 90 and 91.5 becomes 92.
            TimeSpan timeSpan = new TimeSpan(Convert.ToInt64(valueToConvert) * TimeSpan.TicksPerSecond);
            switch (Style)
            {
                case TimeDurationStyle.DaysHoursMinutesSeconds:
                    
                    // 90061 seconds gives "1d 01:01:01"; the day count is not zero-padded.
                    return String.Format("{0}d {1:00}:{2:00}:{3:00}", timeSpan.Days, timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
                case TimeDurationStyle.HoursMinutesSeconds:
                    // Days are folded into the hours, so 90061 gives "25:01:01".
                    return String.Format("{0:00}:{1:00}:{2:00}", (long)timeSpan.TotalHours, timeSpan.Minutes, timeSpan.Seconds);
                // Only the minutes and seconds parts are printed, so days and hours are dropped:
                // 3661 gives "01:01".
                case TimeDurationStyle.MinutesSeconds:
                    return String.Format("{0:00}:{1:00}", timeSpan.Minutes, timeSpan.Seconds);
                default:
                    throw new NotSupportedException(Style + " is not supported.");
            }
        }

        double ConvertTimeSpanStringTodouble(string textDuration)
        {
            // "1d 01:01:01" splits into "1", " 01", "01" and "01", and Double.Parse accepts the
            // leading space. A 'd' in text parsed under another style adds a token, so the count
            // check below rejects it.
            string[] tokens = textDuration.Trim().Split(new char[] { ':','d' });
            switch (Style)
            {
                case TimeDurationStyle.DaysHoursMinutesSeconds:
                    if (tokens.Length == 4)
                    {
                        return Double.Parse(tokens[0]) * SecondsInDay + Double.Parse(tokens[1]) * SecondsInHour + Double.Parse(tokens[2]) * SecondsInMinute + Double.Parse(tokens[3]);
                    }
                    break;
                case TimeDurationStyle.HoursMinutesSeconds:
                    if (tokens.Length == 3)
                    {
                        return Double.Parse(tokens[0]) * SecondsInHour  + Double.Parse(tokens[1]) * SecondsInMinute + Double.Parse(tokens[2]);
                    }
                    break;
                case TimeDurationStyle.MinutesSeconds:
                    if (tokens.Length == 2)
                    {
                        return Double.Parse(tokens[0]) * SecondsInMinute + Double.Parse(tokens[1]);
                    }
                    break;
            }
            // Reached for a token count that does not fit the style and for any style that has no
            // case here.
            throw new ArgumentException("Invalid argument format; should be in " + Style +" format.", "textDuration");
        }

        #region IValueFormatter<double> Members

        public virtual string GetString(double value)
        {
            return  ConvertdoubleToTimeSpanString(value);
        }

        public virtual double GetValue(string textValue)
        {
            return ConvertTimeSpanStringTodouble(textValue);
        }

        #endregion
    }
}
