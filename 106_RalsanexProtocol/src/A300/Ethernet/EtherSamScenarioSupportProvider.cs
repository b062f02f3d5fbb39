/*
 * Reports the EtherSam scenario as supported only when the capability catalog contains EtherSam
 * capabilities and those capabilities have EtherSam enabled.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Product86x.Instrument.ProductManager;

namespace Ralsanex.Protocol.A300.Ethernet
{
    internal sealed class EtherSamScenarioSupportProvider : ApplicationScenarioSupportProvider
    {
        #region Constructor

        public EtherSamScenarioSupportProvider(
            global::Ralsanex.Protocol.A300.Ethernet.IEtherSamScenarioSupportProviderDescriptor descriptor,
            IUnitPresentationSupportProviderFactory unitPresentationSupportProviderFactory)
            : base(descriptor, unitPresentationSupportProviderFactory)
        {
        }

        #endregion

        #region ApplicationScenarioSupportProvider Overrides

        protected override bool IsScenarioSupported(ICapabilityCatalog capabilityCatalog)
        {
            // GetCapabilities may give null when the catalog has no EtherSam entry. The null test
            // below keeps that case from being dereferenced.
            IEtherSamCapabilities capability = capabilityCatalog.GetCapabilities<IEtherSamCapabilities>();
            return ( capability != null && capability.EtherSamEnabled );
        }

        #endregion
    }
}
