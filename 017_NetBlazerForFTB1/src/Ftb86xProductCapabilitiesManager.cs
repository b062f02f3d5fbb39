/*
 * Builds the application and module capability catalogs from a product manifest. Initialize must
 * run before either catalog property is read, because both stay null until then.
 */
using Ralsanex.Product86x.Instrument.ProductManager;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.ModuleCapabilitiesManagerTypes;

namespace NetBlazerForFTB1
{
    /// <summary>
    /// Determines all capabilities of this instance of 86X Ethernet Runner Application.
    /// </summary>
    public class Ftb86xProductCapabilitiesManager
    {
        public ICapabilityCatalog ApplicationCatalog { get; private set; }
        public ICapabilityCatalog ModuleCatalog { get; private set; }

        public void Initialize(IProtocolProductManifest productManifest)
        {
            IProtocolApplicationCapabilitiesManager applicationCapabilitiesManager = new Ftb86xApplicationCapabilitiesManager();
            // Only the first application in the manifest is used, and indexing an empty
            // Applications list throws.
            applicationCapabilitiesManager.Initialize(productManifest.Applications[0]);
            ApplicationCatalog = applicationCapabilitiesManager.CapabilityCatalog;

            IProtocolModuleCapabilitiesManager moduleCapabilitiesManager = new ModuleCapabilitiesManager86x();
            // Module capabilities come from the 86x module manager working on the manifest's
            // module manifest.
            moduleCapabilitiesManager.Initialize(productManifest.ModuleManifest);
            ModuleCatalog = moduleCapabilitiesManager.CapabilityCatalog;
        }
    }
}
