/*
 * Defines the transmit alarm kinds and a statistic view with alarm containers, two output status
 * flags and the clock-out divider frequency; DbExternalTimingStatisticTx implements it.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFClockSyncTypes
{
	#region constants

	public enum ClockAlarmTx
	{
		Loc,
		Max
	}

	#endregion constants

	#region interfaces

	public interface IDbExternalTimingStatisticTx : IDbBaseStatistic
	{
		IDictionary<ClockAlarmTx, IDbData<IAlarmContainer>> Alarms { get; }

		IDbData<bool> OutputStatus { get; }

		IDbData<bool> ClockOutDividerOutputStatus { get; }

		IDbDataValidRange<ulong> ClockOutDividerFrequency { get; }
	}

	#endregion interfaces
}
