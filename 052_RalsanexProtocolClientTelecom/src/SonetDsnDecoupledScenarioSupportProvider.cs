/*
 * Decides whether the decoupled SONET/DSN scenario can be offered by checking the instrument's
 * capability catalog; everything else is left to the base provider, which receives the descriptor
 * and factory.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal sealed class SonetDsnDecoupledScenarioSupportProvider :
        ApplicationScenarioSupportProvider
    {
        public SonetDsnDecoupledScenarioSupportProvider
            (ISonetDsnDecoupledScenarioSupportProviderDescriptor descriptor,
             IUnitPresentationSupportProviderFactory unitPresentationSupportProviderFactory)
        : base(descriptor, unitPresentationSupportProviderFactory)
        {}

        #region ScenarioSupportProvider Abstract Implementation

        protected sealed override bool IsScenarioSupported(ICapabilityCatalog capabilityCatalog)
        {
            ISonetSdhCapabilities sonetCapabilities = 
                capabilityCatalog.GetCapabilities<ISonetSdhCapabilities> ();
            IDsnPdhCapabilities   dsnPdhCapabilities =
                capabilityCatalog.GetCapabilities<IDsnPdhCapabilities> ();

            // True only when both capability sets exist and at least one standard in each is
            // enabled; e.g. SDH plus PDH enabled passes, while a missing DSN/PDH set fails because
            // the null check short-circuits before DsnEnabled is read.
            return (sonetCapabilities != null) &&
                   (sonetCapabilities.SonetEnabled ||
                    sonetCapabilities.SdhEnabled) &&
                   (dsnPdhCapabilities != null) &&
                   (dsnPdhCapabilities.DsnEnabled ||
                    dsnPdhCapabilities.PdhEnabled);
        }

        #endregion ScenarioSupportProvider Abstract Implementation
    }
}
