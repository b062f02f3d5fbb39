using System;
using System.Text;

namespace torbera.logging
{
	/// <summary>
	/// Formats a record as "level: message", followed by the exception's message when there is one.
	/// </summary>
	public class DefaultLogFormatter : Formatter
	{
		public override String format(LogRecord record)
		{
			StringBuilder text = new StringBuilder();
			string level = LogLevelNames.ToLogString(record.getLevel());
			if (level.Length > 0)
			{
				text.Append(level).Append(": ");
			}
			if (record.getMessage() != null)
			{
				text.Append(record.getMessage());
			}
			if (record.getException() != null)
			{
				if (record.getMessage() != null)
				{
					text.Append(" ");
				}
				text.Append(record.getException().Message);
			}
			return text.ToString();
		}
	}
}
