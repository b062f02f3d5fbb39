#region Using directives

using System;

#endregion

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{

	/// <summary>
	/// Implements the LogRecordEventArgs event arguments.
	/// </summary>
	[Serializable]
	public class LogRecordEventArgs: EventArgs
	{
		/// <summary>
		/// Readonly, so the record stays the same for every handler, including those run later
		/// through BeginInvoke.
		/// </summary>
		private readonly LogRecord logRecord = null;

		#region Construct / Destruct
		/// <summary>
		/// Initializes a new instance of the LogRecordEventArgs class.
		/// </summary>
		public LogRecordEventArgs(LogRecord logRecord)
		{
			this.logRecord = logRecord;
		}
		#endregion

		#region Public properties

		/// <summary>
		/// Gets the log record
		/// </summary>
		public LogRecord LogRecord
		{
			get
			{
				return logRecord;
			}
		}
		#endregion
	}
}
