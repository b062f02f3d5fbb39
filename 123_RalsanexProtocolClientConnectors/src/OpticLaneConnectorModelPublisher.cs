/*
 * Publishes the model IDs and operations of an optic-lane connector feature and passes its
 * lifecycle on to one child publisher per lane. Resource acquisition builds three lists of child
 * publishers (Tx optic, Rx optic, Rx AUI) from the injected browsers. The activate and deactivate
 * hooks then walk those lists and create or clear this publisher's own IDs and operations. The
 * browsers and the LaneConnectorFramed flag must be set before activation, and acquisition must
 * come before any activate or deactivate hook because the lists exist only between acquisition and
 * cleanup. Consumers read the lanes through the explicitly implemented provider interfaces, each
 * of which returns a fresh typed copy of a list.
 */
namespace Ralsanex.Protocol.Client.Connectors
{
    using System.Collections.Generic;
    using System.Linq;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Client.Framework;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
    using Ralsanex.Protocol.Instrument.TFConnectorTypes;
    using Ralsanex.Protocol.Instrument.TFEthernetInterfaceTypes;

    /// <summary>
    /// Applicative Core feature of an OpticLane or Connector Business Model.
    /// </summary>
    public sealed class OpticLaneConnectorModelPublisher : ApplicationCoreFeaturePresentationModelPublisher,
        IOpticLaneConnectorModelPublisher,
        IMultiLaneLaserOnOffModelProvider,
        ILanesAlarmsErrorsModelProvider,
        ISinglePortInterfaceModelProvider,
        IFrequencyZoomInModelProvider,
        IOpticalXAuilaneInterfaceAlarmsModelProvider,
        ICfpModelProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OpticLaneConnectorModelPublisher" /> class.
        /// </summary>
        /// <param name="organizationID">Organization ID</param>
        /// <param name="presentationFamily">Client external presentation family</param>
        /// <param name="resources">Core director resources</param>
        public OpticLaneConnectorModelPublisher(OrganizationID organizationID, ApplicationCoreUnitPresentationFamily presentationFamily, IApplicationCoreDirectorResources resources)
            : base(organizationID, presentationFamily, resources)
        {
            // Framed mode is off until a caller sets it; only when it is true does model-ID
            // activation create LinkStatusStatisticID from the Ethernet interface browser.
            LaneConnectorFramed = false;
        }

        /// <summary>
        /// Sets  OpticLaneControllerTX
        /// </summary>
        public ITAOpticLaneControllerTx OpticLaneControllerTX { private get; set; }

        /// <summary>
        /// Sets  TxOpticLaneConnectorBrowser
        /// </summary>
        public ITFConnectorBrowserTx TxOpticLaneConnectorBrowser { private get; set; }

        /// <summary>
        /// Gets or sets  RxOpticLaneConnectorBrowser
        /// </summary>
        public ITFConnectorBrowserRx RxOpticLaneConnectorBrowser { get; set; }
    
        /// <summary>
        /// Gets or sets  EthernetInterfaceBrowser
        /// </summary>
        public ITFEthernetInterfaceBrowser EthernetInterfaceBrowser { get; set; }

        /// <summary>
        /// Sets  OpticLaneControllerRX
        /// </summary>
        public ITAOpticLaneControllerRx OpticLaneControllerRX { private get; set; }

        /// <summary>
        /// Sets  RxAuiLaneConnectorBrowser
        /// </summary>
        public ITFConnectorBrowserRx RxAuiLaneConnectorBrowser { private get; set; }

        /// <summary>
        /// Sets  ConnectorModelBrowser
        /// </summary>
        public IConnectorModelBrowser ConnectorModelBrowser { private get; set; }

        /// <summary>
        /// Sets  ModuleInventoryBrowser
        /// </summary>
        public ITAModuleInventory ModuleInventoryBrowser { private get; set; }
   
        /// <summary>
        /// Sets a value indicating whether LaneConnectorFramed
        /// </summary>
        public bool LaneConnectorFramed { private get; set; }

        /// <summary>
        /// Gets or sets OpticLane tx model publisher list
        /// </summary>
        public IList<OpticLaneTxModelPublisher> OpticLaneTxModelPublisherList { get; set; }

        /// <summary>
        /// Gets or sets OpticLane rx model publisher list
        /// </summary>
        public IList<OpticLaneRxModelPublisher> OpticLaneRxModelPublisherList { get; set; }

        /// <summary>
        /// Gets or sets Auilane rx model publisher list
        /// </summary>
        public IList<AuiLaneRxModelPublisher> AuiLaneRxModelPublisherList { get; set; }

        /// <summary>
        /// This method is called by the base class in the AcquireAndBrowseInstrumentResources
        /// </summary>
        protected override void OnAppCoreFeatureAcquireAndBrowseInstrumentResources()
        {
            // connectors data
            OpticLaneTxModelPublisherList = new List<OpticLaneTxModelPublisher>();
            OpticLaneRxModelPublisherList = new List<OpticLaneRxModelPublisher>();
            AuiLaneRxModelPublisherList = new List<AuiLaneRxModelPublisher>();

            // Create an array for Connector lanes tx
            for (int i = 0; i < TxOpticLaneConnectorBrowser.OpticLanes.Count; i++)
            {
                // One child publisher is created per browser lane and appended in browser order,
                // so index i in this list corresponds to OpticLanes[i]; for example, a browser
                // reporting four Tx lanes yields publishers at indices 0 to 3. All three lane
                // browsers are dereferenced here, so they must be set before acquisition.
                OpticLaneTxModelPublisher modelPublisher = new OpticLaneTxModelPublisher(InstrumentModelPublicationFactory);
                OpticLaneTxModelPublisherList.Add(modelPublisher);
                modelPublisher.OpticLaneTx = TxOpticLaneConnectorBrowser.OpticLanes[i];
            }

            // Create an array for Connector lanes rx
            for (int i = 0; i < RxOpticLaneConnectorBrowser.OpticLanes.Count; i++)
            {
                // Same pattern for Rx optic lanes; an index into the lists returned by the
                // provider interfaces matches this order.
                OpticLaneRxModelPublisher modelPublisher = new OpticLaneRxModelPublisher(InstrumentModelPublicationFactory);
                OpticLaneRxModelPublisherList.Add(modelPublisher);
                modelPublisher.OpticLaneRx = RxOpticLaneConnectorBrowser.OpticLanes[i];
            }

            // Create an array for Aui lanes rx
            for (int i = 0; i < RxAuiLaneConnectorBrowser.AuiLanes.Count; i++)
            {
                // AUI lanes come from the separate RxAuiLaneConnectorBrowser, so their count can
                // differ from the optic lane counts.
                AuiLaneRxModelPublisher modelPublisher = new AuiLaneRxModelPublisher(InstrumentModelPublicationFactory);
                AuiLaneRxModelPublisherList.Add(modelPublisher);
                modelPublisher.AuiLaneRx = RxAuiLaneConnectorBrowser.AuiLanes[i];
            }
        }

        /// <summary>
        /// This method is called by the base class in the ReleaseInstrumentResources
        /// </summary>
        protected override void OnAppCoreFeatureCleanupAndReleaseInstrumentResources()
        {
            // Clearing and then nulling ends the lists' lifetime; any activate or deactivate hook
            // called after this and before the next acquisition would dereference a null list.
            OpticLaneTxModelPublisherList.Clear();
            OpticLaneTxModelPublisherList = null;
            OpticLaneRxModelPublisherList.Clear();
            OpticLaneRxModelPublisherList = null;
            AuiLaneRxModelPublisherList.Clear();
            AuiLaneRxModelPublisherList = null;
        }

        /// <summary>
        /// This method is called by the base class in the ActivateForModelIDs
        /// </summary>
        protected override void OnAppCoreFeatureActivateForModelIDs()
        {
            // Activate Tx Optic Lane clients
            for (int ix = 0; ix < OpticLaneTxModelPublisherList.Count; ix++)
            {
                // Child Tx lane publishers get their IDs first, before the controller-level IDs
                // below.
                OpticLaneTxModelPublisherList[ix].ActivateForModelIDs();
            }

            // ConnectorControllers models
            TxOpticalAllLaneLaserInjectionID = InstrumentModelPublicationFactory.CreateModelID(
                TxOpticLaneConnectorBrowser.OpticLaneController.LaserInjectionID);

            // Tx-side controller IDs come from the Tx connector browser, while the matching AUI
            // frequency statistic ID below comes from the Rx browser.
            AuiLaneControllerFrequencyInjectionTxID = InstrumentModelPublicationFactory.CreateModelID(
                TxOpticLaneConnectorBrowser.AuiLaneController.FrequencyInjectionTxID);

            // The Ethernet browser is checked even when LaneConnectorFramed is false, so it must
            // be set in every configuration, and a missing browser throws before any Rx lane child
            // is activated.
            Guard.ThrowIfParamNull(EthernetInterfaceBrowser, "InterfaceCandidate must be set before Activate is called !!!");
            if (LaneConnectorFramed)
            {
                // Link status comes from the Rx PCS lane controller of the Ethernet interface, not
                // from the connector browsers.
                LinkStatusStatisticID = InstrumentModelPublicationFactory.CreateModelID(EthernetInterfaceBrowser.PcsLaneControllerRx.LinkStatusStatisticID);
            }
            // Reset in model ID deactivation.
            AuiLaneControllerFrequencyStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(RxOpticLaneConnectorBrowser.AuiLaneController.FrequencyStatisticID);

            // Activate Rx Optic Lane clients
            for (int ix = 0; ix < OpticLaneRxModelPublisherList.Count; ix++)
            {
                // Rx optic and AUI children are activated only after the link-status and AUI
                // frequency statistic IDs exist.
                OpticLaneRxModelPublisherList[ix].ActivateForModelIDs();
            }

            // Activate Rx Aui Lane clients
            for (int ix = 0; ix < AuiLaneRxModelPublisherList.Count; ix++)
            {
                AuiLaneRxModelPublisherList[ix].ActivateForModelIDs();
            }

            // Interface controllers
            OpticLaneControllerLaserStatisticRXID = InstrumentModelPublicationFactory.CreateModelID(OpticLaneControllerRX.LaserStatisticID);

            // IncDecSizeSettings
            IncDecSizeSettingsID = ClientModelPublicationFactory.CreateModelID(ConnectorModelBrowser.IncDecSettingsID);

            // The inventory ID comes from the instrument factory like most IDs here, while the
            // IncDecSize settings ID just above comes from the client publication factory.
            ModuleInventoryID = InstrumentModelPublicationFactory.CreateModelID(ModuleInventoryBrowser.ModuleInventoryID);            
        }
    
        /// <summary>
        /// Processor activation runs each child's ActivateForProcessors and captures two operation
        /// handles; like the other hooks, it relies on the lists created during acquisition.
        /// </summary>
        protected sealed override void OnAppCoreFeatureActivateForProcessors()
        {
            for (int ix = 0; ix < OpticLaneTxModelPublisherList.Count; ix++)
            {
                OpticLaneTxModelPublisherList[ix].ActivateForProcessors();
            }

            for (int ix = 0; ix < OpticLaneRxModelPublisherList.Count; ix++)
            {
                OpticLaneRxModelPublisherList[ix].ActivateForProcessors();
            }

            for (int ix = 0; ix < AuiLaneRxModelPublisherList.Count; ix++)
            {
                AuiLaneRxModelPublisherList[ix].ActivateForProcessors();
            }

            // Both operations are taken directly from the browsers rather than created through a
            // factory, and are dropped again in processor deactivation.
            AuiLaneControllerFrequencyInjectionTXOperation = TxOpticLaneConnectorBrowser.AuiLaneController.FrequencyInjectionTxOperation;
            IncDecSizeSettingsOperation = ConnectorModelBrowser.IncDecSettingsOperation;

        }

        /// <summary>
        /// This method is called by the base class in the DeactivateForModelIDs
        /// </summary>
        protected sealed override void OnAppCoreFeatureDeactivateForModelIDs()
        {
            // Children are deactivated in the same Tx, Rx, AUI order used for activation.
            for (int ix = 0; ix < OpticLaneTxModelPublisherList.Count; ix++)
            {
                OpticLaneTxModelPublisherList[ix].DeactivateForModelIDs();
            }

            for (int ix = 0; ix < OpticLaneRxModelPublisherList.Count; ix++)
            {
                OpticLaneRxModelPublisherList[ix].DeactivateForModelIDs();
            }

            for (int ix = 0; ix < AuiLaneRxModelPublisherList.Count; ix++)
            {
                AuiLaneRxModelPublisherList[ix].DeactivateForModelIDs();
            }

            // Six of the seven IDs created in model-ID activation are cleared here, and
            // IncDecSizeSettingsID is cleared in processor deactivation instead.
            // LinkStatusStatisticID is set to null even when framed mode never created it.
            TxOpticalAllLaneLaserInjectionID = null;
            AuiLaneControllerFrequencyInjectionTxID = null;
            AuiLaneControllerFrequencyStatisticRxID = null;
            LinkStatusStatisticID = null;
            ModuleInventoryID = null;
            OpticLaneControllerLaserStatisticRXID = null;
        }

        /// <summary>
        /// This method is called by the base class in the DeactivateForProcessors
        /// </summary>
        protected sealed override void OnAppCoreFeatureDeactivateForProcessors()
        {
            // Children release their processors before this publisher drops its own operation
            // handles and the settings ID.
            for (int ix = 0; ix < OpticLaneTxModelPublisherList.Count; ix++)
            {
                OpticLaneTxModelPublisherList[ix].DeactivateForProcessors();
            }

            for (int ix = 0; ix < OpticLaneRxModelPublisherList.Count; ix++)
            {
                OpticLaneRxModelPublisherList[ix].DeactivateForProcessors();
            }

            for (int ix = 0; ix < AuiLaneRxModelPublisherList.Count; ix++)
            {
                AuiLaneRxModelPublisherList[ix].DeactivateForProcessors();
            }

            // Because this ID is reset here rather than with the other IDs, it keeps its last
            // value after model-ID deactivation alone.
            IncDecSizeSettingsID = null;
            IncDecSizeSettingsOperation = null;
            AuiLaneControllerFrequencyInjectionTXOperation = null;              
        }

        /// <summary>
        /// Gets TxOpticalAllLaneLaserInjectionID
        /// </summary>
        public IModelID TxOpticalAllLaneLaserInjectionID { get; private set; }

        /// <summary>
        /// Gets linkstatus id
        /// </summary>
        public IModelID LinkStatusStatisticID { get; private set; }

        /// <summary>
        /// Gets OpticLaneControllerLaserStatisticRXID
        /// </summary>
        public IModelID OpticLaneControllerLaserStatisticRXID { get; private set; }

        /// <summary>
        /// Gets AuiLaneControllerFrequencyStatisticRxID
        /// </summary>
        public IModelID AuiLaneControllerFrequencyStatisticRxID { get; private set; }

        /// <summary>
        /// Gets AuiLaneControllerFrequencyInjectionTxID
        /// </summary>
        public IModelID AuiLaneControllerFrequencyInjectionTxID { get; private set; }
        
        /// <summary>
        /// Gets AuiLaneControllerFrequencyInjectionTXOperation
        /// </summary>
        public IDbAuiLaneControllerFrequencyInjectionTxCtrl AuiLaneControllerFrequencyInjectionTXOperation { get; private set; }

        /// <summary>
        /// Gets ModuleInventoryID
        /// </summary>
        public IModelID ModuleInventoryID { get; private set; }

        /// <summary>
        /// Gets Incdec size settings operation
        /// </summary>
        public IDbIncDecSizeSettingCtrl IncDecSizeSettingsOperation { get; private set; }

        /// <summary>
        /// Gets IncDecSizeSettingsID
        /// </summary>
        public IModelID IncDecSizeSettingsID { get; private set; }

        List<IMultiLaneLaserOnOffOpticLaneTxProvider> IMultiLaneLaserOnOffModelProvider.OpticLanesTx
        {
            get
            {
                // Each access builds a new list, so callers can change it without touching
                // OpticLaneTxModelPublisherList; reading this while the list is null, before
                // acquisition or after cleanup, makes Cast throw ArgumentNullException.
                return OpticLaneTxModelPublisherList.Cast<IMultiLaneLaserOnOffOpticLaneTxProvider>().ToList();
            }
        }

        List<ISinglePortInterfaceOpticLaneTxProvider> ISinglePortInterfaceModelProvider.OpticLanesTx
        {
            get
            {
                // Same Tx list as the laser on/off provider, exposed under the single-port
                // interface type.
                return OpticLaneTxModelPublisherList.Cast<ISinglePortInterfaceOpticLaneTxProvider>().ToList();
            }
        }

        List<ISinglePortInterfaceOpticLaneRxProvider> IOpticalXAuilaneInterfaceAlarmsModelProvider.OpticLanesRx
        {
            get
            {
                // This interface and ISinglePortInterfaceModelProvider expose the same Rx optic
                // list, each as an independent copy in acquisition order.
                return OpticLaneRxModelPublisherList.Cast<ISinglePortInterfaceOpticLaneRxProvider>().ToList();
            }
        }

        List<IFrequencyZoomInInterfaceAuiLaneModelProvider> IOpticalXAuilaneInterfaceAlarmsModelProvider.AuiLanesRx
        {
            get
            {
                // The AUI list is exposed here and through IFrequencyZoomInModelProvider, both
                // typed as frequency zoom-in lane providers.
                return AuiLaneRxModelPublisherList.Cast<IFrequencyZoomInInterfaceAuiLaneModelProvider>().ToList();
            }
        }

        List<ISinglePortInterfaceOpticLaneRxProvider> ISinglePortInterfaceModelProvider.OpticLanesRx
        {
            get
            {
                return OpticLaneRxModelPublisherList.Cast<ISinglePortInterfaceOpticLaneRxProvider>().ToList();
            }
        }

        List<IFrequencyZoomInInterfaceAuiLaneModelProvider> IFrequencyZoomInModelProvider.AuiLanesRx
        {
            get
            {
                // Another independent copy of the AUI list, in the order the lanes were created
                // during acquisition.
                return AuiLaneRxModelPublisherList.Cast<IFrequencyZoomInInterfaceAuiLaneModelProvider>().ToList();
            }
        }
    }
}
