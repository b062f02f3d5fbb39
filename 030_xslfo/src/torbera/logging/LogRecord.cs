using System;

namespace torbera.logging
{
	/// <summary>
	/// One message handed from the logger to its handlers: level, text, optional exception and the
	/// time it was logged.
	/// </summary>
	public class LogRecord
	{
		private readonly Level level;
		private readonly string message;
		private readonly Exception exception;
		private readonly DateTime time = DateTime.Now;

		public LogRecord(Level level, string message, Exception exception)
		{
			this.level = level;
			this.message = message;
			this.exception = exception;
		}

		public Level getLevel() { return level; }
		public string getMessage() { return message; }
		public Exception getException() { return exception; }
		public DateTime getTime() { return time; }
	}
}
