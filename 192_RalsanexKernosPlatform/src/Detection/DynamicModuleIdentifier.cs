/*
 * Combines module identifiers from a dynamic object provider into a single identifier. On first
 * use the provider is asked once for objects of type ModuleIdentifier, and the resulting
 * collection is cached. Identify then asks each loaded identifier in turn.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Kernos.Platform.Detection
{
    internal class DynamicModuleIdentifier : ModuleIdentifier
    {
        private readonly object _syncRoot = new object();
        private IDynamicObjectListProvider _dynamicObjectListProvider;
        /// <summary>
        /// Stays null until the first GetModuleIdentifiers call. Once loaded it is never refreshed,
        /// so later changes to the provider's list are not seen.
        /// </summary>
        private ModuleIdentifierCollection _moduleIdentifiers;


        public DynamicModuleIdentifier(IDynamicObjectListProvider dynamicObjectListProvider)
        {
            if (dynamicObjectListProvider == null)
            {
                throw new ArgumentNullException();
            }

            _dynamicObjectListProvider = dynamicObjectListProvider;
        }

        /// <summary>
        /// Returns the first non-null manifest in collection order. With no loaded identifiers, or
        /// none that recognizes the module, the result is null.
        /// </summary>
        public override ModuleManifest Identify(object moduleAddress, object moduleData)
        {
            ModuleManifest moduleManifest = null;

            foreach (ModuleIdentifier moduleIdentifier in this.GetModuleIdentifiers())
            {
                moduleManifest = moduleIdentifier.Identify(moduleAddress, moduleData);
                if (moduleManifest != null)
                {
                    break;
                }
            }

            return moduleManifest;
        }

        private ModuleIdentifierCollection LoadModuleIdentifiers()
        {
            List<object> dynamicObjectList = this._dynamicObjectListProvider.GetDynamicObjects(typeof(ModuleIdentifier));
            ModuleIdentifierCollection moduleIdentifiers = new ModuleIdentifierCollection();

            foreach (object dynamicObject in dynamicObjectList)
            {
                // Objects that are not ModuleIdentifier instances are dropped without notice.
                ModuleIdentifier moduleIdentifier = dynamicObject as ModuleIdentifier;
                if (moduleIdentifier != null)
                {
                    moduleIdentifiers.Add(moduleIdentifier);
                }
            }

            return moduleIdentifiers;
        }

        /// <summary>
        /// Double-checked locking on _syncRoot makes LoadModuleIdentifiers run only once, even when
        /// several threads call this at the same time.
        /// </summary>
        internal ModuleIdentifierCollection GetModuleIdentifiers()
        {
            if (this._moduleIdentifiers == null)
            {
                lock (this._syncRoot)
                {
                    if (this._moduleIdentifiers == null)
                    {
                        this._moduleIdentifiers = this.LoadModuleIdentifiers();
                    }
                }
            }

            return this._moduleIdentifiers;
        }
    }
}
