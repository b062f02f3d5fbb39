/*
 * Builds and switches the pages of a receive-only DSn/PDH bit-error test scenario, and plugs them
 * into the scenario's layout workspaces. When the app initializes, it creates builders for the
 * parameter-settings pages, the per-mapping alarm/error pages, the global setup page and a port
 * status indicator. It also attaches help pages to their view IDs and registers each builder with
 * the base class as static or dynamic. Activation adds the status indicator to the shared layout
 * and the global setup page to the setup tab workspace, and deactivation removes both. Each layout
 * update reads the received mapping and picks one parameter-settings page and at most one
 * alarm/error page for the two deck workspaces. The builder fields exist only between initialize
 * and uninitialize, so activation, deactivation and non-null layout updates must run inside that
 * window.
 */
using System.Collections.Generic;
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
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using System;
using Ralsanex.Protocol.Client.Telecom.Properties;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Lays out the pass-through bit-error test. Only the received DSn/PDH mapping picks pages, and
    /// the base class gets DirectionConfiguration.RxOnly. It implements the alarm/error layout
    /// interfaces so the E3E2E1 and E4E3E2E1 pages can read their layout values from this
    /// organizer.
    /// </summary>
    internal class DsnPdhBertThroughScenarioLayoutOrganizer : DsnPdhBertScenarioLayoutOrganizer, IDsnPdhE3E2E1PatternAlarmsErrorsLayoutParam, IDsnPdhE4E3E2E1PatternAlarmsErrorsLayoutParam, IAlarmErrorLayoutParam
    {
        #region Members
        // Telecom measurement areas views ids management for dynamic behavior
        readonly ViewID m_dsnThroughParameterSettingsPageViewID;
        /// <summary>
        /// Both parameter-settings view IDs are fixed in the constructor, before any builder
        /// exists. The page builders and the help registrations therefore use the same IDs, and
        /// these two fields are never cleared on uninitialize.
        /// </summary>
        readonly ViewID m_pdhThroughParameterSettingsPageViewID;

        // Telecom measurement dynamic views
        IApplicationPageBuilder m_dsnThroughScenarioParameterSettingsPageBuilder;
        /// <summary>
        /// Null until OnDsnPdhTelecomAppInitialize and null again after
        /// OnDsnPdhTelecomAppUninitialize. OnUpdateLayout reads ViewID from these builders whenever
        /// it gets non-null content.
        /// </summary>
        IApplicationPageBuilder m_pdhThroughScenarioParameterSettingsPageBuilder;
        /// <summary>
        /// There is one builder per received mapping: six for the PDH mappings and four for the DSn
        /// mappings. OnUpdateLayout puts at most one of them into the alarm/error workspace per
        /// update.
        /// </summary>
        IApplicationPageBuilder m_dsnPdhE4AlarmErrorPageBuilder;
        IApplicationPageBuilder m_dsnPdhE4E3AlarmErrorPageBuilder;
        IApplicationPageBuilder m_dsnPdhE4E3E2E1AlarmErrorPageBuilder;
        IApplicationPageBuilder m_dsnPdhE3AlarmErrorPageBuilder;
        IApplicationPageBuilder m_dsnPdhE3E2E1AlarmErrorPageBuilder;
        IApplicationPageBuilder m_dsnPdhE1AlarmErrorPageBuilder;
        IApplicationPageBuilder m_dsnPdhDs3AlarmErrorPageBuilder;
        IApplicationPageBuilder m_dsnPdhDs1AlarmErrorPageBuilder;
        IApplicationPageBuilder m_dsnPdhDs3Ds1AlarmErrorPageBuilder;
        IApplicationPageBuilder m_dsnPdhDs3E1AlarmErrorPageBuilder;

        // Telecom measurement global points of interest views and shared obejcts
        IApplicationPageBuilder m_globalSetupPageBuilder;
        /// <summary>
        /// This is the only shared UI item builder here; it is registered as static, unlike the
        /// scenario pages.
        /// </summary>
        ISharedUIItemPresenterBuilder m_portStatusIndicatorPresenterBuilder;
        #endregion


        #region Constructors
        /// <summary>
        /// The base class gets DirectionConfiguration.RxOnly in place of a caller-supplied
        /// direction. Every instance of this type is therefore a pass-through layout.
        /// </summary>
        public DsnPdhBertThroughScenarioLayoutOrganizer(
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
            : base(testScenarioID,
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
                    DirectionConfiguration.RxOnly,
                    globalInjectionViewSetter,
                    testCaseHandlerLayoutOrganizer)
        {
            // Each organization ID is the parameter-settings deck workspace organization plus a
            // fixed name, so the DSn and PDH pages differ only by that string. The accessor
            // property is read after the base constructor has run.
            OrganizationID dsnThroughParameterSettingsPageOrganizationID = ViewBuildingServices.CreateOrganizationID(ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.ParameterSettingsAreaDeckWorkspaceOrganizationID, "dsnThroughParameterSettingsPage");
            OrganizationID pdhThroughParameterSettingsPageOrganizationID = ViewBuildingServices.CreateOrganizationID(ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.ParameterSettingsAreaDeckWorkspaceOrganizationID, "pdhThroughParameterSettingsPage");

            // These view IDs use the open generic IApplicationView<> type rather than a concrete
            // page type, so the organization ID in the ViewContext is what tells the two pages
            // apart.
            m_dsnThroughParameterSettingsPageViewID = ViewBuildingServices.CreateViewID(typeof(IApplicationView<>), new ViewContext(dsnThroughParameterSettingsPageOrganizationID));
            m_pdhThroughParameterSettingsPageViewID = ViewBuildingServices.CreateViewID(typeof(IApplicationView<>), new ViewContext(pdhThroughParameterSettingsPageOrganizationID));
        }
        #endregion


        #region Protected Methods Activated/Deactivated By AdaptiveContentLayout

        /// <summary>
        /// Creates every builder, registers help pages, then hands the builders to the base class.
        /// The port status indicator and global setup page are registered as static. The two
        /// parameter-settings pages and ten alarm/error pages are registered as dynamic against
        /// adaptiveContent, so OnUpdateLayout can choose among them. Sealed, so derived classes
        /// cannot replace this set.
        /// </summary>
        protected sealed override void OnDsnPdhTelecomAppInitialize(IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> adaptiveContent)
        {
            // Uses the Rx electrical per-port status presenter and model provider, in line with
            // the RxOnly direction passed to the base class. It is registered at once, before any
            // page builder.
            m_portStatusIndicatorPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<RxTransportElectricalPerPortStatusPresenter, IRxElectricalTransportPerPortStatusModelProvider, ITransportElectricalPerPortStatusView>();
            RegisterStaticBuilder(m_portStatusIndicatorPresenterBuilder);
            
            // Both parameter-settings builders share the
            // IDsnPdhBertThroughScenarioParameterSettingsModelProvider model and
            // IRxPhysicalInterfaceConfigurationLayoutParam layout parameter. They differ only in
            // page, presenter and view types.
            m_dsnThroughScenarioParameterSettingsPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<DsnThroughScenarioParameterSettingsPage, DsnThroughScenarioParameterSettingsPresenter, IDsnPdhBertThroughScenarioParameterSettingsModelProvider, IRxPhysicalInterfaceConfigurationLayoutParam, IDsnThroughScenarioParameterSettingsView>(m_dsnThroughParameterSettingsPageViewID);
            m_pdhThroughScenarioParameterSettingsPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<PdhThroughScenarioParameterSettingsPage, PdhThroughScenarioParameterSettingsPresenter, IDsnPdhBertThroughScenarioParameterSettingsModelProvider, IRxPhysicalInterfaceConfigurationLayoutParam, IPdhThroughScenarioParameterSettingsView>(m_pdhThroughParameterSettingsPageViewID);
            
            // Alarm/error view IDs are keyed by concrete page type plus this organizer's
            // OrganizationID, which gives each page type its own view ID within this scenario.
            ViewID dsnPdhE4AlarmErrorPageViewID = ViewBuildingServices.CreateViewID(typeof (DsnPdhE4PatternAlarmErrorPage), new ViewContext(OrganizationID));
            m_dsnPdhE4AlarmErrorPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<DsnPdhE4PatternAlarmErrorPage, DsnPdhE4PatternAlarmErrorPresenter, IDsnPdhE4PatternAlarmErrorModelProvider, IDsnPdhE4PatternAlarmErrorView>(dsnPdhE4AlarmErrorPageViewID);

            ViewID dsnPdhE4E3AlarmErrorPageViewID = ViewBuildingServices.CreateViewID(typeof(DsnPdhE4E3PatternAlarmErrorPage), new ViewContext(OrganizationID));
            m_dsnPdhE4E3AlarmErrorPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<DsnPdhE4E3PatternAlarmErrorPage, DsnPdhE4E3PatternAlarmErrorPresenter, IDsnPdhE4E3PatternAlarmErrorModelProvider, IDsnPdhE4E3PatternAlarmErrorView>(dsnPdhE4E3AlarmErrorPageViewID);

            ViewID dsnPdhE4E3E2E1AlarmErrorPageViewID = ViewBuildingServices.CreateViewID(typeof(DsnPdhE4E3E2E1PatternAlarmErrorPage), new ViewContext(OrganizationID));
            // Unlike the E4 and E4E3 builders, this one names a layout parameter type,
            // IDsnPdhE4E3E2E1PatternAlarmsErrorsLayoutParam, which this class itself implements
            // through the properties at its end.
            m_dsnPdhE4E3E2E1AlarmErrorPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<DsnPdhE4E3E2E1PatternAlarmErrorPage, DsnPdhE4E3E2E1PatternAlarmErrorPresenter, IDsnPdhE4E3E2E1PatternAlarmErrorModelProvider, IDsnPdhE4E3E2E1PatternAlarmsErrorsLayoutParam, IDsnPdhE4E3E2E1PatternAlarmErrorView>(dsnPdhE4E3E2E1AlarmErrorPageViewID);

            ViewID dsnPdhE3AlarmErrorPageViewID = ViewBuildingServices.CreateViewID(typeof(DsnPdhE3PatternAlarmErrorPage), new ViewContext(OrganizationID));
            m_dsnPdhE3AlarmErrorPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<DsnPdhE3PatternAlarmErrorPage, DsnPdhE3PatternAlarmErrorPresenter, IDsnPdhE3PatternAlarmErrorModelProvider, IDsnPdhE3PatternAlarmErrorView>(dsnPdhE3AlarmErrorPageViewID);

            ViewID dsnPdhE3E2E1AlarmErrorPageViewID = ViewBuildingServices.CreateViewID(typeof(DsnPdhE3E2E1PatternAlarmErrorPage), new ViewContext(OrganizationID));
            // This builder also names a layout parameter type,
            // IDsnPdhE3E2E1PatternAlarmsErrorsLayoutParam, which is implemented by this class.
            m_dsnPdhE3E2E1AlarmErrorPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<DsnPdhE3E2E1PatternAlarmErrorPage, DsnPdhE3E2E1PatternAlarmErrorPresenter, IDsnPdhE3E2E1PatternAlarmErrorModelProvider, IDsnPdhE3E2E1PatternAlarmsErrorsLayoutParam, IDsnPdhE3E2E1PatternAlarmErrorView>(dsnPdhE3E2E1AlarmErrorPageViewID);

            ViewID dsnPdhE1AlarmErrorPageViewID = ViewBuildingServices.CreateViewID(typeof(DsnPdhE1PatternAlarmErrorPage), new ViewContext(OrganizationID));
            m_dsnPdhE1AlarmErrorPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<DsnPdhE1PatternAlarmErrorPage, DsnPdhE1PatternAlarmErrorPresenter, IDsnPdhE1PatternAlarmErrorModelProvider, IDsnPdhE1PatternAlarmErrorView>(dsnPdhE1AlarmErrorPageViewID);

            // The four DSn alarm/error builders follow the same pattern, with no layout parameter
            // type.
            ViewID dsnPdhDs3AlarmErrorPageViewId = ViewBuildingServices.CreateViewID(typeof (DsnPdhDs3PatternAlarmErrorPage),
                                                                              new ViewContext(OrganizationID));
            m_dsnPdhDs3AlarmErrorPageBuilder =
                ViewBuilderFactory.CreateApplicationPageBuilder<DsnPdhDs3PatternAlarmErrorPage,
                DsnPdhDs3PatternAlarmErrorPresenter, IDsnPdhDs3PatternAlarmErrorModelProvider,
                IDsnPdhDs3PatternAlarmErrorView>(dsnPdhDs3AlarmErrorPageViewId);

            ViewID dsnPdhDs1AlarmErrorPageViewId = ViewBuildingServices.CreateViewID(typeof (DsnPdhDs1PatternAlarmErrorPage),
                                                                              new ViewContext(OrganizationID));
            m_dsnPdhDs1AlarmErrorPageBuilder =
                ViewBuilderFactory.CreateApplicationPageBuilder<DsnPdhDs1PatternAlarmErrorPage,
                DsnPdhDs1PatternAlarmErrorPresenter, IDsnPdhDs1PatternAlarmErrorModelProvider,
                IDsnPdhDs1PatternAlarmErrorView>(dsnPdhDs1AlarmErrorPageViewId);

            ViewID dsnPdhDs3Ds1AlarmErrorPageViewId = ViewBuildingServices.CreateViewID(typeof (DsnPdhDs3Ds1PatternAlarmErrorPage),
                                                                              new ViewContext(OrganizationID));
            m_dsnPdhDs3Ds1AlarmErrorPageBuilder =
                ViewBuilderFactory.CreateApplicationPageBuilder<DsnPdhDs3Ds1PatternAlarmErrorPage,
                DsnPdhDs3Ds1PatternAlarmErrorPresenter, IDsnPdhDs3Ds1PatternAlarmErrorModelProvider,
                IDsnPdhDs3Ds1PatternAlarmErrorView>(dsnPdhDs3Ds1AlarmErrorPageViewId);

            ViewID dsnPdhDs3E1AlarmErrorPageViewId = ViewBuildingServices.CreateViewID(typeof (DsnPdhDs3E1PatternAlarmErrorPage),
                                                                              new ViewContext(OrganizationID));
            m_dsnPdhDs3E1AlarmErrorPageBuilder =
                ViewBuilderFactory.CreateApplicationPageBuilder<DsnPdhDs3E1PatternAlarmErrorPage,
                DsnPdhDs3E1PatternAlarmErrorPresenter, IDsnPdhDs3E1PatternAlarmErrorModelProvider,
                IDsnPdhDs3E1PatternAlarmErrorView>(dsnPdhDs3E1AlarmErrorPageViewId);

            // Special views management
            ViewID globalSetupPageViewID = ViewBuildingServices.CreateViewID(typeof(GlobalSetupPage), new ViewContext(OrganizationID));
            // The global setup page takes IGlobalPageLayoutParam as its layout parameter. It is
            // registered as static below, so the received mapping never swaps it.
            m_globalSetupPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<GlobalSetupPage, GlobalSetupPresenter, IGlobalSetupModelProvider, IGlobalPageLayoutParam, IGlobalSetupView>(globalSetupPageViewID);
            
            // Help registration
            IHelpPage helpSignal = HelpPageFactory.CreateHelpPage(SignalHelpID);

            // A single help page instance built from SignalHelpID serves both parameter-settings
            // views.
            HelpRegistrationService.Register(m_dsnThroughParameterSettingsPageViewID, helpSignal);
            HelpRegistrationService.Register(m_pdhThroughParameterSettingsPageViewID, helpSignal);
            

            // One help page instance from AlarmsErrorsHelpID is shared by all ten alarm/error view
            // IDs registered below. Each ID is the same local value passed to its builder.
            IHelpPage helpAlarmsErrorsPage = HelpPageFactory.CreateHelpPage(AlarmsErrorsHelpID);

            HelpRegistrationService.Register(dsnPdhE4AlarmErrorPageViewID, helpAlarmsErrorsPage);
            HelpRegistrationService.Register(dsnPdhE4E3AlarmErrorPageViewID, helpAlarmsErrorsPage);
            HelpRegistrationService.Register(dsnPdhE4E3E2E1AlarmErrorPageViewID, helpAlarmsErrorsPage);
            HelpRegistrationService.Register(dsnPdhE3AlarmErrorPageViewID, helpAlarmsErrorsPage);
            HelpRegistrationService.Register(dsnPdhE3E2E1AlarmErrorPageViewID, helpAlarmsErrorsPage);
            HelpRegistrationService.Register(dsnPdhE1AlarmErrorPageViewID, helpAlarmsErrorsPage);
            HelpRegistrationService.Register(dsnPdhDs3AlarmErrorPageViewId, helpAlarmsErrorsPage);
            HelpRegistrationService.Register(dsnPdhDs1AlarmErrorPageViewId, helpAlarmsErrorsPage);
            HelpRegistrationService.Register(dsnPdhDs3Ds1AlarmErrorPageViewId, helpAlarmsErrorsPage);
            HelpRegistrationService.Register(dsnPdhDs3E1AlarmErrorPageViewId, helpAlarmsErrorsPage);

            IHelpPage helpGlobal = HelpPageFactory.CreateHelpPage(GlobalHelpID);
            // The ID is read back from the builder here rather than from the local
            // globalSetupPageViewID.
            HelpRegistrationService.Register(m_globalSetupPageBuilder.ViewID, helpGlobal);

            // Register these views (singleton) for activation organization.
            RegisterStaticBuilder(m_globalSetupPageBuilder);

            // Register these views (activable in a later step depending on a change in the context) for activation organization.
            RegisterDynamicPageBuilder(m_dsnThroughScenarioParameterSettingsPageBuilder, adaptiveContent);
            RegisterDynamicPageBuilder(m_pdhThroughScenarioParameterSettingsPageBuilder, adaptiveContent);
            // Every page that OnUpdateLayout can place must be registered dynamically here: two
            // parameter-settings builders plus ten alarm/error builders, twelve registrations
            // matching the twelve builders it references.
            RegisterDynamicPageBuilder(m_dsnPdhE4AlarmErrorPageBuilder, adaptiveContent);
            RegisterDynamicPageBuilder(m_dsnPdhE4E3AlarmErrorPageBuilder, adaptiveContent);
            RegisterDynamicPageBuilder(m_dsnPdhE4E3E2E1AlarmErrorPageBuilder, adaptiveContent);
            RegisterDynamicPageBuilder(m_dsnPdhE3AlarmErrorPageBuilder, adaptiveContent);
            RegisterDynamicPageBuilder(m_dsnPdhE3E2E1AlarmErrorPageBuilder, adaptiveContent);
            RegisterDynamicPageBuilder(m_dsnPdhE1AlarmErrorPageBuilder, adaptiveContent);
            RegisterDynamicPageBuilder(m_dsnPdhDs3AlarmErrorPageBuilder, adaptiveContent);
            RegisterDynamicPageBuilder(m_dsnPdhDs1AlarmErrorPageBuilder, adaptiveContent);
            RegisterDynamicPageBuilder(m_dsnPdhDs3Ds1AlarmErrorPageBuilder, adaptiveContent);
            RegisterDynamicPageBuilder(m_dsnPdhDs3E1AlarmErrorPageBuilder, adaptiveContent);
        }

        /// <summary>
        /// Drops all fourteen builder references. The readonly parameter-settings view IDs stay
        /// set. Deactivation and a non-null OnUpdateLayout dereference these fields, so neither may
        /// run after this until the next initialize.
        /// </summary>
        protected override void OnDsnPdhTelecomAppUninitialize()
        {
            m_dsnThroughScenarioParameterSettingsPageBuilder = null;
            m_pdhThroughScenarioParameterSettingsPageBuilder = null;
            m_dsnPdhE4AlarmErrorPageBuilder = null;
            m_dsnPdhE4E3AlarmErrorPageBuilder = null;
            m_dsnPdhE4E3E2E1AlarmErrorPageBuilder = null;
            m_dsnPdhE3AlarmErrorPageBuilder = null;
            m_dsnPdhE3E2E1AlarmErrorPageBuilder = null;
            m_dsnPdhE1AlarmErrorPageBuilder = null;
            m_dsnPdhDs3AlarmErrorPageBuilder = null;
            m_dsnPdhDs1AlarmErrorPageBuilder = null;
            m_dsnPdhDs3Ds1AlarmErrorPageBuilder = null;
            m_dsnPdhDs3E1AlarmErrorPageBuilder = null;
            m_portStatusIndicatorPresenterBuilder = null;
            m_globalSetupPageBuilder = null;
        }

        /// <summary>
        /// Runs after initialize, with both builders already created. Everything added here is
        /// taken away again in OnDsnPdhTelecomAppDeactivate, so the two methods must stay paired.
        /// </summary>
        protected override void OnDsnPdhTelecomAppActivate()
        {
            SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.Port1TransportElectricalPortStatusIndicator, m_portStatusIndicatorPresenterBuilder);

            // The global setup page goes into the setup tab workspace as a tab, with
            // LanguageResources.Global passed for both text arguments.
            PrimaryApplicationWorkspaceService.ViewRegistration.Add(m_globalSetupPageBuilder,
                                                                    ViewBuildingServices.CreateTabViewInfo(LanguageResources.Global, LanguageResources.Global, 2),
                                                                    SetupTabWorkspaceViewID);
        }

        protected override void OnDsnPdhTelecomAppDeactivate()
        {
            // The indicator is removed by its shared item key alone, and the page below by its
            // view ID, matching what activation added.
            SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.Port1TransportElectricalPortStatusIndicator);

            PrimaryApplicationWorkspaceService.ViewRegistration.Remove(m_globalSetupPageBuilder.ViewID);
        }

        /// <summary>
        /// Supplies the base class with the signal-structure page for this scenario. It uses
        /// through variants of the page, presenter and model provider, with
        /// IModifyStructureFormGetterLayoutParam as the layout parameter, under the view ID given
        /// by the caller.
        /// </summary>
        protected sealed override IApplicationPageBuilder CreateDsnPdhSignalStructureAreaPageBuilder(ViewID signalStructureAreaViewId)
        {
            return ViewBuilderFactory.CreateApplicationPageBuilder<ThroughSignalStructureAreaPage, DsnPdhBertThroughSignalStructureAreaPresenter, IDsnPdhBertThroughSignalStructureAreaModelProvider, IModifyStructureFormGetterLayoutParam, ISignalStructureAreaView>(signalStructureAreaViewId);
        }


        /// <summary>
        /// Rebuilds both dynamic workspaces from the received mapping, starting from two empty maps
        /// on every call. With null content, no property is touched and both workspaces get empty
        /// maps. For example, mapping E3E2E1 is PDH: the PDH parameter page gets a default
        /// ViewInfo, and the E3E2E1 alarm page gets the tab info and is set as the main alarm/error
        /// page.
        /// </summary>
        protected override void OnUpdateLayout(IDsnPdhBertScenarioAdaptiveContent content, IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> dsnPdhBertDecoupledAdaptiveContentController)
        {
            var contentsParameterSettings = new Dictionary<ViewID, IViewInfo>();
            var contentsAlarmsErrors = new Dictionary<ViewID, IViewInfo>();

            if (content != null)
            {
                // The transmit-side properties are reset to None/Other on every update with
                // content. This matches the RxOnly direction, and only DsnPdhMappingRx takes the
                // selected mapping.
                LoTypeTx = LoType.None;
                HoTypeTx = HoType.None;
                SonetSdhModeTx = SonetSdhMode.Other;
                DsnPdhMappingTx = DsnPdhMapping.None;
                DsnPdhMappingRx = content.RxDsnPdh.Mapping;

                // One TabViewInfo, titled with LanguageResources.AlarmError, is reused for
                // whichever alarm/error page is chosen.
                TabViewInfo tabViewInfo = ViewBuildingServices.CreateTabViewInfo(LanguageResources.AlarmError, "", true, 1);
                
                // DSn is checked before PDH. A mapping that DsnPdhUtil reports as DSn but that
                // matches none of the four cases still gets the DSn parameter page and test mode.
                // It gets no alarm/error page, and SetMainErrorAlarmPageId is not called for it.
                if (DsnPdhUtil.IsDsn(content.RxDsnPdh.Mapping))
                {
                    // The parameter page gets a default ViewInfo, not the tab info, because it
                    // goes into the parameter-settings deck rather than the alarm/error deck.
                    contentsParameterSettings.Add(m_dsnThroughScenarioParameterSettingsPageBuilder.ViewID, new ViewInfo());

                    // Set before the page is chosen. The value is exposed through the
                    // InterfaceAlarmsErrorsCurrentTestMode property at the end of this class.
                    InterfaceAlarmsErrorsCurrentTestMode = InterfaceAlarmsErrorsCurrentTestMode.Dsn;
                    switch (content.RxDsnPdh.Mapping)
                    {
                        // Each case adds exactly one alarm/error entry and marks that same view ID
                        // as the main page, so the alarm/error map never holds more than one
                        // entry.
                        case DsnPdhMapping.Ds3:
                            contentsAlarmsErrors.Add(m_dsnPdhDs3AlarmErrorPageBuilder.ViewID, tabViewInfo);
                            SetMainErrorAlarmPageId(m_dsnPdhDs3AlarmErrorPageBuilder.ViewID);
                            break;

                        case DsnPdhMapping.Ds3Ds1:
                            contentsAlarmsErrors.Add(m_dsnPdhDs3Ds1AlarmErrorPageBuilder.ViewID, tabViewInfo);
                            SetMainErrorAlarmPageId(m_dsnPdhDs3Ds1AlarmErrorPageBuilder.ViewID);
                            break;

                        case DsnPdhMapping.Ds3E1:
                            contentsAlarmsErrors.Add(m_dsnPdhDs3E1AlarmErrorPageBuilder.ViewID, tabViewInfo);
                            SetMainErrorAlarmPageId(m_dsnPdhDs3E1AlarmErrorPageBuilder.ViewID);
                            break;

                        case DsnPdhMapping.Ds1:
                            contentsAlarmsErrors.Add(m_dsnPdhDs1AlarmErrorPageBuilder.ViewID, tabViewInfo);
                            SetMainErrorAlarmPageId(m_dsnPdhDs1AlarmErrorPageBuilder.ViewID);
                            break;
                    }
                }
                else if (DsnPdhUtil.IsPdh(content.RxDsnPdh.Mapping))
                {
                    // This mirrors the DSn branch: the PDH parameter page and test mode are set
                    // for any PDH mapping before the switch.
                    contentsParameterSettings.Add(m_pdhThroughScenarioParameterSettingsPageBuilder.ViewID, new ViewInfo());

                    InterfaceAlarmsErrorsCurrentTestMode = InterfaceAlarmsErrorsCurrentTestMode.Pdh;
                    // A PDH mapping outside these six cases gets the PDH parameter page but no
                    // alarm/error page and no main page call.
                    switch (content.RxDsnPdh.Mapping)
                    {
                        case DsnPdhMapping.E4:
                            contentsAlarmsErrors.Add(m_dsnPdhE4AlarmErrorPageBuilder.ViewID, tabViewInfo);
                            SetMainErrorAlarmPageId(m_dsnPdhE4AlarmErrorPageBuilder.ViewID);
                            break;

                        case DsnPdhMapping.E4E3:
                            contentsAlarmsErrors.Add(m_dsnPdhE4E3AlarmErrorPageBuilder.ViewID, tabViewInfo);
                            SetMainErrorAlarmPageId(m_dsnPdhE4E3AlarmErrorPageBuilder.ViewID);
                            break;

                        case DsnPdhMapping.E4E3E2E1:
                            contentsAlarmsErrors.Add(m_dsnPdhE4E3E2E1AlarmErrorPageBuilder.ViewID, tabViewInfo);
                            SetMainErrorAlarmPageId(m_dsnPdhE4E3E2E1AlarmErrorPageBuilder.ViewID);
                            break;

                        case DsnPdhMapping.E3:
                            contentsAlarmsErrors.Add(m_dsnPdhE3AlarmErrorPageBuilder.ViewID, tabViewInfo);
                            SetMainErrorAlarmPageId(m_dsnPdhE3AlarmErrorPageBuilder.ViewID);
                            break;

                        case DsnPdhMapping.E3E2E1:
                            contentsAlarmsErrors.Add(m_dsnPdhE3E2E1AlarmErrorPageBuilder.ViewID, tabViewInfo);
                            SetMainErrorAlarmPageId(m_dsnPdhE3E2E1AlarmErrorPageBuilder.ViewID);
                            break;

                        case DsnPdhMapping.E1:
                            contentsAlarmsErrors.Add(m_dsnPdhE1AlarmErrorPageBuilder.ViewID, tabViewInfo);
                            SetMainErrorAlarmPageId(m_dsnPdhE1AlarmErrorPageBuilder.ViewID);
                            break;
                    }
                }
                else
                {
                    // Thrown only when the mapping is neither DSn nor PDH. By then the Tx
                    // properties and DsnPdhMappingRx are already assigned. Neither workspace
                    // update below runs, so the workspaces keep their earlier content.
                    throw new ApplicationException(string.Format("DsnPdh selected mapping ({0})is neither PDH nor Dsn.", content.RxDsnPdh.Mapping));
                }
            }

            // Both updates also run for null content. The alarm/error deck is updated first, then
            // the parameter-settings deck, each with the controller passed in.
            UpdateDynamicContentWorkspace(AlarmErrorDeckWorkspaceID, contentsAlarmsErrors, dsnPdhBertDecoupledAdaptiveContentController);
            UpdateDynamicContentWorkspace(ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.ParameterSettingsAreaDeckWorkspaceViewID, contentsParameterSettings, dsnPdhBertDecoupledAdaptiveContentController);
        }

        /// <summary>
        /// Deactivates the dynamic page builders and the dynamic shared UI item presenter builders
        /// tied to this controller, in that order.
        /// </summary>
        protected override void OnInvalidateLayout(IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> dsnPdhBertDecoupledAdaptiveContentController)
        {
            DeactivateDynamicApplicationPageBuilders(dsnPdhBertDecoupledAdaptiveContentController);
            DeactivateDynamicSharedUIItemPresenterBuilders(dsnPdhBertDecoupledAdaptiveContentController);
        }

        #endregion


        #region IAlarmErrorLayoutParam Members

        /// <summary>
        /// Written by OnUpdateLayout as Dsn or Pdh. Before the first update with content, it holds
        /// the enum's default value.
        /// </summary>
        public InterfaceAlarmsErrorsCurrentTestMode InterfaceAlarmsErrorsCurrentTestMode { get; set; }

        #endregion

        #region IDsnPdhE3E2E1PatternAlarmsErrorsLayoutParam Members

        /// <summary>
        /// Part of IDsnPdhE3E2E1PatternAlarmsErrorsLayoutParam, the layout parameter type named by
        /// the E3E2E1 page builder. Only this class can set it.
        /// </summary>
        public IE3E2AlarmsErrorsZoomInBoxLayoutParam E3E2AlarmsErrorsZoomInBoxLayoutParam { get; private set; }

        #endregion


        #region IDsnPdhE4E3E2E1PatternAlarmsErrorsLayoutParam Members

        /// <summary>
        /// Part of IDsnPdhE4E3E2E1PatternAlarmsErrorsLayoutParam, the layout parameter type named
        /// by the E4E3E2E1 page builder. Only this class can set it.
        /// </summary>
        public IE4E3E2AlarmsErrorsZoomInBoxLayoutParam E4E3E2AlarmsErrorsZoomInBoxLayoutParam { get; private set; }

        #endregion
    }
}
