/*
 * Combines product identifiers from a dynamic object provider into a single identifier. The
 * provider is queried for ProductIdentifier objects on first use only, and the list is kept.
 * Identify passes the module manifest to each cached identifier in order.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Kernos.Platform.Detection
{
    internal class DynamicProductIdentifier : ProductIdentifier
    {
        private readonly object _syncRoot = new object();
        private IDynamicObjectListProvider _dynamicObjectListProvider;
        /// <summary>
        /// Stays null until the first GetProductIdentifiers call and is never reloaded afterwards.
        /// </summary>
        private ProductIdentifierCollection _productIdentifiers;

        public DynamicProductIdentifier(IDynamicObjectListProvider dynamicObjectListProvider)
        {
            if (dynamicObjectListProvider == null)
            {
                throw new ArgumentNullException();
            }

            this._dynamicObjectListProvider = dynamicObjectListProvider;
        }

        /// <summary>
        /// Stops at the first identifier that returns a product manifest. An empty list, or no
        /// match, gives null.
        /// </summary>
        public override ProductManifest Identify(ModuleManifest moduleManifest)
        {
            ProductManifest productManifest = null;
            foreach (ProductIdentifier productIdentifier in this.GetProductIdentifiers())
            {
                productManifest = productIdentifier.Identify(moduleManifest);
                if (productManifest != null)
                {
                    break;
                }
            }

            return productManifest;
        }

        /// <summary>
        /// The second null check inside the lock keeps two racing callers from both running
        /// LoadProductIdentifiers.
        /// </summary>
        internal ProductIdentifierCollection GetProductIdentifiers()
        {
            if (this._productIdentifiers == null)
            {
                lock (this._syncRoot)
                {
                    if (this._productIdentifiers == null)
                    {
                        this._productIdentifiers = this.LoadProductIdentifiers();
                    }
                }
            }

            return this._productIdentifiers;
        }

        private ProductIdentifierCollection LoadProductIdentifiers()
        {
            List<object> dynamicObjectList = this._dynamicObjectListProvider.GetDynamicObjects(typeof(ProductIdentifier));
            ProductIdentifierCollection productIdentifiers = new ProductIdentifierCollection();

            foreach (object dynamicObject in dynamicObjectList)
            {
                // Objects that are not ProductIdentifier instances are skipped instead of failing
                // the load.
                ProductIdentifier productIdentifier = dynamicObject as ProductIdentifier;
                if (productIdentifier != null)
                {
                    productIdentifiers.Add(productIdentifier);
                }
            }

            return productIdentifiers;
        }
    }
}
