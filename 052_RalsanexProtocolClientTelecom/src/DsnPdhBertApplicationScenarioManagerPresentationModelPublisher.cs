/*
 * Publishes a DsnPdh BERT test setup to a left and a right structure model provider and exposes
 * their IDs per direction to the pages that use this class as a provider. The base publisher hands
 * over the candidate setup, which is cast and kept. Model IDs and then operations are copied from
 * the setup's Tx or Rx branch, chosen by the topology, and the topology is stored for the getters.
 * SingleThrough, DualThrough and DualRx put the Rx branch on the left side and report no Tx IDs,
 * while Decouple also fills the right side from Rx. Unpublishing clears the IDs and operations but
 * leaves the topology and the transmission directions as they were.
 */
namespace Ralsanex.Protocol.Client.Telecom
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Client.Connectors;
    using Ralsanex.Protocol.Client.DsnPdh;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Client.PerformanceMonitoring;
    using Ralsanex.Protocol.Client.SonetSdh;
    using Ralsanex.Protocol.Client.TestCaseHandler;
    using Ralsanex.Protocol.Client.TopologyFeature;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
    using Ralsanex.Protocol.Instrument.TFConnectorTypes;
    using Ralsanex.Protocol.Instrument.TFDsnTypes;
    using Ralsanex.Protocol.Instrument.TFPatternTypes;
    using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// The two side models are injected rather than created here, so every value written into them
    /// is visible to anything else holding the same instances.
    /// </summary>
    internal class DsnPdhBertApplicationScenarioManagerPresentationModelPublisher :
        TelecomApplicationScenarioManagerPresentationModelPublisher<ITTDsnPdhBertSetupCtrl>,
        IDsnPdhBertApplicationScenarioManagerPresentationModelPublisher,
        // The model providers of its pages, report sections and forms.
        IDbCandidateTestSetupProcessorDependenciesProvider, IDsnPdhTopologyChangeConfirmationModelProvider, ISingleContentStructureModelProvider, IStructureModelProvider, ITopologyAdaptiveContentModelProvider, ITopologySelectionModifyStructureCandidateModelProvider
    {
        #region fields

        /// <summary>
        /// Set by OnTelecomPublishCandicateTest and read by both publish steps without a null
        /// check, so the candidate test must be published before model IDs or processors; it is
        /// reset to null on unpublish.
        /// </summary>
        ITTDsnPdhBertSetupCtrl m_dsnPdhBertBrowserCandidate;

        /// <summary>
        /// Holds the Tx branch in topologies other than SingleThrough, DualThrough and DualRx, and
        /// the Rx branch in those three; it is filled in every topology and backs the globalization
        /// processor getters.
        /// </summary>
        readonly IDsnPdhModifyStructureModelProvider m_singleMappingStructureCandidateLeftSideModel;
        /// <summary>
        /// Filled only when the topology is Decouple, and then always from the Rx branch.
        /// </summary>
        readonly IDsnPdhModifyStructureModelProvider m_singleMappingStructureCandidateRightSideModel;

        /// <summary>
        /// Topology of the last model ID publish, which decides which side the direction getters
        /// read; unpublishing does not clear it.
        /// </summary>
        Topology m_currentTopology;
        #endregion

        public DsnPdhBertApplicationScenarioManagerPresentationModelPublisher(
            OrganizationID organizationID,
            ApplicationCoreUnitPresentationFamily presentationFamily,
            IApplicationCoreDirectorResources directorPresentationResources,
            ITopologyAdaptiveModelContentController topologyAdaptiveContentController,
            ICandidateModelAvailabilityAdaptiveModelContentController
            candidateModelAvailabilityAdaptiveContentController,
            IDsnPdhModifyStructureModelProvider singleMappingStructureCandidateLeftSideModel,
            IDsnPdhModifyStructureModelProvider singleMappingStructureCandidateRightSideModel)
            : base(organizationID,
                   presentationFamily,
                   directorPresentationResources,
                   topologyAdaptiveContentController,
                   candidateModelAvailabilityAdaptiveContentController)
        {
            // Both sides are required because every publish and unpublish step writes to them
            // without checking.
            Guard.ThrowIfParamNull(singleMappingStructureCandidateLeftSideModel, "singleMappingStructureCandidateLeftSideModel");
            Guard.ThrowIfParamNull(singleMappingStructureCandidateRightSideModel, "singleMappingStructureCandidateRightSideModel");

            m_singleMappingStructureCandidateLeftSideModel = singleMappingStructureCandidateLeftSideModel;
            m_singleMappingStructureCandidateRightSideModel = singleMappingStructureCandidateRightSideModel;
        }

        /// <summary>
        /// ScenarioManagerModelContainer must be an IDsnPdhBertScenarioManagerModelBrowser, or the
        /// direct cast throws InvalidCastException.
        /// </summary>
        protected override void ConnectDbSelectionUnitInfoProcessorDependencies()
        {
            // Capabilities are looked up at connect time, and a missing IDsnPdhCapabilities entry
            // throws before anything is connected.
            var dsnPdhCapabilities = ModuleCapabilities.GetCapabilities<IDsnPdhCapabilities>();
            Guard.ThrowIfParamNull(dsnPdhCapabilities, "dsnPdhCapabilities");
            // Stored before ConnectModels, so the property is already set when this instance is
            // passed as the provider.
            DsnPdhCapabilities = dsnPdhCapabilities;				
			((IDsnPdhBertScenarioManagerModelBrowser)ScenarioManagerModelContainer).DsnPdhBertScenarioManagerSelectionInfoDependenciesController.ConnectModels(this);
        }

        protected override void DisconnectDbSelectionUnitInfoProcessorDependencies()
        {
            ((IDsnPdhBertScenarioManagerModelBrowser)ScenarioManagerModelContainer).DsnPdhBertScenarioManagerSelectionInfoDependenciesController.DisconnectModels();
            // Cleared only after the controller has let go of this provider, in the reverse of the
            // connect order.
            DsnPdhCapabilities = null;
        }

        protected override ITTDsnPdhBertSetupCtrl OnTelecomPublishCandicateTest(
            ICtrlTestTemplateSetup candidateTestTemplateSetup)
        {
            // Any setup that is not an ITTDsnPdhBertSetupCtrl becomes null, and the guard then
            // throws ApplicationException; on success the same object is kept for the later
            // publish steps and returned to the base.
            m_dsnPdhBertBrowserCandidate = candidateTestTemplateSetup as ITTDsnPdhBertSetupCtrl;
            Guard.ThrowIfTrue(m_dsnPdhBertBrowserCandidate == null,
                new ApplicationException("candidateTestPortalSetup.GetCurrentTestTemplate() is not of type ITTDsnPdhBertSetupCtrl"));

            return m_dsnPdhBertBrowserCandidate;
        }

        protected override void OnTelecomUnpublishCandicateTest()
        {
            m_dsnPdhBertBrowserCandidate = null;
        }

        protected override void OnTelecomPublishCandidateModelIDs(ITopologyAdaptiveContent topologyAdaptiveContent)
        {
            // Both directions are reset to None first, so a side that the branches below skip ends
            // with None rather than a direction left over from an earlier publish.
            m_singleMappingStructureCandidateRightSideModel.TransmissionDirection =
                Instrument.FrameworkTypes.TestSetup.TransmissionDirection.None;

            m_singleMappingStructureCandidateLeftSideModel.TransmissionDirection =
                Instrument.FrameworkTypes.TestSetup.TransmissionDirection.None;

            // Example: Decouple is none of the three, so the left side gets the Tx branch and the
            // right side later gets the Rx branch. SingleThrough puts Rx on the left and leaves
            // the right side IDs untouched.
            if (topologyAdaptiveContent.Topology != Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough &&
                topologyAdaptiveContent.Topology != Instrument.FrameworkTypes.TestSetup.Topology.DualThrough &&
                topologyAdaptiveContent.Topology != Instrument.FrameworkTypes.TestSetup.Topology.DualRx)
            {
                // Each ID is built by the factory from a SetupID of the chosen branch; the
                // correlator comes from that branch's connector-interface interconnect ID.
                m_singleMappingStructureCandidateLeftSideModel.ConnectorId =
                    InstrumentModelPublicationFactory.CreateModelID(
                        m_dsnPdhBertBrowserCandidate.Main.Tx.Connector.SetupID);

                m_singleMappingStructureCandidateLeftSideModel.InterfaceId =
                    InstrumentModelPublicationFactory.CreateModelID(
                        m_dsnPdhBertBrowserCandidate.Main.Tx.Interface.SetupID);

                m_singleMappingStructureCandidateLeftSideModel.ConnectorInterfaceCorrelatorId =
                    InstrumentModelPublicationFactory.CreateModelID(
                        m_dsnPdhBertBrowserCandidate.Main.Tx.ConnectorInterfaceInterconnectID);
                
                m_singleMappingStructureCandidateLeftSideModel.ContentId =
                    InstrumentModelPublicationFactory.CreateModelID(
                        m_dsnPdhBertBrowserCandidate.Main.Tx.DsnPdh.SetupID);

                m_singleMappingStructureCandidateLeftSideModel.TransmissionDirection =
                    TransmissionDirection.Tx;
            }
            else
            {
                // In SingleThrough, DualThrough and DualRx the single left side shows the receive
                // path.
                m_singleMappingStructureCandidateLeftSideModel.ConnectorId =
                    InstrumentModelPublicationFactory.CreateModelID(
                        m_dsnPdhBertBrowserCandidate.Main.Rx.Connector.SetupID);

                m_singleMappingStructureCandidateLeftSideModel.InterfaceId =
                    InstrumentModelPublicationFactory.CreateModelID(
                        m_dsnPdhBertBrowserCandidate.Main.Rx.Interface.SetupID);

                m_singleMappingStructureCandidateLeftSideModel.ConnectorInterfaceCorrelatorId =
                    InstrumentModelPublicationFactory.CreateModelID(
                        m_dsnPdhBertBrowserCandidate.Main.Rx.ConnectorInterfaceInterconnectID);

                m_singleMappingStructureCandidateLeftSideModel.ContentId =
                    InstrumentModelPublicationFactory.CreateModelID(
                        m_dsnPdhBertBrowserCandidate.Main.Rx.DsnPdh.SetupID);

                m_singleMappingStructureCandidateLeftSideModel.TransmissionDirection =
                    TransmissionDirection.Rx;
            }

            // Only Decouple fills the right side; any other topology outside the three above
            // leaves it with the IDs it already held, which are null after an unpublish.
            if (topologyAdaptiveContent.Topology == Instrument.FrameworkTypes.TestSetup.Topology.Decouple)
            {
                m_singleMappingStructureCandidateRightSideModel.ConnectorId =
                    InstrumentModelPublicationFactory.CreateModelID(
                        m_dsnPdhBertBrowserCandidate.Main.Rx.Connector.SetupID);

                m_singleMappingStructureCandidateRightSideModel.InterfaceId =
                    InstrumentModelPublicationFactory.CreateModelID(
                        m_dsnPdhBertBrowserCandidate.Main.Rx.Interface.SetupID);

                m_singleMappingStructureCandidateRightSideModel.ConnectorInterfaceCorrelatorId =
                    InstrumentModelPublicationFactory.CreateModelID(
                        m_dsnPdhBertBrowserCandidate.Main.Rx.ConnectorInterfaceInterconnectID);

                m_singleMappingStructureCandidateRightSideModel.ContentId =
                    InstrumentModelPublicationFactory.CreateModelID(
                        m_dsnPdhBertBrowserCandidate.Main.Rx.DsnPdh.SetupID);

                m_singleMappingStructureCandidateRightSideModel.TransmissionDirection =
                    TransmissionDirection.Rx;
            }

            // The topology is copied to both sides and to the field in every case, so the getters
            // below follow the last publish.
            m_singleMappingStructureCandidateRightSideModel.Topology = topologyAdaptiveContent.Topology;
            m_singleMappingStructureCandidateLeftSideModel.Topology = topologyAdaptiveContent.Topology;
            m_currentTopology = topologyAdaptiveContent.Topology;
        }

        /// <summary>
        /// Uses the same branch test as the model ID publish, so the left side's operations come
        /// from the same branch as its IDs.
        /// </summary>
        protected override void OnTelecomPublishCandidateProcessors(ITopologyAdaptiveContent topologyAdaptiveContent)
        {
            if (topologyAdaptiveContent.Topology != Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough &&
                topologyAdaptiveContent.Topology != Instrument.FrameworkTypes.TestSetup.Topology.DualThrough &&
                topologyAdaptiveContent.Topology != Instrument.FrameworkTypes.TestSetup.Topology.DualRx)
            {
                m_singleMappingStructureCandidateLeftSideModel.ConnectorOperation =
                    m_dsnPdhBertBrowserCandidate.Main.Tx.Connector.Setup;

                m_singleMappingStructureCandidateLeftSideModel.InterfaceOperation =
                    m_dsnPdhBertBrowserCandidate.Main.Tx.Interface.Setup;

                m_singleMappingStructureCandidateLeftSideModel.ContentOperation =
                    m_dsnPdhBertBrowserCandidate.Main.Tx.DsnPdh.Setup;
            }
            else
            {
                m_singleMappingStructureCandidateLeftSideModel.ConnectorOperation =
                    m_dsnPdhBertBrowserCandidate.Main.Rx.Connector.Setup;

                m_singleMappingStructureCandidateLeftSideModel.InterfaceOperation =
                    m_dsnPdhBertBrowserCandidate.Main.Rx.Interface.Setup;

                m_singleMappingStructureCandidateLeftSideModel.ContentOperation =
                    m_dsnPdhBertBrowserCandidate.Main.Rx.DsnPdh.Setup;
            }

            // Globalization processors come from the scenario's model browsers and always go to
            // the left side; this class's own processor getters read them back from there.
            m_singleMappingStructureCandidateLeftSideModel.InterfaceNameGlobalizationProcessor =
                ((IDsnPdhBertScenarioManagerModelBrowser)ScenarioManagerModelContainer).ConnectorModelBrowser.DbConnectorInterfaceNameGlobalizationProcessor;

            m_singleMappingStructureCandidateLeftSideModel.LayerAndMappingGlobalizationProcessor =
                ((IDsnPdhBertScenarioManagerModelBrowser)ScenarioManagerModelContainer).DsnPdhModelBrowser.DbDsnPdhLayerAndMappingGlobalizationProcessor;

            // The right side gets operations and processors only in Decouple, matching the IDs it
            // received.
            if (topologyAdaptiveContent.Topology == Instrument.FrameworkTypes.TestSetup.Topology.Decouple)
            {
                m_singleMappingStructureCandidateRightSideModel.ConnectorOperation =
                    m_dsnPdhBertBrowserCandidate.Main.Rx.Connector.Setup;

                m_singleMappingStructureCandidateRightSideModel.InterfaceOperation =
                    m_dsnPdhBertBrowserCandidate.Main.Rx.Interface.Setup;

                m_singleMappingStructureCandidateRightSideModel.ContentOperation =
                    m_dsnPdhBertBrowserCandidate.Main.Rx.DsnPdh.Setup;

                m_singleMappingStructureCandidateRightSideModel.InterfaceNameGlobalizationProcessor =
                    ((IDsnPdhBertScenarioManagerModelBrowser)ScenarioManagerModelContainer).ConnectorModelBrowser.DbConnectorInterfaceNameGlobalizationProcessor;

                m_singleMappingStructureCandidateRightSideModel.LayerAndMappingGlobalizationProcessor =
                    ((IDsnPdhBertScenarioManagerModelBrowser)ScenarioManagerModelContainer).DsnPdhModelBrowser.DbDsnPdhLayerAndMappingGlobalizationProcessor;
            }
        }

        protected override void OnTelecomUnpublishCandidateModelIDs()
        {
            // Only IDs are cleared. TransmissionDirection, Topology and m_currentTopology keep
            // their last values, so the getters still branch on the old topology and now return
            // null IDs.
            m_singleMappingStructureCandidateLeftSideModel.ConnectorId = null;
            m_singleMappingStructureCandidateLeftSideModel.InterfaceId = null;
            m_singleMappingStructureCandidateLeftSideModel.ConnectorInterfaceCorrelatorId = null;
            m_singleMappingStructureCandidateLeftSideModel.ContentId = null;

            m_singleMappingStructureCandidateRightSideModel.ConnectorId = null;
            m_singleMappingStructureCandidateRightSideModel.InterfaceId = null;
            m_singleMappingStructureCandidateRightSideModel.ConnectorInterfaceCorrelatorId = null;
            m_singleMappingStructureCandidateRightSideModel.ContentId = null;
        }

        protected override void OnTelecomUnpublishCandidateProcessors()
        {
            // Clears every operation and processor the publish step may have set, on both sides,
            // whatever the topology.
            m_singleMappingStructureCandidateLeftSideModel.ConnectorOperation = null;
            m_singleMappingStructureCandidateLeftSideModel.InterfaceOperation = null;
            m_singleMappingStructureCandidateLeftSideModel.ContentOperation = null;
            m_singleMappingStructureCandidateLeftSideModel.InterfaceNameGlobalizationProcessor = null;
            m_singleMappingStructureCandidateLeftSideModel.LayerAndMappingGlobalizationProcessor = null;

            m_singleMappingStructureCandidateRightSideModel.ConnectorOperation = null;
            m_singleMappingStructureCandidateRightSideModel.InterfaceOperation = null;
            m_singleMappingStructureCandidateRightSideModel.ContentOperation = null;
            m_singleMappingStructureCandidateRightSideModel.LayerAndMappingGlobalizationProcessor = null;
            m_singleMappingStructureCandidateRightSideModel.InterfaceNameGlobalizationProcessor = null;
        }



        /// <summary>
        /// In SingleThrough, DualThrough and DualRx the Rx interface sits on the left side;
        /// otherwise it is read from the right side, which is filled only in Decouple.
        /// </summary>
        public IModelID InterfaceRxId
        {
            get
            {
                if (m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough ||
                    m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualThrough ||
                    m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualRx)
                {
                    return m_singleMappingStructureCandidateLeftSideModel.InterfaceId;
                }

                return m_singleMappingStructureCandidateRightSideModel.InterfaceId;
            }
        }

        /// <summary>
        /// Null in SingleThrough, DualThrough and DualRx, where the left side carries Rx; otherwise
        /// the left side's ID, which holds the Tx branch.
        /// </summary>
        public IModelID InterfaceTxId
        {
            get
            {
                if (m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough ||
                    m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualThrough ||
                    m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualRx)
                {
                    return null;
                }

                return m_singleMappingStructureCandidateLeftSideModel.InterfaceId;
            }
        }

        /// <summary>
        /// Same side choice as InterfaceRxId, applied to the content ID.
        /// </summary>
        public IModelID ContentRxId
        {
            get
            {
                if (m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough ||
                    m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualThrough ||
                    m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualRx)
                {
                    return m_singleMappingStructureCandidateLeftSideModel.ContentId;
                }

                return m_singleMappingStructureCandidateRightSideModel.ContentId;
            }
        }

        /// <summary>
        /// Same rule as InterfaceTxId, applied to the content ID.
        /// </summary>
        public IModelID ContentTxId
        {
            get
            {
                if (m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough ||
                    m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualThrough ||
                    m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualRx)
                {
                    return null;
                }

                return m_singleMappingStructureCandidateLeftSideModel.ContentId;
            }
        }

        /// <summary>
        /// Same side choice as InterfaceRxId, applied to the connector ID.
        /// </summary>
        public IModelID ConnectorRxId
        {
            get
            {
                if (m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough ||
                    m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualThrough ||
                    m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualRx)
                {
                    return m_singleMappingStructureCandidateLeftSideModel.ConnectorId;
                }

                return m_singleMappingStructureCandidateRightSideModel.ConnectorId;
            }
        }

        /// <summary>
        /// Same rule as InterfaceTxId, applied to the connector ID.
        /// </summary>
        public IModelID ConnectorTxId
        {
            get
            {
                if (m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough ||
                    m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualThrough ||
                    m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualRx)
                {
                    return null;
                }

                return m_singleMappingStructureCandidateLeftSideModel.ConnectorId;
            }
        }


        /// <summary>
        /// Non-null only between connecting and disconnecting the selection info dependencies.
        /// </summary>
        public IDsnPdhCapabilities DsnPdhCapabilities
        {
            get;
            private set;
        }

        /// <summary>
        /// Read from the left side, which receives the processor in every topology; it returns null
        /// after processors are unpublished.
        /// </summary>
        public IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor
        {
            get
            {
                return m_singleMappingStructureCandidateLeftSideModel.LayerAndMappingGlobalizationProcessor;
            }
        }


        /// <summary>
        /// Read from the left side like LayerAndMappingGlobalizationProcessor, with the same null
        /// after unpublish.
        /// </summary>
        public IDbConnectorInterfaceNameGlobalizationProcessor InterfaceNameGlobalizationProcessor
        {
            get
            {
                return m_singleMappingStructureCandidateLeftSideModel.InterfaceNameGlobalizationProcessor;
            }
        }      
    }
}
