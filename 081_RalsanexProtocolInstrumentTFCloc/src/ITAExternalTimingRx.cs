/*
 * Receive-side browser that gives the database IDs of the configuration and statistic objects and
 * a controller for changing the receive configuration.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFClockSyncTypes
{
	#region interfaces

	public interface ITAExternalTimingRx : IBrowser
	{
		IDbObjectID ConfigurationID { get; }

		IDbObjectID StatisticID { get; }

		IDbExternalTimingConfigurationRxCtrl ConfigurationOperation { get; }
	}

	#endregion interfaces
}
