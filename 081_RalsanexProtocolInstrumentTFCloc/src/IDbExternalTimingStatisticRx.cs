/*
 * Defines the receive alarm kinds and a statistic view with alarm containers, measured and nominal
 * frequency ranges and three frequency-offset containers. DbExternalTimingStatisticRx implements
 * it and returns its alarms through AsReadOnly.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFClockSyncTypes
{
	#region constants

	public enum ClockAlarmRx
	{
		Los,
		Lof,
		Ais,
		Frequency
	}

	#endregion constants

	#region interfaces

	public interface IDbExternalTimingStatisticRx : IDbBaseStatistic
	{
		IDictionary<ClockAlarmRx, IDbData<IAlarmContainer>> Alarms { get; }

		IDbDataValidRange<ulong> Frequency { get; }

		IDbDataValidRange<ulong> NominalFrequency { get; }

		IDbData<IFrequencyOffsetContainer> FrequencyOffsetAboveThreshold { get; }

		IDbData<IFrequencyOffsetContainer> FrequencyOffsetBelowThreshold { get; }

		IDbData<IFrequencyOffsetContainer> FrequencyOffset { get; }
	}

	#endregion interfaces
}
