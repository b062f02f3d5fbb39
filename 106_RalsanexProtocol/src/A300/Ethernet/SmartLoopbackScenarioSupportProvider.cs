using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Product86x.Instrument.ProductManager;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Smart Loopback Scenario support provider.
    /// </summary>
    internal sealed class SmartLoopbackScenarioSupportProvider : ApplicationScenarioSupportProvider
    {
        #region Constructors - Destructors
        /// <summary>
        /// Public Constructor 
        /// </summary>
        /// <param name="descriptor">descriptor</param>
        /// <param name="unitPresentationSupportProviderFactory">unitPresentationSupportProviderFactory</param>
        public SmartLoopbackScenarioSupportProvider
            (ISmartLoopbackScenarioSupportProviderDescriptor descriptor, IUnitPresentationSupportProviderFactory unitPresentationSupportProviderFactory)
            : base(descriptor, unitPresentationSupportProviderFactory)
        { }
        #endregion

        #region Protected Methods
        
        /// <summary>
        /// We overide this method because we need to check for a special capability before allow the application to be loaded or not.
        /// </summary>
        /// <param name="capabilityCatalog">The Capability catalog</param>
        /// <returns>True is the application is loaded, false otherwise</returns>
        protected override bool IsScenarioSupported(ICapabilityCatalog capabilityCatalog)
        {
            /* first check for the needed capability for this application*/
            var dhcp = capabilityCatalog.GetCapabilities<ISmartLoopBackCapabilities>();
            // The scenario is offered only when the smart loopback capability is present and
            // enabled. A missing capability counts as unsupported instead of throwing.
            return (dhcp != null && dhcp.SmartLoopBackEnabled);
        }
        #endregion
    }
}
