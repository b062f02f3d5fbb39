/*
 * Publishes the presentation models for the coupled DSn/PDH BERT scenario. It hands its DSn/PDH,
 * connector, pattern, test case handler and clock sync publishers, plus two adaptive content
 * controllers, to DsnPdhBertScenarioPresentationModelPublisher, fixed to the BothCoupled direction
 * configuration. Pages, report sections and forms reach their models through the provider
 * interfaces it implements, and several of these resolve to the same inherited DSn/PDH or
 * connector publisher. The constructor keeps its own references to three of the publishers and
 * switches the DSn/PDH publisher to persistent settings once the base constructor has run.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.TestCaseHandler;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Apart from the four properties below, the members of these provider interfaces come from the
    /// base class, since this sealed body declares no others.
    /// </summary>
    internal sealed class DsnPdhBertCoupledScenarioPresentationModelPublisher : DsnPdhBertScenarioPresentationModelPublisher, IDsnPdhBertCoupledScenarioPresentationModelPublisher,
        // The model providers of its pages, report sections and forms.
        IDsnPdhBertCoupledScenarioParameterSettingsModelProvider, IDsnPdhBertCoupledSignalStructureAreaModelProvider, IDsnPdhBertCoupledSignalStructureAreaReportModelProvider,
        ICoupledElectricalTransportPerPortStatusModelProvider, IDsnPdhE4PatternAlarmErrorModelProvider, IDsnPdhE4E3PatternAlarmErrorModelProvider, IDsnPdhE4E3E2E1PatternAlarmErrorModelProvider,
        IDsnPdhE3PatternAlarmErrorModelProvider, IDsnPdhE3E2E1PatternAlarmErrorModelProvider, IDsnPdhE1PatternAlarmErrorModelProvider, IDsnPdhDs3PatternAlarmErrorModelProvider, IDsnPdhDs1PatternAlarmErrorModelProvider,
        IDsnPdhDs3Ds1PatternAlarmErrorModelProvider, IDsnPdhDs3E1PatternAlarmErrorModelProvider, IAutoDetectModelProvider
    {
        /// <summary>
        /// This is the same DSn/PDH publisher object the base receives; it is kept here so the
        /// constructor can set its persistence flag.
        /// </summary>
        private readonly IDsnPdhPresentationModelPublisherTxRx m_dsnPdhModelPublisher;

        private readonly IPatternPresentationModelPublisherTxRx m_patternTxRxModelPublisher;
        private readonly IConnectorTxRxModelPublisher m_connectorTxRxModelPublisher;


        #region IDsnPdhBertCoupledAppUIPresentationModelPublisher

        /// <summary>
        /// Reads the inherited ConnectorModelPublisher member, not the
        /// m_connectorTxRxModelPublisher field.
        /// </summary>
        public IConnectorTxRxSetupModelProvider ConnectorModelProvider { get { return ConnectorModelPublisher; } }
        public IDsnPdhTxRxSetupModelProvider DsnPdhModelProvider { get { return DsnPdhModelPublisher; } }

        /// <summary>
        /// DsnPdhModelPublisher backs three roles here: the setup provider, the DS0 fractional
        /// report provider and the E0 fractional report provider.
        /// </summary>
        public IDs0FractionalConfigurationReportModelProvider Ds0FractionalConfigReportModelProvider { get { return DsnPdhModelPublisher; } }
        public IE0FractionalConfigurationReportModelProvider E0FractionalConfigReportModelProvider { get { return DsnPdhModelPublisher; } }
        #endregion

        /// <summary>
        /// Passing BothCoupled as the last base argument ties the base publisher to the coupled
        /// direction configuration.
        /// </summary>
        public DsnPdhBertCoupledScenarioPresentationModelPublisher(OrganizationID testScenarioId, ApplicationCoreUnitPresentationFamily presentationFamily, IApplicationCoreDirectorResources directorPresentationResources,
                                                                   IScenarioActivationTypeAdaptiveModelContentController scenarioActivatorStatusAdaptiveContent,
                                                                   IDsnPdhPresentationModelPublisherTxRx dsnPdhModelPublisher, IConnectorTxRxModelPublisher connectorTxRxModelPublisher, IPatternPresentationModelPublisherTxRx patternTxRxModelPublisher,
                                                                   ITestCaseHandlerModelPublisher testCaseHandlerModelPublisher, IClockSyncModelPublisher clockSyncModelPublisher,
                                                                   IDsnPdhBertScenarioAdaptiveModelContentController dsnPdhBertScenarioAdaptiveModelContentController,
                                                                   IPatternRxLiveTrafficAdaptiveContentModelController patternRxLiveAdaptiveContentModelController)
            : base(testScenarioId, presentationFamily, directorPresentationResources,
                   scenarioActivatorStatusAdaptiveContent,
                   dsnPdhModelPublisher, connectorTxRxModelPublisher, patternTxRxModelPublisher, testCaseHandlerModelPublisher, clockSyncModelPublisher,
                   dsnPdhBertScenarioAdaptiveModelContentController, patternRxLiveAdaptiveContentModelController, Application.ModelServices.DirectionConfiguration.BothCoupled)
        {
            m_dsnPdhModelPublisher = dsnPdhModelPublisher;
            m_patternTxRxModelPublisher = patternTxRxModelPublisher;
            m_connectorTxRxModelPublisher = connectorTxRxModelPublisher;

            // The flag is set on the injected object itself, so every other holder of that
            // publisher sees persistent settings too.
            m_dsnPdhModelPublisher.UseDsnPdhPersistentSettings = true; // For Bert Tx/Rx we keep the persisted bit rate and mapping forever
        }
    }
}
