/*
 * Reports the Ethernet through mode scenario as supported only when the capability catalog returns
 * through-mode capabilities with EthernetThroughModeEnabled set.
 */
using Ralsanex.Product86x.Instrument.ProductManager;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;


namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Support provier that defines whether the Ethernet Through Mode capability is supported.
    /// </summary>
    internal sealed class ThroughModeScenarioSupportProvider : ApplicationScenarioSupportProvider
    {
        public ThroughModeScenarioSupportProvider(IThroughModeScenarioSupportProviderDescriptor descriptor, IUnitPresentationSupportProviderFactory unitPresentationSupportProviderFactory)
            : base(descriptor, unitPresentationSupportProviderFactory)
        {
        }
        
        protected override bool IsScenarioSupported(ICapabilityCatalog capabilityCatalog)
        {
            var capability = capabilityCatalog.GetCapabilities<IEthernetThroughModeCapabilities>();

            // A missing capability entry counts as unsupported rather than failing. The null check
            // must stay ahead of the property read.
            return (capability != null && capability.EthernetThroughModeEnabled);
        }
    }
}
