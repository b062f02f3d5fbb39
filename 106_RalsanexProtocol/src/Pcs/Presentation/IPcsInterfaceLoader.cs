/*
 * Adds the IPcsStatisticRx object to the base ProtocolInstrument interface loader, for PCS views.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Pcs.Presentation
{
    public interface IPcsInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        IPcsStatisticRx PcsStatisticRxInstance { get; }
    }
}
