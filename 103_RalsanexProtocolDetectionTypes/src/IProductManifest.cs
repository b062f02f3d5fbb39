/*
 * Read-only product description that combines a name and icon with the product's module manifest
 * and its collection of application manifests.
 */
using System.Drawing;
using Ralsanex.Kernos.Platform.Detection;

namespace Ralsanex.Protocol.DetectionTypes
{
    public interface IProductManifest
    {
        ApplicationManifestCollection Applications
        {
            get;
        }

        Icon Icon
        {
            get;
        }

        ModuleManifest ModuleManifest
        {
            get;
        }

        string Name
        {
            get;
        }
    }
}
