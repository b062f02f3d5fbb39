/*
 * Decides whether the Rfc2544 scenario is offered by checking a capability catalog. The
 * constructor hands the descriptor and the unit presentation factory straight to the base
 * provider, and the one override reports support from the catalog's RFC 2544 capabilities.
 */
namespace Ralsanex.Protocol.A300.Ethernet
{
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Capability.FrameworkTypes;
    using Ralsanex.Protocol.Client.Framework;
    using Ralsanex.Protocol.Instrument.FrameworkTypes;
    using Ralsanex.Product86x.Instrument.ProductManager;

    internal sealed class Rfc2544ScenarioSupportProvider : ApplicationScenarioSupportProvider
    {
        #region Constructors
        public Rfc2544ScenarioSupportProvider(IRfc2544ScenarioSupportProviderDescriptor descriptor, IUnitPresentationSupportProviderFactory unitPresentationSupportProviderFactory)
            : base(descriptor, unitPresentationSupportProviderFactory)
        {
        }
        #endregion

        #region ApplicationScenarioSupportProvider
        protected override bool IsScenarioSupported(ICapabilityCatalog capabilityCatalog)
        {
            var capabilities = capabilityCatalog.GetCapabilities<IRfc2544Capabilities>();
            // If the lookup returns null, the scenario counts as unsupported instead of throwing;
            // otherwise the Rfc2544Enabled flag decides.
            return capabilities != null && capabilities.Rfc2544Enabled;
        }
        #endregion
    }
}
