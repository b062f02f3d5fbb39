/*
 * Publishes a SONET/SDH BERT candidate test to two single-mapping structure models, a left side
 * and a right side, and exposes their model IDs through a single provider interface. A test
 * template is stored first. Model IDs and then processors are published for a topology and later
 * unpublished in turn. The SingleThrough, DualThrough and DualRx topologies put the Rx branch on
 * the left side. All other topologies put Tx on the left, and Decouple alone also fills the right
 * side with Rx. The Rx/Tx ID properties undo this mapping using the topology stored at the last ID
 * publication, so a dependencies controller connected with this object can ask by direction.
 */
using System;
using DevExpress.XtraReports.UI;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.TopologyFeature;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Also serves as the model provider for its pages, report sections and forms, through the
    /// interfaces listed after the base class.
    /// </summary>
    internal class SonetSdhBertApplicationScenarioManagerPresentationModelPublisher : TelecomApplicationScenarioManagerPresentationModelPublisher<ITTSonetSdhBertSetupCtrl>,
        ISonetSdhBertApplicationScenarioManagerPresentationModelPublisher,
        // The model providers of its pages, report sections and forms.
        IDbCandidateTestSetupProcessorDependenciesProvider, ISingleContentStructureModelProvider, IStructureModelProvider, ITopologyAdaptiveContentModelProvider, ITopologySelectionModifyStructureCandidateModelProvider
    {
        #region Fields

        /// <summary>
        /// Set by the candidate-test publish step and read by both publish steps below, so a test
        /// must be published before any IDs or processors.
        /// </summary>
        private ITTSonetSdhBertSetupCtrl m_sonetSdhBertBrowserCandidate;
        
        /// <summary>
        /// The left side always receives one branch of the test, Rx or Tx depending on topology;
        /// the right side is filled only for Decouple.
        /// </summary>
        private readonly ISingleMappingStructureCandidateModel<IDbSonetSdhSetupCtrl> m_singleMappingStructureCandidateLeftSideModel;
        private readonly ISingleMappingStructureCandidateModel<IDbSonetSdhSetupCtrl> m_singleMappingStructureCandidateRightSideModel;

        /// <summary>
        /// Written only when model IDs are published; the ID properties branch on it.
        /// </summary>
        private Instrument.FrameworkTypes.TestSetup.Topology m_currentTopology;
        #endregion

        /// <summary>
        /// Only the two structure models are checked here; the other arguments go to the base class
        /// unchecked.
        /// </summary>
        public SonetSdhBertApplicationScenarioManagerPresentationModelPublisher(OrganizationID organizationID, ApplicationCoreUnitPresentationFamily presentationFamily, IApplicationCoreDirectorResources directorPresentationResources, ITopologyAdaptiveModelContentController topologyAdaptiveContentController, ICandidateModelAvailabilityAdaptiveModelContentController candidateModelAvailabilityAdaptiveContentController, ISingleMappingStructureCandidateModel<IDbSonetSdhSetupCtrl> singleMappingStructureCandidateLeftsideModel,
            ISingleMappingStructureCandidateModel<IDbSonetSdhSetupCtrl> singleMappingStructureCandidateRightSideModel)
            : base(organizationID, presentationFamily, directorPresentationResources, topologyAdaptiveContentController, candidateModelAvailabilityAdaptiveContentController)
        {
            Guard.ThrowIfParamNull(singleMappingStructureCandidateLeftsideModel, "singleMappingStructureCandidateLeftsideModel");
            Guard.ThrowIfParamNull(singleMappingStructureCandidateRightSideModel, "singleMappingStructureCandidateRightSideModel");

            m_singleMappingStructureCandidateLeftSideModel = singleMappingStructureCandidateLeftsideModel;
            m_singleMappingStructureCandidateRightSideModel = singleMappingStructureCandidateRightSideModel;
        }

        /// <summary>
        /// Capabilities are fetched and stored before the dependencies controller is connected.
        /// This lets the controller read SonetSdhCapabilities through this provider; a missing
        /// capability set throws.
        /// </summary>
        protected override void ConnectDbSelectionUnitInfoProcessorDependencies()
        {
            ISonetSdhCapabilities sonetSdhCapabilities = ModuleCapabilities.GetCapabilities<ISonetSdhCapabilities>();
            Guard.ThrowIfParamNull(sonetSdhCapabilities, "sonetSdhCapabilities");

            SonetSdhCapabilities = sonetSdhCapabilities;

            ((ISonetSdhBertScenarioManagerModelBrowser)ScenarioManagerModelContainer).SonetSdhBertScenarioManagerSelectionInfoDependenciesController.ConnectModels(this);
        }

        /// <summary>
        /// Disconnects the controller before clearing the capabilities, the reverse of the connect
        /// order.
        /// </summary>
        protected override void DisconnectDbSelectionUnitInfoProcessorDependencies()
        {
            ((ISonetSdhBertScenarioManagerModelBrowser)ScenarioManagerModelContainer).SonetSdhBertScenarioManagerSelectionInfoDependenciesController.DisconnectModels();
            SonetSdhCapabilities = null;
        }

        /// <summary>
        /// Rejects any template that is not a BERT setup by throwing ApplicationException, so later
        /// publish steps can dereference the stored candidate.
        /// </summary>
        protected override ITTSonetSdhBertSetupCtrl OnTelecomPublishCandicateTest(ICtrlTestTemplateSetup candidateTestTemplateSetup)
        {
            m_sonetSdhBertBrowserCandidate = (candidateTestTemplateSetup as ITTSonetSdhBertSetupCtrl);
            Guard.ThrowIfTrue(m_sonetSdhBertBrowserCandidate == null, new ApplicationException(@"candidateTestPortalSetup.GetCurrentTestTemplate() is not of type ITTSonetSdhBertSetupCtrl"));

            return m_sonetSdhBertBrowserCandidate;
        }

        protected override void OnTelecomUnpublishCandicateTest()
        {
            m_sonetSdhBertBrowserCandidate = null;
        }

        /// <summary>
        /// Example: for Decouple, the left side gets the Tx connector, interface, correlator and
        /// content IDs and the Tx direction, and the right side gets the Rx set. For SingleThrough,
        /// the left side gets the Rx set and the right side stays at direction None.
        /// </summary>
        protected override void OnTelecomPublishCandidateModelIDs(ITopologyAdaptiveContent topologyAdaptiveContent)
        {
            // Both directions are reset first so a side not filled below does not keep the
            // direction from an earlier topology.
            m_singleMappingStructureCandidateRightSideModel.TransmissionDirection = Instrument.FrameworkTypes.TestSetup.TransmissionDirection.None;
            m_singleMappingStructureCandidateLeftSideModel.TransmissionDirection = Instrument.FrameworkTypes.TestSetup.TransmissionDirection.None;

            // Topologies other than these three map Tx to the left side; these three map Rx to it.
            if (topologyAdaptiveContent.Topology != Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough &&
                topologyAdaptiveContent.Topology != Instrument.FrameworkTypes.TestSetup.Topology.DualThrough &&
                topologyAdaptiveContent.Topology != Instrument.FrameworkTypes.TestSetup.Topology.DualRx)
            {
                m_singleMappingStructureCandidateLeftSideModel.ConnectorId = InstrumentModelPublicationFactory.CreateModelID(m_sonetSdhBertBrowserCandidate.Tx.Connector.SetupID);
                m_singleMappingStructureCandidateLeftSideModel.InterfaceId = InstrumentModelPublicationFactory.CreateModelID(m_sonetSdhBertBrowserCandidate.Tx.Interface.SetupID);
                m_singleMappingStructureCandidateLeftSideModel.ConnectorInterfaceCorrelatorId = InstrumentModelPublicationFactory.CreateModelID(m_sonetSdhBertBrowserCandidate.Tx.ConnectorInterfaceInterconnectID);
                m_singleMappingStructureCandidateLeftSideModel.ContentId = InstrumentModelPublicationFactory.CreateModelID(m_sonetSdhBertBrowserCandidate.Tx.SonetSdh.SetupID);
                m_singleMappingStructureCandidateLeftSideModel.TransmissionDirection = Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Tx;
            }
            else
            {
                m_singleMappingStructureCandidateLeftSideModel.ConnectorId = InstrumentModelPublicationFactory.CreateModelID(m_sonetSdhBertBrowserCandidate.Rx.Connector.SetupID);
                m_singleMappingStructureCandidateLeftSideModel.InterfaceId = InstrumentModelPublicationFactory.CreateModelID(m_sonetSdhBertBrowserCandidate.Rx.Interface.SetupID);
                m_singleMappingStructureCandidateLeftSideModel.ConnectorInterfaceCorrelatorId = InstrumentModelPublicationFactory.CreateModelID(m_sonetSdhBertBrowserCandidate.Rx.ConnectorInterfaceInterconnectID);
                m_singleMappingStructureCandidateLeftSideModel.ContentId = InstrumentModelPublicationFactory.CreateModelID(m_sonetSdhBertBrowserCandidate.Rx.SonetSdh.SetupID);
                m_singleMappingStructureCandidateLeftSideModel.TransmissionDirection = Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Rx;
            }

            // Only Decouple fills the right side. In other topologies its IDs are left untouched,
            // which after an unpublish means null.
            if (topologyAdaptiveContent.Topology == Instrument.FrameworkTypes.TestSetup.Topology.Decouple)
            {
                m_singleMappingStructureCandidateRightSideModel.ConnectorId = InstrumentModelPublicationFactory.CreateModelID(m_sonetSdhBertBrowserCandidate.Rx.Connector.SetupID);
                m_singleMappingStructureCandidateRightSideModel.InterfaceId = InstrumentModelPublicationFactory.CreateModelID(m_sonetSdhBertBrowserCandidate.Rx.Interface.SetupID);
                m_singleMappingStructureCandidateRightSideModel.ConnectorInterfaceCorrelatorId = InstrumentModelPublicationFactory.CreateModelID(m_sonetSdhBertBrowserCandidate.Rx.ConnectorInterfaceInterconnectID);
                m_singleMappingStructureCandidateRightSideModel.ContentId = InstrumentModelPublicationFactory.CreateModelID(m_sonetSdhBertBrowserCandidate.Rx.SonetSdh.SetupID);
                m_singleMappingStructureCandidateRightSideModel.TransmissionDirection = Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Rx;
            }

            // The topology is saved on both models and in m_currentTopology, which the ID
            // properties use.
            m_singleMappingStructureCandidateRightSideModel.Topology = topologyAdaptiveContent.Topology;
            m_singleMappingStructureCandidateLeftSideModel.Topology = topologyAdaptiveContent.Topology;
            m_currentTopology = topologyAdaptiveContent.Topology;
        }

        /// <summary>
        /// Uses the same topology split as the ID step, so each side's operations match the branch
        /// whose IDs it holds.
        /// </summary>
        protected override void OnTelecomPublishCandidateProcessors(ITopologyAdaptiveContent topologyAdaptiveContent)
        {
            if (topologyAdaptiveContent.Topology != Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough &&
                topologyAdaptiveContent.Topology != Instrument.FrameworkTypes.TestSetup.Topology.DualThrough &&
                topologyAdaptiveContent.Topology != Instrument.FrameworkTypes.TestSetup.Topology.DualRx)
            {
                m_singleMappingStructureCandidateLeftSideModel.ConnectorOperation = m_sonetSdhBertBrowserCandidate.Tx.Connector.Setup;
                m_singleMappingStructureCandidateLeftSideModel.InterfaceOperation = m_sonetSdhBertBrowserCandidate.Tx.Interface.Setup;
                m_singleMappingStructureCandidateLeftSideModel.ContentOperation = m_sonetSdhBertBrowserCandidate.Tx.SonetSdh.Setup;
            }
            else
            {
                m_singleMappingStructureCandidateLeftSideModel.ConnectorOperation = m_sonetSdhBertBrowserCandidate.Rx.Connector.Setup;
                m_singleMappingStructureCandidateLeftSideModel.InterfaceOperation = m_sonetSdhBertBrowserCandidate.Rx.Interface.Setup;
                m_singleMappingStructureCandidateLeftSideModel.ContentOperation = m_sonetSdhBertBrowserCandidate.Rx.SonetSdh.Setup;
            }

            // The left side receives the globalization processor in every topology.
            m_singleMappingStructureCandidateLeftSideModel.InterfaceNameGlobalizationProcessor =
                ((ISonetSdhBertScenarioManagerModelBrowser)ScenarioManagerModelContainer).ConnectorModelBrowser.
                DbConnectorInterfaceNameGlobalizationProcessor;

            // Only Decouple gives the right side operations and a globalization processor.
            if (topologyAdaptiveContent.Topology == Instrument.FrameworkTypes.TestSetup.Topology.Decouple)
            {
                m_singleMappingStructureCandidateRightSideModel.ConnectorOperation = m_sonetSdhBertBrowserCandidate.Rx.Connector.Setup;
                m_singleMappingStructureCandidateRightSideModel.InterfaceOperation = m_sonetSdhBertBrowserCandidate.Rx.Interface.Setup;
                m_singleMappingStructureCandidateRightSideModel.ContentOperation = m_sonetSdhBertBrowserCandidate.Rx.SonetSdh.Setup;

                m_singleMappingStructureCandidateRightSideModel.InterfaceNameGlobalizationProcessor =
                    ((ISonetSdhBertScenarioManagerModelBrowser)ScenarioManagerModelContainer).ConnectorModelBrowser.
                    DbConnectorInterfaceNameGlobalizationProcessor;
            }
        }

        /// <summary>
        /// Only the IDs are cleared; the direction and topology stay as last published until the
        /// next publication resets them.
        /// </summary>
        protected override void OnTelecomUnpublishCandidateModelIDs()
        {
            m_singleMappingStructureCandidateLeftSideModel.ConnectorId = null;
            m_singleMappingStructureCandidateLeftSideModel.InterfaceId = null;
            m_singleMappingStructureCandidateLeftSideModel.ConnectorInterfaceCorrelatorId = null;
            m_singleMappingStructureCandidateLeftSideModel.ContentId = null;

            m_singleMappingStructureCandidateRightSideModel.ConnectorId = null;
            m_singleMappingStructureCandidateRightSideModel.InterfaceId = null;
            m_singleMappingStructureCandidateRightSideModel.ConnectorInterfaceCorrelatorId = null;
            m_singleMappingStructureCandidateRightSideModel.ContentId = null;
        }

        /// <summary>
        /// Clears operations and globalization processors on both sides, including the right side
        /// when it was never filled.
        /// </summary>
        protected override void OnTelecomUnpublishCandidateProcessors()
        {
            m_singleMappingStructureCandidateLeftSideModel.ConnectorOperation = null;
            m_singleMappingStructureCandidateLeftSideModel.InterfaceOperation = null;
            m_singleMappingStructureCandidateLeftSideModel.ContentOperation = null;
            m_singleMappingStructureCandidateLeftSideModel.InterfaceNameGlobalizationProcessor = null;

            m_singleMappingStructureCandidateRightSideModel.ConnectorOperation = null;
            m_singleMappingStructureCandidateRightSideModel.InterfaceOperation = null;
            m_singleMappingStructureCandidateRightSideModel.ContentOperation = null;
            m_singleMappingStructureCandidateRightSideModel.InterfaceNameGlobalizationProcessor = null;
        }

        #region Implementation of ISonetSdhBertScenarioManagerSelectionInfoCtrlModelProvider
        /// <summary>
        /// In the three Rx-on-left topologies the Rx interface is the left side's. Otherwise it is
        /// the right side's, which holds Rx only for Decouple.
        /// </summary>
        public IModelID InterfaceRxId
        {
            get
            {
                if (m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough
                    || m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualThrough
                    || m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualRx)
                {
                    return m_singleMappingStructureCandidateLeftSideModel.InterfaceId;
                }
                 
                return m_singleMappingStructureCandidateRightSideModel.InterfaceId;
            }
        }

        /// <summary>
        /// The three Rx-on-left topologies have no Tx branch here, so null is returned; in the
        /// others the left side holds Tx.
        /// </summary>
        public IModelID InterfaceTxId
        {
            get 
            {
                if (m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough
                    || m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualThrough
                    || m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualRx)
                {
                    return null;
                }

                return m_singleMappingStructureCandidateLeftSideModel.InterfaceId;
            }
        }

        /// <summary>
        /// Same mapping as InterfaceRxId, applied to the content ID.
        /// </summary>
        public IModelID ContentRxId
        {
            get 
            {
                if (m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough
                    || m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualThrough
                    || m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualRx)
                {
                    return m_singleMappingStructureCandidateLeftSideModel.ContentId;
                }

                return m_singleMappingStructureCandidateRightSideModel.ContentId;
            }
        }

        /// <summary>
        /// Same mapping as InterfaceTxId, applied to the content ID.
        /// </summary>
        public IModelID ContentTxId
        {
            get 
            {
                if (m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough
                    || m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualThrough
                    || m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualRx)
                {
                    return null;
                }

                return m_singleMappingStructureCandidateLeftSideModel.ContentId;
            }
        }

        /// <summary>
        /// Same mapping as InterfaceRxId, applied to the connector ID.
        /// </summary>
        public IModelID ConnectorRxId
        {
            get 
            {
                if (m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough
                    || m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualThrough
                    || m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualRx)
                {
                    return m_singleMappingStructureCandidateLeftSideModel.ConnectorId;
                }

                return m_singleMappingStructureCandidateRightSideModel.ConnectorId;
            }
        }

        /// <summary>
        /// Same mapping as InterfaceTxId, applied to the connector ID.
        /// </summary>
        public IModelID ConnectorTxId
        {
            get 
            {
                if (m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough
                    || m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualThrough
                    || m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualRx)
                {
                    return null;
                }

                return m_singleMappingStructureCandidateLeftSideModel.ConnectorId;
            }
        }

        /// <summary>
        /// Read from the left side, which gets the processor in every topology; it is null before
        /// processors are published and after they are unpublished.
        /// </summary>
        public IDbConnectorInterfaceNameGlobalizationProcessor InterfaceNameGlobalizationProcessor
        {
            get { return m_singleMappingStructureCandidateLeftSideModel.InterfaceNameGlobalizationProcessor; }
        }

        /// <summary>
        /// Non-null only between connecting and disconnecting the selection-unit dependencies.
        /// </summary>
        public ISonetSdhCapabilities SonetSdhCapabilities { get; private set; }
        #endregion
    }
}
