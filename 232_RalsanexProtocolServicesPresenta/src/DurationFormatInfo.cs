using System;
using System.Globalization;

namespace Ralsanex.Protocol.Services.Presentation
{
	/// <summary>
	/// Formats a duration for display (string.Format(new DurationFormatInfo(), "{0}", duration)), a TimeSpan or
	/// a number of seconds: hh:mm:ss, with the days first when there are any (1d 02:03:04).
	/// </summary>
	public class DurationFormatInfo : IFormatProvider, ICustomFormatter
	{
		public object GetFormat(Type formatType)
		{
			return formatType == typeof(ICustomFormatter) ? this : null;
		}

		public string Format(string format, object arg, IFormatProvider formatProvider)
		{
			if (arg == null)
			{
				return string.Empty;
			}
			TimeSpan duration = arg is TimeSpan ? (TimeSpan)arg : TimeSpan.FromSeconds(Convert.ToDouble(arg));
			string sign = duration < TimeSpan.Zero ? "-" : string.Empty;
			duration = duration.Duration();
			string time = string.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00}:{2:00}", duration.Hours, duration.Minutes, duration.Seconds);
			return duration.Days > 0 ? sign + duration.Days + "d " + time : sign + time;
		}
	}
}
