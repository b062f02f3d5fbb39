/*
 * Publishes the receive and transmit settings of a combined SonetSdh and DsnPdh Bert test setup
 * into two side-by-side structure model providers, and reads them back as per-direction model IDs.
 * A publish cycle has three steps: OnTelecomPublishCandicateTest stores the cast setup,
 * OnTelecomPublishCandidateModelIDs fills IDs and records the topology, and
 * OnTelecomPublishCandidateProcessors attaches setup operations, capabilities and globalization
 * processors. The last two dereference the stored setup, so it must be published first. The left
 * side carries Tx settings unless the topology is SingleThrough, DualThrough or DualRx, where it
 * carries Rx; the right side is filled, from Rx, only under Decouple.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.TopologyFeature;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBertTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Telecom
{
  internal class SonetSdhDsnPdhBertApplicationScenarioManagerPresentationModelPublisher :
    TelecomApplicationScenarioManagerPresentationModelPublisher<ITTSonetSdhDsnPdhBertSetupCtrl>,
    ISonetSdhDsnPdhBertApplicationScenarioManagerPresentationModelPublisher,
        // The model providers of its pages, report sections and forms.
        IDbCandidateTestSetupProcessorDependenciesProvider, ISonetSdhDsnPdhTopologyChangeConfirmationModelProvider, IDualContentStructureModelProvider, IStructureModelProvider, ITopologyAdaptiveContentModelProvider, ITopologySelectionModifyStructureCandidateModelProvider
  {
    /// <summary>
    /// The published setup, cast once so the publish methods can reach its Tx and Rx branches; it
    /// is null before the first publish and after unpublish, and reading a branch then throws
    /// NullReferenceException.
    /// </summary>
    private ITTSonetSdhDsnPdhBertSetupCtrl m_sonetSdhDsnPdhBertBrowserCandidate;
    /// <summary>
    /// The left and right side providers are injected, checked non-null in the constructor and
    /// never replaced, so each publish and unpublish writes into the same two objects.
    /// </summary>
    private readonly ISonetSdhDsnPdhModifyStructureModelProvider m_dualMappingStructureCandidateLeftSideModel;
    private readonly ISonetSdhDsnPdhModifyStructureModelProvider m_dualMappingStructureCandidateRightSideModel;

    /// <summary>
    /// The topology from the last ID publish, which every Rx and Tx ID getter branches on; it holds
    /// the enum's default until that first publish and is not reset on unpublish.
    /// </summary>
    private Instrument.FrameworkTypes.TestSetup.Topology m_currentTopology;

    /// <summary>
    /// The names of the two structure candidate dependencies of the constructor, which the scenario manager's UI
    /// installer binds to its left and right side model providers.
    /// </summary>
    internal const string StructureCandidateLeftSideModelComponentID = "dualMappingStructureCandidateLeftSideModel";
    internal const string StructureCandidateRightsideModelComponentID = "dualMappingStructureCandidateRightSideModel";

    /// <summary>
    /// The base class gets the shared dependencies; only the two side models are checked and kept
    /// here, and a null side model throws at construction.
    /// </summary>
    public SonetSdhDsnPdhBertApplicationScenarioManagerPresentationModelPublisher(
      OrganizationID organizationID,
      ApplicationCoreUnitPresentationFamily presentationFamily,
      IApplicationCoreDirectorResources directorPresentationResources,
      ITopologyAdaptiveModelContentController topologyAdaptiveContentController,
      ICandidateModelAvailabilityAdaptiveModelContentController candidateModelAvailabilityAdaptiveContentController,
      ISonetSdhDsnPdhModifyStructureModelProvider dualMappingStructureCandidateLeftSideModel,
      ISonetSdhDsnPdhModifyStructureModelProvider dualMappingStructureCandidateRightSideModel)
      : base(organizationID, presentationFamily, directorPresentationResources, topologyAdaptiveContentController, candidateModelAvailabilityAdaptiveContentController)
    {
      Guard.ThrowIfParamNull(dualMappingStructureCandidateLeftSideModel, "dualMappingStructureCandidateLeftSideModel");
      Guard.ThrowIfParamNull(dualMappingStructureCandidateRightSideModel, "dualMappingStructureCandidateRightSideModel");

      m_dualMappingStructureCandidateLeftSideModel = dualMappingStructureCandidateLeftSideModel;
      m_dualMappingStructureCandidateRightSideModel = dualMappingStructureCandidateRightSideModel;
    }

    /// <summary>
    /// Looks up both capability sets and throws if either module does not provide them, so nothing
    /// is assigned or connected on a partial lookup.
    /// </summary>
    protected override void ConnectDbSelectionUnitInfoProcessorDependencies()
    {
      var sonetSdhCapabilities = ModuleCapabilities.GetCapabilities<ISonetSdhCapabilities>();
      Guard.ThrowIfParamNull(sonetSdhCapabilities, "sonetSdhCapabilities");

      var dsnPdhCapabilities = ModuleCapabilities.GetCapabilities<IDsnPdhCapabilities>();
      Guard.ThrowIfParamNull(dsnPdhCapabilities, "dsnPdhCapabilities");

      // Both capabilities are stored before ConnectModels receives this object, so they are
      // already set when it is handed over; OnTelecomPublishCandidateProcessors later copies them
      // into the side models.
      SonetSdhCapabilities = sonetSdhCapabilities;
      DsnPdhCapabilities = dsnPdhCapabilities;
      ((ISonetSdhDsnPdhBertScenarioManagerModelBrowser)ScenarioManagerModelContainer).SonetSdhDsnPdhBertScenarioManagerSelectionInfoDependenciesController.ConnectModels(this);
    }

    /// <summary>
    /// Undoes ConnectDbSelectionUnitInfoProcessorDependencies in reverse order: the controller is
    /// disconnected first, then the capabilities are cleared.
    /// </summary>
    protected override void DisconnectDbSelectionUnitInfoProcessorDependencies()
    {
      ((ISonetSdhDsnPdhBertScenarioManagerModelBrowser)ScenarioManagerModelContainer).SonetSdhDsnPdhBertScenarioManagerSelectionInfoDependenciesController.DisconnectModels();
      SonetSdhCapabilities = null;
      DsnPdhCapabilities = null;
    }

    /// <summary>
    /// The candidate must implement the combined Bert setup interface; the `as` cast gives null for
    /// a null or foreign setup, and the guard turns that into an ApplicationException instead of a
    /// later NullReferenceException.
    /// </summary>
    protected override ITTSonetSdhDsnPdhBertSetupCtrl OnTelecomPublishCandicateTest(
      ICtrlTestTemplateSetup candidateTestTemplateSetup)
    {
      m_sonetSdhDsnPdhBertBrowserCandidate = candidateTestTemplateSetup as ITTSonetSdhDsnPdhBertSetupCtrl;
      Guard.ThrowIfTrue(m_sonetSdhDsnPdhBertBrowserCandidate == null,
        new ApplicationException("candidateTestPortalSetup.GetCurrentTestTemplate() is not of type ITTSonetSdhBertSetupCtrl"));

      return m_sonetSdhDsnPdhBertBrowserCandidate;
    }

    protected override void OnTelecomUnpublishCandicateTest()
    {
      // Dropping the setup here means a later ID or processor publish without a new candidate
      // fails on the null field.
      m_sonetSdhDsnPdhBertBrowserCandidate = null;
    }

    protected override void OnTelecomPublishCandidateModelIDs(ITopologyAdaptiveContent topologyAdaptiveContent)
    {
      // Both directions are reset first so that, outside Decouple, the right side reports None
      // instead of its previous direction; the left side is always overwritten below.
      m_dualMappingStructureCandidateRightSideModel.TransmissionDirection = Instrument.FrameworkTypes.TestSetup.TransmissionDirection.None;
      m_dualMappingStructureCandidateLeftSideModel.TransmissionDirection = Instrument.FrameworkTypes.TestSetup.TransmissionDirection.None;

      // This split is kept the same in OnTelecomPublishCandidateProcessors and in every ID getter,
      // so IDs, operations and getters agree on which side carries which direction.
      if ((topologyAdaptiveContent.Topology != Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough) &&
        (topologyAdaptiveContent.Topology != Instrument.FrameworkTypes.TestSetup.Topology.DualThrough) &&
        (topologyAdaptiveContent.Topology != Instrument.FrameworkTypes.TestSetup.Topology.DualRx))
      {
        // Transmit branch: every topology except SingleThrough, DualThrough and DualRx, Decouple
        // included, shows the Tx settings on the left.
        m_dualMappingStructureCandidateLeftSideModel.ConnectorId = InstrumentModelPublicationFactory.CreateModelID(m_sonetSdhDsnPdhBertBrowserCandidate.Tx.Connector.SetupID);
        m_dualMappingStructureCandidateLeftSideModel.InterfaceId = InstrumentModelPublicationFactory.CreateModelID(m_sonetSdhDsnPdhBertBrowserCandidate.Tx.Interface.SetupID);
        m_dualMappingStructureCandidateLeftSideModel.ConnectorInterfaceCorrelatorId = InstrumentModelPublicationFactory.CreateModelID(m_sonetSdhDsnPdhBertBrowserCandidate.Tx.ConnectorInterfaceInterconnectID);
        m_dualMappingStructureCandidateLeftSideModel.PrimaryContentId = InstrumentModelPublicationFactory.CreateModelID(m_sonetSdhDsnPdhBertBrowserCandidate.Tx.SonetSdh.SetupID);
        m_dualMappingStructureCandidateLeftSideModel.SecondaryContentId = InstrumentModelPublicationFactory.CreateModelID(m_sonetSdhDsnPdhBertBrowserCandidate.Tx.DsnPdh.SetupID);
        m_dualMappingStructureCandidateLeftSideModel.TransmissionDirection = TransmissionDirection.Tx;
      }
      else
      {
        // For SingleThrough, DualThrough and DualRx the left side shows the Rx settings and gets
        // TransmissionDirection.Rx.
        m_dualMappingStructureCandidateLeftSideModel.ConnectorId = InstrumentModelPublicationFactory.CreateModelID(m_sonetSdhDsnPdhBertBrowserCandidate.Rx.Connector.SetupID);
        m_dualMappingStructureCandidateLeftSideModel.InterfaceId = InstrumentModelPublicationFactory.CreateModelID(m_sonetSdhDsnPdhBertBrowserCandidate.Rx.Interface.SetupID);
        m_dualMappingStructureCandidateLeftSideModel.ConnectorInterfaceCorrelatorId = InstrumentModelPublicationFactory.CreateModelID(m_sonetSdhDsnPdhBertBrowserCandidate.Rx.ConnectorInterfaceInterconnectID);
        m_dualMappingStructureCandidateLeftSideModel.PrimaryContentId = InstrumentModelPublicationFactory.CreateModelID(m_sonetSdhDsnPdhBertBrowserCandidate.Rx.SonetSdh.SetupID);
        m_dualMappingStructureCandidateLeftSideModel.SecondaryContentId = InstrumentModelPublicationFactory.CreateModelID(m_sonetSdhDsnPdhBertBrowserCandidate.Rx.DsnPdh.SetupID);
        m_dualMappingStructureCandidateLeftSideModel.TransmissionDirection = TransmissionDirection.Rx;
      }

      // Only DualMapping fills the right side, always from the receive settings. In other
      // topologies the right side keeps Instrument.FrameworkTypes.TestSetup.TransmissionDirection.None from above and whatever IDs it
      // held before.
      if (topologyAdaptiveContent.Topology == Instrument.FrameworkTypes.TestSetup.Topology.Decouple)
      {
        // Under Decouple the right side gets the Rx IDs and TransmissionDirection.Rx, so the left
        // shows Tx and the right shows Rx side by side.
        m_dualMappingStructureCandidateRightSideModel.ConnectorId = InstrumentModelPublicationFactory.CreateModelID(m_sonetSdhDsnPdhBertBrowserCandidate.Rx.Connector.SetupID);
        m_dualMappingStructureCandidateRightSideModel.InterfaceId = InstrumentModelPublicationFactory.CreateModelID(m_sonetSdhDsnPdhBertBrowserCandidate.Rx.Interface.SetupID);
        m_dualMappingStructureCandidateRightSideModel.ConnectorInterfaceCorrelatorId = InstrumentModelPublicationFactory.CreateModelID(m_sonetSdhDsnPdhBertBrowserCandidate.Rx.ConnectorInterfaceInterconnectID);
        m_dualMappingStructureCandidateRightSideModel.PrimaryContentId = InstrumentModelPublicationFactory.CreateModelID(m_sonetSdhDsnPdhBertBrowserCandidate.Rx.SonetSdh.SetupID);
        m_dualMappingStructureCandidateRightSideModel.SecondaryContentId = InstrumentModelPublicationFactory.CreateModelID(m_sonetSdhDsnPdhBertBrowserCandidate.Rx.DsnPdh.SetupID);
        m_dualMappingStructureCandidateRightSideModel.TransmissionDirection = TransmissionDirection.Rx;
      }

      // Both sides and the field get the topology; the ID getters below read only the field, so it
      // must be updated in the same pass as the IDs.
      m_dualMappingStructureCandidateRightSideModel.Topology = topologyAdaptiveContent.Topology;
      m_dualMappingStructureCandidateLeftSideModel.Topology = topologyAdaptiveContent.Topology;
      m_currentTopology = topologyAdaptiveContent.Topology;
    }

    protected override void OnTelecomPublishCandidateProcessors(ITopologyAdaptiveContent topologyAdaptiveContent)
    {
      // Operations follow the same side and direction choice as the IDs published in
      // OnTelecomPublishCandidateModelIDs.
      if ((topologyAdaptiveContent.Topology != Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough) &&
        (topologyAdaptiveContent.Topology != Instrument.FrameworkTypes.TestSetup.Topology.DualThrough) &&
        (topologyAdaptiveContent.Topology != Instrument.FrameworkTypes.TestSetup.Topology.DualRx))
      {
        m_dualMappingStructureCandidateLeftSideModel.ConnectorOperation = m_sonetSdhDsnPdhBertBrowserCandidate.Tx.Connector.Setup;
        m_dualMappingStructureCandidateLeftSideModel.InterfaceOperation = m_sonetSdhDsnPdhBertBrowserCandidate.Tx.Interface.Setup;
        m_dualMappingStructureCandidateLeftSideModel.PrimaryContentOperation = m_sonetSdhDsnPdhBertBrowserCandidate.Tx.SonetSdh.Setup;
        m_dualMappingStructureCandidateLeftSideModel.SecondaryContentOperation = m_sonetSdhDsnPdhBertBrowserCandidate.Tx.DsnPdh.Setup;
      }
      else
      {
        m_dualMappingStructureCandidateLeftSideModel.ConnectorOperation = m_sonetSdhDsnPdhBertBrowserCandidate.Rx.Connector.Setup;
        m_dualMappingStructureCandidateLeftSideModel.InterfaceOperation = m_sonetSdhDsnPdhBertBrowserCandidate.Rx.Interface.Setup;
        m_dualMappingStructureCandidateLeftSideModel.PrimaryContentOperation = m_sonetSdhDsnPdhBertBrowserCandidate.Rx.SonetSdh.Setup;
        m_dualMappingStructureCandidateLeftSideModel.SecondaryContentOperation = m_sonetSdhDsnPdhBertBrowserCandidate.Rx.DsnPdh.Setup;
      }

      // Capabilities come from the properties set in
      // ConnectDbSelectionUnitInfoProcessorDependencies; if those dependencies are not connected,
      // null is copied.
      m_dualMappingStructureCandidateLeftSideModel.SonetSdhCapabilities = SonetSdhCapabilities;
      m_dualMappingStructureCandidateLeftSideModel.DsnPdhCapabilities = DsnPdhCapabilities;
      // The globalization processors come from the connector and DsnPdh model browsers of the
      // container, which must implement the Bert browser interface or the cast throws.
      m_dualMappingStructureCandidateLeftSideModel.InterfaceNameGlobalizationProcessor = ((ISonetSdhDsnPdhBertScenarioManagerModelBrowser)ScenarioManagerModelContainer).ConnectorModelBrowser.DbConnectorInterfaceNameGlobalizationProcessor;
      m_dualMappingStructureCandidateLeftSideModel.LayerAndMappingGlobalizationProcessor = ((ISonetSdhDsnPdhBertScenarioManagerModelBrowser)ScenarioManagerModelContainer).DsnPdhModelBrowser.DbDsnPdhLayerAndMappingGlobalizationProcessor;

      // The right side gets operations, capabilities and globalization processors only under
      // Decouple; in other topologies it keeps what it already held.
      if (topologyAdaptiveContent.Topology == Instrument.FrameworkTypes.TestSetup.Topology.Decouple)
      {
        m_dualMappingStructureCandidateRightSideModel.ConnectorOperation = m_sonetSdhDsnPdhBertBrowserCandidate.Rx.Connector.Setup;
        m_dualMappingStructureCandidateRightSideModel.InterfaceOperation = m_sonetSdhDsnPdhBertBrowserCandidate.Rx.Interface.Setup;
        m_dualMappingStructureCandidateRightSideModel.PrimaryContentOperation = m_sonetSdhDsnPdhBertBrowserCandidate.Rx.SonetSdh.Setup;
        m_dualMappingStructureCandidateRightSideModel.SecondaryContentOperation = m_sonetSdhDsnPdhBertBrowserCandidate.Rx.DsnPdh.Setup;

        m_dualMappingStructureCandidateRightSideModel.SonetSdhCapabilities = SonetSdhCapabilities;
        m_dualMappingStructureCandidateRightSideModel.DsnPdhCapabilities = DsnPdhCapabilities;
        m_dualMappingStructureCandidateRightSideModel.InterfaceNameGlobalizationProcessor = ((ISonetSdhDsnPdhBertScenarioManagerModelBrowser)ScenarioManagerModelContainer).ConnectorModelBrowser.DbConnectorInterfaceNameGlobalizationProcessor;
        m_dualMappingStructureCandidateRightSideModel.LayerAndMappingGlobalizationProcessor = ((ISonetSdhDsnPdhBertScenarioManagerModelBrowser)ScenarioManagerModelContainer).DsnPdhModelBrowser.DbDsnPdhLayerAndMappingGlobalizationProcessor;
      }
    }

    /// <summary>
    /// In SingleThrough, DualThrough and DualRx the left side holds Rx, so its ID is returned;
    /// otherwise the right side's ID is returned, which only a Decouple publish sets. Example:
    /// after a Decouple publish this returns the ID of Rx.Interface.SetupID from the right side.
    /// </summary>
    public IModelID InterfaceRxId
    {
      get
      {
        if ((m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough) ||
          (m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualThrough) ||
          (m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualRx))
        {
          return m_dualMappingStructureCandidateLeftSideModel.InterfaceId;
        }

        return m_dualMappingStructureCandidateRightSideModel.InterfaceId;
      }
    }

    /// <summary>
    /// Null when the recorded topology has no Tx side on the left; otherwise the left side's Tx
    /// interface ID, for example the ID of Tx.Interface.SetupID after a Decouple publish.
    /// </summary>
    public IModelID InterfaceTxId
    {
      get
      {
        if ((m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough) ||
          (m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualThrough) ||
          (m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualRx))
        {
          return null;
        }

        return m_dualMappingStructureCandidateLeftSideModel.InterfaceId;
      }
    }

    /// <summary>
    /// Same topology split as InterfaceRxId, for the SonetSdh content ID.
    /// </summary>
    public IModelID PrimaryContentRxId
    {
      get
      {
        if ((m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough) ||
          (m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualThrough) ||
          (m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualRx))
        {
          return m_dualMappingStructureCandidateLeftSideModel.PrimaryContentId;
        }

        return m_dualMappingStructureCandidateRightSideModel.PrimaryContentId;
      }
    }

    /// <summary>
    /// Same topology split as InterfaceTxId: null in the three Rx-only-left topologies, otherwise
    /// the left side's SonetSdh content ID.
    /// </summary>
    public IModelID PrimaryContentTxId
    {
      get
      {
        if ((m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough) ||
          (m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualThrough) ||
          (m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualRx))
        {
          return null;
        }

        return m_dualMappingStructureCandidateLeftSideModel.PrimaryContentId;
      }
    }

    /// <summary>
    /// Same topology split as InterfaceRxId, for the DsnPdh content ID.
    /// </summary>
    public IModelID SecondaryContentRxId
    {
      get
      {
        if ((m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough) ||
          (m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualThrough) ||
          (m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualRx))
        {
          return m_dualMappingStructureCandidateLeftSideModel.SecondaryContentId;
        }

        return m_dualMappingStructureCandidateRightSideModel.SecondaryContentId;
      }
    }

    /// <summary>
    /// Null in SingleThrough, DualThrough and DualRx; otherwise the left side's DsnPdh content ID.
    /// </summary>
    public IModelID SecondaryContentTxId
    {
      get
      {
        if ((m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough) ||
          (m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualThrough) ||
          (m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualRx))
        {
          return null;
        }

        return m_dualMappingStructureCandidateLeftSideModel.SecondaryContentId;
      }
    }

    /// <summary>
    /// Same topology split as InterfaceRxId, for the connector ID.
    /// </summary>
    public IModelID ConnectorRxId
    {
      get
      {
        if ((m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough) ||
          (m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualThrough) ||
          (m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualRx))
        {
          return m_dualMappingStructureCandidateLeftSideModel.ConnectorId;
        }

        return m_dualMappingStructureCandidateRightSideModel.ConnectorId;
      }
    }

    /// <summary>
    /// Null in SingleThrough, DualThrough and DualRx; otherwise the left side's connector ID.
    /// </summary>
    public IModelID ConnectorTxId
    {
      get
      {
        if ((m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough) ||
          (m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualThrough) ||
          (m_currentTopology == Instrument.FrameworkTypes.TestSetup.Topology.DualRx))
        {
          return null;
        }

        return m_dualMappingStructureCandidateLeftSideModel.ConnectorId;
      }
    }

    /// <summary>
    /// Always read from the left side, which gets a processor in every topology; it is null until
    /// OnTelecomPublishCandidateProcessors runs and again after
    /// OnTelecomUnpublishCandidateModelIDs.
    /// </summary>
    public IDbConnectorInterfaceNameGlobalizationProcessor InterfaceNameGlobalizationProcessor
    {
      get
      {
        return m_dualMappingStructureCandidateLeftSideModel.InterfaceNameGlobalizationProcessor;
      }
    }

    /// <summary>
    /// Writable only inside this class: set when the selection-info dependencies are connected and
    /// cleared when they are disconnected.
    /// </summary>
    public ISonetSdhCapabilities SonetSdhCapabilities
    {
      get;
      private set;
    }

    public IDsnPdhCapabilities DsnPdhCapabilities
    {
      get;
      private set;
    }

    /// <summary>
    /// Like InterfaceNameGlobalizationProcessor, this is read from the left side and is null
    /// outside a processor publish.
    /// </summary>
    public IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor
    {
      get
      {
        return m_dualMappingStructureCandidateLeftSideModel.LayerAndMappingGlobalizationProcessor;
      }
    }

    /// <summary>
    /// Clears the IDs of both sides and also the globalization processors, which
    /// OnTelecomPublishCandidateProcessors sets; Topology and TransmissionDirection on the sides
    /// and m_currentTopology are left as they are.
    /// </summary>
    protected override void OnTelecomUnpublishCandidateModelIDs()
    {
      m_dualMappingStructureCandidateLeftSideModel.ConnectorId = null;
      m_dualMappingStructureCandidateLeftSideModel.InterfaceId = null;
      m_dualMappingStructureCandidateLeftSideModel.ConnectorInterfaceCorrelatorId = null;
      m_dualMappingStructureCandidateLeftSideModel.PrimaryContentId = null;
      m_dualMappingStructureCandidateLeftSideModel.SecondaryContentId = null;
      m_dualMappingStructureCandidateLeftSideModel.LayerAndMappingGlobalizationProcessor = null;
      m_dualMappingStructureCandidateLeftSideModel.InterfaceNameGlobalizationProcessor = null;

      m_dualMappingStructureCandidateRightSideModel.ConnectorId = null;
      m_dualMappingStructureCandidateRightSideModel.InterfaceId = null;
      m_dualMappingStructureCandidateRightSideModel.ConnectorInterfaceCorrelatorId = null;
      m_dualMappingStructureCandidateRightSideModel.PrimaryContentId = null;
      m_dualMappingStructureCandidateRightSideModel.SecondaryContentId = null;
      m_dualMappingStructureCandidateRightSideModel.LayerAndMappingGlobalizationProcessor = null;
      m_dualMappingStructureCandidateRightSideModel.InterfaceNameGlobalizationProcessor = null;
    }

    /// <summary>
    /// Clears operations and capabilities on both sides, including the right side even when the
    /// last publish did not fill it; the globalization processors are cleared by
    /// OnTelecomUnpublishCandidateModelIDs.
    /// </summary>
    protected override void OnTelecomUnpublishCandidateProcessors()
    {
      m_dualMappingStructureCandidateLeftSideModel.ConnectorOperation = null;
      m_dualMappingStructureCandidateLeftSideModel.InterfaceOperation = null;
      m_dualMappingStructureCandidateLeftSideModel.PrimaryContentOperation = null;
      m_dualMappingStructureCandidateLeftSideModel.SecondaryContentOperation = null;
      m_dualMappingStructureCandidateLeftSideModel.SonetSdhCapabilities = null;
      m_dualMappingStructureCandidateLeftSideModel.DsnPdhCapabilities = null;

      m_dualMappingStructureCandidateRightSideModel.SonetSdhCapabilities = null;
      m_dualMappingStructureCandidateRightSideModel.DsnPdhCapabilities = null;

      m_dualMappingStructureCandidateRightSideModel.ConnectorOperation = null;
      m_dualMappingStructureCandidateRightSideModel.InterfaceOperation = null;
      m_dualMappingStructureCandidateRightSideModel.PrimaryContentOperation = null;
      m_dualMappingStructureCandidateRightSideModel.SecondaryContentOperation = null;
    }
  }
}
