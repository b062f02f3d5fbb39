using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// <summary>
	/// Serializable snapshot of one COM error object. It lets error results be returned to remote
	/// clients by value.
	/// </summary>
	[Serializable]
	public class Error : ComError, IError
	{

		public Error(IError errorToCopy)
		{
			// All fields are read before the COM object is released below. Reordering these reads
			// after the release would touch a released object.
			this.historyState = errorToCopy.HistoryState;
			// Count comes from COM as currency and is stored as a 64-bit integer.
			this.count = Utility.ConvertComCurrencyToInt64(errorToCopy.Count);
			this.rate = errorToCopy.Rate;
			this.currentState = errorToCopy.CurrentState;
			this.erroredSeconds = errorToCopy.ErroredSeconds;

			// release COM objects
			do {} while (Marshal.ReleaseComObject(errorToCopy) != 0);
		}

		private readonly EAlarmState historyState;

		/// <summary>
		/// historyState
		/// </summary>
		public EAlarmState HistoryState
		{
			get { return historyState; }
		}

		private readonly long count;

		object IError.Count
		{
			get { return count; }
		}

		/// <summary>
		/// interval (microseconds or bit or pointer) counter longword
		/// </summary>
		public long Count
		{
			get { return count; }
		}

		private readonly double rate;

		/// <summary>
		/// error rate
		/// </summary>
		public double Rate
		{
			get { return rate; }
		}

		private readonly EAlarmState currentState;

		/// <summary>
		/// current State
		/// </summary>
		public EAlarmState CurrentState
		{
			get { return currentState; }
		}

		private readonly int erroredSeconds;

		/// <summary>
		/// errored seconds
		/// </summary>
		public int ErroredSeconds
		{
			get { return erroredSeconds; }
		}
	}
}
