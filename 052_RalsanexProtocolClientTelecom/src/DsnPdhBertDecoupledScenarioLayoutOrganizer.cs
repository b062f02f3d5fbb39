/*
 * Builds and switches the UI pages of a DSN/PDH BERT scenario whose Tx and Rx physical interfaces
 * are set up independently, which is why the base constructor is passed
 * DirectionConfiguration.BothDecoupled. The constructor fixes two view IDs under the
 * parameter-settings deck. The initialize hook uses them to create builders for the DSN and PDH
 * parameter pages, and it also creates builders for ten alarm/error pages, the Tx/Rx port status
 * indicators and a global setup page, then attaches help pages to these view IDs. Activation and
 * deactivation add and remove the port indicators and the global setup tab. Each layout update
 * picks one alarm/error page from the Rx mapping and one parameter page from both mappings, then
 * pushes both choices to their workspaces. Initialize must run before activate, and deactivate
 * must run before uninitialize, because uninitialize nulls the builders that deactivate still
 * reads.
 */
using System;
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

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// This layout organizer class is used to build the scenario's layout for DSN-PDH BERT with TT topology when the decoupled physical interface configuration is used. The responsability of 
    /// this layout organizer class is to manage the decoupled application page(s) (DSN or PDH pages, depending on the selected mapping). 
    /// </summary>
    internal class DsnPdhBertDecoupledScenarioLayoutOrganizer
        : DsnPdhBertScenarioLayoutOrganizer,
        IDsnPdhE3E2E1PatternAlarmsErrorsLayoutParam,
        IDsnPdhE4E3E2E1PatternAlarmsErrorsLayoutParam
    {	
	    #region Public methods
		#region Static builder and Dynamic builder view IDs 

        /// <summary>
        /// View ID of the builder for the DSN decoupled configuration's part of the dynamic page.
        /// </summary>
        private readonly ViewID m_dsnDecoupledParameterSettingsPageViewID;

        /// <summary>
        /// View ID of the builder for the PDH decoupled configuration's part of the dynamic page.
        /// </summary>
        private readonly ViewID m_pdhDecoupledParameterSettingsPageViewID;

        #endregion

        #region Dynamic Builder
        /// <summary>
        /// Application page builder for the parameter and status pages.
        /// </summary>
        private IApplicationPageBuilder m_dsnDecoupledScenarioParameterSettingsPageBuilder = null;

        /// <summary>
        /// Application page builder for the parameter and status pages.
        /// </summary>
        private IApplicationPageBuilder m_pdhDecoupledScenarioParameterSettingsPageBuilder = null;

        /// <summary>
        /// Tx port status indicator presenter builder.
        /// </summary>
        private ISharedUIItemPresenterBuilder m_txPortStatusIndicatorPresenterBuilder = null;

        /// <summary>
        /// Rx port status indicator presenter builder.
        /// </summary>
        private ISharedUIItemPresenterBuilder m_rxPortStatusIndicatorPresenterBuilder = null;			
        #endregion

        #region Static Builder
        /// <summary>
        /// Application page builder for the E4 alarm/error page.
        /// </summary>
        private IApplicationPageBuilder m_dsnPdhE4AlarmErrorPageBuilder = null;

        /// <summary>
        /// Application page builder for the E4E3 alarm/error page.
        /// </summary>
        private IApplicationPageBuilder m_dsnPdhE4E3AlarmErrorPageBuilder = null;
        
        /// <summary>
        /// Application page builder for the E4E3E2E1 alarm/error page.
        /// </summary>
        private IApplicationPageBuilder m_dsnPdhE4E3E2E1AlarmErrorPageBuilder = null;

        /// <summary>
        /// Application page builder for the E3 alarm/error page.
        /// </summary>
        private IApplicationPageBuilder m_dsnPdhE3AlarmErrorPageBuilder = null;

        /// <summary>
        /// Application page builder for the E3E2E1 alarm/error page.
        /// </summary>
        private IApplicationPageBuilder m_dsnPdhE3E2E1AlarmErrorPageBuilder = null;

        /// <summary>
        /// Application page builder for the E1 alarm/error page.
        /// </summary>
        private IApplicationPageBuilder m_dsnPdhE1AlarmErrorPageBuilder = null;

        /// <summary>
        /// Application page builder for the DS3 alarm/error page.
        /// </summary>
        private IApplicationPageBuilder m_dsnPdhDs3AlarmErrorPageBuilder = null;

        /// <summary>
        /// Application page builder for the DS1 alarm/error page.
        /// </summary>
        private IApplicationPageBuilder m_dsnPdhDs1AlarmErrorPageBuilder = null;

        /// <summary>
        /// Application page builder for the DS3DS1 alarm/error page.
        /// </summary>
        private IApplicationPageBuilder m_dsnPdhDs3Ds1AlarmErrorPageBuilder = null;

        /// <summary>
        /// Application page builder for the DS3E1 alarm/error page.
        /// </summary>
        private IApplicationPageBuilder m_dsnPdhDs3E1AlarmErrorPageBuilder = null;

        /// <summary>
        /// Application page builder for the global setup page.
        /// </summary>
        private IApplicationPageBuilder m_globalSetupPageBuilder = null;		
		#endregion
		
        /// <summary>
        /// Constructor 
        /// </summary> 
        public DsnPdhBertDecoupledScenarioLayoutOrganizer(
            OrganizationID testScenarioID,
            IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider,
            IAdaptiveContentLayoutController<IScenarioActivationTypeAdaptiveContent>
                scenarioActivatorStatusdaptiveContent,
            ISharedUILayout sharedUILayout,
            ISharedUILayoutActivator sharedUILayoutActivator,
            IApplicationScenarioManagerViewAccessor scenarioManagerViewAccessor,
            IApplicationShellSetupTabWorkspaceViewIdAccessor
                applicationShellSetupTabWorkspaceViewIDAccessor,
            IPageFolderItemLayoutParamFactory pageFolderItemLayoutParamFactory,
            IApplicationScenarioManagerInterfaceTabWorkspaceAccessor 
                applicationScenarioManagerInterfaceTabWorkspaceAccessor,
            IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent>
                dsnPdhBertDecoupledAdaptiveContentController,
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
                DirectionConfiguration.BothDecoupled,
                globalInjectionViewSetter,
                testCaseHandlerLayoutOrganizer)
        {
            // unique viewIDs for dynamically builder pages depending on tx/rx DSN config
            OrganizationID dsnDecoupledOrgId = ViewBuildingServices.CreateOrganizationID(
                ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.
                    ParameterSettingsAreaDeckWorkspaceOrganizationID,
                    "dsnDecoupledParameterSettingsPage");

            // The two organization IDs share the parameter-settings deck as parent and differ only
            // by their child name. This yields two distinct IDs, so the DSN and PDH pages can both
            // be registered and OnUpdateLayout can show either one.
            OrganizationID pdhDecoupledOrgId = ViewBuildingServices.CreateOrganizationID(
                ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.
                    ParameterSettingsAreaDeckWorkspaceOrganizationID,
                    "pdhDecoupledParameterSettingsPage");

            // The view type is the open generic IApplicationView<>, so only the organization ID in
            // the ViewContext tells the two decoupled page IDs apart. They are created here,
            // rather than during initialization, so they exist before the builders and help
            // registrations that use them.
            m_dsnDecoupledParameterSettingsPageViewID = ViewBuildingServices.CreateViewID(
                typeof(IApplicationView<>), new ViewContext(dsnDecoupledOrgId));

            // Same construction as the DSN ID, with the PDH organization ID. If both used one
            // organization ID, both pages would get equal view IDs.
            m_pdhDecoupledParameterSettingsPageViewID = ViewBuildingServices.CreateViewID(
                typeof(IApplicationView<>), new ViewContext(pdhDecoupledOrgId));
        }

        /// <summary>
        /// Creates every builder this organizer owns, registers their help pages, and registers
        /// them with the base class. The port status builders and the global setup builder go in as
        /// static builders. The two decoupled parameter pages and the ten alarm/error pages go in
        /// as dynamic builders tied to adaptiveContent, so that OnUpdateLayout can pick among them
        /// later. Sealed so that subclasses cannot replace this set. OnDsnPdhTelecomAppActivate
        /// reads the Tx, Rx and global setup fields, so this method must have run first.
        /// </summary>
        protected sealed override void OnDsnPdhTelecomAppInitialize(IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> adaptiveContent)
        {
            // Create Tx transport stream status shared UI items
            m_txPortStatusIndicatorPresenterBuilder =
                SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder
                <TxTransportElectricalPerPortStatusPresenter,
                ITxElectricalTransportPerPortStatusModelProvider,
                ITransportElectricalPerPortStatusView>();

            // register the shared UI item builders, in order to be made available to the rest of the system.
            RegisterStaticBuilder(m_txPortStatusIndicatorPresenterBuilder);

            // Create Rx transport stream status shared UI items
            m_rxPortStatusIndicatorPresenterBuilder =
                SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder
                <RxTransportElectricalPerPortStatusPresenter,
                IRxElectricalTransportPerPortStatusModelProvider,
                ITransportElectricalPerPortStatusView>();

            // register the shared UI item builders, in order to be made available to the rest of the system.
            RegisterStaticBuilder(m_rxPortStatusIndicatorPresenterBuilder);

            #region decoupled
            // Create page partern settings page builder
            m_dsnDecoupledScenarioParameterSettingsPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder
                <DsnDecoupledScenarioParameterSettingsPage,
                DsnDecoupledScenarioParameterSettingsPresenter, 
                IDsnPdhBertDecoupledScenarioParameterSettingsModelProvider,
                IDecoupledPhysicalInterfaceConfigurationLayoutParam,
                IDsnDecoupledScenarioParameterSettingsView>
                    (m_dsnDecoupledParameterSettingsPageViewID);

            // The PDH builder uses the same model provider and layout-param interface as the DSN
            // builder and differs only in its page, presenter and view types. The two pages
            // therefore read the same decoupled model and show it through different layouts.
            m_pdhDecoupledScenarioParameterSettingsPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder
                <PdhDecoupledScenarioParameterSettingsPage,
                PdhDecoupledScenarioParameterSettingsPresenter, 
                IDsnPdhBertDecoupledScenarioParameterSettingsModelProvider,
                IDecoupledPhysicalInterfaceConfigurationLayoutParam,
                IPdhDecoupledScenarioParameterSettingsView>
                    (m_pdhDecoupledParameterSettingsPageViewID);
            #endregion

            #region AlarmErrors views for DSN / PDH Interface
            // Each alarm/error view ID combines the page type with this organizer's
            // OrganizationID. The page type is what keeps the ten IDs apart, while the
            // OrganizationID keeps them apart from IDs other organizers build for the same page
            // types.
            ViewID dsnPdhE4StatusPageViewId = ViewBuildingServices.CreateViewID(
                typeof(DsnPdhE4PatternAlarmErrorPage), new ViewContext(OrganizationID));

            // This four-type-argument overload names no layout-param interface. Only the E4E3E2E1
            // and E3E2E1 builders below use the five-argument form.
            m_dsnPdhE4AlarmErrorPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder
                <DsnPdhE4PatternAlarmErrorPage,
                DsnPdhE4PatternAlarmErrorPresenter,
                IDsnPdhE4PatternAlarmErrorModelProvider,
                IDsnPdhE4PatternAlarmErrorView>(dsnPdhE4StatusPageViewId);

            ViewID dsnPdhE4E3StatusPageViewId = ViewBuildingServices.CreateViewID(
                typeof(DsnPdhE4E3PatternAlarmErrorPage), new ViewContext(OrganizationID));

            m_dsnPdhE4E3AlarmErrorPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder
                <DsnPdhE4E3PatternAlarmErrorPage,
                DsnPdhE4E3PatternAlarmErrorPresenter,
                IDsnPdhE4E3PatternAlarmErrorModelProvider,
                IDsnPdhE4E3PatternAlarmErrorView>(dsnPdhE4E3StatusPageViewId);

            ViewID dsnPdhE4E3E2E1StatusPageViewId = ViewBuildingServices.CreateViewID(
                typeof(DsnPdhE4E3E2E1PatternAlarmErrorPage), new ViewContext(OrganizationID));

            // This builder names IDsnPdhE4E3E2E1PatternAlarmsErrorsLayoutParam as its layout
            // param. This organizer implements that interface, exposing
            // InterfaceAlarmsErrorsCurrentTestMode and the zoom-in box parameters.
            m_dsnPdhE4E3E2E1AlarmErrorPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder
                <DsnPdhE4E3E2E1PatternAlarmErrorPage,
                DsnPdhE4E3E2E1PatternAlarmErrorPresenter,
                IDsnPdhE4E3E2E1PatternAlarmErrorModelProvider,
                IDsnPdhE4E3E2E1PatternAlarmsErrorsLayoutParam,
                IDsnPdhE4E3E2E1PatternAlarmErrorView>(dsnPdhE4E3E2E1StatusPageViewId);


            ViewID dsnPdhE3StatusPageViewId = ViewBuildingServices.CreateViewID(
                typeof(DsnPdhE3PatternAlarmErrorPage), new ViewContext(OrganizationID));

            m_dsnPdhE3AlarmErrorPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder
                <DsnPdhE3PatternAlarmErrorPage,
                DsnPdhE3PatternAlarmErrorPresenter,
                IDsnPdhE3PatternAlarmErrorModelProvider,
                IDsnPdhE3PatternAlarmErrorView>(dsnPdhE3StatusPageViewId);

            ViewID dsnPdhE3E2E1StatusPageViewId = ViewBuildingServices.CreateViewID(
                typeof(DsnPdhE3E2E1PatternAlarmErrorPage), new ViewContext(OrganizationID));

            // This builder uses IDsnPdhE3E2E1PatternAlarmsErrorsLayoutParam, the other
            // layout-param interface this class implements, alongside the E4E3E2E1 one.
            m_dsnPdhE3E2E1AlarmErrorPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder
                <DsnPdhE3E2E1PatternAlarmErrorPage,
                DsnPdhE3E2E1PatternAlarmErrorPresenter,
                IDsnPdhE3E2E1PatternAlarmErrorModelProvider,
                IDsnPdhE3E2E1PatternAlarmsErrorsLayoutParam,
                IDsnPdhE3E2E1PatternAlarmErrorView>(dsnPdhE3E2E1StatusPageViewId);


            // E1 is the last PDH page. The DS3, DS1, DS3DS1 and DS3E1 pages follow in the same
            // pattern and cover the DSN mappings.
            ViewID dsnPdhE1StatusPageViewId = ViewBuildingServices.CreateViewID(
                typeof(DsnPdhE1PatternAlarmErrorPage), new ViewContext(OrganizationID));

            m_dsnPdhE1AlarmErrorPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder
                <DsnPdhE1PatternAlarmErrorPage,
                DsnPdhE1PatternAlarmErrorPresenter,
                IDsnPdhE1PatternAlarmErrorModelProvider,
                IDsnPdhE1PatternAlarmErrorView>(dsnPdhE1StatusPageViewId);

            ViewID dsnPdhDs3StatusPageViewId = ViewBuildingServices.CreateViewID(
                typeof(DsnPdhDs3PatternAlarmErrorPage), new ViewContext(OrganizationID));

            m_dsnPdhDs3AlarmErrorPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder
                <DsnPdhDs3PatternAlarmErrorPage,
                DsnPdhDs3PatternAlarmErrorPresenter,
                IDsnPdhDs3PatternAlarmErrorModelProvider,
                IDsnPdhDs3PatternAlarmErrorView>(dsnPdhDs3StatusPageViewId);

            ViewID dsnPdhDs1StatusPageViewId = ViewBuildingServices.CreateViewID(
                typeof(DsnPdhDs1PatternAlarmErrorPage), new ViewContext(OrganizationID));

            m_dsnPdhDs1AlarmErrorPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder
                <DsnPdhDs1PatternAlarmErrorPage,
                DsnPdhDs1PatternAlarmErrorPresenter,
                IDsnPdhDs1PatternAlarmErrorModelProvider,
                IDsnPdhDs1PatternAlarmErrorView>(dsnPdhDs1StatusPageViewId);

            ViewID dsnPdhDs3Ds1StatusPageViewId = ViewBuildingServices.CreateViewID(
                typeof(DsnPdhDs3Ds1PatternAlarmErrorPage), new ViewContext(OrganizationID));

            m_dsnPdhDs3Ds1AlarmErrorPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder
                <DsnPdhDs3Ds1PatternAlarmErrorPage,
                DsnPdhDs3Ds1PatternAlarmErrorPresenter,
                IDsnPdhDs3Ds1PatternAlarmErrorModelProvider,
                IDsnPdhDs3Ds1PatternAlarmErrorView>(dsnPdhDs3Ds1StatusPageViewId);


            ViewID dsnPdhDs3E1StatusPageViewId = ViewBuildingServices.CreateViewID(
                typeof(DsnPdhDs3E1PatternAlarmErrorPage), new ViewContext(OrganizationID));

            m_dsnPdhDs3E1AlarmErrorPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder
                <DsnPdhDs3E1PatternAlarmErrorPage,
                DsnPdhDs3E1PatternAlarmErrorPresenter,
                IDsnPdhDs3E1PatternAlarmErrorModelProvider,
                IDsnPdhDs3E1PatternAlarmErrorView>(dsnPdhDs3E1StatusPageViewId);
            #endregion

            #region GlobalSetup
            // Create Global Setup page builders
            ViewID globalSetupViewId = ViewBuildingServices.CreateViewID(typeof(GlobalSetupPage), new ViewContext(OrganizationID));

            m_globalSetupPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder
                <GlobalSetupPage,
                 GlobalSetupPresenter,
                 IGlobalSetupModelProvider,
                 IGlobalPageLayoutParam,
                 IGlobalSetupView>(globalSetupViewId);
            #endregion

            #region HelpPages
            // One signal help page instance is shared by both decoupled parameter pages, so
            // whichever page OnUpdateLayout shows, the same help topic is attached to it.
            IHelpPage signalHelpPage = HelpPageFactory.CreateHelpPage(SignalHelpID);

            // Help is keyed by the view ID fixed in the constructor, not by the builder. If that
            // ID changes, this registration moves with it.
            HelpRegistrationService.Register(
                m_dsnDecoupledParameterSettingsPageViewID,
                signalHelpPage);

            HelpRegistrationService.Register(
                m_pdhDecoupledParameterSettingsPageViewID,
                signalHelpPage);

            // A single alarm/error help page is registered against all ten alarm/error view IDs.
            // Any alarm/error page added later needs its own Register call here to get help.
            IHelpPage alarmHelpPage = HelpPageFactory.CreateHelpPage(AlarmsErrorsHelpID);

            // These registrations use the local view IDs passed to the builders above, so each
            // page's help is attached to the exact ID its builder was created with.
            HelpRegistrationService.Register(
                dsnPdhE4StatusPageViewId,
                alarmHelpPage);

            HelpRegistrationService.Register(
                dsnPdhE4E3StatusPageViewId,
                alarmHelpPage);

            HelpRegistrationService.Register(
                dsnPdhE4E3E2E1StatusPageViewId,
                alarmHelpPage);

            HelpRegistrationService.Register(
                dsnPdhE3StatusPageViewId,
                alarmHelpPage);

            HelpRegistrationService.Register(
                dsnPdhE3E2E1StatusPageViewId,
                alarmHelpPage);

            HelpRegistrationService.Register(
                dsnPdhE1StatusPageViewId,
                alarmHelpPage);

            HelpRegistrationService.Register(
                dsnPdhDs3StatusPageViewId,
                alarmHelpPage);

            HelpRegistrationService.Register(
                dsnPdhDs1StatusPageViewId,
                alarmHelpPage);

            HelpRegistrationService.Register(
                dsnPdhDs3Ds1StatusPageViewId,
                alarmHelpPage);

            HelpRegistrationService.Register(
                dsnPdhDs3E1StatusPageViewId,
                alarmHelpPage);

            // The global setup help uses the ID read back from the builder rather than the local
            // globalSetupViewId. OnDsnPdhTelecomAppDeactivate also uses the builder's ID when it
            // removes the tab.
            IHelpPage globalHelpPage = HelpPageFactory.CreateHelpPage(GlobalHelpID);

            HelpRegistrationService.Register(
                m_globalSetupPageBuilder.ViewID,
                globalHelpPage);
            #endregion

            // register the Dynamic application page builders, in order to be made available to the rest of the system.
            RegisterDynamicPageBuilder(m_dsnDecoupledScenarioParameterSettingsPageBuilder, adaptiveContent);

            // Both decoupled parameter pages are registered as dynamic builders, even though
            // OnUpdateLayout puts only one of them into the parameter-settings deck per update.
            RegisterDynamicPageBuilder(m_pdhDecoupledScenarioParameterSettingsPageBuilder, adaptiveContent);

            // All ten alarm/error builders are registered at once. Which one appears is decided at
            // each layout update by putting its ViewID in the list given to
            // UpdateDynamicContentWorkspace.
            RegisterDynamicPageBuilder(m_dsnPdhE4AlarmErrorPageBuilder, adaptiveContent);

            RegisterDynamicPageBuilder(m_dsnPdhE4E3AlarmErrorPageBuilder, adaptiveContent);

            RegisterDynamicPageBuilder(m_dsnPdhE4E3E2E1AlarmErrorPageBuilder, adaptiveContent);

            RegisterDynamicPageBuilder(m_dsnPdhE3AlarmErrorPageBuilder, adaptiveContent);

            RegisterDynamicPageBuilder(m_dsnPdhE3E2E1AlarmErrorPageBuilder, adaptiveContent);

            RegisterDynamicPageBuilder(m_dsnPdhE1AlarmErrorPageBuilder, adaptiveContent);

            RegisterDynamicPageBuilder(m_dsnPdhDs3AlarmErrorPageBuilder, adaptiveContent);

            RegisterDynamicPageBuilder(m_dsnPdhDs1AlarmErrorPageBuilder, adaptiveContent);

            RegisterDynamicPageBuilder(m_dsnPdhDs3Ds1AlarmErrorPageBuilder, adaptiveContent);

            // A page whose builder is missing from this list could not be shown by OnUpdateLayout,
            // because the dynamic workspace update only lists view IDs.
            RegisterDynamicPageBuilder(m_dsnPdhDs3E1AlarmErrorPageBuilder, adaptiveContent);

            // register the application page builders, in order to be made available to the rest of the system.
            RegisterStaticBuilder(m_globalSetupPageBuilder);
        }

        /// <summary>
        /// Drops every builder reference created during initialization.
        /// OnDsnPdhTelecomAppDeactivate reads m_globalSetupPageBuilder.ViewID, so it must run
        /// before this method, or it would throw a NullReferenceException. Initialization must also
        /// run again before the next activation, because activation reads these fields.
        /// </summary>
        protected override void OnDsnPdhTelecomAppUninitialize()
        {
            m_dsnDecoupledScenarioParameterSettingsPageBuilder = null;
            m_pdhDecoupledScenarioParameterSettingsPageBuilder = null;
            // The port status builders are cleared here too. OnDsnPdhTelecomAppActivate reads
            // them, so they must be recreated by initialization before the next activation.
            m_txPortStatusIndicatorPresenterBuilder = null;
            m_rxPortStatusIndicatorPresenterBuilder = null;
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
            m_globalSetupPageBuilder = null;
        }

        /// <summary>
        /// Makes the scenario's static UI visible. The Tx port status builder is put on shared item
        /// Port1 and the Rx builder on Port2, and the global setup page is added as a tab of the
        /// setup tab workspace. Each addition has a matching removal in
        /// OnDsnPdhTelecomAppDeactivate.
        /// </summary>
        protected override void OnDsnPdhTelecomAppActivate()
        {
            // Register Port status indicators (tx and rx) to shared UI item
            SharedUILayoutRegistration.AddItemPresenterBuilder(
                SharedUIItems.Port1TransportElectricalPortStatusIndicator,
                m_txPortStatusIndicatorPresenterBuilder);

            // Port2 receives the Rx builder. Swapping the two calls would show Tx status on the
            // second port's indicator and Rx status on the first.
            SharedUILayoutRegistration.AddItemPresenterBuilder(
                SharedUIItems.Port2TransportElectricalPortStatusIndicator,
                m_rxPortStatusIndicatorPresenterBuilder);

            // The global setup page joins the setup tab workspace using the builder created during
            // initialization, with the Global resource string passed as both of the first two tab
            // arguments.
            PrimaryApplicationWorkspaceService.ViewRegistration.Add(
                m_globalSetupPageBuilder,
                ViewBuildingServices.CreateTabViewInfo(
                Properties.LanguageResources.Global,
                Properties.LanguageResources.Global,
                2),
                SetupTabWorkspaceViewID);
        }

        /// <summary>
        /// Reverses OnDsnPdhTelecomAppActivate item for item: both port indicators are removed by
        /// their shared item keys, and the global setup tab is removed by its view ID.
        /// </summary>
        protected override void OnDsnPdhTelecomAppDeactivate()
        {
            // Deactivate  the application page builder.
            SharedUILayoutRegistration.RemoveItemPresenterBuilder(
                SharedUIItems.Port1TransportElectricalPortStatusIndicator);

            // Removal uses only the shared item key. Which builder was added under that key does
            // not matter here.
            SharedUILayoutRegistration.RemoveItemPresenterBuilder(
                SharedUIItems.Port2TransportElectricalPortStatusIndicator);

            // The tab is removed by the ViewID taken from the builder, so the builder field must
            // still be set. That is why this must run before OnDsnPdhTelecomAppUninitialize.
            PrimaryApplicationWorkspaceService.ViewRegistration.Remove(
                m_globalSetupPageBuilder.ViewID);
        }

        /// <summary>
        /// Supplies the base class with the signal structure area builder, using a decoupled page
        /// and presenter with the modify-structure form getter layout param. The base class
        /// provides the view ID. Sealed so that derived organizers keep this decoupled area.
        /// </summary>
        protected sealed override IApplicationPageBuilder CreateDsnPdhSignalStructureAreaPageBuilder(ViewID signalStructureAreaViewId)
        {
            return ViewBuilderFactory.CreateApplicationPageBuilder
                <DecoupledSignalStructureAreaPage,
                DsnPdhBertDecoupledSignalStructureAreaPresenter,
                IDsnPdhBertDecoupledSignalStructureAreaModelProvider,
                IModifyStructureFormGetterLayoutParam,
                IDecoupledSignalStructureAreaView>(signalStructureAreaViewId);
        }

        /// <summary>
        /// Rebuilds both dynamic workspaces from the new content. Two fresh dictionaries are
        /// filled, at most one entry each, and handed to UpdateDynamicContentWorkspace. When
        /// content is null both dictionaries stay empty, so both workspaces receive empty lists and
        /// the Rx mapping falls back to None. When content is non-null, the Rx mapping alone
        /// selects the alarm/error page, while both mappings together select the parameter page.
        /// </summary>
        protected override void OnUpdateLayout(IDsnPdhBertScenarioAdaptiveContent content, IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> dsnPdhBertDecoupledAdaptiveContentController)
        {
            // New dictionaries on every call mean nothing from a previous update carries over.
            // Each path adds at most one key, so Add cannot hit a duplicate.
            Dictionary<ViewID, IViewInfo> panelScenarioAlarmErrorList = new Dictionary<ViewID, IViewInfo>();
            Dictionary<ViewID, IViewInfo> panelScenarioParameterSettingList = new Dictionary<ViewID, IViewInfo>();

            // AT no Alarm/Errors for tx
            DsnPdhMappingRx = content == null ? DsnPdhMapping.None : content.RxDsnPdh.Mapping;

            // All mapping-driven work happens only for non-null content. The null path only resets
            // the Rx mapping.
            if (content != null)
            {
                // Tx high/low order types and SONET/SDH mode are set to None on every update;
                // only the DSN/PDH mappings carry values in this scenario.
                LoTypeTx = LoType.None;
                HoTypeTx = HoType.None;
                SonetSdhModeTx = SonetSdhMode.Other;
                // The Tx mapping is stored for UseDsn below. Alarm/error page selection ignores it
                // and reads only the Rx mapping.
                DsnPdhMappingTx = content.TxDsnPdh.Mapping;
                DsnPdhMappingRx = content.RxDsnPdh.Mapping;

                // Set the alarm/erros page to display depending on the signal configuratioin, for rx parameters:
                TabViewInfo tabViewInfo = ViewBuildingServices.CreateTabViewInfo(
                    Properties.LanguageResources.AlarmError, "", true, 1); // tabs for AlarmError area


                // Only the Rx side picks the alarm/error tab. For example, Tx E1 with Rx Ds3 takes
                // this DSN branch and shows the DS3 page.
                if (DsnPdhUtil.IsDsn(content.RxDsnPdh.Mapping))
                {
                    // The test mode is set before the switch, so it holds Dsn even when the
                    // mapping falls through to the default case and no page is added.
                    InterfaceAlarmsErrorsCurrentTestMode = InterfaceAlarmsErrorsCurrentTestMode.Dsn;

                    switch (content.RxDsnPdh.Mapping)
                    {
                        // Each case adds its page's view ID with the shared AlarmError tab info
                        // and passes the same ID to SetMainErrorAlarmPageId, so the listed page
                        // and the main page always match.
                        case DsnPdhMapping.Ds3:
                            panelScenarioAlarmErrorList.Add(m_dsnPdhDs3AlarmErrorPageBuilder.ViewID, tabViewInfo);
                            SetMainErrorAlarmPageId(m_dsnPdhDs3AlarmErrorPageBuilder.ViewID);
                            break;

                        case DsnPdhMapping.Ds3Ds1:
                            panelScenarioAlarmErrorList.Add(m_dsnPdhDs3Ds1AlarmErrorPageBuilder.ViewID, tabViewInfo);
                            SetMainErrorAlarmPageId(m_dsnPdhDs3Ds1AlarmErrorPageBuilder.ViewID);
                            break;

                        case DsnPdhMapping.Ds3E1:
                            panelScenarioAlarmErrorList.Add(m_dsnPdhDs3E1AlarmErrorPageBuilder.ViewID, tabViewInfo);
                            SetMainErrorAlarmPageId(m_dsnPdhDs3E1AlarmErrorPageBuilder.ViewID);
                            break;

                        case DsnPdhMapping.Ds1:
                            panelScenarioAlarmErrorList.Add(m_dsnPdhDs1AlarmErrorPageBuilder.ViewID, tabViewInfo);
                            SetMainErrorAlarmPageId(m_dsnPdhDs1AlarmErrorPageBuilder.ViewID);
                            break;

                        // A DSN mapping with no case here leaves the alarm/error list empty.
                        // SetMainErrorAlarmPageId is not called in this update.
                        default:
                            break;
                    }
                }
                else if (DsnPdhUtil.IsPdh(content.RxDsnPdh.Mapping))
                {
                    // Same rule as the DSN branch: the test mode is set to Pdh before the switch,
                    // whatever the switch then adds.
                    InterfaceAlarmsErrorsCurrentTestMode = InterfaceAlarmsErrorsCurrentTestMode.Pdh;

                    switch (content.RxDsnPdh.Mapping)
                    {
                        // The six PDH cases follow the DSN pattern, each pairing one mapping with
                        // its own builder's view ID.
                        case DsnPdhMapping.E4:
                            panelScenarioAlarmErrorList.Add(m_dsnPdhE4AlarmErrorPageBuilder.ViewID, tabViewInfo);
                            SetMainErrorAlarmPageId(m_dsnPdhE4AlarmErrorPageBuilder.ViewID);
                            break;

                        case DsnPdhMapping.E4E3:
                            panelScenarioAlarmErrorList.Add(m_dsnPdhE4E3AlarmErrorPageBuilder.ViewID, tabViewInfo);
                            SetMainErrorAlarmPageId(m_dsnPdhE4E3AlarmErrorPageBuilder.ViewID);
                            break;

                        case DsnPdhMapping.E4E3E2E1:
                            panelScenarioAlarmErrorList.Add(m_dsnPdhE4E3E2E1AlarmErrorPageBuilder.ViewID, tabViewInfo);
                            SetMainErrorAlarmPageId(m_dsnPdhE4E3E2E1AlarmErrorPageBuilder.ViewID);
                            break;

                        case DsnPdhMapping.E3:
                            panelScenarioAlarmErrorList.Add(m_dsnPdhE3AlarmErrorPageBuilder.ViewID, tabViewInfo);
                            SetMainErrorAlarmPageId(m_dsnPdhE3AlarmErrorPageBuilder.ViewID);
                            break;

                        case DsnPdhMapping.E3E2E1:
                            panelScenarioAlarmErrorList.Add(m_dsnPdhE3E2E1AlarmErrorPageBuilder.ViewID, tabViewInfo);
                            SetMainErrorAlarmPageId(m_dsnPdhE3E2E1AlarmErrorPageBuilder.ViewID);
                            break;

                        case DsnPdhMapping.E1:
                            panelScenarioAlarmErrorList.Add(m_dsnPdhE1AlarmErrorPageBuilder.ViewID, tabViewInfo);
                            SetMainErrorAlarmPageId(m_dsnPdhE1AlarmErrorPageBuilder.ViewID);
                            break;

                        // As on the DSN side, an unlisted PDH mapping adds no alarm/error page and
                        // sets no main page ID.
                        default:
                            break;
                    }
                }
                else
                {
                    // A mapping that is neither DSN nor PDH throws here. The Tx fields and
                    // DsnPdhMappingRx were already written above, but neither workspace update
                    // below runs, so the previous pages stay in place.
                    throw new ApplicationException(
                        string.Format("DsnPdh selected mapping ({0})is neither PDH nor Dsn.",
                        content.RxDsnPdh.Mapping));
                }

                // Uses the Rx and Tx mappings stored above. If either is DSN, the DSN page is
                // used. For example, Tx Ds3 with Rx E1 gives the DSN parameter page while the
                // alarm/error tab shows the E1 page.
                if (UseDsn(DsnPdhMappingTx, DsnPdhMappingRx))
                {
                    // The parameter page gets a plain ViewInfo, unlike the alarm/error entry,
                    // which carries tab info.
                    panelScenarioParameterSettingList.Add(
                        m_dsnDecoupledScenarioParameterSettingsPageBuilder.ViewID, new ViewInfo());
                }
                else
                {
                    // The PDH parameter page is reached only when neither direction is DSN, for
                    // example Tx E4 with Rx E1.
                    panelScenarioParameterSettingList.Add(
                        m_pdhDecoupledScenarioParameterSettingsPageBuilder.ViewID, new ViewInfo());
                }
            }
            else
            {
                // With no content, the Rx mapping is reset to None. The Tx fields and
                // InterfaceAlarmsErrorsCurrentTestMode keep their last values.
                DsnPdhMappingRx = DsnPdhMapping.None;
            }

            // Alarm Error
            UpdateDynamicContentWorkspace(AlarmErrorDeckWorkspaceID, panelScenarioAlarmErrorList, dsnPdhBertDecoupledAdaptiveContentController);

            // Parameter Setting
            UpdateDynamicContentWorkspace(ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.ParameterSettingsAreaDeckWorkspaceViewID, panelScenarioParameterSettingList, dsnPdhBertDecoupledAdaptiveContentController);
        }

        /// <summary>
        /// Clears the dynamic views tied to this controller by deactivating the dynamic page
        /// builders. The next OnUpdateLayout fills the two workspaces again.
        /// </summary>
        protected override void OnInvalidateLayout(IAdaptiveContentLayoutController<IDsnPdhBertScenarioAdaptiveContent> dsnPdhBertDecoupledAdaptiveContentController)
        {
            // clear the dynamic views of the specified deck.
            DeactivateDynamicApplicationPageBuilders(dsnPdhBertDecoupledAdaptiveContentController);
        }

        #region Private Methods - Internal use only

        /// <summary>
        /// Returns true when either argument is a DSN mapping and false otherwise. It reads no
        /// fields, so the result depends only on the two mappings passed in.
        /// </summary>
        private bool UseDsn(DsnPdhMapping txMapping, DsnPdhMapping rxMapping)
        {
            // Use DSN page settings if one of the two mapping is DSN
            if (DsnPdhUtil.IsDsn(txMapping) || DsnPdhUtil.IsDsn(rxMapping))
            {
                // One DSN side is enough. The Tx and Rx mappings are not required to match.
                return true;
            }

            // Reached only when both mappings fail IsDsn, which leads OnUpdateLayout to pick the
            // PDH parameter page.
            return false;
        }
        #endregion

        #region IDsnPdhE3E2E1PatternAlarmsErrorsLayoutParam Members
        /// <summary>
        /// Test mode of the interface: DSN Bert or PDH Bert.
        /// </summary>
        public InterfaceAlarmsErrorsCurrentTestMode InterfaceAlarmsErrorsCurrentTestMode { get; set; }     
        #endregion

        #region IE3E2AlarmsErrorsZoomInBoxLayoutParam Members

        /// <summary>
        /// Gets the Rx E3E2 alarms errors zoom in box layout organization parameters.
        /// </summary>
        /// <value>
        /// The Rx E3E2 alarms errors zoom in box layout organization parameters.
        /// </value>
        public IE3E2AlarmsErrorsZoomInBoxLayoutParam E3E2AlarmsErrorsZoomInBoxLayoutParam
        {
            // Public getter for the layout-param interfaces implemented by this class.
            get;
            // The private setter means only code inside this class can assign the value.
            private set;
        }

        #endregion

        #region IE4E3E2AlarmsErrorsZoomInBoxLayoutParam Members

        /// <summary>
        /// Gets the Rx E4,E3E2 alarms errors zoom in box layout organization parameters.
        /// </summary>
        /// <value>
        /// The Rx E4,E3E2 alarms errors zoom in box layout organization parameters.
        /// </value>
        public IE4E3E2AlarmsErrorsZoomInBoxLayoutParam E4E3E2AlarmsErrorsZoomInBoxLayoutParam
        {
            // Public getter, like the E3E2 parameter above.
            get;
            // As above, only this class can assign this value.
            private set;
        }
        #endregion        
        #endregion
    }
}
