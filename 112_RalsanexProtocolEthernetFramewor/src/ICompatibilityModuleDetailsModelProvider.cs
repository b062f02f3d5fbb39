/*
 * Model provider that supplies the module inventory, read-only as ModuleInventoryClone, together
 * with the protocol product manifest.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    /// <summary>
    /// This interface provides some module information.
    /// </summary>
    public interface ICompatibilityModuleDetailsModelProvider : IModelProvider
    {
        IModuleInventory ModuleInventoryClone { get; }
        IProtocolProductManifest ProtocolProductManifest { get; }
    }
}
