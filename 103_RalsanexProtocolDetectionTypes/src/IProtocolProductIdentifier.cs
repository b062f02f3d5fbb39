/*
 * Maps a module manifest to a product manifest, with a separate demo variant.
 */
using Ralsanex.Kernos.Platform.Detection;

namespace Ralsanex.Protocol.DetectionTypes
{
    public interface IProtocolProductIdentifier
    {
        ProductManifest Identify(ModuleManifest moduleManifest);

        IProtocolProductManifest IdentifyDemo(ModuleManifest moduleManifest);
    }
}
