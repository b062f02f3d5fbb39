/*
 * Browser interface that gives access to the ITAExternalTimingRx and ITAExternalTimingTx objects
 * for clock sync.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFClockSyncTypes
{
	#region interfaces

	public interface IClockSync : IBrowser
	{
		ITAExternalTimingRx TAExternalTimingRx { get; }

		ITAExternalTimingTx TAExternalTimingTx { get; }
	}

	#endregion interfaces
}
