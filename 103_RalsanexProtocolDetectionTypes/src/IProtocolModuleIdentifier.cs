/*
 * Identifies a module from its address and data, or returns a demo manifest.
 */
using Ralsanex.Kernos.Platform.Detection;

namespace Ralsanex.Protocol.DetectionTypes
{
    public interface IProtocolModuleIdentifier
    {
        ModuleManifest Identify(object moduleAddress, object moduleData);

        IProtocolModuleManifest IdentifyDemo();
    }
}
