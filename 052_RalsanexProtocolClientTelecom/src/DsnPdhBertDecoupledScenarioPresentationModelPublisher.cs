/*
 * Publishes the presentation models for the decoupled DSN/PDH BERT scenario, in which Tx and Rx
 * are set up separately. It builds on the base scenario publisher: every collaborator is passed
 * through, and the direction configuration is fixed to BothDecoupled. It also implements the model
 * provider interfaces for the parameter page, the signal structure area, its report, the per-port
 * status and auto-detect, so one instance can be handed to each of those consumers. Its members
 * forward to base members. Connector and DSN/PDH providers for both directions come from the base
 * publishers, and explicit interface members resolve test activation and expert-mode injection to
 * the base values.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Publisher for the DSN/PDH bert scenario presentation models
    /// </summary>
    sealed class DsnPdhBertDecoupledScenarioPresentationModelPublisher :
                                                                    DsnPdhBertScenarioPresentationModelPublisher,
                                                                    IDsnPdhBertDecoupledScenarioPresentationModelPublisher,
        // The model providers of its pages, report sections and forms.
        IDsnPdhBertDecoupledScenarioParameterSettingsModelProvider, IDsnPdhBertDecoupledSignalStructureAreaModelProvider, IDsnPdhBertDecoupledSignalStructureAreaReportModelProvider, ITxElectricalTransportPerPortStatusModelProvider, IRxElectricalTransportPerPortStatusModelProvider, IAutoDetectModelProvider
    {
        #region Fields
        /// <summary>
        /// These hold the DSN/PDH, pattern and connector publishers received by the constructor,
        /// which passes the same instances to the base constructor.
        /// </summary>
        private readonly IDsnPdhPresentationModelPublisherTxRx m_dsnPdhModelPublisher;
        private readonly IPatternPresentationModelPublisherTxRx m_patternTxRxModelPublisher;
        private readonly IConnectorTxRxModelPublisher m_connectorTxRxModelPublisher;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="testScenarioId">The scenario test ID</param>
        /// <param name="presentationFamily">Presentation family category.</param>
        /// <param name="directorPresentationResources">All of the presentation resources supplied by the director.</param>
        /// <param name="scenarioActivatorStatusAdaptiveContent">Adaptive content mode for concern about indicator activation status.</param>
        /// <param name="dsnPdhModelPublisher">DSN/PDH presentation model publisher for bert</param>
        /// <param name="connectorTxRxModelPublisher">Connector TX/RX model publisher</param>
        /// <param name="patternTxRxModelPublisher">Pattern TX/RX model publisher</param>
        /// <param name="testCaseHandlerModelPublisher">Test case handler model publisher.</param>
        /// <param name="clockSyncModelPublisher"> Clock sync model publisher.</param> 
        /// <param name="dsnPdhBertScenarioAdaptiveModelContentController">Scenario parameter settings controller.</param>
        /// <param name="patternRxLiveAdaptiveContentModelController">Pattern Rx Live Traffic adaptive controller.</param>
        public DsnPdhBertDecoupledScenarioPresentationModelPublisher(OrganizationID testScenarioId,
                                                           ApplicationCoreUnitPresentationFamily presentationFamily,
                                                           IApplicationCoreDirectorResources directorPresentationResources,
                                                           IScenarioActivationTypeAdaptiveModelContentController scenarioActivatorStatusAdaptiveContent,
                                                           IDsnPdhPresentationModelPublisherTxRx dsnPdhModelPublisher,
                                                           IConnectorTxRxModelPublisher connectorTxRxModelPublisher,
                                                           IPatternPresentationModelPublisherTxRx patternTxRxModelPublisher,
                                                           ITestCaseHandlerModelPublisher testCaseHandlerModelPublisher,
                                                           IClockSyncModelPublisher clockSyncModelPublisher,
                                                           IDsnPdhBertScenarioAdaptiveModelContentController dsnPdhBertScenarioAdaptiveModelContentController,
                                                           IPatternRxLiveTrafficAdaptiveContentModelController patternRxLiveAdaptiveContentModelController)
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
                    DirectionConfiguration.BothDecoupled)
        {
            // The fields are assigned once, here. Because they are readonly, no other member can
            // reassign them.
            m_dsnPdhModelPublisher = dsnPdhModelPublisher;
            m_patternTxRxModelPublisher = patternTxRxModelPublisher;
            m_connectorTxRxModelPublisher = connectorTxRxModelPublisher;
        }
        #endregion


        #region IDsnPdhBertScenarioPresentationModelPublisher:
        /// <summary>
        /// Both the Rx and the Tx connector provider return base.ConnectorModelPublisher, exposed
        /// once as the Rx setup interface and once as the Tx setup interface.
        /// </summary>
        public IConnectorRxSetupModelProvider RxConnectorModelProvider
        {
            get { return base.ConnectorModelPublisher; }
        }
        public IConnectorTxSetupModelProvider TxConnectorModelProvider
        {
            get { return base.ConnectorModelPublisher; }
        }

        /// <summary>
        /// DSN/PDH follows the same pattern: the Rx and Tx providers both return
        /// base.DsnPdhModelPublisher, each typed as its own direction's setup interface.
        /// </summary>
        public IDsnPdhRxSetupModelProvider RxDsnPdhModelProvider
        {
            get { return base.DsnPdhModelPublisher; }
        }

        public IDsnPdhTxSetupModelProvider TxDsnPdhModelProvider
        {
            get { return base.DsnPdhModelPublisher; }
        }
        #endregion

        #region Explicit interface members
        /// <summary>
        /// This is an explicit implementation, so it is reachable only through an
        /// IGlobalSetupModelProvider reference. It and
        /// ISignalStructureAreaModelProvider.TestActivationID both return base.TestActivationID.
        /// </summary>
        IModelID IGlobalSetupModelProvider.TestActivationID
        {
            get { return base.TestActivationID; }
        }

        /// <summary>
        /// The expert-mode injection ID and controller come straight from the base. They are
        /// visible only through an IDbTelecomPassFailVerdictSettingsDependenciesProvider reference.
        /// </summary>
        IModelID IDbTelecomPassFailVerdictSettingsDependenciesProvider.ExpertModeInjectionID
        {
            get { return base.ExpertModeInjectionID; }
        }

        IDbExpertModeInjectionCtrl IDbTelecomPassFailVerdictSettingsDependenciesProvider.ExpertModeInjection
        {
            get { return base.ExpertModeInjection; }
        }

        /// <summary>
        /// Returns the same base value as the IGlobalSetupModelProvider member above, so
        /// signal-structure-area consumers and global-setup consumers read one activation ID.
        /// </summary>
        IModelID ISignalStructureAreaModelProvider.TestActivationID
        {
            get { return base.TestActivationID; }
        }
        #endregion
    }
}
