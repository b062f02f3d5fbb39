/*
 * Controller that adds a write-only termination mode to the coupled setters.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFClockSyncTypes
{
	#region interfaces

	public interface IDbExternalTimingConfigurationRxCtrl : IDbExternalTimingConfigurationCoupledCtrl
	{
		ClockTermination TerminationMode { set; }
	}

	#endregion interfaces
}
