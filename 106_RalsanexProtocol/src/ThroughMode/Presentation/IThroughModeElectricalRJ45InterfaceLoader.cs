/*
 * Exposes two receive statistics objects of the same electrical RJ45 type, one per port, so
 * callers choose the port by property rather than by parameter.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.ThroughMode.Presentation
{
	using Ralsanex.Protocol.Design.Instrument;

	public interface IThroughModeElectricalRJ45InterfaceLoader : IInterfaceLoader<ProtocolInstrument>
	{
        IElectricalRj45StatisticRx ElectricalRj45StatisticRxPort1Instance { get; }
        IElectricalRj45StatisticRx ElectricalRj45StatisticRxPort2Instance { get; }
    }
}
