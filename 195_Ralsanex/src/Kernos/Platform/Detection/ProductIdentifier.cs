/*
 * Defines the product identification contract and a composite identifier whose members are loaded
 * on first use from a dynamic object provider. DynamicProductIdentifier asks its loaded
 * identifiers in order and returns the first product manifest found. Detection combines its result
 * with those of other identifiers when it builds the product catalog.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Kernos.Platform.Detection
{
    /// <summary>
    /// An abstract class reponsible for asking to module at serving platform detection side.
    /// </summary>
    internal abstract class ProductIdentifier
    {
        /// <summary>
        /// Identifies a product from an instrument manifest
        /// </summary>
        /// <param name="moduleManifest">ModuleManifest</param>
        /// <returns>InstrumentManifest</returns>
        public abstract ProductManifest Identify(ModuleManifest moduleManifest);
    }

    internal class DynamicProductIdentifier : ProductIdentifier
    {
        public DynamicProductIdentifier(IDynamicObjectListProvider dynamicObjectListProvider)
        {
            if (dynamicObjectListProvider == null)
            {
                throw new ArgumentNullException();
            }
            _dynamicObjectListProvider = dynamicObjectListProvider;
        }

        /// <summary>
        /// Returns null when the list is empty or when no member matches. An exception from a
        /// member propagates, and Detection's GetProductCatalog catches and traces it.
        /// </summary>
        public override ProductManifest Identify(ModuleManifest moduleManifest)
        {
            ProductManifest productManifest = null;
            foreach (ProductIdentifier policy in GetProductIdentifiers())
            {
                productManifest = policy.Identify(moduleManifest);
                if (productManifest != null)
                {
                    break;
                }
            }
            return productManifest;
        }

        internal ProductIdentifierCollection GetProductIdentifiers()
        {
            // The list is checked again inside the lock so that concurrent first calls load it
            // only once. After that the cached collection is reused, so later provider changes are
            // not picked up.
            if (_productIdentifiers == null)
            {
                lock (_syncRoot)
                {
                    if (_productIdentifiers == null)
                    {
                        _productIdentifiers = LoadProductIdentifiers();
                    }
                }
            }
            return _productIdentifiers;
        }

        private ProductIdentifierCollection LoadProductIdentifiers()
        {
            List<object> idents = _dynamicObjectListProvider.GetDynamicObjects(typeof(ProductIdentifier));
            ProductIdentifierCollection productIdentifiers = new ProductIdentifierCollection();
            foreach (object ident in idents)
            {
                // Objects from the provider that are not ProductIdentifier instances are dropped
                // without notice.
                ProductIdentifier productIdentifier = ident as ProductIdentifier;
                if (productIdentifier != null)
                {
                    productIdentifiers.Add(productIdentifier);
                }
            }
            return productIdentifiers;
        }

        private readonly object _syncRoot = new object();
        private ProductIdentifierCollection _productIdentifiers;
        private IDynamicObjectListProvider _dynamicObjectListProvider;
    }
}
