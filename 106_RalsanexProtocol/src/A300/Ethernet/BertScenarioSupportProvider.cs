/*
 * Decides whether the Bert scenario is supported by looking up Ethernet BERT capabilities in the
 * capability catalog. The constructor only forwards the descriptor and the presentation factory to
 * the base provider.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Product86x.Instrument.ProductManager;

namespace Ralsanex.Protocol.A300.Ethernet
{
    internal sealed class BertScenarioSupportProvider : ApplicationScenarioSupportProvider
    {
        public BertScenarioSupportProvider(IBertScenarioSupportProviderDescriptor descriptor, IUnitPresentationSupportProviderFactory unitPresentationSupportProviderFactory) : base(descriptor, unitPresentationSupportProviderFactory)
        {
        }

        #region overrides
        
        protected override bool IsScenarioSupported(ICapabilityCatalog capabilityCatalog)
        {
			IEthernetBertCapabilities ethernetBertCapabilities = capabilityCatalog.GetCapabilities<IEthernetBertCapabilities>();
			// A catalog without Ethernet BERT capabilities counts as unsupported instead of
			// raising an error, so both a missing entry and a disabled flag give false.
			return ethernetBertCapabilities != null && ethernetBertCapabilities.EthernetBertEnabled;
		}

        #endregion
    }
}
