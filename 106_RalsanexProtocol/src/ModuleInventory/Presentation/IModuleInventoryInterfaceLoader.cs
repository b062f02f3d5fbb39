/*
 * Exposes the module inventory object as the only property of this ProtocolInstrument interface
 * loader.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.ModuleInventory.Presentation
{
    public interface IModuleInventoryInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        IModuleInventory ModuleInventoryInstance { get; }
    }
}
