/*
 * Builds the screen layout for one test scenario and keeps it in step with the scenario's adaptive
 * content. The constructor works out fixed view IDs and a two-zone summary layout, and hooks
 * UpdateLayout and InvalidateLayout onto the adaptive-content listener. The base lifecycle then
 * runs in order: pre-initialize configures the DsnPdh and connector sub-organizers, initialize
 * creates every builder and the auto-detect form, activate registers them into workspaces and
 * shared UI slots, and deactivate removes them again. Content changes go through UpdateLayout,
 * which shows the parameter-settings page only while content exists and passes the Tx/Rx parts on
 * to both sub-organizers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Besides organizing the layout, it serves as the form creator: OnAppInitialize passes `this`
    /// to the auto-detect workspace form builder, and CreateWorkspaceForm builds the concrete form.
    /// </summary>
    internal class NICSUEmulationScenarioLayoutOrganizer:
        ApplicationScenarioUILayoutOrganizer,
        IAutoDetectFormGetterLayoutParam,
        IApplicationWorkspaceFormCreator<IAutoDetectWorkspaceForm>
    {

        //Views
        private const String SUMMARY_STATUS_ZONE = "Summary Status Zone";
        /// <summary>
        /// Each zone name is used twice, as the key given to AddZone in the constructor and as the
        /// target in CreateZoneViewInfo in OnAppActivate. Both uses must stay identical or the
        /// pages will not land in their zones.
        /// </summary>
        private const String SUMMARY_ALARMERROR_ZONE = "Summary Alarm/Error Zone";
        //Help
        protected const int SignalHelpID = 1000000;
        /// <summary>
        /// These IDs are passed straight to HelpPageFactory in OnAppInitialize. The signal help
        /// goes to the parameter-settings page and the summary help goes to the alarm/error page.
        /// </summary>
        protected const int SummaryHelpID = 2000000;


        /// <summary>
        /// The parameter-settings page ID lives under the parameter-settings deck's organization.
        /// The other three IDs hang off this scenario's own OrganizationID or a child of it.
        /// </summary>
        private readonly ViewID m_nicsuEmulationParameterSettingsPageViewID;
        private readonly ViewID m_autoDetectPageViewID;
        private readonly ViewID m_summaryZoneViewID;
        private readonly ViewID m_ds1PatternAlarmErrorPageViewID;
        /// <summary>
        /// Created in OnAppInitialize from m_zoneLayout. It is added as a tab of the results
        /// workspace on activation and hosts both summary pages.
        /// </summary>
        private ZoneWorkspaceBuilder m_summaryZoneBuilder;

        /// <summary>
        /// Assigned once in the constructor, so the zones already exist before OnAppInitialize
        /// hands the layout to the zone workspace builder.
        /// </summary>
        private readonly ZoneLayout m_zoneLayout;
        private IApplicationPageBuilder
            m_nicsuScenarioParameterSettingsPageBuilder;
        private IApplicationPageBuilder
            m_signalStructureAreaPageBuilder;
        private IApplicationPageBuilder
            m_nicsuEmulationSummaryPageBuilder;
        private IApplicationPageBuilder
            m_nicsuAlarmErrorPageBuilder;

        /// <summary>
        /// This one controller is shared with both sub-organizers and with the dynamic builder
        /// registration. As a result, all of them react to the same content and can be deactivated
        /// together by passing this controller.
        /// </summary>
        private readonly IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> m_dsnPdhBertDecoupledAdaptiveContentController;
        /// <summary>
        /// Receives content notifications once RegisterAdaptiveContent links it to the controller
        /// in OnAppPreInitialize. Its action lists are filled in the constructor.
        /// </summary>
        private readonly IAdaptiveContentLayoutListener<IDsnPdhBertScenarioAdaptiveContent> m_dsnPdhBertDecoupledAcListener =
            new AdaptiveContentLayoutListener<IDsnPdhBertScenarioAdaptiveContent>();
        private readonly IApplicationScenarioManagerViewAccessor m_scenarioManagerViewAccessor;
        private readonly IApplicationScenarioManagerInterfaceTabWorkspaceAccessor m_applicationScenarioManagerInterfaceTabWorkspaceAccessor;

        private IDsnPdhLayoutOrganizerBoth DsnPdhLayoutOrganizer { get; set; }
        private ITelecomConnectorLayoutOrganizer ConnectorLayoutOrganizer { get; set; }
        private ViewID AutoDetectDeckWorkspaceId { get; set; }
        private WorkspaceBuilder AutoDetectDeckWorkspaceBuilder { get; set; }
        private IApplicationPageBuilder
            m_autoDetectPageBuilder;
        private IApplicationFormBuilder<IAutoDetectWorkspaceForm>
             m_autoDetectWorkspaceFormBuilder;

        private ISharedUIItemPresenterBuilder
            m_loopbackStatusItemPresenterBuilder;

        private ISharedUIItemPresenterBuilder
            m_portStatusIndicatorPresenterBuilder;

        private ISharedUIItemPresenterBuilder
            m_clockSyncStatusIndicatorPresenterBuilder;

        public NICSUEmulationScenarioLayoutOrganizer(
            OrganizationID testScenarioID,  
            IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider,
            IAdaptiveContentLayoutController<IScenarioActivationTypeAdaptiveContent> scenarioActivatorStatusdaptiveContent,
            ISharedUILayout sharedUILayout,
            ISharedUILayoutActivator sharedUILayoutActivator,
            IApplicationScenarioManagerViewAccessor scenarioManagerViewAccessor,
            IApplicationShellSetupTabWorkspaceViewIdAccessor applicationShellSetupTabWorkspaceViewIDAccessor,
            IPageFolderItemLayoutParamFactory pageFolderItemLayoutParamFactory,
            IApplicationScenarioManagerInterfaceTabWorkspaceAccessor applicationScenarioManagerInterfaceTabWorkspaceAccessor,
            IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> dsnPdhBertDecoupledAdaptiveContentControllerController,
            IDsnPdhLayoutOrganizerBoth dsnPdhLayoutOrganizer,
            ITelecomConnectorLayoutOrganizer connectorLayoutOrganizer,
            IGlobalInjectionViewSetter globalInjectionViewSetter,
            ITestCaseHandlerFeatureUILayoutOrganizer testCaseHandlerLayoutOrganizer
            )
            : base(
            testScenarioID, 
            serviceProvider, 
            scenarioActivatorStatusdaptiveContent,
            sharedUILayoutActivator,
            sharedUILayout,
            applicationShellSetupTabWorkspaceViewIDAccessor, 
            pageFolderItemLayoutParamFactory,
            globalInjectionViewSetter, 
            testCaseHandlerLayoutOrganizer)
        {
            // Only these two arguments are guarded. The remaining dependencies are stored as given
            // and are first dereferenced in the lifecycle methods.
            Guard.ThrowIfParamNull(dsnPdhBertDecoupledAdaptiveContentControllerController, "dsnPdhBertDecoupledAdaptiveContentControllerController");
            Guard.ThrowIfParamNull(dsnPdhLayoutOrganizer, "dsnPdhLayoutOrganizer");
            m_scenarioManagerViewAccessor = scenarioManagerViewAccessor;
            m_applicationScenarioManagerInterfaceTabWorkspaceAccessor = applicationScenarioManagerInterfaceTabWorkspaceAccessor;
            // Nests the settings page's organization under the parameter-settings deck workspace,
            // so its view belongs to that deck rather than to this scenario's organization.
            OrganizationID nicsuEmulationParameterSettingsPageOrganizationID =
                ViewBuildingServices.CreateOrganizationID(
                    applicationScenarioManagerInterfaceTabWorkspaceAccessor.ParameterSettingsAreaDeckWorkspaceOrganizationID,
                    "nicsuEmulationParameterSettingsPage");
            OrganizationID summaryZoneOrganizationID =
                ViewBuildingServices.CreateOrganizationID(OrganizationID, "Summary Zone");
            // The view type here is the open generic IApplicationView<>. The uniqueness of the ID
            // comes from the context built just above.
            m_nicsuEmulationParameterSettingsPageViewID =
                ViewBuildingServices.CreateViewID(
                    typeof(IApplicationView<>), new ViewContext(nicsuEmulationParameterSettingsPageOrganizationID));
            m_autoDetectPageViewID = ViewBuildingServices.CreateViewID(typeof(AutoDetectPage), new ViewContext(OrganizationID));
            m_summaryZoneViewID =
                ViewBuildingServices.CreateViewID(typeof(ZoneWorkspace), new ViewContext(summaryZoneOrganizationID));
            m_ds1PatternAlarmErrorPageViewID = ViewBuildingServices.CreateViewID(typeof(DsnPdhDs1PatternAlarmErrorPage),
                                                                                 new ViewContext(OrganizationID));

            DsnPdhLayoutOrganizer = dsnPdhLayoutOrganizer;
            ConnectorLayoutOrganizer = connectorLayoutOrganizer;

            m_dsnPdhBertDecoupledAdaptiveContentController =
                dsnPdhBertDecoupledAdaptiveContentControllerController;
            // The handlers are added here rather than at activation, so the listener is wired
            // before the controller can send anything.
            m_dsnPdhBertDecoupledAcListener.UpdateLayoutsActionList.Add(UpdateLayout);
            m_dsnPdhBertDecoupledAcListener.InvalidateLayoutActionList.Add(InvalidateLayout);

            // A Rectangle is x, y, width, height. The status zone covers y 0 to 35, and the
            // alarm/error zone starts right below it at 35 and is 70 high, ending at 105. Both
            // span a width of 100.
            m_zoneLayout = new ResizableFreeFormZoneLayout();
            m_zoneLayout.AddZone(SUMMARY_STATUS_ZONE, new Rectangle(0, 0, 100, 35), BorderStyle.None);
            m_zoneLayout.AddZone(SUMMARY_ALARMERROR_ZONE, new Rectangle(0, 35, 100, 70), BorderStyle.None);
        }

        /// <summary>
        /// Runs before OnAppInitialize. It makes both sub-organizers children of this organizer's
        /// initialize and activate cycle, links the listener to the controller, and pushes the base
        /// class tab IDs and the shared controller into the sub-organizers.
        /// </summary>
        protected sealed override void OnAppPreInitialize()
        {
            RegisterChildInitialized();
            RegisterChildActivable();
            RegisterAdaptiveContent(
                m_dsnPdhBertDecoupledAdaptiveContentController,
                m_dsnPdhBertDecoupledAcListener);
            DsnPdhLayoutOrganizer.FunctionsTabWorkspaceID = FunctionsTabWorkspaceID;
            DsnPdhLayoutOrganizer.SetupTabWorkspaceID = SetupTabWorkspaceViewID;
            DsnPdhLayoutOrganizer.ResultsTabWorkspaceID = ResultsTabWorkspaceID;
            DsnPdhLayoutOrganizer.DsnPdhAdaptiveContent =
                m_dsnPdhBertDecoupledAdaptiveContentController;
            // Both sub-organizers are set to the coupled direction configuration, so Tx and Rx are
            // treated as one pair.
            DsnPdhLayoutOrganizer.DirectionConfiguration = DirectionConfiguration.BothCoupled;

            ConnectorLayoutOrganizer.ConnectorAdaptiveContent =
                m_dsnPdhBertDecoupledAdaptiveContentController;
            ConnectorLayoutOrganizer.DirectionConfiguration = DirectionConfiguration.BothCoupled;
            // Tx and Rx share Port1, which matches the single Port1 status indicator registered in
            // OnAppActivate.
            ConnectorLayoutOrganizer.SetTxPortPosition(PortPosition.Port1);
            ConnectorLayoutOrganizer.SetRxPortPosition(PortPosition.Port1);
        }

        protected sealed override void OnAppInitialize()
        {
            // Static builders, registered with RegisterStaticBuilder, are always part of the
            // layout. The parameter-settings builder below is registered as dynamic against the
            // controller instead, so it only appears when UpdateLayout asks for it.
            m_signalStructureAreaPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<
                NICSUEmulationSignalStructureAreaPage,
                NICSUEmulationSignalStructureAreaPresenter,
                INICSUEmulationSignalStructureAreaModelProvider,
                IModifyStructureFormGetterLayoutParam, 
                INICSUEmulationSignalStructureAreaView>(m_scenarioManagerViewAccessor.SignalStructureAreaViewId);
            RegisterStaticBuilder(m_signalStructureAreaPageBuilder);

            m_nicsuScenarioParameterSettingsPageBuilder =
                ViewBuilderFactory
                    .CreateApplicationPageBuilder<NICSUEmulationScenarioParameterSettingsPage,
                    NICSUEmulationScenarioParameterSettingsPresenter,
                    INICSUEmulationScenarioParameterSettingsModelProvider,
                    INICSUEmulationScenarioParameterSettingsView>(m_nicsuEmulationParameterSettingsPageViewID);
            // Because this builder is tied to the controller,
            // DeactivateDynamicApplicationPageBuilders in InvalidateLayout can remove the page
            // without naming it.
            RegisterDynamicPageBuilder(
                m_nicsuScenarioParameterSettingsPageBuilder,
                m_dsnPdhBertDecoupledAdaptiveContentController);

            m_nicsuEmulationSummaryPageBuilder =
                ViewBuilderFactory
                    .CreateApplicationPageBuilder<NICSUEmulationSummaryPage,
                    NICSUEmulationSummaryPresenter,
                    INICSUEmulationSummaryModelProvider,
                    INICSUEmulationSummaryView>(
                    ViewBuildingServices.CreateViewID(typeof(NICSUEmulationSummaryPage),
                                                      new ViewContext(OrganizationID)));
            RegisterStaticBuilder(m_nicsuEmulationSummaryPageBuilder);

            // The deck workspace ID uses the scenario's OrganizationID. OnAppActivate targets this
            // same ID when placing the auto-detect page inside the form.
            AutoDetectDeckWorkspaceId = new ViewID(typeof(DeckWorkspace), new ViewContext(OrganizationID));
            AutoDetectDeckWorkspaceBuilder = ViewBuildingServices.CreateDeckWorkspaceBuilder(AutoDetectDeckWorkspaceId, false, false);
            // Passes this organizer as the form creator, which lets the builder obtain the form
            // through CreateWorkspaceForm.
            m_autoDetectWorkspaceFormBuilder = ViewBuilderFactory.CreateApplicationWorkspaceFormBuilder
                <IAutoDetectWorkspaceForm, IAutoDetectWorkspaceFormView>(
                AutoDetectDeckWorkspaceBuilder, this);
            RegisterStaticBuilder(m_autoDetectWorkspaceFormBuilder);

            m_autoDetectPageBuilder =
                ViewBuilderFactory
                    .CreateApplicationPageBuilder<AutoDetectPage,
                    AutoDetectPresenter,
                    IAutoDetectModelProvider,
                    IAutoDetectPageView>(m_autoDetectPageViewID);
            RegisterStaticBuilder(m_autoDetectPageBuilder);
            
            // The form is built here and not on activation. AutoDetectForm is therefore null until
            // this method runs, and OnAppActivate and OnAppDeactivate depend on it being set.
            this.AutoDetectForm = m_autoDetectWorkspaceFormBuilder.CreateForm();
            AutoDetectForm.WorkspaceRoot.ZoneActivationManager.Enabled = true;
            this.AutoDetectForm.TitleBarText.Text = LanguageResources.AutoDetect;
            // A fixed size of 285 by 145 for the form's workspace view.
            AutoDetectForm.WorkspaceViewSize = new Size(285, 145);

            // Uses the zone layout built in the constructor, so the zone names used in
            // OnAppActivate already exist in it. The fourth argument is passed as null.
            m_summaryZoneBuilder = ViewBuildingServices.CreateZoneWorkspaceBuilder(m_summaryZoneViewID, false, m_zoneLayout, null, BorderStyle.None);

            m_nicsuAlarmErrorPageBuilder =
                ViewBuilderFactory
                    .CreateApplicationPageBuilder<NICSUAlarmErrorPage,
                    NICSUAlarmErrorPresenter,
                    IDsnPdhDs1AlarmErrorModelProvider,
                    INICSUAlarmErrorView>(m_ds1PatternAlarmErrorPageViewID);
            RegisterStaticBuilder(m_nicsuAlarmErrorPageBuilder);


            // There is one presenter builder for each shared UI slot filled in OnAppActivate:
            // loopback, Port1 status and clock sync.
            m_loopbackStatusItemPresenterBuilder =
                SharedUIItemPresenterBuilderFactory
                    .CreateSharedUIItemPresenterBuilder<
                    LoopbackStatusIndicatorPresenter,
                    INICSUEmulationDs1LoopbackStatisticModelProvider,
                    IToolStripStatusIndicatorView>();
            RegisterStaticBuilder(m_loopbackStatusItemPresenterBuilder);

            m_portStatusIndicatorPresenterBuilder =
                SharedUIItemPresenterBuilderFactory
                    .CreateSharedUIItemPresenterBuilder
                   <CoupledTransportElectricalPerPortStatusPresenter,
                    ICoupledElectricalTransportPerPortStatusModelProvider,
                    ITransportElectricalPerPortStatusView>();
            RegisterStaticBuilder(m_portStatusIndicatorPresenterBuilder);

            m_clockSyncStatusIndicatorPresenterBuilder =
                SharedUIItemPresenterBuilderFactory
                    .CreateSharedUIItemPresenterBuilder
                   <ClockSyncStatusIndicatorPresenter,
                    IClockSyncStatusIndicatorModelProvider,
                    IClockSyncStatusIndicatorView>();
            RegisterStaticBuilder(m_clockSyncStatusIndicatorPresenterBuilder);

            // Help is registered against view IDs rather than builders, so the registration does
            // not depend on the builders existing.
            IHelpPage signalHelpPage = HelpPageFactory.CreateHelpPage(SignalHelpID);
            HelpRegistrationService.Register(this.m_nicsuEmulationParameterSettingsPageViewID, signalHelpPage);
            IHelpPage summaryHelpPage = HelpPageFactory.CreateHelpPage(SummaryHelpID);
            HelpRegistrationService.Register(this.m_ds1PatternAlarmErrorPageViewID, summaryHelpPage);
        }

        /// <summary>
        /// Clears the four page builders and the three presenter builders, and detaches the
        /// sub-organizers from the tab IDs and from the controller. The auto-detect builders, the
        /// summary zone builder, the form and the sub-organizers' direction and port settings are
        /// left as they are.
        /// </summary>
        protected sealed override void OnAppUninitialize()
        {

            m_signalStructureAreaPageBuilder = null;
            m_nicsuScenarioParameterSettingsPageBuilder = null;
            m_nicsuEmulationSummaryPageBuilder = null;
            m_nicsuAlarmErrorPageBuilder = null;
            DsnPdhLayoutOrganizer.FunctionsTabWorkspaceID = null;
            DsnPdhLayoutOrganizer.SetupTabWorkspaceID = null;
            DsnPdhLayoutOrganizer.ResultsTabWorkspaceID = null;
            DsnPdhLayoutOrganizer.DsnPdhAdaptiveContent = null;
            ConnectorLayoutOrganizer.ConnectorAdaptiveContent = null;
            m_loopbackStatusItemPresenterBuilder = null;
            m_portStatusIndicatorPresenterBuilder = null;
            m_clockSyncStatusIndicatorPresenterBuilder = null;
        }

        /// <summary>
        /// Assumes OnAppInitialize has run, since every builder and the form are used here. The
        /// summary zone workspace is added as a tab under ResultsTabWorkspaceID before the two
        /// summary pages are placed into its zones.
        /// </summary>
        protected sealed override void OnAppActivate()
        {
            PrimaryApplicationWorkspaceService.ViewRegistration.Add(this.m_signalStructureAreaPageBuilder, ViewBuildingServices.CreateZoneViewInfo(this.m_scenarioManagerViewAccessor.SignalStructureAreaZoneDescriptor), m_scenarioManagerViewAccessor.SignalZoneViewId);
            PrimaryApplicationWorkspaceService.WorkspaceRegistration.Add(m_summaryZoneBuilder, ViewBuildingServices.CreateTabViewInfo(Properties.LanguageResources.Summary, Properties.LanguageResources.Summary, 0), ResultsTabWorkspaceID);


            // The zone is chosen by name through CreateZoneViewInfo, and the parent is the summary
            // zone workspace registered just above.
            PrimaryApplicationWorkspaceService.ViewRegistration.Add(m_nicsuEmulationSummaryPageBuilder, ViewBuildingServices.CreateZoneViewInfo(SUMMARY_STATUS_ZONE), m_summaryZoneBuilder.ViewID);
            PrimaryApplicationWorkspaceService.ViewRegistration.Add(m_nicsuAlarmErrorPageBuilder, ViewBuildingServices.CreateZoneViewInfo(SUMMARY_ALARMERROR_ZONE), m_summaryZoneBuilder.ViewID);

            // The auto-detect page goes into the form's own workspace root, not into the primary
            // application workspace.
            AutoDetectForm.WorkspaceRoot.ViewRegistration.Add(m_autoDetectPageBuilder, ViewBuildingServices.CreateViewInfo(), AutoDetectDeckWorkspaceId);

            // Each shared slot gets the presenter builder created for it. OnAppDeactivate removes
            // them by the same slot keys.
            SharedUILayoutRegistration
                .AddItemPresenterBuilder(
                    SharedUIItems.LoopbackToolBarItem, m_loopbackStatusItemPresenterBuilder);

            SharedUILayoutRegistration
                .AddItemPresenterBuilder(
                    SharedUIItems.Port1TransportElectricalPortStatusIndicator, m_portStatusIndicatorPresenterBuilder);

            SharedUILayoutRegistration
                .AddItemPresenterBuilder(
                    SharedUIItems.ClockSyncStatusIndicator, m_clockSyncStatusIndicatorPresenterBuilder);

        }

        /// <summary>
        /// Undoes OnAppActivate using the builders' ViewIDs. The builders must still be non-null,
        /// so this has to run before OnAppUninitialize.
        /// </summary>
        protected sealed override void OnAppDeactivate()
        {
            this.AutoDetectForm.WorkspaceRoot.ViewRegistration.Remove(m_autoDetectPageBuilder.ViewID);

            PrimaryApplicationWorkspaceService.ViewRegistration.Remove(m_signalStructureAreaPageBuilder.ViewID);
            PrimaryApplicationWorkspaceService.ViewRegistration.Remove(m_nicsuAlarmErrorPageBuilder.ViewID);
            PrimaryApplicationWorkspaceService.ViewRegistration.Remove(m_nicsuEmulationSummaryPageBuilder.ViewID);
            PrimaryApplicationWorkspaceService.WorkspaceRegistration.Remove(m_summaryZoneBuilder.ViewID);

            SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.LoopbackToolBarItem);
            SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.Port1TransportElectricalPortStatusIndicator);
            SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.ClockSyncStatusIndicator);
        }

        /// <summary>
        /// If the results tab workspace is not loaded yet, the summary page's view ID is returned;
        /// otherwise the results tab itself is returned. The summary page ID depends on
        /// m_nicsuEmulationSummaryPageBuilder, which is null after OnAppUninitialize.
        /// </summary>
        public override ViewID StartedViewIDToShow
        {
            get
            {
                if (!PrimaryApplicationWorkspaceService.ViewActivation.IsViewLoaded(ResultsTabWorkspaceID))
                {
                    return m_nicsuEmulationSummaryPageBuilder.ViewID;
                }
                else
                {
                    return ResultsTabWorkspaceID;
                }
            }
        }

        /// <summary>
        /// The reactivationInProgress flag is ignored, so both first activation and reactivation
        /// return the scenario manager's interface tab workspace.
        /// </summary>
        protected override ViewID GetViewIDToShow(bool reactivationInProgress)
        {
            return m_applicationScenarioManagerInterfaceTabWorkspaceAccessor.InterfaceTabWorkspaceViewID;
        }

        /// <summary>
        /// Called through the listener's UpdateLayoutsActionList. For non-null content, the
        /// activation map holds the parameter-settings page with an empty ViewInfo. For null
        /// content, the map is empty. The connector organizer is updated before the DsnPdh
        /// organizer.
        /// </summary>
        private void UpdateLayout(IDsnPdhBertScenarioAdaptiveContent content)
        {
            var pagesToActivate = new Dictionary<ViewID, IViewInfo>();
            var pagesToDeactivate = new List<ViewID>();
            if (content != null)
            {
                pagesToActivate.Add(
                    m_nicsuScenarioParameterSettingsPageBuilder.ViewID, new ViewInfo());
            }

            // Nothing is added to pagesToDeactivate in this method, so this call always receives
            // an empty list.
            UpdateDynamicContentSharedUIItems(pagesToDeactivate, m_dsnPdhBertDecoupledAdaptiveContentController);

            // The parameter-settings page is placed into the parameter-settings deck workspace,
            // the same deck whose organization was used for the page's view ID in the constructor.
            UpdateDynamicContentWorkspace(
                m_applicationScenarioManagerInterfaceTabWorkspaceAccessor.ParameterSettingsAreaDeckWorkspaceViewID,
                pagesToActivate,
                m_dsnPdhBertDecoupledAdaptiveContentController);
            UpdateConnectorAdaptiveContent(content);
            UpdateDsnPdhAdaptiveContent(content);
        }

        /// <summary>
        /// Called through the listener's InvalidateLayoutActionList. The sub-organizers are
        /// invalidated first, and then the dynamic page and presenter builders tied to the
        /// controller are deactivated. The presenter deactivation also runs inside
        /// InvalidateConnectorAdaptiveContent, so it happens twice per invalidation.
        /// </summary>
        private void InvalidateLayout()
        {
            InvalidateDsnPdhAdaptiveContent();
            InvalidateConnectorAdaptiveContent();
            DeactivateDynamicApplicationPageBuilders(m_dsnPdhBertDecoupledAdaptiveContentController);
            DeactivateDynamicSharedUIItemPresenterBuilders(m_dsnPdhBertDecoupledAdaptiveContentController);
        }


        /// <summary>
        /// UpdateLayout passes its IDsnPdhBertScenarioAdaptiveContent here as
        /// IDsnPdhFeatureAdaptiveContent. Null content becomes null for both Tx and Rx.
        /// </summary>
        private void UpdateDsnPdhAdaptiveContent(IDsnPdhFeatureAdaptiveContent content)
        {
            DsnPdhLayoutOrganizer.UpdateDsnPdhAdaptiveContent(content != null ? content.TxDsnPdh : null, content != null ? content.RxDsnPdh : null);
        }

        private void InvalidateDsnPdhAdaptiveContent()
        {
            DsnPdhLayoutOrganizer.InvalidateDsnPdhAdaptiveContent();
        }

        /// <summary>
        /// Same null handling as the DsnPdh update: a null content sends null for both TxConnector
        /// and RxConnector.
        /// </summary>
        private void UpdateConnectorAdaptiveContent(IConnectorFeatureAdaptiveContent content)
        {
            ConnectorLayoutOrganizer.UpdateConnectorAdaptiveContent(content != null ? content.TxConnector : null, content != null ? content.RxConnector : null);
        }

        /// <summary>
        /// The dynamic shared UI presenters are deactivated before the connector organizer is
        /// invalidated.
        /// </summary>
        private void InvalidateConnectorAdaptiveContent()
        {
            DeactivateDynamicSharedUIItemPresenterBuilders(m_dsnPdhBertDecoupledAdaptiveContentController);
            ConnectorLayoutOrganizer.InvalidateConnectorAdaptiveContent();
        }

        /// <summary>
        /// Children registered here follow this organizer's initialize cycle. This is why
        /// OnAppPreInitialize calls it before the sub-organizers are configured.
        /// </summary>
        private void RegisterChildInitialized()
        {
            RegisterChildInitializable(DsnPdhLayoutOrganizer);
            RegisterChildInitializable(ConnectorLayoutOrganizer);
        }

        private void RegisterChildActivable()
        {
            RegisterChildActivable(DsnPdhLayoutOrganizer);
            RegisterChildActivable(ConnectorLayoutOrganizer);
        }

        /// <summary>
        /// Set once in OnAppInitialize and not reset afterwards.
        /// </summary>
        public IAutoDetectWorkspaceForm AutoDetectForm { get; private set; }

        /// <summary>
        /// Builds a new AutoDetectWorkspaceForm from the given work context and builder, with the
        /// third constructor argument set to true.
        /// </summary>
        public IAutoDetectWorkspaceForm CreateWorkspaceForm(IWorkContext workContext,
                                                            WorkspaceBuilder workspaceBuilder)
        {
            return new AutoDetectWorkspaceForm(workContext, workspaceBuilder, true);
        }
    }
}
