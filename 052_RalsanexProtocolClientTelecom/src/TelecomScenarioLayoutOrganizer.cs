/*
 * Builds, places and removes the shared UI of a telecom test scenario: an alarm/error deck with a
 * zoom-in box, a performance-monitoring zone workspace split into a layer-selection zone and a
 * content deck, a BERT summary page, a signal structure area and the global injection toolbar and
 * status items. Each sealed lifecycle override does the common work and calls a matching
 * OnTelecomApp* hook at a fixed point, so subclasses add their own views without reordering the
 * shared steps. Builders are created in pre-initialize and initialize, placed into parent
 * workspaces in pre-activate and activate, removed in deactivate and post-deactivate, and their
 * fields are cleared in uninitialize and post-uninitialize. DirectionConfiguration is shared with
 * the pattern and connector organizers and decides whether Tx-only items are built and registered.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Subclasses supply the signal structure area by overriding exactly one of
    /// CreateSignalStructureAreaPageBuilder or CreateSignalStructureAreaWorkspaceBuilder;
    /// OnAppInitialize throws if both or neither return a builder.
    /// </summary>
    abstract class TelecomScenarioLayoutOrganizer : ApplicationScenarioUILayoutOrganizer, IBertSummaryLayoutParam
    {
        /// <summary>
        /// Zone keys of the performance-monitoring zone layout; the same strings later place the
        /// content deck (pre-activate) and the selection page (activate), so they must match the
        /// zones added in OnAppPreInitialize.
        /// </summary>
        const string EpmsLayerSelectionZoneID = "EpmsLayerSelection";
        const string EpmsLayerContentZoneID = "EpmsLayerContent";

        /// <summary>
        /// Numeric help IDs that HelpPageFactory.CreateHelpPage turns into help pages, which are
        /// then registered against a view ID.
        /// </summary>
        protected const int SignalHelpID = 1000000;
        protected const int GlobalHelpID = 1001000;
        protected const int SummaryHelpID = 2000000;
        protected const int AlarmsErrorsHelpID = 2001000;
        protected const int SfpPageHelpID = 1000003;
        protected const int EpmsHelpID = 2004000;

        /// <summary>
        /// After OnAppInitialize exactly one of these two builders is non-null; activate and
        /// deactivate branch on which one it is.
        /// </summary>
        WorkspaceBuilder m_signalStructureAreaWorkspaceBuilder;
        IApplicationPageBuilder m_signalStructureAreaPageBuilder;
        readonly IApplicationScenarioManagerViewAccessor m_scenarioManagerViewAccessor;

        /// <summary>
        /// Alarm/error deck and the zoom-in box nested inside it: created in OnAppInitialize, added
        /// at pre-activate, removed at post-deactivate and cleared at post-uninitialize.
        /// </summary>
        DeckWorkspaceBuilder m_alarmErrorWorkspaceBuilder;
        ZoomInBoxWorkspaceBuilder m_zoomInWorkspaceBuilder;

        protected IApplicationShellSetupTabWorkspaceViewIdAccessor ApplicationShellSetupTabWorkspaceViewIDAccessor { get; private set; }
        protected IApplicationScenarioManagerInterfaceTabWorkspaceAccessor ApplicationScenarioManagerInterfaceTabWorkspaceAccessor { get; private set; }
        protected ViewID AlarmErrorDeckWorkspaceID { get; private set; }
        protected ViewID AlarmErrorZoomInWorkspaceID { get; private set; }

        /// <summary>
        /// Created in OnAppPreInitialize; the content deck lives inside the content zone of the
        /// zone workspace.
        /// </summary>
        ZoneWorkspaceBuilder m_epmsZoneWorkspaceBuilder;
        DeckWorkspaceBuilder m_epmsContentDeckWorkspaceBuilder;
        protected ViewID EpmsZoneWorkspaceBuilderID { get; private set; }
        protected ViewID EpmsContentDeckWorkspaceID { get; private set; }
        protected IPatternLayoutOrganizer PatternLayoutOrganizer { get; private set; }
        protected ITelecomConnectorLayoutOrganizer ConnectorLayoutOrganizer { get; private set; }
        protected IClockSyncLayoutOrganizer ClockSyncLayoutOrganizer { get; private set; }

        /// <summary>
        /// Assigned only in the constructor, so IsTxPresent and IsRxPresent answer the same way in
        /// every lifecycle step.
        /// </summary>
        public DirectionConfiguration DirectionConfiguration { get; private set; }

        IApplicationPageBuilder m_epmsLayerSelectionPageBuilder;

        IApplicationPageBuilder m_bertSummaryPageBuilder;

        /// <summary>
        /// The toolbar item builder exists only when Tx is present; the status indicator builder is
        /// created in every initialize.
        /// </summary>
        ISharedUIItemPresenterBuilder m_globalInjectionToolBarItemPresenterBuilder;
        ISharedUIItemPresenterBuilder m_globalInjectionStatusItemPresenterBuilder;

        protected TelecomScenarioLayoutOrganizer(
            OrganizationID testScenarioId, IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider,
            IAdaptiveContentLayoutController<IScenarioActivationTypeAdaptiveContent> scenarioActivatorStatusdaptiveContent,
            ISharedUILayoutActivator sharedUILayoutActivator, ISharedUILayout sharedUILayout,
            IApplicationScenarioManagerViewAccessor scenarioManagerViewAccessor,
            IApplicationShellSetupTabWorkspaceViewIdAccessor applicationShellSetupTabWorkspaceViewIDAccessor,
            IApplicationScenarioManagerInterfaceTabWorkspaceAccessor applicationScenarioManagerInterfaceTabWorkspaceAccessor,
            IPageFolderItemLayoutParamFactory pageFolderItemLayoutParamFactory,
            ITelecomConnectorLayoutOrganizer connectorLayoutOrganizer, IClockSyncLayoutOrganizer clockSyncLayoutOrganizer,
            IPatternLayoutOrganizer patternLayoutOrganizer,
            DirectionConfiguration directionConfiguration,
            IGlobalInjectionViewSetter globalInjectionViewSetter,
            ITestCaseHandlerFeatureUILayoutOrganizer testCaseHandlerLayoutOrganizer)
            : base(testScenarioId, serviceProvider, scenarioActivatorStatusdaptiveContent, sharedUILayoutActivator, sharedUILayout,
                   applicationShellSetupTabWorkspaceViewIDAccessor, pageFolderItemLayoutParamFactory, globalInjectionViewSetter, testCaseHandlerLayoutOrganizer)
        {
            // Rejects null for the dependencies this class dereferences later, so a missing one
            // fails at construction instead of partway through the lifecycle.
            Guard.ThrowIfParamNull(scenarioManagerViewAccessor, "scenarioManagerViewAccessor");
            Guard.ThrowIfParamNull(patternLayoutOrganizer, "patternLayoutOrganizer");
            Guard.ThrowIfParamNull(connectorLayoutOrganizer, "connectorLayoutOrganizer");
            Guard.ThrowIfParamNull(clockSyncLayoutOrganizer, "clockSyncLayoutOrganizer");
            Guard.ThrowIfParamNull(applicationShellSetupTabWorkspaceViewIDAccessor, "applicationShellSetupTabWorkspaceViewIDAccessor");
            Guard.ThrowIfParamNull(applicationScenarioManagerInterfaceTabWorkspaceAccessor, "applicationScenarioManagerInterfaceTabWorkspaceAccessor");


            DirectionConfiguration = directionConfiguration;

            m_scenarioManagerViewAccessor = scenarioManagerViewAccessor;

            PatternLayoutOrganizer = patternLayoutOrganizer;
            // The same configuration is pushed into the pattern and connector organizers so their
            // Tx/Rx decisions agree with this class; the clock sync organizer is not given it.
            PatternLayoutOrganizer.DirectionConfiguration = DirectionConfiguration;

            ConnectorLayoutOrganizer = connectorLayoutOrganizer;
            ConnectorLayoutOrganizer.DirectionConfiguration = DirectionConfiguration;

            ClockSyncLayoutOrganizer = clockSyncLayoutOrganizer;

            ApplicationShellSetupTabWorkspaceViewIDAccessor = applicationShellSetupTabWorkspaceViewIDAccessor;
            ApplicationScenarioManagerInterfaceTabWorkspaceAccessor = applicationScenarioManagerInterfaceTabWorkspaceAccessor;
        }

        /// <summary>
        /// Subclasses extend this step through OnTelecomAppPreInitialize, which runs after the
        /// performance-monitoring builders exist and before the pattern organizer receives its
        /// workspace IDs and the port positions are set.
        /// </summary>
        protected sealed override void OnAppPreInitialize()
        {
            // Child organizers are registered before any builder is made so the base can drive
            // their lifecycle; activation order (connector, clock sync, pattern) differs from
            // initialization order (pattern, connector, clock sync).
            RegisterChildInitializable();
            RegisterChildActivable();

            // Design size 684 by 100: the selection zone takes the top 78 pixels and the content
            // zone the remaining 22; with these anchors, if the workspace grows to 300 high, the
            // selection zone keeps its height and only widens, while the content zone becomes 300
            // - 78 = 222 high.
            var epmsZoneLayout = new AnchoredFreeFormZoneLayout(684, 100);

            epmsZoneLayout.AddZone(EpmsLayerSelectionZoneID, new Rectangle(0, 0, 684, 78), BorderStyle.None);
            epmsZoneLayout.AddZone(EpmsLayerContentZoneID, new Rectangle(0, 78, 684, 22), BorderStyle.None);

            epmsZoneLayout.SetAnchorStyle(EpmsLayerSelectionZoneID, AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            epmsZoneLayout.SetAnchorStyle(EpmsLayerContentZoneID, AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);

            // IDs are derived from OrganizationID plus a fixed suffix, so each scenario gets its
            // own set of view IDs.
            EpmsZoneWorkspaceBuilderID = ViewBuildingServices.CreateViewID(typeof(ZoneWorkspace), new ViewContext(OrganizationID + "/EPMSZoneWorkspace"));

            m_epmsZoneWorkspaceBuilder = ViewBuildingServices.CreateZoneWorkspaceBuilder(EpmsZoneWorkspaceBuilderID, false, epmsZoneLayout, null, BorderStyle.None);

            EpmsContentDeckWorkspaceID = ViewBuildingServices.CreateViewID(typeof(DeckWorkspace), new ViewContext(OrganizationID + "/EPMSDeckWorkspace"));

            m_epmsContentDeckWorkspaceBuilder = new DeckWorkspaceBuilder(EpmsContentDeckWorkspaceID, false, true, null, BorderStyle.None);

            var epmsLayerSelectionPageID = ViewBuildingServices.CreateViewID(typeof(Page), new ViewContext(OrganizationID + "/EPMSLayerSelectionPage"));

            m_epmsLayerSelectionPageBuilder =
                ViewBuilderFactory.CreateApplicationPageBuilder<PerformanceMonitoringLayerSelectionPage, PerformanceMonitoringLayerSelectionPresenter, IPerformanceMonitoringLayerSelectionModelProvider, IPerformanceMonitoringLayerSelectionView>(epmsLayerSelectionPageID);

            RegisterStaticBuilder(m_epmsLayerSelectionPageBuilder);

            // The performance-monitoring help page is attached to the content deck's ID, not to
            // the zone workspace.
            IHelpPage helpPageEpms = HelpPageFactory.CreateHelpPage(EpmsHelpID);
            HelpRegistrationService.Register(EpmsContentDeckWorkspaceID, helpPageEpms);

            // Runs before the pattern organizer is wired, so an override can rely on the EPMS IDs
            // here but the pattern organizer's workspace IDs are not yet set.
            OnTelecomAppPreInitialize();

            PatternLayoutOrganizer.ResultTabWorkspaceID = ResultsTabWorkspaceID;
            PatternLayoutOrganizer.FunctionsTabWorkspaceID = FunctionsTabWorkspaceID;
            PatternLayoutOrganizer.EpmsContentDeckWorkspaceID = EpmsContentDeckWorkspaceID;

            // Tx is present for any configuration other than RxOnly; the toolbar item builder is
            // created only then, and activate and deactivate repeat the same check before touching
            // it.
            if (IsTxPresent())
            {
                ConnectorLayoutOrganizer.SetTxPortPosition(PortPosition.Main);
                m_globalInjectionToolBarItemPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<GlobalInjectionToolBarItemPresenter, IGlobalInjectionStatusIndicatorModelProvider, IToolBarItemView>();
                RegisterStaticBuilder(m_globalInjectionToolBarItemPresenterBuilder);
            }
            // The Rx port is set to Main regardless of the configuration, including TxOnly.
            ConnectorLayoutOrganizer.SetRxPortPosition(PortPosition.Main);

        }

        protected sealed override void OnAppInitialize()
        {
            // The alarm/error builders are created before OnTelecomAppInitialize so that an
            // override can already call SetMainErrorAlarmPageId.
            AlarmErrorDeckWorkspaceID = ViewBuildingServices.CreateViewID(typeof(DeckWorkspace), new ViewContext(OrganizationID + "/ErrorsAlarmsDeckWorkspace"));
            m_alarmErrorWorkspaceBuilder = new DeckWorkspaceBuilder(AlarmErrorDeckWorkspaceID, false, true);

            AlarmErrorZoomInWorkspaceID = ViewBuildingServices.CreateViewID(typeof(ZoomInBoxWorkspace), new ViewContext(OrganizationID + "/ErrorsAlarmsZoomInBoxWorkspace"));
            m_zoomInWorkspaceBuilder = new ZoomInBoxWorkspaceBuilder(AlarmErrorZoomInWorkspaceID , null, false, true);

            OnTelecomAppInitialize();

            m_signalStructureAreaPageBuilder = CreateSignalStructureAreaPageBuilder(m_scenarioManagerViewAccessor.SignalStructureAreaViewId);
            m_signalStructureAreaWorkspaceBuilder = CreateSignalStructureAreaWorkspaceBuilder(m_scenarioManagerViewAccessor.SignalStructureAreaViewId);
            // Enforces that exactly one factory returned a builder: both null fails the first
            // check, both non-null fails the second.
            Guard.ThrowIfTrue(m_signalStructureAreaPageBuilder == null && m_signalStructureAreaWorkspaceBuilder == null,
                               new ApplicationException("signalStructureAreaPageBuilder or signalStructureAreaWorkspaceBuilder should not be null"));
            Guard.ThrowIfTrue(m_signalStructureAreaPageBuilder != null && m_signalStructureAreaWorkspaceBuilder != null,
                               new ApplicationException("Either signalStructureAreaPageBuilder or signalStructureAreaWorkspaceBuilder should  be null"));

            // The summary builder must be non-null, because OnAppActivate, OnAppDeactivate and
            // StartedViewIDToShow all use its ViewID without a check.
            m_bertSummaryPageBuilder = CreateAndRegisterBertSummaryPageBuilder();

            // Only the page variant is registered as a static builder here; the workspace variant
            // is only added to the workspace registration at activate.
            if (m_signalStructureAreaPageBuilder != null)
            {
                RegisterStaticBuilder(m_signalStructureAreaPageBuilder);
            }
            m_globalInjectionStatusItemPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<GlobalInjectionStatusIndicatorPresenter, IGlobalInjectionStatusIndicatorModelProvider, IToolStripStatusIndicatorView>();
            RegisterStaticBuilder(m_globalInjectionStatusItemPresenterBuilder);
        }

        /// <summary>
        /// Builds the summary page with a view ID taken from OrganizationID alone, attaches the
        /// SummaryHelpID help page to it, registers it as a static builder and returns it for later
        /// placement.
        /// </summary>
        protected virtual IApplicationPageBuilder CreateAndRegisterBertSummaryPageBuilder()
        {
            var summaryPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<BertSummaryPage, BertSummaryPresenter, IBertSummaryModelProvider, IBertSummaryView>(ViewBuildingServices.CreateViewID(typeof(BertSummaryPage), new ViewContext(OrganizationID)));

            IHelpPage helpPage = HelpPageFactory.CreateHelpPage(SummaryHelpID);
            HelpRegistrationService.Register(summaryPageBuilder.ViewID, helpPage);

            RegisterStaticBuilder(summaryPageBuilder);

            return summaryPageBuilder;
        }
        /// <summary>
        /// Fields are cleared before the subclass hook runs, so an OnTelecomAppUninitialize
        /// override must not use them.
        /// </summary>
        protected sealed override void OnAppUninitialize()
        {
            m_signalStructureAreaPageBuilder = null;
            m_signalStructureAreaWorkspaceBuilder = null;
            m_epmsLayerSelectionPageBuilder = null;
            m_globalInjectionStatusItemPresenterBuilder = null;
            OnTelecomAppUninitialize();
        }

        /// <summary>
        /// Clock sync is pointed at the interface tab with page index 1, then workspaces are added
        /// to the results tab with values 1 (alarm/error) and 2 (performance monitoring) before the
        /// hook runs.
        /// </summary>
        protected sealed override void OnAppPreActivate()
        {
            ClockSyncLayoutOrganizer.InterfaceTabWorkspaceID = ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.InterfaceTabWorkspaceViewID;
            ClockSyncLayoutOrganizer.ClockSyncPageIndex = 1;

            PrimaryApplicationWorkspaceService.WorkspaceRegistration.Add(m_alarmErrorWorkspaceBuilder, ViewBuildingServices.CreateTabViewInfo(LanguageResources.AlarmError, "", true, 1), ResultsTabWorkspaceID);
            // The zoom-in box's parent is the alarm/error deck, and the content deck's parent is
            // the zone workspace, so each parent is added before its child.
            PrimaryApplicationWorkspaceService.WorkspaceRegistration.Add(m_zoomInWorkspaceBuilder, ViewBuildingServices.CreateViewInfo(), m_alarmErrorWorkspaceBuilder.ViewID);
            PrimaryApplicationWorkspaceService.WorkspaceRegistration.Add(m_epmsZoneWorkspaceBuilder, ViewBuildingServices.CreateTabViewInfo(Ralsanex.Protocol.Client.PerformanceMonitoring.Properties.LanguageResources.PerformanceMonitoring, "", true, 2), ResultsTabWorkspaceID);
            PrimaryApplicationWorkspaceService.WorkspaceRegistration.Add(m_epmsContentDeckWorkspaceBuilder, ViewBuildingServices.CreateZoneViewInfo(EpmsLayerContentZoneID), m_epmsZoneWorkspaceBuilder.ViewID);
            OnTelecomAppPreActivate();
        }

        protected sealed override void OnAppActivate()
        {
            // A page builder goes through ViewRegistration and a workspace builder through
            // WorkspaceRegistration; either way it lands in the signal structure zone of the
            // scenario manager's signal zone view.
            if (m_signalStructureAreaPageBuilder != null)
            {
                PrimaryApplicationWorkspaceService.ViewRegistration.Add(m_signalStructureAreaPageBuilder, ViewBuildingServices.CreateZoneViewInfo(m_scenarioManagerViewAccessor.SignalStructureAreaZoneDescriptor), m_scenarioManagerViewAccessor.SignalZoneViewId);
            }
            else if (m_signalStructureAreaWorkspaceBuilder != null)
            {
                PrimaryApplicationWorkspaceService.WorkspaceRegistration.Add(m_signalStructureAreaWorkspaceBuilder, ViewBuildingServices.CreateZoneViewInfo(m_scenarioManagerViewAccessor.SignalStructureAreaZoneDescriptor), m_scenarioManagerViewAccessor.SignalZoneViewId);
            }

            // Summary joins the results tab with value 0, next to the alarm/error (1) and
            // performance-monitoring (2) tabs added at pre-activate.
            PrimaryApplicationWorkspaceService.ViewRegistration.Add(m_bertSummaryPageBuilder, ViewBuildingServices.CreateTabViewInfo(LanguageResources.Summary, LanguageResources.Summary, 0), ResultsTabWorkspaceID);

            // The toolbar builder exists only when Tx is present; DirectionConfiguration cannot
            // change after construction, so this check matches the one that created it.
            if (IsTxPresent())
            {
                SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.GlobalInjectionToolBarItem, m_globalInjectionToolBarItemPresenterBuilder);
            }
            SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.ErrorAlarmInjectionStatusIndicator, m_globalInjectionStatusItemPresenterBuilder);

            // Placed in the selection zone of the performance-monitoring workspace, which was
            // already added at pre-activate.
            PrimaryApplicationWorkspaceService.ViewRegistration.Add(m_epmsLayerSelectionPageBuilder, ViewBuildingServices.CreateZoneViewInfo(EpmsLayerSelectionZoneID), m_epmsZoneWorkspaceBuilder.ViewID);

            OnTelecomAppActivate();
        }

        protected sealed override void OnAppPostActivate()
        {
            OnTelecomAppPostActivate();
        }

        /// <summary>
        /// Runs the subclass hook first, then removes the views added in OnAppActivate; workspaces
        /// added at pre-activate stay until post-deactivate.
        /// </summary>
        protected sealed override void OnAppDeactivate()
        {
            OnTelecomAppDeactivate();
            if (m_signalStructureAreaPageBuilder != null)
            {
                PrimaryApplicationWorkspaceService.ViewRegistration.Remove(m_signalStructureAreaPageBuilder.ViewID);
            }
            else if (m_signalStructureAreaWorkspaceBuilder != null)
            {
                PrimaryApplicationWorkspaceService.WorkspaceRegistration.Remove(m_signalStructureAreaWorkspaceBuilder.ViewID);
            }

            // Relies on the summary builder still being set; it is never cleared in this class.
            PrimaryApplicationWorkspaceService.ViewRegistration.Remove(m_bertSummaryPageBuilder.ViewID);

            if (IsTxPresent())
            {
                SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.GlobalInjectionToolBarItem);
            }
            PrimaryApplicationWorkspaceService.ViewRegistration.Remove(m_epmsLayerSelectionPageBuilder.ViewID);

            SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.ErrorAlarmInjectionStatusIndicator);
        }

        /// <summary>
        /// Only forwards to the subclass hook.
        /// </summary>
        protected sealed override void OnAppPostInitialize()
        {
            OnTelecomAppPostInitialize();
        }

        /// <summary>
        /// Removes the pre-activate workspaces in reverse order, each child before its parent:
        /// zoom-in box before its deck, content deck before the zone workspace.
        /// </summary>
        [CoverageExclude]
        protected sealed override void OnAppPostDeactivate()
        {
            OnTelecomAppPostDeactivate();
            PrimaryApplicationWorkspaceService.WorkspaceRegistration.Remove(m_zoomInWorkspaceBuilder.ViewID);
            PrimaryApplicationWorkspaceService.WorkspaceRegistration.Remove(m_alarmErrorWorkspaceBuilder.ViewID);

            PrimaryApplicationWorkspaceService.WorkspaceRegistration.Remove(m_epmsContentDeckWorkspaceBuilder.ViewID);
            PrimaryApplicationWorkspaceService.WorkspaceRegistration.Remove(m_epmsZoneWorkspaceBuilder.ViewID);
        }

        [CoverageExclude]
        protected sealed override void OnAppPreDeactivate()
        {
            OnTelecomAppPreDeactivate();
        }

        /// <summary>
        /// Runs the hook before clearing, so an override can still use the alarm/error builders and
        /// IDs here.
        /// </summary>
        [CoverageExclude]
        protected sealed override void OnAppPostUninitialize()
        {
            OnTelecomAppPostUninitialize();
            m_alarmErrorWorkspaceBuilder = null;
            m_zoomInWorkspaceBuilder = null;
            AlarmErrorZoomInWorkspaceID = null;
            AlarmErrorDeckWorkspaceID = null;
            m_globalInjectionToolBarItemPresenterBuilder = null;
        }

        /// <summary>
        /// Shows the results tab once it is loaded; until then the summary page is shown.
        /// </summary>
        public override ViewID StartedViewIDToShow
        {
            get
            {
                return PrimaryApplicationWorkspaceService.ViewActivation.IsViewLoaded(ResultsTabWorkspaceID) ? ResultsTabWorkspaceID : m_bertSummaryPageBuilder.ViewID;
            }
        }

        /// <summary>
        /// Every activation, reactivation or not, shows the interface tab workspace; the flag is
        /// not read.
        /// </summary>
        protected override ViewID GetViewIDToShow(bool reactivationInProgress)
        {
            return ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.InterfaceTabWorkspaceViewID;
        }

        void RegisterChildInitializable()
        {
            RegisterChildInitializable(PatternLayoutOrganizer);
            RegisterChildInitializable(ConnectorLayoutOrganizer);
            RegisterChildInitializable(ClockSyncLayoutOrganizer);
        }
        void RegisterChildActivable()
        {
            RegisterChildActivable(ConnectorLayoutOrganizer);
            RegisterChildActivable(ClockSyncLayoutOrganizer);
            RegisterChildActivable(PatternLayoutOrganizer);
        }
        /// <summary>
        /// Needs both alarm/error builders, so it is only valid between their creation in
        /// OnAppInitialize and their clearing in post-uninitialize; it makes the given page both
        /// the zoom-in target and the deck's selected view.
        /// </summary>
        protected void SetMainErrorAlarmPageId(ViewID mainErrorAlarmPageId)
        {
            Guard.ThrowIfParamNull(mainErrorAlarmPageId, "mainErrorAlarmPageId");

            m_zoomInWorkspaceBuilder.ZoomInPageID = mainErrorAlarmPageId;
            m_alarmErrorWorkspaceBuilder.Controller.SelectedView = mainErrorAlarmPageId;
        }
        /// <summary>
        /// True for every value except RxOnly.
        /// </summary>
        protected bool IsTxPresent()
        {
            return DirectionConfiguration != DirectionConfiguration.RxOnly;
        }
        /// <summary>
        /// True for every value except TxOnly.
        /// </summary>
        protected bool IsRxPresent()
        {
            return DirectionConfiguration != DirectionConfiguration.TxOnly;
        }

        /// <summary>
        /// Empty by default; the sealed overrides call this hook and its siblings after the shared
        /// steps in pre-activate and activate, before them in deactivate, post-deactivate and
        /// post-uninitialize, and as the only step in post-activate, post-initialize and
        /// pre-deactivate.
        /// </summary>
        [CoverageExclude]
        protected virtual void OnTelecomAppPreInitialize()
        {
        }

        /// <summary>
        /// The alarm/error builders exist at this point, but the signal structure area and summary
        /// builders do not yet.
        /// </summary>
        [CoverageExclude]
        protected virtual void OnTelecomAppInitialize()
        {

        }

        [CoverageExclude]
        protected virtual void OnTelecomAppUninitialize()
        {

        }

        [CoverageExclude]
        protected virtual void OnTelecomAppPreActivate()
        {

        }

        [CoverageExclude]
        protected virtual void OnTelecomAppActivate()
        {

        }

        [CoverageExclude]
        protected virtual void OnTelecomAppPostActivate()
        {

        }

        [CoverageExclude]
        protected virtual void OnTelecomAppPostInitialize()
        {

        }

        [CoverageExclude]
        protected virtual void OnTelecomAppDeactivate()
        {

        }

        [CoverageExclude]
        protected virtual void OnTelecomAppPostDeactivate()
        {

        }

        [CoverageExclude]
        protected virtual void OnTelecomAppPreDeactivate()
        {

        }

        [CoverageExclude]
        protected virtual void OnTelecomAppPostUninitialize()
        {

        }

        /// <summary>
        /// Returns null by default; an override returns a builder for the given view ID, and then
        /// the workspace factory below must keep returning null.
        /// </summary>
        protected virtual IApplicationPageBuilder CreateSignalStructureAreaPageBuilder(ViewID signalStructureAreaViewId)
        { return null; }

        /// <summary>
        /// Returns null by default; an override is the alternative to the page factory above and is
        /// not registered as a static builder.
        /// </summary>
        protected virtual WorkspaceBuilder CreateSignalStructureAreaWorkspaceBuilder(ViewID signalStructureAreaViewId)
        { return null; }

        /// <summary>
        /// Two levels up from this scenario's OrganizationID in the organization hierarchy.
        /// </summary>
        public OrganizationID ScenarioManagerOrganizationID
        {
            get { return OrganizationID.Parent.Parent; }
        }
    }
}
