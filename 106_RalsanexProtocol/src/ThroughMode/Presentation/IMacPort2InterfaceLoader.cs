/*
 * Gives the same receive MAC statistics access as the port 1 loader, but has no bandwidth rate
 * unit member.
 */
using Ralsanex.Protocol.Design.Presentation;
using static Ralsanex.Protocol.Design.Presentation.StringLoader;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.ThroughMode.Presentation
{
	using Ralsanex.Protocol.Design.Instrument;

	public interface IMacPort2InterfaceLoader : IInterfaceLoader<ProtocolInstrument>
	{
		IMacStatisticRx MacStatisticRxInstance { get; }
	}
}
