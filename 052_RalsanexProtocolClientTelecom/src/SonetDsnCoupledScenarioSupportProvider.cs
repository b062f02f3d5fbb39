/*
 * Decides from the instrument's capability catalog whether the coupled SONET/DSn scenario is
 * offered. IsScenarioSupported needs both capability sets present, with SONET or SDH enabled and
 * DSn or PDH enabled.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal sealed class SonetDsnCoupledScenarioSupportProvider : ApplicationScenarioSupportProvider
    {
        public SonetDsnCoupledScenarioSupportProvider(ISonetDsnCoupledScenarioSupportProviderDescriptor descriptor, IUnitPresentationSupportProviderFactory unitPresentationSupportProviderFactory) 
            : base(descriptor, unitPresentationSupportProviderFactory)
        {}

        /// <summary>
        /// Example: SDH only plus PDH only returns true. SONET enabled with no DSn/PDH capabilities
        /// in the catalog returns false, because the null check fails before any flag is read.
        /// </summary>
        protected override bool IsScenarioSupported(ICapabilityCatalog capabilityCatalog)
        {
            var sonetSdhCapability = capabilityCatalog.GetCapabilities<ISonetSdhCapabilities>();
            var dsnPdhCapability = capabilityCatalog.GetCapabilities<IDsnPdhCapabilities>();

            return ((sonetSdhCapability != null) && (sonetSdhCapability.SonetEnabled || sonetSdhCapability.SdhEnabled))
                   && ((dsnPdhCapability != null) && (dsnPdhCapability.DsnEnabled || dsnPdhCapability.PdhEnabled));
        }
    }
}
