/*
 * Exposes the presentation models of the DSN/PDH BERT through scenario by extending the general
 * DSN/PDH BERT scenario publisher, with the direction fixed to receive-only. The class declares
 * many provider interfaces but adds few members of its own: most of what those interfaces ask for
 * comes from the base publisher, and a few interface members are forwarded explicitly to inherited
 * ones. The DSN/PDH, pattern and connector publishers passed to the constructor go to the base
 * class and are also stored in private fields. Consumers reach the setup models through
 * ConnectorModelProvider and DsnPdhModelProvider, which return the inherited publishers under
 * narrower setup interfaces.
 */
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Client.Clock;

using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;


using Ralsanex.Protocol.Application.Core;
namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// DSN/PDH BERT through scenario presentation model publisher
    /// </summary>
    internal sealed class DsnPdhBertThroughScenarioPresentationModelPublisher : DsnPdhBertScenarioPresentationModelPublisher,
        IDsnPdhBertThroughScenarioPresentationModelPublisher,
        IConnectorFeatureAdaptiveContentModelProvider,
        IDsnPdhFeatureAdaptiveContentModelProvider,
        IGlobalSetupModelProvider,
        IDbTelecomPassFailVerdictSettingsDependenciesProvider,
        IDsnPdhE4PatternAlarmErrorModelProvider,
        IDsnPdhE4E3PatternAlarmErrorModelProvider,
        IE4AlarmsErrorsModelProvider, IE4AlarmsModelProvider, IE4ErrorsModelProvider,
        IDsnPdhE4E3E2E1PatternAlarmErrorModelProvider,
        IE4E3E2AlarmsErrorsZoomInBoxModelProvider,
        IDsnPdhE3PatternAlarmErrorModelProvider,
        IE3AlarmsErrorsModelProvider, IE3AlarmsModelProvider, IE3ErrorsModelProvider,
        IDsnPdhE3E2E1PatternAlarmErrorModelProvider,
        IE3E2AlarmsErrorsZoomInBoxModelProvider,
        IDsnPdhE1PatternAlarmErrorModelProvider,
        ICoupledElectricalTransportPerPortStatusModelProvider,
        IDsnPdhDs3PatternAlarmErrorModelProvider,
        IDsnPdhDs1PatternAlarmErrorModelProvider,
        IDsnPdhDs1AlarmErrorModelProvider,
        IDsnPdhDs3Ds1PatternAlarmErrorModelProvider,
        IDS1AlarmsErrorsModelProvider, IDS1AlarmsModelProvider, IDS1ErrorsModelProvider,
        IDsnPdhDs3E1PatternAlarmErrorModelProvider,
        IAlarmErrorModelProvider,
        IPatternSinglePortAlarmsErrorsModelProvider,
        IDS3AlarmsErrorsModelProvider, IDS3AlarmsModelProvider, IDS3ErrorsModelProvider,
        IE1AlarmsErrorsModelProvider, IE1AlarmsModelProvider, IE1ErrorsModelProvider,
        IInterfaceAlarmsErrorsModelProvider, IInterfaceAlarmsModelProvider, IInterfaceDualRxPort2AlarmsModelProvider, IInterfaceErrorsModelProvider,
        ITxElectricalTransportPerPortStatusModelProvider,
        IRxElectricalTransportPerPortStatusModelProvider,
        IRxTransportPerPortStatusModelProvider,
        IPerPortStatusModelProvider,
        IAutoDetectModelProvider,
        IDsnSignalAutoDetectModelProvider,
        IPatternSignalAutodetectModelProvider,
        IConnectorSignalAutoDetectRxModelProvider,
        IDsnPdhBertThroughScenarioParameterSettingsModelProvider,
        ITelecomScenarioParameterSettingsModelProvider,
        IDsnPdhBertThroughSignalStructureAreaReportModelProvider,
        IDsnPdhBertThroughSignalStructureAreaModelProvider
    {
        #region Attributes
        // The same DSN/PDH publisher instance that is handed to the base constructor, held here
        // under its TxRx interface type.
        private readonly IDsnPdhPresentationModelPublisherTxRx m_dsnPdhModelPublisher;
        private readonly IPatternPresentationModelPublisherTxRx m_patternTxRxModelPublisher;
        private readonly IConnectorTxRxModelPublisher m_connectorTxRxModelPublisher;
        #endregion Attributes

        #region Constructors
        // Passes DirectionConfiguration.RxOnly to the base, so this scenario is set up as
        // receive-only. Every other argument goes to the base unchanged, and the three publishers
        // are also stored in the fields above.
        public DsnPdhBertThroughScenarioPresentationModelPublisher
		(OrganizationID                        testScenarioId,
		 ApplicationCoreUnitPresentationFamily presentationFamily,
		 IApplicationCoreDirectorResources     directorPresentationResources,
		 IScenarioActivationTypeAdaptiveModelContentController
		                                       scenarioActivatorStatusAdaptiveContent,
		 IDsnPdhPresentationModelPublisherTxRx dsnPdhModelPublisher,
		 IConnectorTxRxModelPublisher	       connectorTxRxModelPublisher,
		 IPatternPresentationModelPublisherTxRx
		                                       patternTxRxModelPublisher,
		 ITestCaseHandlerModelPublisher        testCaseHandlerModelPublisher,
         IClockSyncModelPublisher              clockSyncModelPublisher,
         IDsnPdhBertScenarioAdaptiveModelContentController
                                               dsnPdhBertScenarioAdaptiveModelContentController,
         IPatternRxLiveTrafficAdaptiveContentModelController
                                               patternRxLiveAdaptiveContentModelController)
            : base(testScenarioId,
			       presentationFamily,
			       directorPresentationResources,
			       scenarioActivatorStatusAdaptiveContent,
			       dsnPdhModelPublisher,
			       connectorTxRxModelPublisher,
			       patternTxRxModelPublisher,
			       testCaseHandlerModelPublisher,
			       clockSyncModelPublisher,
			       dsnPdhBertScenarioAdaptiveModelContentController,
			       patternRxLiveAdaptiveContentModelController,
			       DirectionConfiguration.RxOnly)
        {
            this.m_dsnPdhModelPublisher = dsnPdhModelPublisher;
            this.m_patternTxRxModelPublisher = patternTxRxModelPublisher;
            this.m_connectorTxRxModelPublisher = connectorTxRxModelPublisher;
        }
        #endregion Constructors

        #region IDsnPdhBertThroughScenarioPresentationModelPublisher Members

        // Returns the inherited ConnectorModelPublisher, not the m_connectorTxRxModelPublisher
        // field, seen through the setup-provider interface.
        public IConnectorTxRxSetupModelProvider ConnectorModelProvider
        {
            get { return this.ConnectorModelPublisher; }
        }

        // Returns the inherited DsnPdhModelPublisher under the Rx setup interface, which matches
        // the receive-only direction chosen in the constructor.
        public IDsnPdhRxSetupModelProvider DsnPdhModelProvider
        {
            get { return this.DsnPdhModelPublisher; }
        }
        #endregion IDsnPdhBertThroughScenarioPresentationModelPublisher Members

        #region IGlobalSetupModelProvider Members

        // Explicit implementation. Inside the class, this.TestActivationID cannot bind to an
        // explicit interface member, so the call resolves to the inherited property and does not
        // recurse.
        IModelID IGlobalSetupModelProvider.TestActivationID
        {
            get { return this.TestActivationID; }
        }
        #endregion IGlobalSetupModelProvider Members


        #region IDbTelecomPassFailVerdictSettingsDependenciesProvider Members

        // Both expert-mode members forward to inherited properties of the same name, so pass/fail
        // verdict settings read this publisher's own injection ID and controller.
        IModelID IDbTelecomPassFailVerdictSettingsDependenciesProvider.ExpertModeInjectionID
        {
            get { return this.ExpertModeInjectionID; }
        }

        IDbExpertModeInjectionCtrl IDbTelecomPassFailVerdictSettingsDependenciesProvider.ExpertModeInjection
        {
            get { return this.ExpertModeInjection; }
        }

        #endregion

        #region ISignalStructureAreaModelProvider Members

        // Forwards the same way as the global setup member, so the signal structure area and the
        // global setup see one shared activation ID.
        IModelID ISignalStructureAreaModelProvider.TestActivationID
        {
            get { return this.TestActivationID; }
        }

        #endregion ISignalStructureAreaModelProvider Members
    }
}
