/*
 * Builds the presentation models for the coupled SONET/DSN scenario. The constructor passes every
 * collaborator to the base SONET/DSN publisher, together with DirectionConfiguration.BothCoupled
 * and true, and then turns on persistent settings on the DSN/PDH publisher. The class also serves
 * as the model provider for its pages, report sections and forms. Its properties expose the
 * connector, DSN/PDH and SONET/SDH publishers held by the base through narrower setup interfaces.
 * Its explicit interface members forward the test activation and expert-mode injection values from
 * the base.
 */
namespace Ralsanex.Protocol.Client.Telecom
{
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.Framework;
    using Ralsanex.Protocol.Application.Framework.Ftb1;
    using Ralsanex.Protocol.Client.Clock;
    using Ralsanex.Protocol.Client.Connectors;
    using Ralsanex.Protocol.Client.DsnPdh;
    using Ralsanex.Protocol.Client.Framework;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Client.Pattern;
    using Ralsanex.Protocol.Client.SonetSdh;
    using Ralsanex.Protocol.Client.TestCaseHandler;
    using Ralsanex.Protocol.Client.Topology;
    using Ralsanex.Protocol.Application.ModelServices;

    /// <SUMMARY>
    /// Presentation model publisher for the sonet-dsn coupled scenario
    /// </SUMMARY>
    internal sealed class SonetDsnCoupledScenarioPresentationModelPublisher :
        SonetDsnScenarioPresentationModelPublisher,
        ISonetDsnCoupledScenarioPresentationModelPublisher,
        // The model providers of its pages, report sections and forms.
        ICoupledOpticalTransportPerPortStatusModelProvider, IInterfaceAndRsMsAlarmsErrorsZoomInModelProvider, ISfpModelProvider, ISonetDsnCoupledScenarioParameterSettingsModelProvider, ISonetDsnCoupledSignalStructureAreaModelProvider, ISonetDsnCoupledSignalStructureAreaReportModelProvider, ISonetSdhDsnPdhAlarmErrorModelProvider, IInterfaceAndRsMsAlarmsErrorsZoomInBoxModelProvider, ICoupledElectricalTransportPerPortStatusModelProvider
    {
        #region Construction

        /// <summary>
        /// Constructor for SonetDsnCoupledScenarioPresentationModelPublisher
        /// </summary>
        public SonetDsnCoupledScenarioPresentationModelPublisher(
            OrganizationID testScenarioId,
            ApplicationCoreUnitPresentationFamily presentationFamily,
            IApplicationCoreDirectorResources directorPresentationResources,
            IScenarioActivationTypeAdaptiveModelContentController scenarioActivatorStatusAdaptiveContent,
            IDsnPdhPresentationModelPublisherTxRx dsnPdhModelPublisher,
            ISonetSdhModelPublisherTxRx sonetSdhModelPublisher,
            Ralsanex.Protocol.Client.Connectors.IConnectorTxRxModelPublisher connectorTxRxModelPublisher,
            IPatternPresentationModelPublisherTxRx patternTxRxModelPublisher,
            ITestCaseHandlerModelPublisher testCaseHandlerModelPublisher,
            IClockSyncModelPublisher clockSyncModelPublisher,
            ISonetDsnScenarioAdaptiveModelContentController sonetDsnScenarioAdaptiveModelContentController,
            IPatternRxLiveTrafficAdaptiveContentModelController patternRxLiveAdaptiveContentModelController) :
            base(testScenarioId,
                presentationFamily,
                directorPresentationResources,
                scenarioActivatorStatusAdaptiveContent,
                dsnPdhModelPublisher,
                sonetSdhModelPublisher,
                connectorTxRxModelPublisher,
                patternTxRxModelPublisher,
                testCaseHandlerModelPublisher,
                clockSyncModelPublisher,
                sonetDsnScenarioAdaptiveModelContentController,
                patternRxLiveAdaptiveContentModelController,
                DirectionConfiguration.BothCoupled,
                true)
        {
            // This runs after the base constructor has finished. The flag is set on the publisher
            // object that was passed in, which is the same reference handed to the base.
            dsnPdhModelPublisher.UseDsnPdhPersistentSettings = true;
        }
        #endregion

        #region IControllerPresentationModelPublisher Members

        /// <summary>
        /// Gets the ConnectorModelProvider
        /// </summary>
        public IConnectorTxRxSetupModelProvider ConnectorModelProvider
        {
            get
            {
                // Gives the base's connector publisher to callers that only need the connector
                // setup provider view.
                return ConnectorModelPublisher;
            }
        }

        /// <summary>
        /// Gets the DsnPdhModelProvider
        /// </summary>
        public IDsnPdhTxRxSetupModelProvider DsnPdhModelProvider
        {
            get
            {
                // Gives the base's DSN/PDH publisher to callers through the DSN/PDH setup provider
                // interface.
                return DsnPdhModelPublisher;
            }
        }

        /// <summary>
        /// Gets the HopLopCoupledInterfaceModelProvider
        /// </summary>
        public IHopLopCoupledInterfaceConfigurationModelProvider HopLopCoupledInterfaceModelProvider
        {
            get
            {
                // The SONET/SDH publisher also serves as the HOP/LOP coupled interface
                // configuration provider, so no separate object backs this property.
                return this.SonetSdhModelPublisher;
            }
        }
        
        #endregion
        
		#region IGlobalSetupModelProvider Members

        /// <summary>
        /// This is an explicit implementation, so the value can only be reached through an
        /// IGlobalSetupModelProvider reference. It returns the base's TestActivationID unchanged.
        /// </summary>
        IModelID IGlobalSetupModelProvider.TestActivationID
        {
            get { return base.TestActivationID; }
        }
		#endregion
		
		#region IDbTelecomPassFailVerdictSettingsDependenciesProvider Members

        /// <summary>
        /// Forwards the base's expert-mode injection model ID to callers that resolve pass/fail
        /// verdict settings dependencies.
        /// </summary>
        IModelID IDbTelecomPassFailVerdictSettingsDependenciesProvider.ExpertModeInjectionID
        {
            get { return base.ExpertModeInjectionID; }
        }

        /// <summary>
        /// Forwards the base's expert-mode injection control object through the same dependencies
        /// interface.
        /// </summary>
        Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.IDbExpertModeInjectionCtrl IDbTelecomPassFailVerdictSettingsDependenciesProvider.ExpertModeInjection
        {
            get { return base.ExpertModeInjection; }
        }
		#endregion
		
		#region ISignalStructureAreaModelProvider Members

        /// <summary>
        /// Signal structure area callers get the same base TestActivationID that the global setup
        /// interface returns.
        /// </summary>
        IModelID ISignalStructureAreaModelProvider.TestActivationID
        {
            get { return base.TestActivationID; }
        }
		#endregion
		
    }
}
