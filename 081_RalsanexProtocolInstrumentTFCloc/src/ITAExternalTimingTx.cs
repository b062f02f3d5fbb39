/*
 * Transmit-side browser that gives the database IDs of the configuration and statistic objects and
 * a controller for changing the transmit configuration.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFClockSyncTypes
{
	#region interfaces

	public interface ITAExternalTimingTx : IBrowser
	{
		IDbObjectID ConfigurationID { get; }

		IDbObjectID StatisticID { get; }

		IDbExternalTimingConfigurationTxCtrl ConfigurationOperation { get; }
	}

	#endregion interfaces
}
