/*
 * Mirrors the port 1 Pcs loader, exposing the Pcs receive statistics object for port 2.
 */
using Ralsanex.Protocol.Design.Presentation;
using static Ralsanex.Protocol.Design.Presentation.StringLoader;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.ThroughMode.Presentation
{
	using Ralsanex.Protocol.Design.Instrument;

	public interface IPcsPort2InterfaceLoader : IInterfaceLoader<ProtocolInstrument>
	{
		IPcsStatisticRx PcsStatisticRxInstance { get; }
	}
}
