/*
 * Builds a capability catalog for a protocol module from its manifest, and also keeps the manifest
 * itself for later access. The explicit Initialize creates an empty configurable catalog and
 * requires the module manifest to be an IProtocolModuleManifest. It then stores that manifest and
 * its options catalog, and passes both catalogs to OnAddModuleCapabilities for the derived class
 * to fill. The three interface properties return null until Initialize has run, and afterwards
 * expose the stored state.
 */
using System;

using Ralsanex.Protocol.Capability.Framework;
using Ralsanex.Protocol.ModuleCapabilitiesManagerTypes;
using Ralsanex.Kernos.Framework.Contract;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Protocol.DetectionTypes;


namespace Ralsanex.Protocol.ModuleCapabilitiesManager
{
    /// <summary>
    /// Base class for protocol module capabilities managers
    /// </summary>
    public abstract class ProtocolModuleCapabilitiesManager : IProtocolModuleCapabilitiesManager
    {
        /// <summary>
        /// Gets allowed capabilities
        /// </summary>
        private IConfigurableCapabilityCatalog CapabilityConfiguration { get; set; }

        /// <summary>
        /// Gets software option list
        /// </summary>
        private IProtocolOptionsInformationCatalog SoftwareOptionCatalog { get; set; } 

        /// <summary>
        /// Gets module manifest
        /// </summary>
        private IProtocolModuleManifest ProtocolModuleManifest { get; set; } 
 
        #region IProtocolModuleCapabilitiesManager Members

        /// <summary>
        /// Because this is an explicit implementation, it is visible only through
        /// IProtocolModuleCapabilitiesManager; it returns the catalog the derived class populated.
        /// </summary>
        ICapabilityCatalog IProtocolModuleCapabilitiesManager.CapabilityCatalog
        {
            get { return this.CapabilityConfiguration; }
        }

        IProtocolOptionsInformationCatalog IProtocolModuleCapabilitiesManager.SoftwareOptionCatalog
        {
            get { return this.SoftwareOptionCatalog; }
        }

        /// <summary>
        /// Returns the manifest object exactly as passed to Initialize, typed as
        /// IProtocolModuleManifest.
        /// </summary>
        IProtocolModuleManifest IProtocolModuleCapabilitiesManager.ProtocolModuleManifest
        {
            get { return this.ProtocolModuleManifest; }
        }

        void IProtocolModuleCapabilitiesManager.Initialize(ModuleManifest moduleManifest)
        {
            var capabilityFactory = new CapabilityFrameworkFactory();
            // Replaced on every call, so a second Initialize starts again from an empty catalog.
            this.CapabilityConfiguration = capabilityFactory.CreateCatalog();

            var manifest = moduleManifest as IProtocolModuleManifest;
            if (manifest == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into IProtocolModuleManifest", moduleManifest.GetType())));
            }

            this.ProtocolModuleManifest = manifest;
            // OptionsInformation is read through IModuleManifest; the direct cast to
            // IProtocolOptionsInformationCatalog throws InvalidCastException on any other type and
            // leaves null as null.
            this.SoftwareOptionCatalog = (IProtocolOptionsInformationCatalog)((IModuleManifest)manifest).OptionsInformation;           

            // Runs after all three properties are set, so derived code can rely on the properties
            // as well as the arguments.
            this.OnAddModuleCapabilities(this.SoftwareOptionCatalog, this.CapabilityConfiguration);
        }
		#endregion
		 
		 #region Abstract Members

       
        /// <summary>
        /// Adds module specific capabilities to the catalog
        /// </summary>
        /// <param name="softwareOptionCatalog">Set of software options</param>
        /// <param name="capabilityCatalog">Capability collection to add capabilities to</param> 
        protected abstract void OnAddModuleCapabilities(IProtocolOptionsInformationCatalog softwareOptionCatalog, IConfigurableCapabilityCatalog capabilityCatalog);

		#endregion
    }
}
