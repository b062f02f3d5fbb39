using Castle.Windsor;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Framework
{
    internal sealed class ScenarioManagerSupportProvider : ClientUnitSupportProvider, IScenarioManagerSupportProvider
    {
        private readonly IScenarioSupportProviderBrowser m_scenarioSupportProviderBrowser;
        private readonly IScenarioManagerSupportProviderDescriptor m_descriptor;
        private ISupportedUnitDatabase<ISupportedScenario> m_supportedScenarios;


        public ScenarioManagerSupportProvider(IScenarioManagerSupportProviderDescriptor descriptor, IScenarioSupportProviderBrowser scenarioSupportProviderBrowser, IUnitPresentationSupportProviderFactory unitPresentationSupportProviderFactory) : base(descriptor, unitPresentationSupportProviderFactory)
        {
            m_descriptor = descriptor;
            m_scenarioSupportProviderBrowser = scenarioSupportProviderBrowser;
        }

        #region Implementation of ISupportedScenarioManager

        ISupportedUnitBrowser<ISupportedScenario> ISupportedScenarioManager.SupportedScenarios
        {
            get { return m_supportedScenarios; }
        }

        #endregion


        /// <summary>
        /// The supported list is rebuilt on each call, so SupportedScenarios reflects the latest
        /// resources; it is null before the first call.
        /// </summary>
        protected override bool OnDetermineIfSupported(IClientResources resources)
        {
            // construct a list of supported scenarios, given resources
            m_supportedScenarios = new SupportedUnitDatabase<ISupportedScenario>();

            // first, the list of scenario support providers given in the descriptor
            var scenarioSupportProviderTypes = m_descriptor.AssociatedScenarioSupportProviderTypes;

            foreach (var scenarioSupportProviderType in scenarioSupportProviderTypes)
            {
                // each one is verified against the current resources to see whether it's supported by the 
                // current configuration/resources
                var scenarioSupportProvider = m_scenarioSupportProviderBrowser[scenarioSupportProviderType];
                var isScenarioSupported = scenarioSupportProvider.DetermineIfSupported(resources);

                if (isScenarioSupported)
                {
                    // if supported, it's added to the list
                    m_supportedScenarios.Add(scenarioSupportProvider);
                }
            }


            // in case no scenario is supported, then the ScenarioManager is not supported either
            return m_supportedScenarios.Count > 0;
        }
    }
}
