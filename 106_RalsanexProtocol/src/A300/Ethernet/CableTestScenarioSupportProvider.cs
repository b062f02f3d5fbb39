/*
 * Decides whether the Cable Test scenario is offered, based on what the module's capability
 * catalog reports. The constructor only passes the descriptor and factory to the base class.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Product86x.Instrument.ProductManager;


namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Support provider for <see cref="CableTest"/>.
    /// </summary>
    internal sealed class CableTestScenarioSupportProvider : ApplicationScenarioSupportProvider
    {
        /// <summary>Constructor.</summary>
        /// <param name="descriptor"></param>
        /// <param name="unitPresentationSupportProviderFactory"></param>
        public CableTestScenarioSupportProvider(ICableTestScenarioSupportProviderDescriptor descriptor, IUnitPresentationSupportProviderFactory unitPresentationSupportProviderFactory)
            : base(descriptor, unitPresentationSupportProviderFactory)
        {}

        protected override bool IsScenarioSupported(ICapabilityCatalog capabilityCatalog)
        {
            // The capabilities come from the catalog it is handed, not from the module
            // capabilities the model publisher uses.
            ICableTestCapabilities capabilities = capabilityCatalog.GetCapabilities<ICableTestCapabilities>();

            // A catalog without Cable Test capabilities gives false here, not an exception, unlike
            // IsVerdictSupported in the model publisher.
            return capabilities != null && capabilities.CableTestEnabled;
        }
    }
}
