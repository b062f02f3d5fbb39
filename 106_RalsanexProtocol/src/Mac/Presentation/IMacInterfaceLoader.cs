/*
 * Exposes the MAC transmit and receive statistics objects as the two properties of this
 * ProtocolInstrument interface loader.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Mac.Presentation
{
    public interface IMacInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        IMacStatisticTx MacStatisticTxInstance { get; }

        IMacStatisticRx MacStatisticRxInstance { get; }
    }
}
