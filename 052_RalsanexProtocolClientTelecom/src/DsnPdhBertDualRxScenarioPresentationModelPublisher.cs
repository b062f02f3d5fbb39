/*
 * Presents the second receive port (Aux.Rx) of a DSn/PDH BERT test to pages, reports and forms, on
 * top of the single-port publisher it extends. The constructor marks the shared DSn/PDH, connector
 * and pattern publishers as dual-Rx. On activation, hooks take the Aux.Rx feature browser from the
 * test template, create port 2 model IDs from it and expose its setup and injection operations. On
 * deactivation they null them again. Publishing picks electrical or optical frequency models from
 * the transmit connector type, and DS3, DS1 or E1 statistic IDs from the receive mapping, while
 * result properties hand out either the port 1 publishers or this object.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Publisher for the DSn/PDH BERT scenario with two receive ports. The base class handles port
    /// 1 and the transmit side with DirectionConfiguration.DualPortsRx. This class adds the port 2
    /// (Aux.Rx) model IDs and setup operations. Many result-provider properties return this, so
    /// this one object serves as the port 2 provider for the interface, DS3, DS1 and E1 views.
    /// </summary>
    internal sealed class DsnPdhBertDualRxScenarioPresentationModelPublisher :
        DsnPdhBertScenarioPresentationModelPublisher,
        IDsnPdhBertDualRxScenarioPresentationModelPublisher,
        // The model providers of its pages, report sections and forms.
        IDs1DualRxAlarmsErrorsZoomInModelProvider, IDs3DualRxAlarmsErrorsZoomInModelProvider, IDsnPdhDualRxAlarmErrorModelProvider, IDsnPdhDualRxFrequencyResultsReportModelProvider, IDualRxBertSummaryModelProvider, IDualRxSignalStructureAreaModelProvider, IE1DualRxAlarmsErrorsZoomInModelProvider, IInterfaceDualRxAlarmsErrorsZoomInModelProvider, IRx2ElectricalTransportPerPortStatusModelProvider, IRxAuxInterfaceConfigurationReportModelProvider
    {
        #region Members
        /// <summary>
        /// Same instance as m_dsnPdhModelPublisher, held through the dual-Rx interface. Through it
        /// the constructor sets IsDualRx and activation hands over the port 2 DSn/PDH browser.
        /// </summary>
        private readonly IDsnPdhDualRxPresentationModelPublisher m_dualRxDsnPdhModelProvider;
        /// <summary>
        /// Port 1 view of the DSn/PDH publisher. The P1 alarm and error properties and the DS0/E0
        /// fractional report providers return it.
        /// </summary>
        private readonly IDsnPdhPresentationModelPublisherTxRx m_dsnPdhModelPublisher;
        /// <summary>
        /// Receives the port 2 pattern browser in OnDsnPdhTelecomAppPreActivate and has it set to
        /// null in OnDsnPdhTelecomAppPostDeactivate.
        /// </summary>
        private readonly IPatternPresentationModelPublisherTxRx m_patternTxRxModelPublisher;
        /// <summary>
        /// Receives the port 2 optical and electrical connector browsers in
        /// OnDsnPdhTelecomAppPreActivate.
        /// </summary>
        private readonly IConnectorTxRxModelPublisher m_connectorTxRxModelPublisher;
        /// <summary>
        /// Scenario model container cast with as, so it is null when the container does not
        /// implement the dual-Rx browser. The frequency publish and unpublish methods dereference
        /// it, so it must be assigned before they run.
        /// </summary>
        private IDsnPdhBertDualRxModelBrowser m_modelBrowser;
        /// <summary>
        /// Aux.Rx feature browser from the test template. Every port 2 model ID and operation is
        /// read from it, so the activate hooks need OnDsnPdhTelecomAppPreActivate to have set it
        /// first.
        /// </summary>
        private ITTDsnPdhBertFeatureBrowserRx DsnPdhBertFeatureBrowserRx2 { get; set; }
        #endregion

        /// <summary>
        /// Passes DualPortsRx to the base, then flags all three shared publishers as dual-Rx. The
        /// single DSn/PDH publisher argument fills both DSn/PDH fields.
        /// </summary>
        public DsnPdhBertDualRxScenarioPresentationModelPublisher(
            OrganizationID testScenarioId,
            ApplicationCoreUnitPresentationFamily presentationFamily, 
            IApplicationCoreDirectorResources directorPresentationResources,
            IScenarioActivationTypeAdaptiveModelContentController scenarioActivatorStatusAdaptiveContent,
            IDsnPdhDualRxPresentationModelPublisher dsnPdhModelPublisher,
            IConnectorTxRxModelPublisher connectorTxRxModelPublisher,
            IPatternPresentationModelPublisherTxRx patternTxRxModelPublisher,
            ITestCaseHandlerModelPublisher testCaseHandlerModelPublisher,
            IClockSyncModelPublisher clockSyncModelPublisher,
            IDsnPdhBertScenarioAdaptiveModelContentController dsnPdhBertScenarioAdaptiveModelContentController,
            IPatternRxLiveTrafficAdaptiveContentModelController patternRxLiveAdaptiveContentModelController)
            : base(
                testScenarioId, 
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
                DirectionConfiguration.DualPortsRx)
        {
            m_dualRxDsnPdhModelProvider = dsnPdhModelPublisher;
            m_dsnPdhModelPublisher = dsnPdhModelPublisher;
            m_patternTxRxModelPublisher = patternTxRxModelPublisher;
            m_connectorTxRxModelPublisher = connectorTxRxModelPublisher;
            m_dualRxDsnPdhModelProvider.IsDualRx = true;

            m_connectorTxRxModelPublisher.IsDualRx = true;
            m_patternTxRxModelPublisher.IsDualRx = true;
        }

        protected override void OnDsnPdhTelecomAppPreInitialize()
        {
            // Read here and again in OnDsnPdhTelecomAppPreActivate, so the field holds whatever
            // the container is at each of these points.
            m_modelBrowser = ScenarioModelContainer as IDsnPdhBertDualRxModelBrowser;
        }

        protected override void OnDsnPdhTelecomAppPreActivate(ITTDsnPdhBertSetupCtrl testTemplate)
        {
            // Every port 2 browser used later comes from testTemplate.Aux.Rx.
            DsnPdhBertFeatureBrowserRx2 = testTemplate.Aux.Rx;
            m_dualRxDsnPdhModelProvider.DsnPdhRx2Browser = DsnPdhBertFeatureBrowserRx2.DsnPdh;
            m_modelBrowser = ScenarioModelContainer as IDsnPdhBertDualRxModelBrowser;
            // The pattern and connector publishers get their port 2 browsers from the same Aux.Rx
            // path that is stored in DsnPdhBertFeatureBrowserRx2.
            m_patternTxRxModelPublisher.PatternRx2Browser = testTemplate.Aux.Rx.Pattern;
            m_connectorTxRxModelPublisher.Rx2OpticalBrowser = testTemplate.Aux.Rx.Connector.Optical;
            m_connectorTxRxModelPublisher.Rx2ElectricalBrowser = testTemplate.Aux.Rx.Connector.Electrical;
        }

        protected override void OnDsnPdhTelecomAppPostDeactivate()
        {
            // Clears the port 2 browsers that OnDsnPdhTelecomAppPreActivate gave to the DSn/PDH
            // and pattern publishers.
            m_dualRxDsnPdhModelProvider.DsnPdhRx2Browser = null;
            m_patternTxRxModelPublisher.PatternRx2Browser = null;
        }

        protected override void OnDsnPdhTelecomAppActivateForModelIDs()
        {
            // Each ID wraps an identifier from the Aux.Rx browser through
            // InstrumentModelPublicationFactory. The setup IDs below carry no 2 in their names,
            // yet they all come from Aux.Rx and so describe port 2.
            ElectricalConnectorStatisticRx2ID = InstrumentModelPublicationFactory.CreateModelID(
                DsnPdhBertFeatureBrowserRx2.Connector.Electrical.StatisticID);

            ConnectorInterfaceCorrelatorRxID = InstrumentModelPublicationFactory.CreateModelID(
                DsnPdhBertFeatureBrowserRx2.ConnectorInterfaceInterconnectID);

            ElectricalConnectorSetupRxID = InstrumentModelPublicationFactory.CreateModelID(
                DsnPdhBertFeatureBrowserRx2.Connector.Electrical.ConfigurationID);

            ConnectorSetupRxID = InstrumentModelPublicationFactory.CreateModelID(
                DsnPdhBertFeatureBrowserRx2.Connector.SetupID);

            InterfaceSetupRxID = InstrumentModelPublicationFactory.CreateModelID(
                DsnPdhBertFeatureBrowserRx2.Interface.SetupID);

            // The optical setup ID stays null in this scenario, so port 2 has no optical connector
            // setup model whatever the connector type.
            OpticalConnectorSetupRxID = null;

            // The pattern IDs cover both the TA and the Sdt statistics and threshold statistics of
            // port 2.
            PatternStatisticRx2ID = InstrumentModelPublicationFactory.CreateModelID(
                DsnPdhBertFeatureBrowserRx2.Pattern.TA.StatisticID);
            PatternSdtStatisticRx2ID = InstrumentModelPublicationFactory.CreateModelID(
                DsnPdhBertFeatureBrowserRx2.Pattern.Sdt.StatisticID);
            PatternSdtThresholdStatistic2ID = InstrumentModelPublicationFactory.CreateModelID(
                DsnPdhBertFeatureBrowserRx2.Pattern.Sdt.ThresholdStatisticID);
            PatternThresholdStatistic2ID = InstrumentModelPublicationFactory.CreateModelID(
                DsnPdhBertFeatureBrowserRx2.Pattern.TA.ThresholdStatisticID);
        }

        protected override void OnDsnPdhTelecomAppActivateForProcessors()
        {
            // Operations are the objects taken from the Aux.Rx browser, so forms bound to these
            // properties act on port 2.
            ConnectorSetupRxOperation = DsnPdhBertFeatureBrowserRx2.Connector.Setup;
            ElectricalConnectorSetupRxOperation = DsnPdhBertFeatureBrowserRx2.Connector.Electrical.ConfigurationOperation;
            InterfaceSetupRxOperation = DsnPdhBertFeatureBrowserRx2.Interface.Setup;

            // Kept null to match OpticalConnectorSetupRxID.
            OpticalConnectorSetupRxOperation = null;

            PatternThresholdInjection2 = DsnPdhBertFeatureBrowserRx2.Pattern.TA.ThresholdInjectionOperation;
            PatternSdtThresholdInjection2 = DsnPdhBertFeatureBrowserRx2.Pattern.Sdt.SdtThresholdInjectionOperation;
            PatternSdtConfiguration2 = DsnPdhBertFeatureBrowserRx2.Pattern.Sdt.ConfigurationOperation;
            PatternSdtInjection2 = DsnPdhBertFeatureBrowserRx2.Pattern.Sdt.InjectionOperation;
        }

        protected override void OnDsnPdhTelecomAppDeactivateForModelIDs()
        {
            // Resets every ID set in OnDsnPdhTelecomAppActivateForModelIDs, so no port 2 model ID
            // outlives the activation.
            ElectricalConnectorStatisticRx2ID = null;
            ConnectorInterfaceCorrelatorRxID = null;
            ElectricalConnectorSetupRxID = null;
            ConnectorSetupRxID = null;
            InterfaceSetupRxID = null;

            OpticalConnectorSetupRxID = null;

            PatternStatisticRx2ID = null;
            PatternSdtStatisticRx2ID = null;
            PatternSdtThresholdStatistic2ID = null;
            PatternThresholdStatistic2ID = null;
        }

        protected override void OnDsnPdhTelecomAppDeactivateForProcessors()
        {
            // Mirror of OnDsnPdhTelecomAppActivateForProcessors: each operation assigned there is
            // nulled here.
            ConnectorSetupRxOperation = null;
            ElectricalConnectorSetupRxOperation = null;
            InterfaceSetupRxOperation = null;

            OpticalConnectorSetupRxOperation = null;

            PatternThresholdInjection2 = null;
            PatternSdtThresholdInjection2 = null;
            PatternSdtConfiguration2 = null;
            PatternSdtInjection2 = null;
        }

        /// <summary>
        /// With null content nothing is published, and IDs from an earlier publish keep their
        /// values.
        /// </summary>
        protected override void OnPublishModelIDs(IDsnPdhBertScenarioAdaptiveContent content)
        {
            if (content != null)
            {
                // The port 2 frequency model follows the transmit connector type. A type that is
                // neither electrical, optical nor None publishes no frequency ID and goes straight
                // on to the mapping step.
                if (ConnectorUtil.IsElectrical(content.TxConnector.ConnectorType))
                {
                    PublishElectricalConnectorModelIDs();
                }
                else if (ConnectorUtil.IsOptical(content.TxConnector.ConnectorType))
                {
                    PublishOpticalConnectorModelIDs();
                }
                else if (content.TxConnector.ConnectorType.Equals(ConnectorType.None))
                {
                    // None is handed to Guard.Throw as an ApplicationException whose message names
                    // the type.
                    Guard.Throw(new ApplicationException(
                        string.Format("{0} is not supported as ConnectorType", content.TxConnector.ConnectorType)));
                }

                // With no receive DSn/PDH content, the signal-layer IDs are not written.
                if (content.RxDsnPdh != null)
                {
                    // Each mapping publishes the statistics of every layer it carries. For
                    // example, Ds3Ds1 publishes both DS3 and DS1, while plain Ds3 publishes DS3
                    // only.
                    switch (content.RxDsnPdh.Mapping)
                    {
                        case DsnPdhMapping.Ds3Ds1:
                            {
                                Ds3StatisticRxID = InstrumentModelPublicationFactory.CreateModelID
                                    (DsnPdhBertFeatureBrowserRx2.DsnPdh.Ds3.StatisticID);                                
                                
                                Ds1StatisticRxID = InstrumentModelPublicationFactory.CreateModelID
                                    (DsnPdhBertFeatureBrowserRx2.DsnPdh.Ds1.StatisticID);
                                break;
                            }
                        // For Ds3E1 the DS3 and E1 IDs are set and Ds1StatisticRxID is not
                        // written. After an earlier Ds3Ds1 publish it therefore keeps its old
                        // value unless OnUnpublishModelIDs ran in between.
                        case DsnPdhMapping.Ds3E1:
                            {
                                Ds3StatisticRxID = InstrumentModelPublicationFactory.CreateModelID
                                    (DsnPdhBertFeatureBrowserRx2.DsnPdh.Ds3.StatisticID);

                                E1StatisticRxID = InstrumentModelPublicationFactory.CreateModelID
                                    (DsnPdhBertFeatureBrowserRx2.DsnPdh.E1.StatisticID);
                                break;
                            }
                        case DsnPdhMapping.Ds3:
                            {
                                Ds3StatisticRxID = InstrumentModelPublicationFactory.CreateModelID
                                    (DsnPdhBertFeatureBrowserRx2.DsnPdh.Ds3.StatisticID);
                                break;
                            }
                        case DsnPdhMapping.Ds1:
                            {
                                Ds1StatisticRxID = InstrumentModelPublicationFactory.CreateModelID
                                    (DsnPdhBertFeatureBrowserRx2.DsnPdh.Ds1.StatisticID);
                                break;
                            }
                        // None publishes no signal-layer statistic for port 2. Any mapping not
                        // listed here does the same.
                        case DsnPdhMapping.None:
                            {
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Same connector dispatch as OnPublishModelIDs, but it wires the frequency model
        /// dependencies instead of assigning IDs. content must be non-null here, since
        /// content.TxConnector is read directly.
        /// </summary>
        protected override void OnPublishProcessors(IDsnPdhBertScenarioAdaptiveContent content)
        {
            if (ConnectorUtil.IsElectrical(content.TxConnector.ConnectorType))
            {
                PublishElectricalConnectorProcessors();
            }
            else if (ConnectorUtil.IsOptical(content.TxConnector.ConnectorType))
            {
                PublishOpticalConnectorProcessors();
            }
            else if (content.TxConnector.ConnectorType.Equals(ConnectorType.None))
            {
                Guard.Throw(new ApplicationException(
                    string.Format("{0} is not supported as ConnectorType", content.TxConnector.ConnectorType)));
            }
        }

        /// <summary>
        /// Both connector kinds are unpublished because they share the one FrequencyRx2ID, which
        /// either call nulls. The three signal-layer IDs are cleared after that.
        /// </summary>
        protected override void OnUnpublishModelIDs()
        {
            UnpublishElectricalConnectorModelIDs();
            UnpublishOpticalConnectorModelIDs();
            Ds3StatisticRxID = null;
            Ds1StatisticRxID = null;
            E1StatisticRxID = null;
        }

        /// <summary>
        /// Calls both disconnects. Each checks IsConnected first, so only the controller that was
        /// connected acts.
        /// </summary>
        protected override void OnUnpublishProcessors()
        {
            UnpublishElectricalConnectorProcessors();
            UnpublishOpticalConnectorProcessors();
        }

        /// <summary>
        /// Port 2 electrical frequency ID, built by ClientModelPublicationFactory from the model
        /// browser's own ID rather than from the instrument feature browser.
        /// </summary>
        public void PublishElectricalConnectorModelIDs()
        {
            FrequencyRx2ID = ClientModelPublicationFactory.CreateModelID(m_modelBrowser.DbElectFreqRx2ID);
        }

        public void PublishElectricalConnectorProcessors()
        {
            // The dependency provider gets a fresh ID of the port 2 electrical statistic, created
            // again here instead of reusing ElectricalConnectorStatisticRx2ID.
            var elecFreqRxDependenciesProvider = new DbElectFrequencyRx2ModelDependenciesProvider
            {
                ElectricalConnectorStatisticRxID =
                    InstrumentModelPublicationFactory.CreateModelID(DsnPdhBertFeatureBrowserRx2.Connector.Electrical.StatisticID)
            };

            // Connects only when not yet connected. A repeated publish leaves the first connection
            // and drops the new provider.
            if (!m_modelBrowser.DbElectFrequencyRx2ModelDependenciesController.IsConnected)
            {
                m_modelBrowser.DbElectFrequencyRx2ModelDependenciesController.ConnectModels(
                    elecFreqRxDependenciesProvider);
            }
        }

        public void PublishOpticalConnectorModelIDs()
        {
            // Port 2 optical frequency ID, taken from the model browser like the electrical one.
            FrequencyRx2ID = ClientModelPublicationFactory.CreateModelID(m_modelBrowser.DbOptFreqRx2ID);
        }

        public void PublishOpticalConnectorProcessors()
        {
            // Same steps as the electrical case, using the optical statistic ID of port 2.
            var optFreqRxDependenciesProvider = new DbOptFrequencyRx2ModelDependenciesProvider
            {
                OpticalConnectorStatisticRxID =
                    InstrumentModelPublicationFactory.CreateModelID(DsnPdhBertFeatureBrowserRx2.Connector.Optical.StatisticID)
            };

            // Connects only when not yet connected, as in the electrical case.
            if (!m_modelBrowser.DbOptFrequencyRx2ModelDependenciesController.IsConnected)
            {
                m_modelBrowser.DbOptFrequencyRx2ModelDependenciesController.ConnectModels(optFreqRxDependenciesProvider);
            }
        }

        public void UnpublishOpticalConnectorModelIDs()
        {
            // Both unpublish-ID methods null the single FrequencyRx2ID, so either one clears the
            // frequency of whichever connector was published.
            FrequencyRx2ID = null;
        }

        public void UnpublishOpticalConnectorProcessors()
        {
            // Disconnects only a connected controller, so a call when nothing was published does
            // nothing.
            if (m_modelBrowser.DbOptFrequencyRx2ModelDependenciesController.IsConnected)
            {
                m_modelBrowser.DbOptFrequencyRx2ModelDependenciesController.DisconnectModels();
            }
        }

        public void UnpublishElectricalConnectorModelIDs()
        {
            FrequencyRx2ID = null;
        }

        public void UnpublishElectricalConnectorProcessors()
        {
            // Same guard as the optical case: a controller that is not connected is left alone.
            if (m_modelBrowser.DbElectFrequencyRx2ModelDependenciesController.IsConnected)
            {
                m_modelBrowser.DbElectFrequencyRx2ModelDependenciesController.DisconnectModels();
            }
        }

        #region IDsnPdhBertDualRxScenarioParameterSettingsModelProvider Members

        public IConnectorTxRxSetupModelProvider ConnectorMainModelProvider
        {
            // Port 1 connector setup comes from the base ConnectorModelPublisher. Port 2 setup is
            // served by this object through ConnectorAuxiliaryModelProvider.
            get { return ConnectorModelPublisher; }
        }

        public IDsnPdhDualRxSetupModelProvider DsnPdhModelProvider
        {
            get { return m_dualRxDsnPdhModelProvider; }
        }

        /// <summary>
        /// Set from the Aux.Rx electrical statistic on activation and cleared on deactivation.
        /// ElectricalConnectorStatisticRxID also returns it for port 2 views.
        /// </summary>
        public IModelID ElectricalConnectorStatisticRx2ID { get; private set; }

        #endregion

        #region ITelecomScenarioParameterSettingsModelProvider Members

        public IConnectorRx2SetupModelProvider ConnectorAuxiliaryModelProvider
        {
            // Returns this, so the port 2 setup IDs and operations below are read from this
            // object.
            get { return this; }
        }

        /// <summary>
        /// Like the other setup members here, it holds the port 2 value despite the Rx name and is
        /// set and cleared by the activate and deactivate hooks.
        /// </summary>
        public IModelID ConnectorInterfaceCorrelatorRxID { get; private set; }

        public IDbConnectorSetupCtrl ConnectorSetupRxOperation { get; private set; }

        public IModelID ElectricalConnectorSetupRxID { get; private set; }

        public IDbElecConnConfigurationRxCtrl ElectricalConnectorSetupRxOperation { get; private set; }

        public IDbInterfaceSetupCtrl InterfaceSetupRxOperation { get; private set; }

        public IModelID OpticalConnectorSetupRxID { get; private set; }

        public IDbOpConnConfigurationRxCtrl OpticalConnectorSetupRxOperation { get; private set; }

        public IModelID ConnectorSetupRxID { get; private set; }

        public IModelID InterfaceSetupRxID { get; private set; }

        /// <summary>
        /// Tx/Rx setup comes from the base DsnPdhModelPublisher, while DsnPdhModelProvider returns
        /// the dual-Rx field.
        /// </summary>
        public IDsnPdhTxRxSetupModelProvider DsnPdhTxRxSetupModelProvider
        {
            get { return DsnPdhModelPublisher; }
        }

        public IConnectorTxRxSetupModelProvider ConnectorTxRxSetupModelProvider 
        { 
            get { return ConnectorModelPublisher; }
        }
        #endregion

        #region IDsnPdhBertDualRxScenarioResultsFeatureModelProvider Members

        /// <summary>
        /// Each zoom-in box provider returns this. A zoom-in view finds its port 2 IDs on this
        /// object and its port 1 providers through the P1 properties.
        /// </summary>
        public IInterfaceDualRxAlarmsErrorsZoomInBoxModelProvider InterfaceDualRxAlarmsErrorsZoomInBoxModelProvider
        {
            get { return this; }
        }

        public IDs3DualRxAlarmsErrorsZoomInBoxModelProvider Ds3DualRxAlarmsErrorsZoomInBoxModelProvider
        {
            get { return this; }
        }

        public IDs1DualRxAlarmsErrorsZoomInBoxModelProvider Ds1DualRxAlarmsErrorsZoomInBoxModelProvider
        {
            get { return this; }
        }

        public IE1DualRxAlarmsErrorsZoomInBoxModelProvider E1DualRxAlarmsErrorsZoomInBoxModelProvider
        {
            get { return this; }
        }

        /// <summary>
        /// Port 1 interface alarms and errors come from the base connector publisher, while the P2
        /// properties return this.
        /// </summary>
        public IInterfaceAlarmsModelProvider InterfaceAlarmsModelProviderP1
        {
            get { return ConnectorModelPublisher; }
        }

        public IInterfaceErrorsModelProvider InterfaceErrorsModelProviderP1
        {
            get { return ConnectorModelPublisher; }
        }

        public IInterfaceDualRxPort2AlarmsModelProvider InterfaceDualRxPort2AlarmsModelProvider
        {
            get { return this; }
        }

        public IInterfaceErrorsModelProvider InterfaceErrorsModelProviderP2
        {
            get { return this; }
        }

        /// <summary>
        /// The P1 DS3, DS1 and E1 providers return the shared DSn/PDH publisher. The P2 ones return
        /// this, whose Ds3StatisticRxID, Ds1StatisticRxID and E1StatisticRxID hold the port 2
        /// statistics.
        /// </summary>
        public IDS3AlarmsModelProvider DS3AlarmsModelProviderP1
        {
            get { return m_dsnPdhModelPublisher; }
        }

        public IDS3ErrorsModelProvider DS3ErrorsModelProviderP1
        {
            get { return m_dsnPdhModelPublisher; }
        }

        public IDS3AlarmsModelProvider DS3AlarmsModelProviderP2
        {
            get { return this; }
        }

        public IDS3ErrorsModelProvider DS3ErrorsModelProviderP2
        {
            get { return this; }
        }

        /// <summary>
        /// For a view that uses this object as its port 2 provider, the generic Rx name resolves to
        /// the port 2 electrical statistic.
        /// </summary>
        public IModelID ElectricalConnectorStatisticRxID
        {
            get { return ElectricalConnectorStatisticRx2ID; }
        }

        public IModelID OpticalConnectorStatisticRxID
        {
            // Always null, so no optical statistic is offered through this port 2 provider.
            get { return null; }
        }

        /// <summary>
        /// These signal-layer IDs are assigned in OnPublishModelIDs, according to the receive
        /// mapping, and cleared in OnUnpublishModelIDs.
        /// </summary>
        public IModelID Ds3StatisticRxID { get; private set; }

        public IModelID Ds1StatisticRxID { get; private set; }
        
        public IModelID E1StatisticRxID { get; private set; }

        public IDS1AlarmsModelProvider DS1AlarmsModelProviderP1
        {
            get { return m_dsnPdhModelPublisher; }
        }

        public IDS1ErrorsModelProvider DS1ErrorsModelProviderP1
        {
            get { return m_dsnPdhModelPublisher; }
        }

        public IDS1AlarmsModelProvider DS1AlarmsModelProviderP2
        {
            get { return this; }
        }

        public IDS1ErrorsModelProvider DS1ErrorsModelProviderP2
        {
            get { return this; }
        }

        public IE1AlarmsModelProvider E1AlarmsModelProviderP1
        {
            get { return m_dsnPdhModelPublisher; }
        }

        public IE1ErrorsModelProvider E1ErrorsModelProviderP1
        {
            get { return m_dsnPdhModelPublisher; }
        }

        public IE1AlarmsModelProvider E1AlarmsModelProviderP2
        {
            get { return this; }
        }

        public IE1ErrorsModelProvider E1ErrorsModelProviderP2
        {
            get { return this; }
        }

        /// <summary>
        /// The four pattern IDs are set in OnDsnPdhTelecomAppActivateForModelIDs from Aux.Rx and
        /// nulled in OnDsnPdhTelecomAppDeactivateForModelIDs.
        /// </summary>
        public IModelID PatternStatisticRx2ID { get; private set; }

        public IModelID PatternSdtStatisticRx2ID { get; private set; }

        /// <summary>
        /// Set by the electrical or optical publish method, according to the transmit connector,
        /// and cleared by either unpublish method.
        /// </summary>
        public IModelID FrequencyRx2ID { get; private set; }

        public IModelID PatternSdtThresholdStatistic2ID { get; private set; }

        public IModelID PatternThresholdStatistic2ID { get; private set; }

        #endregion

        #region DS0/Fractional Settings
        public IDs0FractionalConfigurationReportModelProvider Ds0FractionalConfigReportModelProvider
        {
            // Both fractional report providers return the shared DSn/PDH publisher.
            get { return m_dsnPdhModelPublisher; }
        }

        public IE0FractionalConfigurationReportModelProvider E0FractionalConfigReportModelProvider
        {
            get { return m_dsnPdhModelPublisher; }
        }
        #endregion

        #region IDsnPdhBertDualRxReportModelProvider
        public IModelID Ds1ConfigurationRxID
        {
            // Report IDs are forwarded to the dual-Rx DSn/PDH publisher on each read, so they
            // follow its current state rather than a copy.
            get { return DsnPdhModelProvider.Ds1ConfigurationRxID; }
        }

        public IModelID Ds1ConfigurationTxID
        {
            get { return DsnPdhModelProvider.Ds1ConfigurationTxID; }
        }

        public IModelID Ds1InjectionRxID
        {
            get { return DsnPdhModelProvider.Ds1InjectionRxID; }
        }

        public IModelID FractionalT1E1SettingsID
        {
            get { return DsnPdhModelProvider.FractionalT1E1SettingsID; }
        }

        public IModelID Ds1InjectionTxID
        {
            // Read through Ds0FractionalConfigReportModelProvider. That provider is the same
            // DSn/PDH publisher the other report IDs use, seen through its fractional report
            // interface.
            get { return Ds0FractionalConfigReportModelProvider.Ds1InjectionTxID; }
        }

        public IModelID E1ConfigurationRxID
        {
            get { return DsnPdhModelProvider.E1ConfigurationRxID; }
        }

        public IModelID E1ConfigurationTxID
        {
            get { return DsnPdhModelProvider.E1ConfigurationTxID; }
        }

        public IModelID E1InjectionRxID
        {
            get { return DsnPdhModelProvider.E1InjectionRxID; }
        }

        public IModelID E1InjectionTxID
        {
            // Always null: no E1 transmit injection ID is reported here.
            get { return null; }
        }

        IModelID IInterfaceDualRxAlarmsReportModelProvider.ElectricalConnectorStatisticRx1ID
        {
            // Casts the connector publisher to IInterfaceAlarmsReportModelProvider to read its
            // port 1 electrical statistic. The cast throws InvalidCastException if the publisher
            // does not implement that interface.
            get { return ((IInterfaceAlarmsReportModelProvider)ConnectorModelPublisher).ElectricalConnectorStatisticRxID; }
        }

        IModelID IInterfaceDualRxAlarmsReportModelProvider.GlobalAlarmErrorStatisticID
        {
            get { return ConnectorModelPublisher.GlobalAlarmErrorStatisticID; }
        }

        /// <summary>
        /// Public twin of the explicit member above, returning the same value, for callers that
        /// reach this type without that interface.
        /// </summary>
        public IModelID ElectricalConnectorStatisticRx1ID
        {
            get { return ((IInterfaceAlarmsReportModelProvider)ConnectorModelPublisher).ElectricalConnectorStatisticRxID; }
        }
        #endregion

        #region ISignalStructureAreaModelProvider Members
        /// <summary>
        /// The explicit members forward to the base TestActivationID and
        /// PowerUpAndRestoreStatisticsID, so each interface that declares the same name gets the
        /// same value.
        /// </summary>
        IModelID ISignalStructureAreaModelProvider.TestActivationID
        {
            get { return TestActivationID; }
        }

        IModelID IBertSummaryModelProvider.TestActivationID
        {
            get { return TestActivationID; }
        }

        IModelID IBertSummaryModelProvider.PowerUpAndRestoreStatisticsID
        {
            get { return PowerUpAndRestoreStatisticsID; }
        }
        #endregion

        #region local
        /// <summary>
        /// Minimal dependency holders handed to ConnectModels. Each carries only the port 2
        /// statistic ID that its frequency model depends on.
        /// </summary>
        private sealed class DbElectFrequencyRx2ModelDependenciesProvider : IDbElectFrequencyRxModelDependenciesProvider
        {
            public IModelID ElectricalConnectorStatisticRxID { get; set; }
        }

        private sealed class DbOptFrequencyRx2ModelDependenciesProvider : IDbOptFrequencyRxModelDependenciesProvider
        {
            public IModelID OpticalConnectorStatisticRxID { get; set; }
        }
        #endregion
    }
}
