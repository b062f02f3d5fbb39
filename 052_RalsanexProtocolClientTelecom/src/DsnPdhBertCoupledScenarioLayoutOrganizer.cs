/*
 * Lays out the user interface for a DSN/PDH BERT test scenario in which one Tx setup drives both
 * directions. The constructor fixes the two parameter-settings view ids.
 * OnDsnPdhTelecomAppInitialize then builds page builders for the DSN and PDH settings pages, a
 * global setup page, ten pattern alarm/error pages and a port status presenter, attaches help
 * pages to them and registers each builder as static or dynamic. Activate and Deactivate add and
 * remove the global setup tab and the port status indicator. OnUpdateLayout uses the Tx mapping to
 * choose which settings page and which single alarm/error page the dynamic workspaces show, and
 * OnInvalidateLayout deactivates the dynamic builders again.
 */
namespace Ralsanex.Protocol.Client.Telecom
{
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
    using Ralsanex.Protocol.Client.Framework;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Client.Pattern;
    using Ralsanex.Protocol.Client.Telecom.Properties;
    using Ralsanex.Protocol.Client.TestCaseHandler;
    using Ralsanex.Protocol.Instrument.TFDsnTypes;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Coupled variant of the DSN/PDH BERT organizer. It also implements the E3E2E1 and E4E3E2E1
    /// alarms/errors layout-param interfaces, and those same interface types appear as the
    /// layout-param argument of the two matching alarm/error page builders created in
    /// OnDsnPdhTelecomAppInitialize.
    /// </summary>
    internal class DsnPdhBertCoupledScenarioLayoutOrganizer : DsnPdhBertScenarioLayoutOrganizer, IDsnPdhE3E2E1PatternAlarmsErrorsLayoutParam, IDsnPdhE4E3E2E1PatternAlarmsErrorsLayoutParam
    {
        /// <summary>
        /// View id of the DSN settings page, under the parameter-settings deck workspace.
        /// OnDsnPdhTelecomAppUninitialize sets it to null, and OnDsnPdhTelecomAppInitialize
        /// rebuilds it only while it is null.
        /// </summary>
        private ViewID m_dsnCoupledParameterSettingsPageViewID;
        /// <summary>
        /// View id of the PDH settings page. It follows the same null-and-rebuild cycle as the DSN
        /// id above.
        /// </summary>
        private ViewID m_pdhCoupledParameterSettingsPageViewID;
        /// <summary>
        /// Builder for the DSN settings page. OnUpdateLayout offers it to the parameter-settings
        /// workspace when the Tx mapping is DSN.
        /// </summary>
        private IApplicationPageBuilder m_dsnCoupledScenarioParameterSettingsPageBuilder;
        /// <summary>
        /// Builder for the PDH settings page. OnUpdateLayout offers it to the parameter-settings
        /// workspace when the Tx mapping is PDH.
        /// </summary>
        private IApplicationPageBuilder m_pdhCoupledScenarioParameterSettingsPageBuilder;
        /// <summary>
        /// Builder for the global setup page. It is registered as a static builder, and
        /// Activate/Deactivate add it to and remove it from the setup tab workspace.
        /// </summary>
        private IApplicationPageBuilder m_globalSetupPageBuilder;
        /// <summary>
        /// First of ten alarm/error page builders, one per DSN or PDH mapping. OnUpdateLayout
        /// places at most one of them in the alarm/error deck at a time.
        /// </summary>
        private IApplicationPageBuilder m_dsnPdhE4AlarmErrorPageBuilder;
        private IApplicationPageBuilder m_dsnPdhE4E3AlarmErrorPageBuilder;
        private IApplicationPageBuilder m_dsnPdhE4E3E2E1AlarmErrorPageBuilder;
        private IApplicationPageBuilder m_dsnPdhE3AlarmErrorPageBuilder;
        private IApplicationPageBuilder m_dsnPdhE3E2E1AlarmErrorPageBuilder;
        private IApplicationPageBuilder m_dsnPdhE1AlarmErrorPageBuilder;
        private IApplicationPageBuilder m_dsnPdhDs3AlarmErrorPageBuilder;
        private IApplicationPageBuilder m_dsnPdhDs1AlarmErrorPageBuilder;
        private IApplicationPageBuilder m_dsnPdhDs3Ds1AlarmErrorPageBuilder;
        private IApplicationPageBuilder m_dsnPdhDs3E1AlarmErrorPageBuilder;
        /// <summary>
        /// Builds the per-port status presenter. Activate binds it to the Port1 transport
        /// electrical status indicator slot, and Deactivate unbinds it.
        /// </summary>
        private ISharedUIItemPresenterBuilder m_portStatusIndicatorPresenterBuilder;

        /// <summary>
        /// The DirectionConfiguration.BothCoupled passed to the base constructor marks this organizer as
        /// coupled, since Tx and Rx use one configuration. Only the view ids are made here. The
        /// page builders are created later in OnDsnPdhTelecomAppInitialize.
        /// </summary>
        public DsnPdhBertCoupledScenarioLayoutOrganizer(
            OrganizationID testScenarioID,
            IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider,
            IAdaptiveContentLayoutController<IScenarioActivationTypeAdaptiveContent> scenarioActivatorStatusdaptiveContent,
            ISharedUILayout sharedUILayout,
            ISharedUILayoutActivator sharedUILayoutActivator,
            IApplicationScenarioManagerViewAccessor scenarioManagerViewAccessor,
            IApplicationShellSetupTabWorkspaceViewIdAccessor applicationShellSetupTabWorkspaceViewIDAccessor,
            IPageFolderItemLayoutParamFactory pageFolderItemLayoutParamFactory,
            IApplicationScenarioManagerInterfaceTabWorkspaceAccessor applicationScenarioManagerInterfaceTabWorkspaceAccessor,
            IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> dsnPdhBertDecoupledAdaptiveContentController,
            IDsnPdhLayoutOrganizerBoth dsnPdhLayoutOrganizer,
            ITelecomConnectorLayoutOrganizer connectorLayoutOrganizer,
            IClockSyncLayoutOrganizer clockSyncLayoutOrganizer,
            IPatternLayoutOrganizer patternLayoutOrganizer,
            IGlobalInjectionViewSetter globalInjectionViewSetter,
            ITestCaseHandlerFeatureUILayoutOrganizer testCaseHandlerLayoutOrganizer)

            : base(
            testScenarioID,
            serviceProvider,
            scenarioActivatorStatusdaptiveContent,
            sharedUILayout,
            sharedUILayoutActivator,
            scenarioManagerViewAccessor,
            applicationShellSetupTabWorkspaceViewIDAccessor,
            pageFolderItemLayoutParamFactory,
            applicationScenarioManagerInterfaceTabWorkspaceAccessor,
            dsnPdhBertDecoupledAdaptiveContentController,
            dsnPdhLayoutOrganizer,
            connectorLayoutOrganizer,
            clockSyncLayoutOrganizer,
            patternLayoutOrganizer,
            DirectionConfiguration.BothCoupled, 
            globalInjectionViewSetter,
            testCaseHandlerLayoutOrganizer)
        {
            // Both organization ids hang under the same parameter-settings deck workspace. Only
            // the name argument tells them apart, so the two pages become separate entries in that
            // deck.
            OrganizationID dsnCoupledParameterSettingsPageOrgID = this.ViewBuildingServices.CreateOrganizationID(this.ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.ParameterSettingsAreaDeckWorkspaceOrganizationID, "dsnCoupledParameterSettingsPage");
            OrganizationID pdhCoupledParameterSettingsPageOrgID = this.ViewBuildingServices.CreateOrganizationID(this.ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.ParameterSettingsAreaDeckWorkspaceOrganizationID, "pdhCoupledParameterSettingsPage");
            // The view ids are made in the constructor, and again in initialize only after an
            // uninitialize has released them, because the
            // builders created in OnDsnPdhTelecomAppInitialize and the help registrations both
            // need these same ids.
            this.m_dsnCoupledParameterSettingsPageViewID = this.ViewBuildingServices.CreateViewID(typeof(IApplicationView<>), new ViewContext(dsnCoupledParameterSettingsPageOrgID));
            // Builder construction and help registration both read these ids in
            // OnDsnPdhTelecomAppInitialize, so the ids must exist before that method runs.
            this.m_pdhCoupledParameterSettingsPageViewID = this.ViewBuildingServices.CreateViewID(typeof(IApplicationView<>), new ViewContext(pdhCoupledParameterSettingsPageOrgID));
        }

        /// <summary>
        /// Sets the shared PatternLayoutOrganizer.RtdTabIndex to 3. Setting it is this override's
        /// only work.
        /// </summary>
        protected sealed override void OnDsnPdhTelecomAppPreInitialize()
        {
            PatternLayoutOrganizer.RtdTabIndex = 3;
        }
        protected sealed override void OnDsnPdhTelecomAppInitialize(IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> adaptiveContent)
        {
            //portStatusIndicatorPresenterBuilder
            this.m_portStatusIndicatorPresenterBuilder = this.SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<CoupledTransportElectricalPerPortStatusPresenter, ICoupledElectricalTransportPerPortStatusModelProvider, ITransportElectricalPerPortStatusView>();
            // The status presenter builder is registered as static. It therefore does not go
            // through the adaptive-content path that the alarm and settings pages use.
            this.RegisterStaticBuilder(this.m_portStatusIndicatorPresenterBuilder);

            //Dsn & Pdh parameter settings
            if (this.m_dsnCoupledParameterSettingsPageViewID == null)
            {
                // Recreates the DSN id with the same workspace and name the constructor used. This
                // applies after OnDsnPdhTelecomAppUninitialize has set it to null, so a
                // re-initialized organizer points at the same deck entry as before.
                OrganizationID dsnCoupledParameterSettingsPageOrgID = this.ViewBuildingServices.CreateOrganizationID(this.ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.ParameterSettingsAreaDeckWorkspaceOrganizationID, "dsnCoupledParameterSettingsPage");
                this.m_dsnCoupledParameterSettingsPageViewID = this.ViewBuildingServices.CreateViewID(typeof(IApplicationView<>), new ViewContext(dsnCoupledParameterSettingsPageOrgID));
            }
            // The PDH id gets the same null check and rebuild, with its own page name.
            if (this.m_pdhCoupledParameterSettingsPageViewID == null)
            {
                OrganizationID pdhCoupledParameterSettingsPageOrgID = this.ViewBuildingServices.CreateOrganizationID(this.ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.ParameterSettingsAreaDeckWorkspaceOrganizationID, "pdhCoupledParameterSettingsPage");
                this.m_pdhCoupledParameterSettingsPageViewID = this.ViewBuildingServices.CreateViewID(typeof(IApplicationView<>), new ViewContext(pdhCoupledParameterSettingsPageOrgID));
            }
            // Both settings builders use the coupled settings model provider and
            // ITxPhysicalInterfaceConfigurationLayoutParam. They differ only in page, presenter
            // and view types, and in the view id they are bound to.
            this.m_dsnCoupledScenarioParameterSettingsPageBuilder = this.ViewBuilderFactory.CreateApplicationPageBuilder<DsnCoupledScenarioParameterSettingsPage, DsnCoupledScenarioParameterSettingsPresenter, IDsnPdhBertCoupledScenarioParameterSettingsModelProvider, ITxPhysicalInterfaceConfigurationLayoutParam, IDsnCoupledScenarioParameterSettingsView>(this.m_dsnCoupledParameterSettingsPageViewID);
            this.m_pdhCoupledScenarioParameterSettingsPageBuilder = this.ViewBuilderFactory.CreateApplicationPageBuilder<PdhCoupledScenarioParameterSettingsPage, PdhCoupledScenarioParameterSettingsPresenter, IDsnPdhBertCoupledScenarioParameterSettingsModelProvider, ITxPhysicalInterfaceConfigurationLayoutParam, IPdhCoupledScenarioParameterSettingsView>(this.m_pdhCoupledParameterSettingsPageViewID);

            //global
            this.m_globalSetupPageBuilder = this.ViewBuilderFactory.CreateApplicationPageBuilder<GlobalSetupPage, GlobalSetupPresenter, IGlobalSetupModelProvider, IGlobalPageLayoutParam, IGlobalSetupView>(this.ViewBuildingServices.CreateViewID(typeof(GlobalSetupPage), new ViewContext(this.OrganizationID)));

            //alarm/error pages
            ViewID dsnPdhE4E3E2E1AlarmErrorPageViewID = this.ViewBuildingServices.CreateViewID(typeof(DsnPdhE4PatternAlarmErrorPage), new ViewContext(this.OrganizationID));
            // The id named dsnPdhE4E3E2E1AlarmErrorPageViewID is made from
            // typeof(DsnPdhE4PatternAlarmErrorPage) and belongs to the E4 builder. The E4E3E2E1
            // page uses dsnPdhE4E3E2E1AlarmErrorPageViewID2 further down.
            this.m_dsnPdhE4AlarmErrorPageBuilder = this.ViewBuilderFactory.CreateApplicationPageBuilder<DsnPdhE4PatternAlarmErrorPage, DsnPdhE4PatternAlarmErrorPresenter, IDsnPdhE4PatternAlarmErrorModelProvider, IDsnPdhE4PatternAlarmErrorView>(dsnPdhE4E3E2E1AlarmErrorPageViewID);

            // Every alarm/error view id combines its own page type with this organizer's
            // OrganizationID. This keeps the ten ids distinct within the organizer.
            ViewID dsnPdhE4E3AlarmErrorPageViewID = this.ViewBuildingServices.CreateViewID(typeof(DsnPdhE4E3PatternAlarmErrorPage), new ViewContext(this.OrganizationID));
            this.m_dsnPdhE4E3AlarmErrorPageBuilder = this.ViewBuilderFactory.CreateApplicationPageBuilder<DsnPdhE4E3PatternAlarmErrorPage, DsnPdhE4E3PatternAlarmErrorPresenter, IDsnPdhE4E3PatternAlarmErrorModelProvider, IDsnPdhE4E3PatternAlarmErrorView>(dsnPdhE4E3AlarmErrorPageViewID);

            // This builder and the E3E2E1 builder take an extra layout-param type argument, one of
            // the two interfaces this class implements. The other eight alarm/error builders take
            // none.
            ViewID dsnPdhE4E3E2E1AlarmErrorPageViewID2 = this.ViewBuildingServices.CreateViewID(typeof(DsnPdhE4E3E2E1PatternAlarmErrorPage), new ViewContext(this.OrganizationID));
            this.m_dsnPdhE4E3E2E1AlarmErrorPageBuilder = this.ViewBuilderFactory.CreateApplicationPageBuilder<DsnPdhE4E3E2E1PatternAlarmErrorPage, DsnPdhE4E3E2E1PatternAlarmErrorPresenter, IDsnPdhE4E3E2E1PatternAlarmErrorModelProvider, IDsnPdhE4E3E2E1PatternAlarmsErrorsLayoutParam, IDsnPdhE4E3E2E1PatternAlarmErrorView>(dsnPdhE4E3E2E1AlarmErrorPageViewID2);

            // The E3 page follows the same id-plus-builder pattern, with no extra layout-param
            // type.
            ViewID dsnPdhE3AlarmErrorPageViewID = this.ViewBuildingServices.CreateViewID(typeof(DsnPdhE3PatternAlarmErrorPage), new ViewContext(this.OrganizationID));
            this.m_dsnPdhE3AlarmErrorPageBuilder = this.ViewBuilderFactory.CreateApplicationPageBuilder<DsnPdhE3PatternAlarmErrorPage, DsnPdhE3PatternAlarmErrorPresenter, IDsnPdhE3PatternAlarmErrorModelProvider, IDsnPdhE3PatternAlarmErrorView>(dsnPdhE3AlarmErrorPageViewID);

            ViewID dsnPdhE3E2E1AlarmErrorPageViewID = this.ViewBuildingServices.CreateViewID(typeof(DsnPdhE3E2E1PatternAlarmErrorPage), new ViewContext(this.OrganizationID));
            this.m_dsnPdhE3E2E1AlarmErrorPageBuilder = this.ViewBuilderFactory.CreateApplicationPageBuilder<DsnPdhE3E2E1PatternAlarmErrorPage, DsnPdhE3E2E1PatternAlarmErrorPresenter, IDsnPdhE3E2E1PatternAlarmErrorModelProvider, IDsnPdhE3E2E1PatternAlarmsErrorsLayoutParam, IDsnPdhE3E2E1PatternAlarmErrorView>(dsnPdhE3E2E1AlarmErrorPageViewID);

            // The E1 page also follows that pattern.
            ViewID dsnPdhE1AlarmErrorPageViewID = this.ViewBuildingServices.CreateViewID(typeof(DsnPdhE1PatternAlarmErrorPage), new ViewContext(this.OrganizationID));
            this.m_dsnPdhE1AlarmErrorPageBuilder = this.ViewBuilderFactory.CreateApplicationPageBuilder<DsnPdhE1PatternAlarmErrorPage, DsnPdhE1PatternAlarmErrorPresenter, IDsnPdhE1PatternAlarmErrorModelProvider, IDsnPdhE1PatternAlarmErrorView>(dsnPdhE1AlarmErrorPageViewID);

            // The first DSN-side alarm/error page is Ds3. With Ds1, Ds3Ds1 and Ds3E1 below, these
            // are the four DSN mappings OnUpdateLayout handles.
            ViewID dsnPdhDs3AlarmErrorPageViewID = this.ViewBuildingServices.CreateViewID(typeof(DsnPdhDs3PatternAlarmErrorPage), new ViewContext(this.OrganizationID));
            this.m_dsnPdhDs3AlarmErrorPageBuilder = this.ViewBuilderFactory.CreateApplicationPageBuilder<DsnPdhDs3PatternAlarmErrorPage, DsnPdhDs3PatternAlarmErrorPresenter, IDsnPdhDs3PatternAlarmErrorModelProvider, IDsnPdhDs3PatternAlarmErrorView>(dsnPdhDs3AlarmErrorPageViewID);

            ViewID dsnPdhDs1AlarmErrorPageViewID = this.ViewBuildingServices.CreateViewID(typeof(DsnPdhDs1PatternAlarmErrorPage), new ViewContext(this.OrganizationID));
            this.m_dsnPdhDs1AlarmErrorPageBuilder = this.ViewBuilderFactory.CreateApplicationPageBuilder<DsnPdhDs1PatternAlarmErrorPage, DsnPdhDs1PatternAlarmErrorPresenter, IDsnPdhDs1PatternAlarmErrorModelProvider, IDsnPdhDs1PatternAlarmErrorView>(dsnPdhDs1AlarmErrorPageViewID);

            ViewID dsnPdhDs3Ds1AlarmErrorPageViewID = this.ViewBuildingServices.CreateViewID(typeof(DsnPdhDs3Ds1PatternAlarmErrorPage), new ViewContext(this.OrganizationID));
            this.m_dsnPdhDs3Ds1AlarmErrorPageBuilder = this.ViewBuilderFactory.CreateApplicationPageBuilder<DsnPdhDs3Ds1PatternAlarmErrorPage, DsnPdhDs3Ds1PatternAlarmErrorPresenter, IDsnPdhDs3Ds1PatternAlarmErrorModelProvider, IDsnPdhDs3Ds1PatternAlarmErrorView>(dsnPdhDs3Ds1AlarmErrorPageViewID);

            ViewID dsnPdhDs3E1AlarmErrorPageViewID = this.ViewBuildingServices.CreateViewID(typeof(DsnPdhDs3E1PatternAlarmErrorPage), new ViewContext(this.OrganizationID));
            this.m_dsnPdhDs3E1AlarmErrorPageBuilder = this.ViewBuilderFactory.CreateApplicationPageBuilder<DsnPdhDs3E1PatternAlarmErrorPage, DsnPdhDs3E1PatternAlarmErrorPresenter, IDsnPdhDs3E1PatternAlarmErrorModelProvider, IDsnPdhDs3E1PatternAlarmErrorView>(dsnPdhDs3E1AlarmErrorPageViewID);

            //helpers
            IHelpPage signalHelpPage = this.HelpPageFactory.CreateHelpPage(SignalHelpID);
            // One signal help page instance is shared by both settings pages. Whichever of them is
            // shown, it resolves to the same help.
            this.HelpRegistrationService.Register(this.m_dsnCoupledParameterSettingsPageViewID, signalHelpPage);
            this.HelpRegistrationService.Register(this.m_pdhCoupledParameterSettingsPageViewID, signalHelpPage);

            IHelpPage alarmsErrorsHelpPage = this.HelpPageFactory.CreateHelpPage(AlarmsErrorsHelpID);
            // The ten alarm/error view ids all map to the one alarms/errors help page. The id
            // registered here is the E4 page's, despite its name.
            this.HelpRegistrationService.Register(dsnPdhE4E3E2E1AlarmErrorPageViewID, alarmsErrorsHelpPage);
            this.HelpRegistrationService.Register(dsnPdhE4E3AlarmErrorPageViewID, alarmsErrorsHelpPage);
            // The id ending in 2 is the E4E3E2E1 page's. The help calls from here on reach
            // HelpRegistrationService without "this.", which refers to the same member.
            HelpRegistrationService.Register(dsnPdhE4E3E2E1AlarmErrorPageViewID2, alarmsErrorsHelpPage);
            HelpRegistrationService.Register(dsnPdhE3AlarmErrorPageViewID, alarmsErrorsHelpPage);
            HelpRegistrationService.Register(dsnPdhE3E2E1AlarmErrorPageViewID, alarmsErrorsHelpPage);
            HelpRegistrationService.Register(dsnPdhE1AlarmErrorPageViewID, alarmsErrorsHelpPage);
            HelpRegistrationService.Register(dsnPdhDs3AlarmErrorPageViewID, alarmsErrorsHelpPage);
            HelpRegistrationService.Register(dsnPdhDs1AlarmErrorPageViewID, alarmsErrorsHelpPage);
            HelpRegistrationService.Register(dsnPdhDs3Ds1AlarmErrorPageViewID, alarmsErrorsHelpPage);
            HelpRegistrationService.Register(dsnPdhDs3E1AlarmErrorPageViewID, alarmsErrorsHelpPage);

            // The global help page is keyed by the builder's ViewID property, because the global
            // page's id was created inline and never stored in a local.
            IHelpPage globalHelpPage = this.HelpPageFactory.CreateHelpPage(GlobalHelpID);
            this.HelpRegistrationService.Register(this.m_globalSetupPageBuilder.ViewID, globalHelpPage);
            
            //post setup
            this.RegisterDynamicPageBuilder(this.m_dsnCoupledScenarioParameterSettingsPageBuilder, adaptiveContent);
            // Dynamic registration ties each builder to the adaptive content controller.
            // OnUpdateLayout later chooses among these builders by view id, and OnInvalidateLayout
            // deactivates them through the same controller.
            this.RegisterDynamicPageBuilder(this.m_pdhCoupledScenarioParameterSettingsPageBuilder, adaptiveContent);

            // All ten alarm/error builders are registered, even though a given layout shows at
            // most one of them.
            this.RegisterDynamicPageBuilder(this.m_dsnPdhE4AlarmErrorPageBuilder, adaptiveContent);
            this.RegisterDynamicPageBuilder(this.m_dsnPdhE4E3AlarmErrorPageBuilder, adaptiveContent);
            this.RegisterDynamicPageBuilder(this.m_dsnPdhE4E3E2E1AlarmErrorPageBuilder, adaptiveContent);
            this.RegisterDynamicPageBuilder(this.m_dsnPdhE3AlarmErrorPageBuilder, adaptiveContent);
            this.RegisterDynamicPageBuilder(this.m_dsnPdhE3E2E1AlarmErrorPageBuilder, adaptiveContent);
            this.RegisterDynamicPageBuilder(this.m_dsnPdhE1AlarmErrorPageBuilder, adaptiveContent);
            this.RegisterDynamicPageBuilder(this.m_dsnPdhDs3AlarmErrorPageBuilder, adaptiveContent);
            this.RegisterDynamicPageBuilder(this.m_dsnPdhDs1AlarmErrorPageBuilder, adaptiveContent);
            this.RegisterDynamicPageBuilder(this.m_dsnPdhDs3Ds1AlarmErrorPageBuilder, adaptiveContent);
            this.RegisterDynamicPageBuilder(this.m_dsnPdhDs3E1AlarmErrorPageBuilder, adaptiveContent);

            // Registering the global setup builder as static keeps it outside the adaptive
            // selection. Its visibility is handled in Activate and Deactivate instead.
            this.RegisterStaticBuilder(this.m_globalSetupPageBuilder);
        }

        /// <summary>
        /// Clears the settings view ids, the ten alarm/error builders and the status presenter
        /// builder. Clearing the ids makes the next initialize rebuild them. The settings and
        /// global builders keep their references until initialize assigns new ones.
        /// </summary>
        protected override void OnDsnPdhTelecomAppUninitialize()
        {
            this.m_dsnCoupledParameterSettingsPageViewID = null;
            this.m_pdhCoupledParameterSettingsPageViewID = null;

            this.m_dsnPdhE4AlarmErrorPageBuilder = null;
            this.m_dsnPdhE4E3AlarmErrorPageBuilder = null;
            this.m_dsnPdhE4E3E2E1AlarmErrorPageBuilder = null;
            this.m_dsnPdhE3AlarmErrorPageBuilder = null;
            this.m_dsnPdhE3E2E1AlarmErrorPageBuilder = null;
            this.m_dsnPdhE1AlarmErrorPageBuilder = null;
            this.m_dsnPdhDs3AlarmErrorPageBuilder = null;
            this.m_dsnPdhDs1AlarmErrorPageBuilder = null;
            this.m_dsnPdhDs3Ds1AlarmErrorPageBuilder = null;
            this.m_dsnPdhDs3E1AlarmErrorPageBuilder = null;

            this.m_portStatusIndicatorPresenterBuilder = null;
        }

        /// <summary>
        /// Relies on initialize having run. Both m_globalSetupPageBuilder and
        /// m_portStatusIndicatorPresenterBuilder are dereferenced or handed over here.
        /// </summary>
        protected sealed override void OnDsnPdhTelecomAppActivate()
        {
            // Adds the global setup page as a tab under the setup tab workspace, with
            // LanguageResources.Global as both text arguments and 2 as the last argument.
            this.PrimaryApplicationWorkspaceService.ViewRegistration.Add(
                        this.m_globalSetupPageBuilder,
                        ViewBuildingServices.CreateTabViewInfo(LanguageResources.Global, LanguageResources.Global, 2),
                        this.SetupTabWorkspaceViewID);

            // Binds the status presenter builder to the Port1 indicator item. Deactivate removes
            // that same item key.
            this.SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.Port1TransportElectricalPortStatusIndicator, this.m_portStatusIndicatorPresenterBuilder);
        }

        /// <summary>
        /// Reverses Activate in the opposite order: the indicator first, then the global tab, which
        /// is looked up by the builder's ViewID.
        /// </summary>
        protected sealed override void OnDsnPdhTelecomAppDeactivate()
        {
            this.SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.Port1TransportElectricalPortStatusIndicator);

            this.PrimaryApplicationWorkspaceService.ViewRegistration.Remove(this.m_globalSetupPageBuilder.ViewID);
        }

        /// <summary>
        /// Supplies the coupled signal structure page builder, bound to the view id the caller
        /// passes in. It uses the coupled structure presenter, its model provider and
        /// IModifyStructureFormGetterLayoutParam.
        /// </summary>
        protected sealed override IApplicationPageBuilder CreateDsnPdhSignalStructureAreaPageBuilder(Ralsanex.Kernos.UI.Framework.ViewID signalStructureAreaViewId)
        {
            return this.ViewBuilderFactory.CreateApplicationPageBuilder<CoupledSignalStructureAreaPage, DsnPdhBertCoupledSignalStructureAreaPresenter, IDsnPdhBertCoupledSignalStructureAreaModelProvider, IModifyStructureFormGetterLayoutParam, ISignalStructureAreaView>(signalStructureAreaViewId);
        }
        /// <summary>
        /// Rebuilds the dynamic workspaces from the current content. With null content, both
        /// dictionaries stay empty and both workspaces are updated with no views.
        /// </summary>
        protected override void OnUpdateLayout(IDsnPdhBertScenarioAdaptiveContent content, IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> dsnPdhBertDecoupledAdaptiveContentController)
        {
            //need to set these variables before creating the TabViewInfo for the Alarms/Errors page, because TabViewInfo reads their values to determine whether pages should be disabled.
            Dictionary<ViewID, IViewInfo> parameterSettingsViews = new Dictionary<ViewID, IViewInfo>();
            // Each dictionary maps a builder view id to its view info. It ends up holding at most
            // one entry, because each branch below adds a single page.
            Dictionary<ViewID, IViewInfo> alarmAndErrorViews = new Dictionary<ViewID, IViewInfo>();

            if (content != null)
            {
                // Setting Tx LoType and HoType to None and SonetSdhMode to Other marks the Tx side
                // as not SONET/SDH for this layout.
                this.LoTypeTx = Ralsanex.Protocol.Instrument.TFSonetSdhTypes.LoType.None;
                this.HoTypeTx = Ralsanex.Protocol.Instrument.TFSonetSdhTypes.HoType.None;
                this.SonetSdhModeTx = Ralsanex.Protocol.Client.SonetSdh.SonetSdhMode.Other;
                this.DsnPdhMappingTx = content.TxDsnPdh.Mapping;
                // Rx mapping is stored, but the page choices below read only
                // content.TxDsnPdh.Mapping, so the Tx mapping decides the layout for both
                // directions.
                this.DsnPdhMappingRx = content.RxDsnPdh.Mapping;

                // One tab info is created and reused for whichever alarm/error page gets picked.
                // Its label is LanguageResources.AlarmError, its second text is empty, and it is
                // passed true and 1.
                TabViewInfo alarmsErrorsTabViewInfo = this.ViewBuildingServices.CreateTabViewInfo(LanguageResources.AlarmError, string.Empty, true, 1);

                // For a DSN mapping, the DSN settings page is shown and the test mode is set to
                // Dsn. If the mapping matches none of the four cases, no alarm/error page is added
                // and the main alarm page id is left unchanged.
                if (DsnPdhUtil.IsDsn(content.TxDsnPdh.Mapping))
                {
                    parameterSettingsViews.Add(this.m_dsnCoupledScenarioParameterSettingsPageBuilder.ViewID, new ViewInfo());

                    this.InterfaceAlarmsErrorsCurrentTestMode = Ralsanex.Protocol.Client.Connectors.InterfaceAlarmsErrorsCurrentTestMode.Dsn;

                    // Example: a Tx mapping of Ds3Ds1 adds the Ds3Ds1 builder's id with the shared
                    // tab info and makes it the main alarm/error page.
                    switch (content.TxDsnPdh.Mapping)
                    {
                        case DsnPdhMapping.Ds3:
                            alarmAndErrorViews.Add(this.m_dsnPdhDs3AlarmErrorPageBuilder.ViewID, alarmsErrorsTabViewInfo);
                            // SetMainErrorAlarmPageId always receives the same id that was just
                            // added to the alarm dictionary.
                            this.SetMainErrorAlarmPageId(this.m_dsnPdhDs3AlarmErrorPageBuilder.ViewID);
                            break;
                        case DsnPdhMapping.Ds3Ds1:
                            alarmAndErrorViews.Add(this.m_dsnPdhDs3Ds1AlarmErrorPageBuilder.ViewID, alarmsErrorsTabViewInfo);
                            this.SetMainErrorAlarmPageId(this.m_dsnPdhDs3Ds1AlarmErrorPageBuilder.ViewID);
                            break;
                        case DsnPdhMapping.Ds3E1:
                            alarmAndErrorViews.Add(this.m_dsnPdhDs3E1AlarmErrorPageBuilder.ViewID, alarmsErrorsTabViewInfo);
                            this.SetMainErrorAlarmPageId(this.m_dsnPdhDs3E1AlarmErrorPageBuilder.ViewID);
                            break;
                        case DsnPdhMapping.Ds1:
                            alarmAndErrorViews.Add(this.m_dsnPdhDs1AlarmErrorPageBuilder.ViewID, alarmsErrorsTabViewInfo);
                            this.SetMainErrorAlarmPageId(this.m_dsnPdhDs1AlarmErrorPageBuilder.ViewID);
                            break;
                    }
                }
                else if (DsnPdhUtil.IsPdh(content.TxDsnPdh.Mapping))
                {
                    parameterSettingsViews.Add(this.m_pdhCoupledScenarioParameterSettingsPageBuilder.ViewID, new ViewInfo());

                    this.InterfaceAlarmsErrorsCurrentTestMode = Ralsanex.Protocol.Client.Connectors.InterfaceAlarmsErrorsCurrentTestMode.Pdh;

                    // Example: a Tx mapping of E4E3 selects m_dsnPdhE4E3AlarmErrorPageBuilder. The
                    // alarm dictionary then holds that single view id, and it becomes the main
                    // alarm/error page.
                    switch (content.TxDsnPdh.Mapping)
                    {
                        case DsnPdhMapping.E4:
                            alarmAndErrorViews.Add(this.m_dsnPdhE4AlarmErrorPageBuilder.ViewID, alarmsErrorsTabViewInfo);
                            this.SetMainErrorAlarmPageId(this.m_dsnPdhE4AlarmErrorPageBuilder.ViewID);
                            break;
                        case DsnPdhMapping.E4E3:
                            alarmAndErrorViews.Add(this.m_dsnPdhE4E3AlarmErrorPageBuilder.ViewID, alarmsErrorsTabViewInfo);
                            this.SetMainErrorAlarmPageId(this.m_dsnPdhE4E3AlarmErrorPageBuilder.ViewID);
                            break;
                        case DsnPdhMapping.E4E3E2E1:
                            alarmAndErrorViews.Add(this.m_dsnPdhE4E3E2E1AlarmErrorPageBuilder.ViewID, alarmsErrorsTabViewInfo);
                            this.SetMainErrorAlarmPageId(this.m_dsnPdhE4E3E2E1AlarmErrorPageBuilder.ViewID);
                            break;
                        case DsnPdhMapping.E3:
                            alarmAndErrorViews.Add(this.m_dsnPdhE3AlarmErrorPageBuilder.ViewID, alarmsErrorsTabViewInfo);
                            this.SetMainErrorAlarmPageId(this.m_dsnPdhE3AlarmErrorPageBuilder.ViewID);
                            break;
                        case DsnPdhMapping.E3E2E1:
                            alarmAndErrorViews.Add(this.m_dsnPdhE3E2E1AlarmErrorPageBuilder.ViewID, alarmsErrorsTabViewInfo);
                            this.SetMainErrorAlarmPageId(this.m_dsnPdhE3E2E1AlarmErrorPageBuilder.ViewID);
                            break;
                        // E1 is the last of the six PDH mappings handled. Any other PDH mapping
                        // leaves the alarm dictionary empty.
                        case DsnPdhMapping.E1:
                            alarmAndErrorViews.Add(this.m_dsnPdhE1AlarmErrorPageBuilder.ViewID, alarmsErrorsTabViewInfo);
                            this.SetMainErrorAlarmPageId(this.m_dsnPdhE1AlarmErrorPageBuilder.ViewID);
                            break;
                    }
                }
                else
                    throw new System.ApplicationException(string.Format("DsnPdh selected mapping ({0})is neither PDH nor Dsn.", content.TxDsnPdh.Mapping));
            }

            // The alarm/error deck is updated first, then the parameter-settings deck, each with
            // the views chosen above and the same adaptive controller.
            this.UpdateDynamicContentWorkspace(AlarmErrorDeckWorkspaceID, alarmAndErrorViews, dsnPdhBertDecoupledAdaptiveContentController);
            this.UpdateDynamicContentWorkspace(this.ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.ParameterSettingsAreaDeckWorkspaceViewID, parameterSettingsViews, dsnPdhBertDecoupledAdaptiveContentController);
        }
        /// <summary>
        /// Deactivates, through the controller, the dynamic page builders and then the dynamic
        /// shared UI item presenter builders. The next OnUpdateLayout starts from no active dynamic
        /// pages.
        /// </summary>
        protected override void OnInvalidateLayout(IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> dsnPdhBertDecoupledAdaptiveContentController)
        {
            this.DeactivateDynamicApplicationPageBuilders(dsnPdhBertDecoupledAdaptiveContentController);
            this.DeactivateDynamicSharedUIItemPresenterBuilders(dsnPdhBertDecoupledAdaptiveContentController);
        }

        /// <summary>
        /// Set to Dsn or Pdh by OnUpdateLayout, according to which branch the Tx mapping took. It
        /// keeps its previous value when content is null.
        /// </summary>
        public InterfaceAlarmsErrorsCurrentTestMode InterfaceAlarmsErrorsCurrentTestMode { get; set; }
        public IE3E2AlarmsErrorsZoomInBoxLayoutParam E3E2AlarmsErrorsZoomInBoxLayoutParam { get; private set; }
        public IE4E3E2AlarmsErrorsZoomInBoxLayoutParam E4E3E2AlarmsErrorsZoomInBoxLayoutParam { get; private set; }

    }
}
