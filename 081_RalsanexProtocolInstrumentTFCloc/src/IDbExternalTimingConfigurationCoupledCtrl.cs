/*
 * Controller with write-only setters for framing, line coding and interface type, matching the
 * lists on the read-side coupled interface.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFClockSyncTypes
{
	#region interfaces

	public interface IDbExternalTimingConfigurationCoupledCtrl : IDbObjectController
	{
		ClockFraming Framing { set; }

		ClockLineCoding LineCoding { set; }

		ClockInterfaceType InterfaceType { set; }
	}

	#endregion interfaces
}
