using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;


namespace Ralsanex.Protocol.Client.Telecom
{
    #region SonetSdhBertThroughScenarioSupportProvider

    /// <summary>
    /// Concrete implementation of the SonetSdh BER through scenario support provider.
    /// </summary>
    sealed class SonetSdhBertThroughScenarioSupportProvider : ApplicationScenarioSupportProvider
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of <see cref="SonetSdhBertThroughScenarioSupportProvider" />.
        /// </summary>
        public SonetSdhBertThroughScenarioSupportProvider(ISonetSdhBertThroughScenarioSupportProviderDescriptor descriptor, IUnitPresentationSupportProviderFactory unitPresentationSupportProviderFactory)
            : base(descriptor, unitPresentationSupportProviderFactory)
        {

        }

        #endregion

        #region Overrides

        /// <summary>
        /// Gets a value indicating whether scenario is supported by the current module configuration.
        /// </summary>
        protected override bool IsScenarioSupported(ICapabilityCatalog capabilityCatalog)
        {
            // The catalog may hold no SonetSdh capabilities for this module, hence the null check
            // below.
            ISonetSdhCapabilities isdhCapabilities = capabilityCatalog.GetCapabilities<ISonetSdhCapabilities>();

            // The scenario is offered when either standard is enabled; both disabled, or no
            // capabilities, hides it.
            return isdhCapabilities != null && (isdhCapabilities.SonetEnabled || isdhCapabilities.SdhEnabled);
        }

        #endregion

    }

    #endregion
}
