/*
 * Controller that adds write-only clock mode, Lbo and clock-out divider setters to the coupled
 * ones, matching the lists on the transmit read interface.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.TFClockSyncTypes
{
	#region interfaces

	public interface IDbExternalTimingConfigurationTxCtrl : IDbExternalTimingConfigurationCoupledCtrl
	{
		TestClockMode ClockMode { set; }

		ClockLineBuildOut Lbo { set; }

		ClockOutDivider ClockOutDivider { set; }
	}

	#endregion interfaces
}
