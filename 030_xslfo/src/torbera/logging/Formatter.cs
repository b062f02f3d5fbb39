using System;

namespace torbera.logging
{
	/// <summary>
	/// Base class of the log record formatters.
	/// </summary>
	public abstract class Formatter
	{
		protected Formatter()
		{
		}

		/// <summary>
		/// Turns one log record into its text.
		/// </summary>
		public abstract String format(LogRecord record);
	}

	
}
