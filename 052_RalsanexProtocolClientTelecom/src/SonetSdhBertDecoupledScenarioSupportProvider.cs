using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// <see cref="SonetSdhBertDecoupledScenarioSupportProvider"/> is a support provider for the SonetSdhBertDecoupled
    /// test scenario. It is responsible for describing and providing an overall set of unit presentation support
    /// providers to support the test scenario.
    /// </summary>
    /// <seealso cref="Ralsanex.Protocol.Application.Core.ApplicationScenarioSupportProvider" />
    internal sealed class SonetSdhBertDecoupledScenarioSupportProvider : ApplicationScenarioSupportProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SonetSdhBertDecoupledScenarioSupportProvider"/> class.
        /// </summary>
        /// <param name="descriptor">The descriptor.</param>
        /// <param name="unitPresentationSupportProviderFactory">The unit presentation support provider factory.</param>
        public SonetSdhBertDecoupledScenarioSupportProvider(
            ISonetSdhBertDecoupledScenarioSupportProviderDescriptor descriptor,
            IUnitPresentationSupportProviderFactory unitPresentationSupportProviderFactory)
            : base(descriptor, unitPresentationSupportProviderFactory)
        {
        }

        /// <summary>
        /// Determines whether the test scenario is supported based on the capabilities of the unit.
        /// </summary>
        /// <param name="capabilityCatalog">The capability catalog.</param>
        /// <returns>
        /// <c>true</c> if the scenario is supported based on the capabilities of the unit, <c>false</c> otherwise.
        /// </returns>
        protected override bool IsScenarioSupported(ICapabilityCatalog capabilityCatalog)
        {
            // This is null when the unit exposes no SONET/SDH capabilities. That case is handled
            // below.
            ISonetSdhCapabilities sonetSdhCapabilities = capabilityCatalog.GetCapabilities<ISonetSdhCapabilities>();

            // SonetSdh Bert Decoupled is supported only if the instrument supports SonetSdh capabilities.
            if (sonetSdhCapabilities == null)
            {
                return false;
            }

            // Either standard on its own is enough for the decoupled scenario.
            return sonetSdhCapabilities.SonetEnabled || sonetSdhCapabilities.SdhEnabled;
        }
    }
}
