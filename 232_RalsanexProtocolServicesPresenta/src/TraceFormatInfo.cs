using System;
using System.Text;

namespace Ralsanex.Protocol.Services.Presentation
{
	/// <summary>
	/// Formats a path or section trace for display (string.Format(new TraceFormatInfo(...), "{0}", trace)):
	/// at most 16 or 64 characters, control characters (the 64-byte trace's CR LF, padding NULs) shown as
	/// spaces and the trailing ones dropped.
	/// </summary>
	public class TraceFormatInfo : IFormatProvider, ICustomFormatter
	{
		public enum TraceFormat
		{
			Format16 = 16,
			Format64 = 64
		}

		private TraceFormat m_traceFormat;

		public TraceFormatInfo(TraceFormat traceFormat)
		{
			m_traceFormat = traceFormat;
		}

		public object GetFormat(Type formatType)
		{
			return formatType == typeof(ICustomFormatter) ? this : null;
		}

		public string Format(string format, object arg, IFormatProvider formatProvider)
		{
			string trace = arg == null ? string.Empty : arg.ToString();
			if (trace.Length > (int)m_traceFormat)
			{
				trace = trace.Substring(0, (int)m_traceFormat);
			}
			StringBuilder text = new StringBuilder(trace.Length);
			foreach (char c in trace)
			{
				text.Append(char.IsControl(c) ? ' ' : c);
			}
			return text.ToString().TrimEnd();
		}
	}
}
