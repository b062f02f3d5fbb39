namespace Ralsanex.Kernos.Platform.Detection
{
	/// <summary>
	/// Base for product identifiers; derived classes turn a module manifest into a product manifest
	/// or return null.
	/// </summary>
	public abstract class ProductIdentifier
	{
        /// <summary>
        /// Identifies a product given its module manifest.
        /// </summary>
        /// <param name="moduleManifest">The module manifest.</param>
        /// <returns>Product manifest if idenfied, null otherwise.</returns>
		public abstract ProductManifest Identify(ModuleManifest moduleManifest);

        /// <summary>
        /// Gets the list of products for a given list of module manifests.
        /// </summary>
        /// <param name="moduleManifestList">The module manifest list.</param>
        /// <returns></returns>
        public virtual ProductManifestCollection GetProducts(ModuleManifestCollection moduleManifestList)
        {
            // Returning null means the identifier does not build product lists itself.
            return null;
        }

        /// <summary>
        /// Completes the given product manifests. Does nothing by default.
        /// </summary>
        /// <param name="productManifestList">Product manifests to complete.</param>
        public virtual void CompleteProductManifest(ProductManifestCollection productManifestList)
        {
            // The default leaves the manifests unchanged.
            return;
        }
	}
}
