/*
 * Presentation model provider that combines factory-default settings with the module, platform and
 * product manifests, the module capability catalog and the mounted scenario finder.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.Capability.FrameworkTypes;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    public interface ICompatibleAppScenarioPresentationModelProvider : IFactoryDefaultSettingsModelProvider, IModelProvider
    {
        IProtocolModuleManifest ModuleManifest { get; }
        PlatformManifest PlatformManifest { get; }
        IProtocolProductManifest ProductManifest { get; }
        ICapabilityCatalog ModuleCapabilities { get; }
        IDbMountedScenarioFinderProcessor MountedScenarioFinderProcessor { get; }
    }
}
