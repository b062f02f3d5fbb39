/*
 * Extends the instrument interface loader with read-only access to one Pcs receive statistics
 * object for port 1.
 */
using Ralsanex.Protocol.Design.Presentation;
using static Ralsanex.Protocol.Design.Presentation.StringLoader;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.ThroughMode.Presentation
{
    using Ralsanex.Protocol.Design.Instrument;

    public interface IPcsPort1InterfaceLoader : IInterfaceLoader<ProtocolInstrument>
	{
		IPcsStatisticRx PcsStatisticRxInstance { get; }
	}
}
