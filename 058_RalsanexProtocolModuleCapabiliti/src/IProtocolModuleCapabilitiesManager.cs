using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.ModuleCapabilitiesManagerTypes
{
    /// <summary>
    /// The capabilities of one identified module, built from its manifest's software options.
    /// </summary>
    public interface IProtocolModuleCapabilitiesManager
    {
        ICapabilityCatalog CapabilityCatalog { get; }

        IProtocolOptionsInformationCatalog SoftwareOptionCatalog { get; }

        IProtocolModuleManifest ProtocolModuleManifest { get; }

        void Initialize(ModuleManifest moduleManifest);
    }
}
