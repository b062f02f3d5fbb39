/*
 * Exposes the receive-only SONET/SDH BER-through scenario's models to its pages, report sections
 * and forms by acting as each of their model provider interfaces. The constructor passes every
 * collaborating feature publisher to the base class together with DirectionConfiguration.RxOnly,
 * so the base is set up for the receive direction only. These members keep no state of their own.
 * The connector and HOP/LOP providers are obtained by casting publishers the base class holds.
 * Several interface members are implemented explicitly by forwarding to identifiers and
 * controllers the base already exposes.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    #region ISonetSdhBertThroughScenarioPresentationModelPublisher

    /// <summary>
    /// Defines the api controller for SonetSdh BER thought telecom application presentation logic.
    /// </summary>
    interface ISonetSdhBertThroughScenarioPresentationModelPublisher : ISonetSdhScenarioPresentationModelPublisher, 
        IConnectorTxRxSetupModelProvider, IHopLopRxInterfaceConfigurationModelProvider
    {
    }

    #endregion

    #region SonetSdhBertThroughScenarioPresentationModelPublisher

    /// <summary>
    /// Concrete implementation of the TF SonetSdh BER through telecom application presentation logic.
    /// </summary>
    sealed partial class SonetSdhBertThroughScenarioPresentationModelPublisher : SonetSdhScenarioPresentationModelPublisher,
            ISonetSdhBertThroughScenarioPresentationModelPublisher,
        // The model providers of its pages, report sections and forms.
        ISfpModelProvider, ISonetSdhBertAlarmErrorModelProvider, ISonetSdhBertThroughScenarioParameterSettingsModelProvider, ISonetSdhBertThroughSignalStructureAreaModelProvider, ISonetSdhBertThroughSignalStructureAreaReportModelProvider, IRxElectricalTransportPerPortStatusModelProvider, IRxThroughOpticalTransportPerPortStatusModelProvider
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of <see cref="SonetSdhBertThroughScenarioPresentationModelPublisher" />.
        /// </summary>
        public SonetSdhBertThroughScenarioPresentationModelPublisher(OrganizationID testScenarioId,
                                                                     ApplicationCoreUnitPresentationFamily presentationFamily,
                                                                     IApplicationCoreDirectorResources directorPresentationResources,
                                                                     IScenarioActivationTypeAdaptiveModelContentController scenarioActivatorStatusAdaptiveContent,
                                                                     ISonetSdhModelPublisherTxRx sonetSdhModelPublisher,
                                                                     IConnectorTxRxModelPublisher connectorTxRxModelPublisher,
                                                                     IPatternPresentationModelPublisherTxRx patternTxRxModelPublisher,
                                                                     ITestCaseHandlerModelPublisher testCaseHandlerModelPublisher,
                                                                     ISonetSdhBertScenarioAdaptiveModelContentController sonetSdhBertScenarioAdaptiveModelContentController,
                                                                     IClockSyncModelPublisher clockSyncModelPublisher,
                                                                     IPatternRxLiveTrafficAdaptiveContentModelController patternRxLiveAdaptiveContentModelController) :
            base(testScenarioId, presentationFamily, directorPresentationResources, scenarioActivatorStatusAdaptiveContent,
                 sonetSdhModelPublisher, connectorTxRxModelPublisher, patternTxRxModelPublisher,
                 testCaseHandlerModelPublisher, clockSyncModelPublisher, sonetSdhBertScenarioAdaptiveModelContentController, patternRxLiveAdaptiveContentModelController,
                 DirectionConfiguration.RxOnly)
        {

        }

        #endregion

        #region ISonetSdhBertThroughScenarioPresentationModelPublisher

        /// <summary>
        /// Gets connector model provider.
        /// </summary>
        public IConnectorTxRxSetupModelProvider ConnectorTxRxSetupModelProvider
        {
            get
            {
                // The as cast yields null instead of throwing when the connector publisher given
                // to the constructor does not implement IConnectorTxRxSetupModelProvider, so
                // consumers of this property must tolerate a null provider.
                return ConnectorModelPublisher as IConnectorTxRxSetupModelProvider;
            }
        }

        /// <summary>
        /// Gets HOP/LoP interface model provider.
        /// </summary>
        public IHopLopRxInterfaceConfigurationModelProvider HopLopRxInterfaceConfigurationModelProvider
        {
            get
            {
                // Same pattern as the connector provider: a SONET/SDH publisher that does not
                // implement the HOP/LOP Rx interface makes this return null. The cast runs on
                // every read, so the result follows whatever SonetSdhModelPublisher returns at
                // that moment.
                return SonetSdhModelPublisher as IHopLopRxInterfaceConfigurationModelProvider;
            }
        }

        #endregion

        #region IDbTelecomPassFailVerdictSettingsDependenciesProvider

        /// <summary>
        /// Explicit implementation, so this ID is reachable only through an
        /// IDbTelecomPassFailVerdictSettingsDependenciesProvider reference. It forwards to the
        /// inherited ExpertModeInjectionID, so the pass/fail verdict settings see the same
        /// expert-mode injection model as the rest of the scenario.
        /// </summary>
        IModelID IDbTelecomPassFailVerdictSettingsDependenciesProvider.ExpertModeInjectionID
        {
            get
            {
                return ExpertModeInjectionID;
            }
        }

        /// <summary>
        /// Forwards to the inherited expert-mode injection controller. Like the ID above, it stays
        /// off the class's public surface and is visible only through the interface.
        /// </summary>
        Instrument.FrameworkTypes.BaseApplication.IDbExpertModeInjectionCtrl IDbTelecomPassFailVerdictSettingsDependenciesProvider.ExpertModeInjection
        {
            get
            {
                return ExpertModeInjection;
            }
        }

        #endregion

        #region IGlobalSetupModelProvider

        /// <summary>
        /// IGlobalSetupModelProvider and ISignalStructureAreaModelProvider each declare an IModelID
        /// TestActivationID. Implementing each one explicitly lets both resolve to the single
        /// inherited TestActivationID, so global setup and the signal structure area use the same
        /// activation model.
        /// </summary>
        IModelID IGlobalSetupModelProvider.TestActivationID
        {
            get
            {
                return TestActivationID;
            }
        }

        #endregion

        #region ISignalStructureAreaModelProvider

        /// <summary>
        /// Returns the same inherited ID as the IGlobalSetupModelProvider member above. Keep the
        /// two in step so both consumers keep sharing one activation model.
        /// </summary>
        IModelID ISignalStructureAreaModelProvider.TestActivationID
        {
            get
            {
                return TestActivationID;
            }
        }

        #endregion
    }

    #endregion

}
