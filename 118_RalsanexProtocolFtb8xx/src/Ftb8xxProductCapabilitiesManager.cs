/*
 * Builds three capability catalogs from one product manifest: one for the application and one each
 * for the 81x/880 and 86x module families. Each catalog comes from its own manager, which is
 * created, initialized from part of the manifest and then read for its CapabilityCatalog. The
 * three properties stay null until Initialize has run, and a later call replaces all three.
 */
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Product81x880.Instrument.ProductManager;
using Ralsanex.Product86x.Instrument.ProductManager;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.ModuleCapabilitiesManagerTypes;
using Ralsanex.Protocol.ModuleDetection81x880;

namespace Ralsanex.Protocol.Ftb8xx
{
    public class Ftb8xxProductCapabilitiesManager
    {
        public ICapabilityCatalog ApplicationCatalog { get; private set; }

        public ICapabilityCatalog ModuleCatalog81x880 { get; private set; }

        public ICapabilityCatalog ModuleCatalog86x { get; private set; }

        public void Initialize(IProtocolProductManifest productManifest)
        {
            #region Initialize Application Capabilities

            IProtocolApplicationCapabilitiesManager ftbApplicationCapabilitiesManager = new Ftb8xxApplicationCapabilitiesManager();
            // Only the first entry of Applications feeds the application catalog; any further
            // applications in the manifest are not read here.
            ftbApplicationCapabilitiesManager.Initialize(productManifest.Applications[0]);

            this.ApplicationCatalog = ftbApplicationCapabilitiesManager.CapabilityCatalog;

            #endregion

            #region Initialize Module Capabilities (Module 81x880)

            // The 81x/880 manager is given the module model type when it is constructed, while the
            // 86x manager below takes no constructor argument. Both are initialized from the same
            // ModuleManifest.
            IProtocolModuleCapabilitiesManager ftbModuleCapabilitiesManager81x880 = new ModuleCapabilitiesManager81x880(productManifest.ModuleManifest.GetModelType());
            ftbModuleCapabilitiesManager81x880.Initialize(productManifest.ModuleManifest);

            this.ModuleCatalog81x880 = ftbModuleCapabilitiesManager81x880.CapabilityCatalog;

            #endregion

            #region Initialize Module Capabilities (Module 86x)

            IProtocolModuleCapabilitiesManager ftbModuleCapabilitiesManager86x = new ModuleCapabilitiesManager86x();
            ftbModuleCapabilitiesManager86x.Initialize(productManifest.ModuleManifest);
            
            this.ModuleCatalog86x = ftbModuleCapabilitiesManager86x.CapabilityCatalog;

            #endregion
        }
    }
}
