/*
 * Exposes the module inventory page model; unlike its neighbors, it does not extend
 * IModelProvider.
 */
using Ralsanex.Protocol.ModuleInventory.Presentation;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public interface IModuleInventoryModelProvider
    {
        ModuleInventoryPageModel ModuleInventoryModel { get; }
    }
}
