using System;
using System.Collections.Generic;

namespace Ralsanex.Kernos.Platform.Detection
{
    public abstract class ModuleIdentifier
    {
        /// <summary>
        /// Identifies a module from address and dat
        /// </summary>
        /// <param name="moduleAddress"></param>
        /// <param name="moduleData"></param>
        /// <returns></returns>
        public abstract ModuleManifest Identify(object moduleAddress, object moduleData);

        /// <summary>
        /// Extended detection (Detection.UseExtendedDetection): the modules this identifier finds
        /// by itself, null when it finds none.
        /// </summary>
        public virtual ModuleManifestCollection GetModules()
        {
            return null;
        }

        /// <summary>
        /// Extended detection: the module at an address this identifier knows, null otherwise.
        /// </summary>
        public virtual ModuleManifest GetModuleManifest(object moduleAddress)
        {
            return null;
        }

        /// <summary>
        /// Extended detection: the EEPROM image of a module this identifier knows, null otherwise.
        /// </summary>
        public virtual byte[] GetModuleStorage(object moduleAddress)
        {
            return null;
        }

        /// <summary>
        /// Extended detection: writes the EEPROM image of a module this identifier knows; false when
        /// it does not know the module.
        /// </summary>
        public virtual bool SetModuleStorage(object moduleAddress, byte[] data)
        {
            return false;
        }
    }

    internal class DynamicModuleIdentifier : ModuleIdentifier
    {
        public DynamicModuleIdentifier(IDynamicObjectListProvider dynamicObjectListProvider)
        {
            if (dynamicObjectListProvider == null)
            {
                throw new ArgumentNullException();
            }
            _dynamicObjectListProvider = dynamicObjectListProvider;
        }

        /// <summary>
        /// Returns the first manifest produced by the loaded identifiers, in the order the provider
        /// returns them. The result is null when none match or the list is empty.
        /// </summary>
        public override ModuleManifest Identify(object moduleAddress, object moduleData)
        {
            ModuleManifest moduleManifest = null;
            foreach (ModuleIdentifier policy in GetModuleIdentifiers())
            {
                moduleManifest = policy.Identify(moduleAddress, moduleData);
                if (moduleManifest != null)
                {
                    break;
                }
            }
            return moduleManifest;
        }

        private ModuleIdentifierCollection LoadModuleIdentifiers()
        {
            // Objects that are not ModuleIdentifier instances are ignored rather than rejected.
            List<object> idents = _dynamicObjectListProvider.GetDynamicObjects(typeof(ModuleIdentifier));
            ModuleIdentifierCollection moduleIdentifiers = new ModuleIdentifierCollection();
            foreach (object ident in idents)
            {
                ModuleIdentifier moduleIdentifier = ident as ModuleIdentifier;
                if (moduleIdentifier != null)
                {
                    moduleIdentifiers.Add(moduleIdentifier);
                }
            }
            return moduleIdentifiers;
        }

        internal ModuleIdentifierCollection GetModuleIdentifiers()
        {
            // Double-checked lazy load: the list is loaded once per instance, and after that the
            // provider is not consulted again.
            if (_moduleIdentifiers == null)
            {
                lock (_syncRoot)
                {
                    if (_moduleIdentifiers == null)
                    {
                        _moduleIdentifiers = LoadModuleIdentifiers();
                    }
                }
            }
            return _moduleIdentifiers;
        }

        private readonly object _syncRoot = new object();
        private ModuleIdentifierCollection _moduleIdentifiers;
        private IDynamicObjectListProvider _dynamicObjectListProvider;
    }
}
