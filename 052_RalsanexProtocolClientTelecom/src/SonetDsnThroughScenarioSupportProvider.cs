/*
 * Decides whether the SONET/DSn through scenario is offered, by checking the capability catalog
 * for SONET/SDH and DSn/PDH support; the descriptor and the presentation factory are passed to the
 * base.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal sealed class SonetDsnThroughScenarioSupportProvider : ApplicationScenarioSupportProvider
    {
        public SonetDsnThroughScenarioSupportProvider(ISonetDsnThroughScenarioSupportProviderDescriptor descriptor, IUnitPresentationSupportProviderFactory unitPresentationSupportProviderFactory)
            : base(descriptor, unitPresentationSupportProviderFactory)
        {
        }

        /// <summary>
        /// Both capability sets must be present, and each must enable at least one of its two
        /// standards. For example, SdhEnabled with PdhEnabled gives true, and SonetEnabled with
        /// both DSn and PDH flags false gives false. A missing capability set counts as
        /// unsupported.
        /// </summary>
        protected override bool IsScenarioSupported(ICapabilityCatalog capabilityCatalog)
        {
            var sonetSdhCaps = capabilityCatalog.GetCapabilities<ISonetSdhCapabilities>();
            var signalStructureCaps = capabilityCatalog.GetCapabilities<IDsnPdhCapabilities>();

            if ((sonetSdhCaps != null)
                && ((sonetSdhCaps.SonetEnabled) || (sonetSdhCaps.SdhEnabled)))
            {
                if ((signalStructureCaps != null)
                    && ((signalStructureCaps.DsnEnabled) || (signalStructureCaps.PdhEnabled)))
                {
                    return true;
                }

            }

            return false;
        }
    }
}
