/*
 * Exposes optical connector receive statistics for each of two ports, plus one optical connector
 * injection object. Unlike the statistics, the injection object has no per-port property.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.ThroughMode.Presentation
{
	using Ralsanex.Protocol.Design.Instrument;

	public interface IThroughModeOpticalInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
	{
		IOpticalConnectorStatisticRx OpticalConnectorStatisticRxPort1Instance { get; }
		IOpticalConnectorStatisticRx OpticalConnectorStatisticRxPort2Instance { get; }
		IOpticalConnectorInjection OpticalConnectorInjectionInstance { get; }
	}
}
