namespace Ralsanex.Protocol.Client.Telecom
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Client.Clock;
    using Ralsanex.Protocol.Client.Connectors;
    using Ralsanex.Protocol.Client.Framework;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Client.Pattern;
    using Ralsanex.Protocol.Client.SonetSdh;
    using Ralsanex.Protocol.Client.TestCaseHandler;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

    /// <summary>
    /// The scenario coupled <see cref="Ralsanex.Protocol.Client.Framework.IModelPublisher"/> for SonetSdhBert.
    /// </summary>
    internal sealed class SonetSdhBertCoupledScenarioPresentationModelPublisher
        : SonetSdhScenarioPresentationModelPublisher,
          ISonetSdhBertCoupledScenarioPresentationModelPublisher,
        // The model providers of its pages, report sections and forms.
        ICoupledOpticalTransportPerPortStatusModelProvider, ICoupledElectricalTransportPerPortStatusModelProvider, ISfpModelProvider, ISonetSdhBertAlarmErrorModelProvider, ISonetSdhBertCoupledScenarioParameterSettingsModelProvider, ISonetSdhBertCoupledSignalStructureAreaModelProvider, ISonetSdhBertCoupledSignalStructureAreaReportModelProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SonetSdhBertCoupledScenarioPresentationModelPublisher"/> class.
        /// </summary>
        /// <param name="testScenarioId">The test scenario identifier.</param>
        /// <param name="presentationFamily">The presentation family to which this model publisher belongs.</param>
        /// <param name="directorPresentationResources">The Director presentation resources.</param>
        /// <param name="scenarioActivatorStatusAdaptiveContent">
        /// The test scenario activator status adaptive content.
        /// </param>
        /// <param name="sonetSdhModelPublisher">The SonetSdh test case packages model publisher.</param>
        /// <param name="connectorTxRxModelPublisher">The connector model publisher.</param>
        /// <param name="patternTxRxModelPublisher">The pattern model publisher.</param>
        /// <param name="sonetSdhBertScenarioAdaptiveModelContentController">The SonetSdhBert adaptive content controller.</param>
        /// <param name="clockSyncModelPublisher">The clock synchronization model publisher.</param>
        /// <param name="testCaseHandlerModelPublisher">The test case handler model publisher.</param>
        /// <param name="patternRxLiveAdaptiveContentModelController">
        /// The Pattern Rx live traffic information adaptive content controller.
        /// </param>
        public SonetSdhBertCoupledScenarioPresentationModelPublisher(
            OrganizationID testScenarioId,
            ApplicationCoreUnitPresentationFamily presentationFamily,
            IApplicationCoreDirectorResources directorPresentationResources,
            IScenarioActivationTypeAdaptiveModelContentController scenarioActivatorStatusAdaptiveContent,
            ISonetSdhModelPublisherTxRx sonetSdhModelPublisher,
            IConnectorTxRxModelPublisher connectorTxRxModelPublisher,
            IPatternPresentationModelPublisherTxRx patternTxRxModelPublisher,
            ISonetSdhBertScenarioAdaptiveModelContentController sonetSdhBertScenarioAdaptiveModelContentController, 
            IClockSyncModelPublisher clockSyncModelPublisher,
            ITestCaseHandlerModelPublisher testCaseHandlerModelPublisher,
            IPatternRxLiveTrafficAdaptiveContentModelController patternRxLiveAdaptiveContentModelController)
            : base(testScenarioId, 
                    presentationFamily,
                    directorPresentationResources,
                    scenarioActivatorStatusAdaptiveContent,
                    sonetSdhModelPublisher,
                    connectorTxRxModelPublisher,
                    patternTxRxModelPublisher,
                    testCaseHandlerModelPublisher,
                    clockSyncModelPublisher,
                    sonetSdhBertScenarioAdaptiveModelContentController,
                    patternRxLiveAdaptiveContentModelController,
                    DirectionConfiguration.BothCoupled)
        {
        }

        /// <summary>
        /// Gets the Sonet/SDH Hop Lop full band interface configuration model provider.
        /// </summary>
        public IHopLopCoupledInterfaceConfigurationModelProvider HopLopCoupledInterfaceConfigurationModelProvider
        {
            get
            {
                return SonetSdhModelPublisher;
            }
        }

        /// <summary>
        /// Gets the Connector model provider.
        /// </summary>
        public IConnectorTxRxSetupModelProvider ConnectorModelProvider
        {
            get
            {
                return ConnectorModelPublisher;
            }
        }

        /// <summary>
        /// Gets the expert mode injection Id.
        /// </summary>
        IModelID IDbTelecomPassFailVerdictSettingsDependenciesProvider.ExpertModeInjectionID
        {
            get  
            { 
                return ExpertModeInjectionID; 
            }
        }

        /// <summary>
        /// Gets the global injection ctrl containing the pass/fail status defining the test.
        /// </summary>
        IDbExpertModeInjectionCtrl IDbTelecomPassFailVerdictSettingsDependenciesProvider.ExpertModeInjection
        {
            get
            { 
                return ExpertModeInjection; 
            }
        }

        /// <summary>
        /// Gets the test activation identifier.
        /// </summary>
        IModelID IGlobalSetupModelProvider.TestActivationID
        {
            get
            {
                return TestActivationID;
            }
        }

		/// <summary>
        /// Gets the test activation identifier.
        /// </summary>
        IModelID Ralsanex.Protocol.Application.Framework.ISignalStructureAreaModelProvider.TestActivationID
        {
            get
            {
                return TestActivationID;
            }
        }
    }
}
