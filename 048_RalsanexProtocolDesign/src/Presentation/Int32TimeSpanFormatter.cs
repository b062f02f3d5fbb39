using System;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Formatter which converts int to HH:MM:SS format
    /// </summary>
    public class Int32TimeSpanFormatter : IValueFormatter<int>
    {
        TimeDurationStyle m_timeDurationStyle;

        /// <summary>
        /// Fixed conversion factors used to turn parsed parts back into total seconds.
        /// </summary>
        int SecondsInMinute = 60;
        int SecondsInHour = 3600;
        int SecondsInDay = 86400;

        /// <summary>
        /// Initializes a new instance of the <see cref="Int32TimeSpanFormatter"/> class.
        /// </summary>
        public Int32TimeSpanFormatter()
            : this(TimeDurationStyle.DaysHoursMinutesSeconds)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Int32TimeSpanFormatter"/> class.
        /// </summary>
        public Int32TimeSpanFormatter(TimeDurationStyle timeDurationStyles)
        {
            m_timeDurationStyle = timeDurationStyles;
        }

        /// <summary>
        /// Gets or sets the style.
        /// </summary>
        /// <value>The style.</value>
        public TimeDurationStyle Style
        {
            get { return m_timeDurationStyle; }
            set { m_timeDurationStyle = value; }
        }

        private string ConvertIntToTimeSpanString(int valueToConvert)
        {
            // The int counts seconds; it is widened to long before multiplying, so large values do
            // not overflow.
            TimeSpan timeSpanValue = new TimeSpan(valueToConvert * TimeSpan.TicksPerSecond);
            switch (Style)
            {
                case TimeDurationStyle.DaysHoursMinutesSeconds:
                    // Only the day count lacks padding; for example 90061 seconds shows as
                    // "1d:01:01:01".
                    return string.Format("{00}d:{1:00}:{2:00}:{3:00}", timeSpanValue.Days, timeSpanValue.Hours, timeSpanValue.Minutes,
                                         timeSpanValue.Seconds);
                case TimeDurationStyle.HoursMinutesSeconds:
                    // Days are folded into the hours; for example 90061 seconds shows as "25:01:01".
                    return string.Format("{0:00}:{1:00}:{2:00}", (long)timeSpanValue.TotalHours, timeSpanValue.Minutes, timeSpanValue.Seconds);
                case TimeDurationStyle.MinutesSeconds:
                    // Hours are dropped too, so 3661 seconds shows as "01:01".
                    return string.Format("{0:00}:{1:00}", timeSpanValue.Minutes, timeSpanValue.Seconds);
                case TimeDurationStyle.HoursMinutes:
                    // Seconds are cut off, not rounded; for example 3661 seconds shows as "01:01".
                    return string.Format("{0:00}:{1:00}", timeSpanValue.Hours, timeSpanValue.Minutes);
                default:
                    throw new NotSupportedException(Style.ToString() + " is not supported.");

            }
        }

        private int ConvertTimeSpanStringToInt(string textDuration)
        {
            // Surrounding spaces are removed, but spaces around the colons stay and are left to
            // int.Parse.
            string textDurationTmp = textDuration.Trim();
            string[] splitedDuration;
            splitedDuration = textDurationTmp.Split(new char[] { ':' });
            // Suppression of the Day letter from the text
            if (splitedDuration[0].Contains("d"))
                splitedDuration[0] = splitedDuration[0].TrimEnd(new char[] { 'd' });

            switch (Style)
            {
                case TimeDurationStyle.DaysHoursMinutesSeconds:
                    // The part count must match the style exactly, otherwise parsing falls through
                    // to the argument error.
                    if (splitedDuration.Length == 4)
                        return int.Parse(splitedDuration[0]) * SecondsInDay + int.Parse(splitedDuration[1]) * SecondsInHour 
                            + int.Parse(splitedDuration[2]) * SecondsInMinute + int.Parse(splitedDuration[3]);
                    break;
                case TimeDurationStyle.HoursMinutesSeconds:
                    if (splitedDuration.Length == 3)
                        return int.Parse(splitedDuration[0]) * SecondsInHour + int.Parse(splitedDuration[1]) * SecondsInMinute + int.Parse(splitedDuration[2]);
                    break;
                case TimeDurationStyle.MinutesSeconds:
                    if (splitedDuration.Length == 2)
                        return int.Parse(splitedDuration[0]) * SecondsInMinute + int.Parse(splitedDuration[1]);
                    break;
                case TimeDurationStyle.HoursMinutes:
                    if (splitedDuration.Length == 2)
                        return int.Parse(splitedDuration[0]) * SecondsInHour + int.Parse(splitedDuration[1]) * SecondsInMinute;
                    break;
            }
            // A wrong part count or an unknown style ends here; non-numeric parts throw
            // FormatException from int.Parse first.
            throw new ArgumentException("Invalid argument format; should be in " + Style.ToString() + " format.", "textDuration");
        }

        #region IValueFormatter<int> Members
        /// <summary>
        /// Gets the string representation from the the specified value.
        /// </summary>
        /// <param name="value">The duration value to convert to the specific display format.</param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public virtual string GetString(int value)
        {
            return ConvertIntToTimeSpanString(value);
        }

        /// <summary>
        /// Gets the value from the specified string.
        /// </summary>
        /// <param name="textValue">The other value in string form.</param>
        /// <returns>
        /// The converted value.
        /// </returns>
        public virtual int GetValue(string textValue)
        {
            return ConvertTimeSpanStringToInt(textValue);
        }
        #endregion
    }
}
