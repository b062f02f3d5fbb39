/*
 * Extends the protocol instrument with creating a COM instrument from a work context and disposing
 * it.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Def.Interop;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Instrument;

namespace Ralsanex.Protocol.Instrument.Framework.Instrument
{
    internal interface IComInstrumentFactory : IProtocolInstrument
    {
        IComProtocolInstrument CreateCOMInstrument(IWorkContext workContext);
        void DisposeCOMInstrument();
    }
}
