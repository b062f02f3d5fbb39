using System;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Formatter which converts a TimeSpan to the "1d:01:01:01" text of <see cref="Int32TimeSpanFormatter"/>, in
    /// whole seconds, and back.
    /// </summary>
    public class TimeSpanFormatter : IValueFormatter<TimeSpan>
    {
        private readonly Int32TimeSpanFormatter m_secondsFormatter = new Int32TimeSpanFormatter();

        public string GetString(TimeSpan value)
        {
            return m_secondsFormatter.GetString((int)value.TotalSeconds);
        }

        public TimeSpan GetValue(string textValue)
        {
            return TimeSpan.FromSeconds(m_secondsFormatter.GetValue(textValue));
        }
    }
}
