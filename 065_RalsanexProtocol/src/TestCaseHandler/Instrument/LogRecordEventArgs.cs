/*
 * Carries one serialized log record, as a string, to handlers of a log record event; the string is
 * stored unchanged.
 */
using System;

namespace Ralsanex.Protocol.TestCaseHandler.Instrument
{
	public class LogRecordEventArgs : EventArgs
	{
		private readonly string serializedLogRecord;

		public LogRecordEventArgs(string serializedLogRecord)
		{
			this.serializedLogRecord = serializedLogRecord;
		}

		public string SerializedLogRecord
		{
			get { return serializedLogRecord; }
		}
	}
}
