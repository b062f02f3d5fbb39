/*
 * Defines the receive termination modes and a read interface that extends the coupled
 * configuration with a TerminationMode valid list.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFClockSyncTypes
{
	#region constants

	public enum ClockTermination
	{
		Term,
		Mon,
		Bridge
	}

	#endregion constants

	#region interfaces

	public interface IDbExternalTimingConfigurationRx : IDbExternalTimingConfigurationCoupled
	{
		IDbDataValidList<ClockTermination> TerminationMode { get; }
	}

	#endregion interfaces
}
