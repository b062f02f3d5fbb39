/*
 * Builds a capability catalog for an application from its manifest's option information, with the
 * derived class supplying the actual capabilities. The explicit Initialize creates an empty
 * configurable catalog and requires the manifest to be an IProtocolApplicationManifest. It then
 * stores that manifest's options catalog and passes both catalogs to OnAddApplicationCapabilities
 * to fill. The two interface properties only expose what Initialize stored, so they return null
 * until it has run.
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
    /// Base class for protocol application capabilities managers
    /// </summary>
    public abstract class ProtocolApplicationCapabilitiesManager : IProtocolApplicationCapabilitiesManager
    {
        /// <summary>
        /// Gets allowed capabilities
        /// </summary>
        private IConfigurableCapabilityCatalog CapabilityConfiguration { get; set; }

        /// <summary>
        /// Gets software option list
        /// </summary>
        private IProtocolOptionsInformationCatalog SoftwareOptionCatalog { get; set; } 
 
        #region IProtocolApplicationCapabilitiesManager Members

        /// <summary>
        /// Because this is an explicit implementation, it is reachable only through the interface;
        /// it yields the same instance the derived class filled during Initialize.
        /// </summary>
        ICapabilityCatalog IProtocolApplicationCapabilitiesManager.CapabilityCatalog
        {
            get { return this.CapabilityConfiguration; }
        }

        IProtocolOptionsInformationCatalog IProtocolApplicationCapabilitiesManager.SoftwareOptionCatalog
        {
            get { return this.SoftwareOptionCatalog; }
        }

        void IProtocolApplicationCapabilitiesManager.Initialize(ApplicationManifest applicationManifest)
        {
            var capabilityFactory = new CapabilityFrameworkFactory();
            // A fresh catalog is created on each call, so calling Initialize again discards any
            // capabilities added earlier.
            this.CapabilityConfiguration = capabilityFactory.CreateCatalog();

            var manifest = applicationManifest as IProtocolApplicationManifest;
            if (manifest == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into IProtocolApplicationManifest", applicationManifest.GetType())));
            }

            // The direct cast throws InvalidCastException if OptionsInformation is some other
            // type; a null value passes through as null.
            this.SoftwareOptionCatalog = (IProtocolOptionsInformationCatalog)manifest.OptionsInformation;

            // Called last, so both properties already return these catalogs while the derived code
            // runs.
            this.OnAddApplicationCapabilities(this.SoftwareOptionCatalog, this.CapabilityConfiguration);
        }
		#endregion
		 
		 #region Abstract Members

       
        /// <summary>
        /// Adds application specific capabilities to the catalog
        /// </summary>
        /// <param name="softwareOptionsCatalog">Set of software options</param>
        /// <param name="capabilityCatalog">Capability collection to add capabilities to</param>
        protected abstract void OnAddApplicationCapabilities(IProtocolOptionsInformationCatalog softwareOptionsCatalog, IConfigurableCapabilityCatalog capabilityCatalog);

		#endregion
    }
}
