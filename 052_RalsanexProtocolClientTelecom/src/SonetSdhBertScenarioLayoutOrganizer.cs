/*
 * Organizes the user-interface layout of a SONET/SDH bit error test scenario on top of a telecom
 * scenario organizer. The constructor checks and stores a SONET/SDH layout organizer and an
 * adaptive content controller, and wires a listener so that content updates call UpdateLayout and
 * invalidations call InvalidateLayout. The sealed lifecycle overrides pass workspace IDs, the
 * direction configuration and the shared controller to the SONET/SDH and connector organizers,
 * then call empty virtual hooks that subclasses override. An update runs the subclass hook first
 * and then refreshes the connector and SONET/SDH organizers; an invalidation goes in the reverse
 * order, ending with the subclass hook. The class also supplies layout parameter values to pages
 * through the interfaces it implements.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Telecom;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Acts as its own layout parameter source for global, alarm/error and performance-monitoring
    /// pages, so pages read the Tx/Rx types, mapping and topology values straight from this
    /// organizer.
    /// </summary>
    internal abstract class SonetSdhBertScenarioLayoutOrganizer : 
        TelecomScenarioLayoutOrganizer,
        IGlobalPageLayoutParam,
        ISonetSdhAlarmErrorPageLayoutParam,
        IAlarmErrorLayoutParam,
        IPerformanceMonitoringLayerSelectionLayoutParam,
        ILayoutParameterProvider
    {
        #region Fields

        /// <summary>
        /// One controller serves three roles: it is registered with the listener below, handed to
        /// the SONET/SDH organizer as its SONET/SDH and LOP type-change content, and handed to the
        /// connector organizer as connector content.
        /// </summary>
        private readonly IAdaptiveContentLayoutController<ISonetSdhBertScenarioAdaptiveContent> 
                     m_sonetSdhBertDecoupledAdaptiveContentController;

        /// <summary>
        /// Assigned only in the constructor after a null check, so it is non-null for every
        /// lifecycle and layout call.
        /// </summary>
        protected ISonetSdhLayoutOrganizerBoth SonetSdhLayoutOrganizer { get; private set; }

        /// <summary>
        /// Built at field initialization so it already exists when the constructor body adds its
        /// actions; it is registered with the controller only during pre-initialization.
        /// </summary>
        private readonly IAdaptiveContentLayoutListener<ISonetSdhBertScenarioAdaptiveContent> 
                     m_sonetSdhBertDecoupledAcListener = 
                        new AdaptiveContentLayoutListener<ISonetSdhBertScenarioAdaptiveContent>();

        #endregion

        #region Initialization

        protected SonetSdhBertScenarioLayoutOrganizer(
            OrganizationID testScenarioID,
            IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider,
            IAdaptiveContentLayoutController<IScenarioActivationTypeAdaptiveContent> 
                                              scenarioActivatorStatusdaptiveContent,
            ISharedUILayout sharedUILayout,
            ISharedUILayoutActivator sharedUILayoutActivator,
            IApplicationScenarioManagerViewAccessor scenarioManagerViewAccessor,
            IApplicationShellSetupTabWorkspaceViewIdAccessor 
                                               applicationShellSetupTabWorkspaceViewIDAccessor,
            IPageFolderItemLayoutParamFactory           pageFolderItemLayoutParamFactory,
            IApplicationScenarioManagerInterfaceTabWorkspaceAccessor 
                                               applicationScenarioManagerInterfaceTabWorkspaceAccessor,
            IAdaptiveContentLayoutController<ISonetSdhBertScenarioAdaptiveContent> 
                                               sonetSdhBertDecoupledAdaptiveContentController,
            ISonetSdhLayoutOrganizerBoth       sonetSdhLayoutOrganizer,
            ITelecomConnectorLayoutOrganizer   connectorLayoutOrganizer,
            IClockSyncLayoutOrganizer          clockSyncLayoutOrganizer,
            IPatternLayoutOrganizer            patternLayoutOrganizer,
            DirectionConfiguration                      directionConfiguration,
            IGlobalInjectionViewSetter         globalInjectionViewSetter,
            ITestCaseHandlerFeatureUILayoutOrganizer    testCaseHandlerLayoutOrganizer)
            : base(testScenarioID, 
                   serviceProvider, 
                   scenarioActivatorStatusdaptiveContent, 
                   sharedUILayoutActivator, 
                   sharedUILayout, 
                   scenarioManagerViewAccessor, 
                   applicationShellSetupTabWorkspaceViewIDAccessor, 
                   applicationScenarioManagerInterfaceTabWorkspaceAccessor,
                   pageFolderItemLayoutParamFactory,
                   connectorLayoutOrganizer,
                   clockSyncLayoutOrganizer,
				   patternLayoutOrganizer,
				   directionConfiguration,
                   globalInjectionViewSetter,
                   testCaseHandlerLayoutOrganizer)
        {
            // Both checks run before any assignment, so a null argument throws before any state is
            // stored or any listener action is added.
            Guard.ThrowIfParamNull(sonetSdhBertDecoupledAdaptiveContentController, 
                                   "sonetSdhBertDecoupledAdaptiveContentController");

            Guard.ThrowIfParamNull(sonetSdhLayoutOrganizer, "sonetSdhLayoutOrganizer");

            SonetSdhLayoutOrganizer = sonetSdhLayoutOrganizer;

            m_sonetSdhBertDecoupledAdaptiveContentController = 
                sonetSdhBertDecoupledAdaptiveContentController;

            // The listener only holds these delegates; they fire once the listener is registered
            // with the controller in OnTelecomAppPreInitialize.
            m_sonetSdhBertDecoupledAcListener.UpdateLayoutsActionList
                                             .Add(UpdateLayout);

            m_sonetSdhBertDecoupledAcListener.InvalidateLayoutActionList
                                             .Add(InvalidateLayout);
        }

        #endregion

        #region Telecom Init/Uninit

        /// <summary>
        /// Sealed so subclasses extend through the OnSonetSdhBert hooks; the child is registered
        /// and all organizer settings are pushed before the subclass hook, so the hook sees fully
        /// configured organizers.
        /// </summary>
        protected sealed override void OnTelecomAppPreInitialize()
        {
            RegisterChildInitialized();
            RegisterChildActivable();

            // Connects the listener to the controller, which lets content changes reach
            // UpdateLayout and InvalidateLayout from here on.
            RegisterAdaptiveContent(m_sonetSdhBertDecoupledAdaptiveContentController,
                                    m_sonetSdhBertDecoupledAcListener);

            SonetSdhLayoutOrganizer.FunctionsTabWorkspaceID = FunctionsTabWorkspaceID;
            SonetSdhLayoutOrganizer.SetupTabWorkspaceID     = SetupTabWorkspaceViewID;
            SonetSdhLayoutOrganizer.ResultsTabWorkspaceID   = ResultsTabWorkspaceID;

            SonetSdhLayoutOrganizer.SonetSdhAndLopTypeChangeAdaptiveContent 
                = m_sonetSdhBertDecoupledAdaptiveContentController;
            
            SonetSdhLayoutOrganizer.EpmsContentDeckWorkspaceID 
                = EpmsContentDeckWorkspaceID;
         
            ConnectorLayoutOrganizer.ConnectorAdaptiveContent 
                = m_sonetSdhBertDecoupledAdaptiveContentController;

            // Setup and result interface tabs use the same index value for the trace label.
            SonetSdhLayoutOrganizer.TraceLabelSetupInterfaceTabIndex  = 4;
            SonetSdhLayoutOrganizer.TraceLabelResultInterfaceTabIndex = 4;

            OnSonetSdhBertTelecomAppPreInitialize();
        }
        
        /// <summary>
        /// The subclass hook runs first, while the organizers still hold the workspace IDs and
        /// content, and only then are those references set to null.
        /// </summary>
        protected sealed override void OnTelecomAppPostUninitialize()
        {
            OnSonetSdhBertTelecomAppPostUninitialize();

            SonetSdhLayoutOrganizer.FunctionsTabWorkspaceID   = null;
            SonetSdhLayoutOrganizer.SetupTabWorkspaceID   = null;
            SonetSdhLayoutOrganizer.ResultsTabWorkspaceID = null;
            SonetSdhLayoutOrganizer.SonetSdhAndLopTypeChangeAdaptiveContent = null;
                        
            ConnectorLayoutOrganizer.ConnectorAdaptiveContent = null;
        }

        /// <summary>
        /// The direction configuration is handed over at initialization rather than
        /// pre-initialization; the subclass hook then receives the same controller used everywhere
        /// else.
        /// </summary>
        protected sealed override void OnTelecomAppInitialize()
        { 
            SonetSdhLayoutOrganizer.DirectionConfiguration = 
                DirectionConfiguration;

            ConnectorLayoutOrganizer.DirectionConfiguration = 
                DirectionConfiguration;

            OnSonetSdhBertTelecomAppInitialize(m_sonetSdhBertDecoupledAdaptiveContentController);
        }

        protected sealed override void OnTelecomAppPreActivate()
        {
            // Refreshed on every pre-activation, before the subclass hook, so the SONET/SDH
            // organizer uses the current alarm/error zoom-in workspace.
            SonetSdhLayoutOrganizer.ZoomInWorkspaceID 
                = AlarmErrorZoomInWorkspaceID;

            OnSonetSdhBertTelecomAppPreActivate();
        }

        /// <summary>
        /// Activation, deactivation and uninitialization add no work of their own and only forward
        /// to the matching subclass hooks.
        /// </summary>
        protected sealed override void OnTelecomAppActivate()
        {
            OnSonetSdhBertTelecomAppActivate();
        }

        protected sealed override void OnTelecomAppDeactivate()
        {
            OnSonetSdhBertTelecomAppDeactivate();         
        }

        protected sealed override void OnTelecomAppUninitialize()
        {
            OnSonetSdhBertTelecomAppUninitialize();
        }

        #endregion

        #region Scenario Specific Building Blocks

        /// <summary>
        /// Delegates to a virtual builder whose default returns null, so a subclass that does not
        /// override it produces no signal structure page builder.
        /// </summary>
        protected sealed override IApplicationPageBuilder CreateSignalStructureAreaPageBuilder(
            ViewID signalStructureAreaViewId)
        {
            return CreateSonetSdhBertSignalStructureAreaPageBuilder(signalStructureAreaViewId);
        }

        #endregion
        #region Layout
        
        /// <summary>
        /// Order matters: the subclass hook sees the new content first, then connectors are
        /// updated, then SONET/SDH types.
        /// </summary>
        private void UpdateLayout(ISonetSdhBertScenarioAdaptiveContent content)
        {           
            OnUpdateLayout(content,
                           m_sonetSdhBertDecoupledAdaptiveContentController);

            UpdateConnectorAdaptiveContent(content);
            UpdateSonetSdhAdaptiveContent(content);
        }

        /// <summary>
        /// Runs the update steps in reverse: SONET/SDH content is cleared, then connectors, and the
        /// subclass hook is called last.
        /// </summary>
        private void InvalidateLayout()
        {
            InvalidateSonetSdhAdaptiveContent();
            InvalidateConnectorAdaptiveContent();

            OnInvalidateLayout(m_sonetSdhBertDecoupledAdaptiveContentController);           
        }

        private void UpdateSonetSdhAdaptiveContent(ISonetSdhFeatureAdaptiveContent content)
        {
            // A null content passes null for both Tx and Rx, so both directions are cleared in one
            // call.
            SonetSdhLayoutOrganizer.UpdateSonetSdhAndLopTypeChangeAdaptiveContent(
                                                        content != null ? content.TxSonetSdh 
                                                                        : null,
                                                        content != null ? content.RxSonetSdh 
                                                                        : null);
        }

        private void InvalidateSonetSdhAdaptiveContent()
        {
            SonetSdhLayoutOrganizer.InvalidateSonetSdhAndLopTypeChangeAdaptiveContent();
        }

        private void UpdateConnectorAdaptiveContent(IConnectorFeatureAdaptiveContent content)
        {
            // The explicit casts throw InvalidCastException if a Tx or Rx connector object does
            // not implement IConnectorAdaptiveContent; a null content passes null for both sides.
            ConnectorLayoutOrganizer.UpdateConnectorAdaptiveContent
                (
                    content != null ? (IConnectorAdaptiveContent)content.TxConnector : null,
                    content != null ? (IConnectorAdaptiveContent)content.RxConnector : null
                );
        }

        private void InvalidateConnectorAdaptiveContent()
        {
            // Dynamic shared UI presenter builders tied to the controller are deactivated before
            // the connector organizer drops its content.
            DeactivateDynamicSharedUIItemPresenterBuilders(
                m_sonetSdhBertDecoupledAdaptiveContentController);

            ConnectorLayoutOrganizer.InvalidateConnectorAdaptiveContent();
        }
        
        #endregion
        #region Child Lifecycle Registration

        /// <summary>
        /// Registers the SONET/SDH organizer with the base lifecycle so it is initialized along
        /// with this organizer.
        /// </summary>
        private void RegisterChildInitialized()
        {
            RegisterChildInitializable(SonetSdhLayoutOrganizer);
        }

        /// <summary>
        /// Registers the same organizer for activation so it follows this organizer's activate and
        /// deactivate calls.
        /// </summary>
        private void RegisterChildActivable()
        {
            RegisterChildActivable(SonetSdhLayoutOrganizer);
        }
        
        #endregion

        #region Extensibility Points

        /// <summary>
        /// Each hook below has an empty default, so a subclass overrides only the stages it needs.
        /// </summary>
        protected virtual void OnSonetSdhBertTelecomAppInitialize(
            IAdaptiveContentLayoutController<ISonetSdhBertScenarioAdaptiveContent> sonetSdhBertDecoupledAdaptiveContentController)
        {
        }

        protected virtual void OnSonetSdhBertTelecomAppPreActivate()
        {
        }

        protected virtual void OnSonetSdhBertTelecomAppActivate()
        {
        }

        protected virtual void OnSonetSdhBertTelecomAppDeactivate()
        {
        }

        protected virtual void OnSonetSdhBertTelecomAppPreInitialize()
        {
        }

        protected virtual void OnSonetSdhBertTelecomAppPostUninitialize()
        {
        }

        protected virtual void OnSonetSdhBertTelecomAppUninitialize()
        {
        }

        /// <summary>
        /// Called at the start of every content update, before the connector and SONET/SDH
        /// organizers are refreshed.
        /// </summary>
        protected virtual void OnUpdateLayout(
            ISonetSdhBertScenarioAdaptiveContent content,
            IAdaptiveContentLayoutController<ISonetSdhBertScenarioAdaptiveContent> sonetSdhBertDecoupledAdaptiveContentController)
        {
        }

        /// <summary>
        /// Called at the end of every invalidation, after the SONET/SDH and connector content has
        /// been cleared.
        /// </summary>
        protected virtual void OnInvalidateLayout(
            IAdaptiveContentLayoutController<ISonetSdhBertScenarioAdaptiveContent> sonetSdhBertDecoupledAdaptiveContentController)
        {
        }

        #endregion
        #region Dummy Extension Points

        /// <summary>
        /// Default returns null; subclasses that own a signal structure area return their builder
        /// here.
        /// </summary>
        protected virtual IApplicationPageBuilder CreateSonetSdhBertSignalStructureAreaPageBuilder(
            ViewID signalStructureAreaViewId)
        {
            return null;
        }

        #endregion

        #region Global Layout Parameter

        /// <summary>
        /// Protected setters: this class never assigns these values, so they keep their type
        /// defaults until a subclass sets them.
        /// </summary>
        public Instrument.TFSonetSdhTypes.LoType LoTypeTx { get; protected set; }
        public Instrument.TFSonetSdhTypes.HoType HoTypeTx { get; protected set; }
        public SonetSdhMode SonetSdhModeTx { get; protected set; }
        public DsnPdhMapping DsnPdhMappingTx { get; protected set; }
        public DsnPdhMapping DsnPdhMappingRx { get; protected set; }
        /// <summary>
        /// Unlike the other parameters, this one has a public setter, so any caller holding the
        /// organizer can change the selected layer.
        /// </summary>
        public int SelectedEpmsLayer { get; set; }
        /// <summary>
        /// Fixed to false: this scenario always reports a single receive path.
        /// </summary>
        public bool IsDualRx { get { return false; } }

        public Instrument.TFSonetSdhTypes.LoType LoTypeRx { get; protected set; }
        public Instrument.TFSonetSdhTypes.HoType HoTypeRx { get; protected set; }
        public SonetSdhMode SonetSdhMode { get; protected set; }
        public ConnectorType ConnectorType { get; protected set; }
        
        /// <summary>
        /// Each read creates a new parameter object whose show-view action uses the HOP zoom-in
        /// page ID as it stands at the time of the read.
        /// </summary>
        public IZoomInBoxLayoutParam HoLayoutParam
        {
            get
            {
                return new ZoomInBoxLayoutParam(ViewBuildingServices.CreateShowViewAction(SonetSdhLayoutOrganizer.HopAlarmsErrorsZoomInPageID));
            }
        }
        
        /// <summary>
        /// Same pattern as HoLayoutParam, built from the LOP zoom-in page ID.
        /// </summary>
        public IZoomInBoxLayoutParam LoLayoutParam
        {
            get
            {
                return new ZoomInBoxLayoutParam(ViewBuildingServices.CreateShowViewAction(SonetSdhLayoutOrganizer.LopAlarmsErrorsZoomInPageID));
            }
        }

        public IHopAlarmsErrorsZoomInBoxLayoutParam HopAlarmsErrorsZoomInBoxLayoutParam { get; private set; }

        public ILopAlarmsErrorsZoomInBoxLayoutParam LopAlarmsErrorsZoomInBoxLayoutParam { get; private set; }        

        /// <summary>
        /// Fixed to single-port topology for every instance.
        /// </summary>
        public Instrument.FrameworkTypes.TestSetup.Topology Topology { get {return Instrument.FrameworkTypes.TestSetup.Topology.SinglePort;} }

        #endregion
       
    }
}
