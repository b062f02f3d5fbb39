using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.ModuleCapabilitiesManagerTypes
{
    /// <summary>
    /// The capabilities of the application, built from its manifest's software options.
    /// </summary>
    public interface IProtocolApplicationCapabilitiesManager
    {
        ICapabilityCatalog CapabilityCatalog { get; }

        IProtocolOptionsInformationCatalog SoftwareOptionCatalog { get; }

        void Initialize(ApplicationManifest applicationManifest);
    }
}
