/*
 * Wraps a module manifest in a new ProductManifest and adds no product details of its own.
 */
namespace Ralsanex.Kernos.Platform.Detection
{
    internal class DefaultProductIdentifier : ProductIdentifier
    {
        public DefaultProductIdentifier()
            : base()
        {

        }

        public override ProductManifest Identify(ModuleManifest moduleManifest)
        {
            var productManifest = new ProductManifest();
            // The given manifest is stored as passed, including null.
            productManifest.ModuleManifest = moduleManifest;
            return productManifest;
        }
    }
}
