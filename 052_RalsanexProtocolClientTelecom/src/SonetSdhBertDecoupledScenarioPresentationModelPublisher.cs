/*
 * Publishes the models for the SONET/SDH BERT scenario that runs its transmit and receive
 * directions decoupled. All construction is passed to SonetSdhScenarioPresentationModelPublisher
 * with DirectionConfiguration.BothDecoupled. The class is itself the model provider for the
 * scenario's pages, report sections and forms, so presenters such as the parameter settings
 * presenter receive this object and read their providers from it. Each direction-specific property
 * hands back one shared base publisher: SonetSdhModelPublisher for both HOP/LOP directions and
 * ConnectorModelPublisher for both connector directions. Explicit interface members forward
 * same-named IDs and controls to the inherited ones.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.TestCaseHandler;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal sealed class SonetSdhBertDecoupledScenarioPresentationModelPublisher : SonetSdhScenarioPresentationModelPublisher,
                                                             ISonetSdhBertDecoupledScenarioPresentationModelPublisher,
        // The model providers of its pages, report sections and forms.
        ISfpModelProvider, ISonetSdhBertAlarmErrorModelProvider, ISonetSdhBertDecoupledScenarioParameterSettingsModelProvider, ISonetSdhBertDecoupledSignalStructureAreaModelProvider, ISonetSdhBertDecoupledSignalStructureAreaReportModelProvider, ITxOpticalTransportPerPortStatusModelProvider, ITxElectricalTransportPerPortStatusModelProvider, IRxElectricalTransportPerPortStatusModelProvider, IRxOpticalTransportPerPortStatusModelProvider
    {
        /// <summary>
        /// Passes everything to the base in a different order from its own parameters:
        /// testCaseHandlerModelPublisher comes before clockSyncModelPublisher. BothDecoupled is
        /// appended as the last argument.
        /// </summary>
        public SonetSdhBertDecoupledScenarioPresentationModelPublisher(OrganizationID testScenarioId,
                                                                   ApplicationCoreUnitPresentationFamily presentationFamily,
                                                                   IApplicationCoreDirectorResources directorPresentationResources,
                                                                   IScenarioActivationTypeAdaptiveModelContentController scenarioActivatorStatusAdaptiveContent,
                                                                   ISonetSdhModelPublisherTxRx sonetSdhModelPublisher,
                                                                   IConnectorTxRxModelPublisher connectorTxRxModelPublisher,
                                                                   IPatternPresentationModelPublisherTxRx patternTxRxModelPublisher,
                                                                   IClockSyncModelPublisher clockSyncModelPublisher,
                                                                   ITestCaseHandlerModelPublisher testCaseHandlerModelPublisher,
                                                                   ISonetSdhBertScenarioAdaptiveModelContentController sonetSdhBertScenarioAdaptiveModelContentController,
                                                                   IPatternRxLiveTrafficAdaptiveContentModelController patternRxLiveAdaptiveContentModelController)
            : base(testScenarioId, presentationFamily, directorPresentationResources, scenarioActivatorStatusAdaptiveContent,
                   sonetSdhModelPublisher, connectorTxRxModelPublisher, patternTxRxModelPublisher,
                   testCaseHandlerModelPublisher, clockSyncModelPublisher, sonetSdhBertScenarioAdaptiveModelContentController,
                   patternRxLiveAdaptiveContentModelController, DirectionConfiguration.BothDecoupled)
        {
        }

        /// <summary>
        /// Rx and Tx HOP/LOP providers are the same SonetSdhModelPublisher instance. Any direction
        /// split therefore lies inside that object, which implements both interfaces.
        /// </summary>
        public IHopLopRxInterfaceConfigurationModelProvider HopLopRxInterfaceConfigurationModelProvider
        {
            get { return SonetSdhModelPublisher; }
        }

        public IHopLopTxInterfaceConfigurationModelProvider HopLopTxInterfaceConfigurationModelProvider
        {
            get { return SonetSdhModelPublisher; }
        }

        /// <summary>
        /// Tx and Rx connector setup both resolve to the single ConnectorModelPublisher, seen
        /// through a different interface for each direction.
        /// </summary>
        public IConnectorTxSetupModelProvider TxConnectorModelProvider
        {
            get { return ConnectorModelPublisher; }
        }

        public IConnectorRxSetupModelProvider RxConnectorModelProvider
        {
            get { return ConnectorModelPublisher; }
        }

        #region IDbTelecomPassFailVerdictSettingsDependenciesProvider Members

        /// <summary>
        /// Explicit implementation that forwards to the inherited ExpertModeInjectionID, so the
        /// pass/fail verdict dependencies see the same model ID as the base publisher.
        /// </summary>
        IModelID IDbTelecomPassFailVerdictSettingsDependenciesProvider.ExpertModeInjectionID
        {
            get { return ExpertModeInjectionID; }
        }

        /// <summary>
        /// Forwards to the inherited ExpertModeInjection control object without wrapping it.
        /// </summary>
        Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.IDbExpertModeInjectionCtrl IDbTelecomPassFailVerdictSettingsDependenciesProvider.ExpertModeInjection
        {
            get { return ExpertModeInjection; }
        }

        #endregion

        #region IGlobalSetupModelProvider Members

        /// <summary>
        /// IGlobalSetupModelProvider and ISignalStructureAreaModelProvider each declare
        /// TestActivationID. Both explicit implementations here return the same inherited value, so
        /// either interface sees one activation model.
        /// </summary>
        IModelID IGlobalSetupModelProvider.TestActivationID
        {
            get { return TestActivationID; }
        }

        #endregion

        #region ISignalStructureAreaModelProvider Members

        IModelID ISignalStructureAreaModelProvider.TestActivationID
        {
            get { return TestActivationID; }
        }

        #endregion
    }
}
