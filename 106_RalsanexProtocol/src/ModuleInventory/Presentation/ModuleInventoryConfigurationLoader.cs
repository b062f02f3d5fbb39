/*
 * Supplies the configuration step that the page model's constructor runs. Both its constructor and
 * LoadConfiguration have empty bodies, so passing this loader leaves the page model exactly as the
 * constructor built it.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.ModuleInventory.Presentation
{
    public class ModuleInventoryConfigurationLoader : IConfigurationLoader<ModuleInventoryPageModel, ProtocolInstrument>
    {
        public ModuleInventoryConfigurationLoader()
        {
        }

        void IConfigurationLoader<ModuleInventoryPageModel, ProtocolInstrument>.LoadConfiguration(ModuleInventoryPageModel pageModel)
        {
        }
    }
}
