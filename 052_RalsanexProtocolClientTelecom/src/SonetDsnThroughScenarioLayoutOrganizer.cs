namespace Ralsanex.Protocol.Client.Telecom
{
    using System;
    using System.Collections.Generic;

    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.Framework;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Application.ModelViewPresenter;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Client.Connectors;
    using Ralsanex.Protocol.Client.Framework;
    using Ralsanex.Protocol.Client.Framework.Types;

    /// <summary>
    /// Layout organizer handles the logic of setting, unsetting the views and view models depending
    /// on the scenario selected.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The layout organizer has the following responsibilities:
    /// <list type="bullet">
    /// <item>
    /// <description>Register the <see cref="ISharedUIItemPresenterBuilder"/>s needed for this organizer.</description>
    /// </item>
    /// <item>
    /// <description>Determine to show the Sfp page according to Connector type.</description>
    /// </item>
    /// <item>
    /// <description>Send correct LoType and HoType to the <see cref="ThroughSignalStructureAreaPage"/></description>
    /// </item>
    /// </list>
    /// </para>
    /// </remarks>
    internal class SonetDsnThroughScenarioLayoutOrganizer :
                    SonetDsnScenarioLayoutOrganizer,
                    IInterfaceAndRsMsAlarmsErrorsZoomInBoxLayoutParam,
                    ISonetSdhDsnPdhAlarmErrorPageLayoutParam
    {
        #region Fields

        /// <summary>
        /// Page for the <see cref="SonetDsnThroughScenarioParameterSettingsPage"/>.
        /// </summary>
        private readonly ViewID m_sonetDsnThroughParameterSettingsPageViewID;

        /// <summary>
        /// IViewBuilder object for the <see cref="SonetDsnThroughScenarioParameterSettingsPage"/>.
        /// </summary>
        private IApplicationPageBuilder m_sonetDsnThroughScenarioParameterSettingsPageBuilder;

        /// <summary>
        /// ISharedUIItemPresenterBuilder object for the Port1 electrical port status indicator.
        /// </summary>
        private ISharedUIItemPresenterBuilder m_electricalPortStatusIndicatorPresenterBuilder;

        /// <summary>
        /// ISharedUIItemPresenterBuilder object for the Port1 optical port status indicator.
        /// </summary>
        private ISharedUIItemPresenterBuilder m_opticalPortStatusIndicatorPresenterBuilder;

        /// <summary>
        /// IviewBuilder object for the <see cref="GlobalSetupPage"/>.
        /// </summary>
        private IApplicationPageBuilder m_globalSetupPageBuilder;

        /// <summary>
        /// IviewBuilder object for the <see cref="SonetSdhDsnPdhAlarmErrorPage"/>.
        /// </summary>
        private IApplicationPageBuilder m_sonetSdhDsnPdhAlarmErrorPageBuilder;

        /// <summary>
        /// ISharedUIItemPresenterBuilder object for the <see cref="LaserToolBarItemPresenter"/>.
        /// </summary>
        private ISharedUIItemPresenterBuilder m_laserToolBarItemPresenterBuilder;

        /// <summary>
        /// IviewBuilder object for the <see cref="SfpPage"/>.
        /// </summary>
        private IApplicationPageBuilder m_sfpPageBuilder;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="SonetDsnThroughScenarioLayoutOrganizer"/> class.
        /// </summary>
        /// <param name="testScenarioID">ID for the test scenario.</param>
        /// <param name="serviceProvider">The Core UI layout organizer services.</param>
        /// <param name="scenarioActivatorStatusdaptiveContent">The scenario activator adaptive content.</param>
        /// <param name="sharedUILayout">An instance of the shared UI layout.</param>
        /// <param name="sharedUILayoutActivator">An instance of the shared UI layout activator.</param>
        /// <param name="scenarioManagerViewAccessor">An instance of the application scenario manager view accessor.</param>
        /// <param name="applicationShellSetupTabWorkspaceViewIDAccessor">
        /// An instance of the accessor of the application shell's workspace ID.
        /// </param>
        /// <param name="sonetSdhDecoupledAdaptiveContentController">An instance of the controller of SonetSdh Decoupled adaptive content</param>
        /// <param name="pageFolderItemLayoutParamFactory">An instance of the factory of the page folder item layout parameter.</param>
        /// <param name="applicationScenarioManagerInterfaceTabWorkspaceAccessor">An instance of application scenario manager interface tab workspace accessor.</param>
        /// <param name="dsnPdhLayoutOrganizer">An instance of DsnPdh layout organizer.</param>
        /// <param name="sonetSdhLayoutOrganizer">An instance of SonetSdh layout organizer.</param>
        /// <param name="connectorLayoutOrganizer">An instance of telecom connector layout organizer.</param>
        /// <param name="clockSyncLayoutOrganizer">ClockSync layout organizer.</param>
        /// <param name="patternLayoutOrganizer">Pattern layout organizer.</param>
        /// <param name="globalInjectionViewSetter">Global injection view setting.</param>
        /// <param name="testCaseHandlerLayoutOrganizer">Controller of the test case handler layout.</param>
        public SonetDsnThroughScenarioLayoutOrganizer
        (
            OrganizationID testScenarioID,
            IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider,
            IAdaptiveContentLayoutController<IScenarioActivationTypeAdaptiveContent> scenarioActivatorStatusdaptiveContent, 
            ISharedUILayout sharedUILayout, 
            ISharedUILayoutActivator sharedUILayoutActivator, 
            IApplicationScenarioManagerViewAccessor scenarioManagerViewAccessor,
            IApplicationShellSetupTabWorkspaceViewIdAccessor applicationShellSetupTabWorkspaceViewIDAccessor,
            IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent> sonetSdhDecoupledAdaptiveContentController,
            IPageFolderItemLayoutParamFactory pageFolderItemLayoutParamFactory,
            IApplicationScenarioManagerInterfaceTabWorkspaceAccessor applicationScenarioManagerInterfaceTabWorkspaceAccessor,
            DsnPdh.IDsnPdhLayoutOrganizerBoth dsnPdhLayoutOrganizer,
            SonetSdh.ISonetSdhLayoutOrganizerBoth sonetSdhLayoutOrganizer,
            ITelecomConnectorLayoutOrganizer connectorLayoutOrganizer,
            Clock.IClockSyncLayoutOrganizer clockSyncLayoutOrganizer,
            Pattern.IPatternLayoutOrganizer patternLayoutOrganizer,
            IGlobalInjectionViewSetter globalInjectionViewSetter,
            TestCaseHandler.ITestCaseHandlerFeatureUILayoutOrganizer testCaseHandlerLayoutOrganizer)
            : base
            (
                testScenarioID,
                serviceProvider,
                scenarioActivatorStatusdaptiveContent,
                sharedUILayout,
                sharedUILayoutActivator,
                scenarioManagerViewAccessor,
                applicationShellSetupTabWorkspaceViewIDAccessor,
                pageFolderItemLayoutParamFactory,
                applicationScenarioManagerInterfaceTabWorkspaceAccessor,
                sonetSdhDecoupledAdaptiveContentController,
                dsnPdhLayoutOrganizer,
                sonetSdhLayoutOrganizer,
                connectorLayoutOrganizer,
                clockSyncLayoutOrganizer,
                patternLayoutOrganizer,
                DirectionConfiguration.RxOnly,
                globalInjectionViewSetter,
                testCaseHandlerLayoutOrganizer,
                true)
        {
            // The page is placed in the parameter settings deck workspace under a fixed name, so
            // its view ID stays the same across calls. The help registration and the dynamic page
            // update both look the page up by this ID.
            OrganizationID parameterSettingsPageOrgID =
                ViewBuildingServices.CreateOrganizationID
                (
                    ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.ParameterSettingsAreaDeckWorkspaceOrganizationID,
                    "sonetDsnThroughParameterSettingsPage"
                );
            // This ID is built in the constructor rather than in initialize because the page
            // builder created in OnSonetDsnTelecomAppInitialize is keyed on it. The field is
            // readonly, so it never changes for the life of the organizer.
            this.m_sonetDsnThroughParameterSettingsPageViewID = ViewBuildingServices.CreateViewID(typeof(IApplicationView<>),
                                                            new ViewContext(parameterSettingsPageOrgID));
        }

        /// <summary>
        /// Implements pattern to initialize class.
        /// </summary>
        /// <param name="sonetDsnDecoupleAdaptiveContentController">The adaptive content controller.</param>
        protected override sealed void OnSonetDsnTelecomAppInitialize(IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent> sonetDsnDecoupleAdaptiveContentController)
        {
            // The laser toolbar item is registered as dynamic rather than static. It therefore
            // appears only when OnUpdateLayout lists it, which happens only for an optical
            // connector.
            this.m_laserToolBarItemPresenterBuilder =
                this.SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder
                <
                    LaserToolBarItemPresenter, 
                    ILaserModelProvider, 
                    IToolBarItemView
                >();
            RegisterDynamicSharedUIItemPresenterBuilder
            (   
                SharedUIItems.LaserToolBarItem,
                this.m_laserToolBarItemPresenterBuilder,
                sonetDsnDecoupleAdaptiveContentController
            );

            // The electrical and optical port status indicators are both registered under
            // different Port1 identifiers. OnUpdateLayout activates exactly one of them, depending
            // on the connector type.
            this.m_electricalPortStatusIndicatorPresenterBuilder =
                this.SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder
                <
                    RxTransportElectricalPerPortStatusPresenter,
                    IRxElectricalTransportPerPortStatusModelProvider, 
                    ITransportElectricalPerPortStatusView
                >();
            
            RegisterDynamicSharedUIItemPresenterBuilder
            (
                SharedUIItems.Port1TransportElectricalPortStatusIndicator,
                this.m_electricalPortStatusIndicatorPresenterBuilder,
                sonetDsnDecoupleAdaptiveContentController
            );

            // This optical indicator uses the Through variant of the presenter and model provider,
            // while the electrical indicator above uses the general Rx one.
            this.m_opticalPortStatusIndicatorPresenterBuilder =
                this.SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder
                <
                    RxThroughTransportOpticalPerPortStatusPresenter,
                    IRxThroughOpticalTransportPerPortStatusModelProvider, 
                    ITransportOpticalPerPortStatusView
                >();
            
            RegisterDynamicSharedUIItemPresenterBuilder
            (
                SharedUIItems.Port1TransportOpticalPortStatusIndicator,
                this.m_opticalPortStatusIndicatorPresenterBuilder,
                sonetDsnDecoupleAdaptiveContentController
            );

            // Create the application page builder and factory for SonetDsnThroughScenarioParameterSettingsPage.
            this.m_sonetDsnThroughScenarioParameterSettingsPageBuilder =
                this.ViewBuilderFactory.CreateApplicationPageBuilder
                <
                    SonetDsnThroughScenarioParameterSettingsPage,
                    SonetDsnThroughScenarioParameterSettingsPresenter,
                    ISonetDsnThroughScenarioParameterSettingsModelProvider,
                    ISonetDsnThroughScenarioParameterSettingsView
                >
                (
                    this.m_sonetDsnThroughParameterSettingsPageViewID
                );
            
            // The parameter settings page is dynamic. It is shown only while the adaptive content
            // is non-null, and OnInvalidateLayout removes it.
            RegisterDynamicPageBuilder(this.m_sonetDsnThroughScenarioParameterSettingsPageBuilder, sonetDsnDecoupleAdaptiveContentController);

            this.m_globalSetupPageBuilder =
                this.ViewBuilderFactory.CreateApplicationPageBuilder
                <
                    GlobalSetupPage, 
                    GlobalSetupPresenter,
                    IGlobalSetupModelProvider,
                    IGlobalPageLayoutParam,
                    IGlobalSetupView
                >
                (
                    ViewBuildingServices.CreateViewID(typeof(GlobalSetupPage),
                                                      new ViewContext(OrganizationID))
                );
            // Global setup and alarm/error pages are static builders. They are added to and
            // removed from the workspace only by activate and deactivate, not by layout updates.
            RegisterStaticBuilder(this.m_globalSetupPageBuilder);

            // This view ID is kept in a local variable because the help registration below needs
            // it too.
            ViewID sonetSdhDsnPdhAlarmErrorPageViewID =
                ViewBuildingServices.CreateViewID(typeof(SonetSdhDsnPdhAlarmErrorPage), new ViewContext(OrganizationID));

            this.m_sonetSdhDsnPdhAlarmErrorPageBuilder =
                this.ViewBuilderFactory.CreateApplicationPageBuilder
                <
                    SonetSdhDsnPdhAlarmErrorPage, 
                    SonetSdhDsnPdhAlarmErrorPresenter, 
                    ISonetSdhDsnPdhAlarmErrorModelProvider,
                    ISonetSdhDsnPdhAlarmErrorPageLayoutParam,
                    ISonetSdhDsnPdhAlarmErrorView
                >
                (sonetSdhDsnPdhAlarmErrorPageViewID);
            // The alarm/error page builder takes ISonetSdhDsnPdhAlarmErrorPageLayoutParam, which
            // this organizer itself implements. Its zoom-in box properties are therefore what
            // reaches the page.
            RegisterStaticBuilder(this.m_sonetSdhDsnPdhAlarmErrorPageBuilder);

            // The SFP page is dynamic. It is added to the interface tab only when the Rx connector
            // is optical.
            ViewID sfpWindowViewId =
                ViewBuildingServices.CreateViewID(typeof(SfpPage), new ViewContext(OrganizationID));

            this.m_sfpPageBuilder =
                this.ViewBuilderFactory.CreateApplicationPageBuilder
                <
                    SfpPage,
                    SfpPresenter, 
                    ISfpModelProvider,
                    ISfpView
                >
                (sfpWindowViewId);
            // Each help page below is registered against the same view ID used by its page
            // builder. If the two IDs diverge, the help link for that page is lost.
            RegisterDynamicPageBuilder(this.m_sfpPageBuilder, sonetDsnDecoupleAdaptiveContentController);

            // Register help page to help registration service according to page builders
            IHelpPage parameterSettingsPageHelpPage = HelpPageFactory.CreateHelpPage(SignalHelpID);

            // The parameter settings page gets the signal help page.
            HelpRegistrationService.Register
            (
                this.m_sonetDsnThroughParameterSettingsPageViewID,
                parameterSettingsPageHelpPage
            );

            // The alarm/error help is keyed by the local view ID, which is the same one passed to
            // the alarm/error page builder.
            IHelpPage alarmsErrorsHelpPage = HelpPageFactory.CreateHelpPage(AlarmsErrorsHelpID);
            HelpRegistrationService.Register
            (
                sonetSdhDsnPdhAlarmErrorPageViewID,
                alarmsErrorsHelpPage
            );

            // The global setup help is keyed through the builder's ViewID, which is the ID the
            // builder was created with.
            IHelpPage globalHelpPage = HelpPageFactory.CreateHelpPage(GlobalHelpID);
            HelpRegistrationService.Register
            (
                this.m_globalSetupPageBuilder.ViewID,
                globalHelpPage
            );

            // The SFP help is registered even when the connector is electrical and the SFP page is
            // not shown.
            IHelpPage sfpPageHelpPage = HelpPageFactory.CreateHelpPage(SfpPageHelpID);
            HelpRegistrationService.Register
            (
                sfpWindowViewId,
                sfpPageHelpPage
            );
        }

        /// <summary>
        /// Called when the layout organizer is being uninitialized.
        /// </summary>
        protected override void OnSonetDsnTelecomAppUninitialize()
        {
            // The builders are released here, but their registrations with the base class are not
            // undone in this method.
            this.m_sonetDsnThroughScenarioParameterSettingsPageBuilder = null;
            this.m_electricalPortStatusIndicatorPresenterBuilder = null;
            this.m_opticalPortStatusIndicatorPresenterBuilder = null;
            this.m_sonetSdhDsnPdhAlarmErrorPageBuilder = null;
            this.m_laserToolBarItemPresenterBuilder = null;
        }

        /// <summary>
        /// Called when the telecom layout organizer is being activated.
        /// </summary>
        protected override sealed void OnSonetDsnTelecomAppActivate()
        {
            // Register global setup page and sonetSdhDsnPdhAlarmErrorPage.
            PrimaryApplicationWorkspaceService.ViewRegistration.Add
            (
                this.m_globalSetupPageBuilder,
                ViewBuildingServices.CreateTabViewInfo
                (
                    Telecom.Properties.LanguageResources.Global,
                    Telecom.Properties.LanguageResources.Global,
                    2
                ), 
                SetupTabWorkspaceViewID
            );

            PrimaryApplicationWorkspaceService.ViewRegistration.Add
            (
                this.m_sonetSdhDsnPdhAlarmErrorPageBuilder,
                ViewBuildingServices.CreateTabViewInfo
                (
                    Telecom.Properties.LanguageResources.AlarmError,
                    string.Empty,
                    true,
                    1
                ),
                AlarmErrorDeckWorkspaceID
            );

            // The alarm/error page is marked as the main error/alarm page only after it has been
            // added to its deck workspace.
            SetMainErrorAlarmPageId(this.m_sonetSdhDsnPdhAlarmErrorPageBuilder.ViewID);
        }

        /// <summary>
        /// Called when the telecom layout organizer is being deactivated.
        /// </summary>
        protected override sealed void OnSonetDsnTelecomAppDeactivate()
        {
            // Remove static page builder.
            PrimaryApplicationWorkspaceService.ViewRegistration.Remove(this.m_globalSetupPageBuilder.ViewID);
            // Removal is keyed by the same ViewIDs that activate used, so deactivate must run
            // after a matching activate.
            PrimaryApplicationWorkspaceService.ViewRegistration.Remove(this.m_sonetSdhDsnPdhAlarmErrorPageBuilder.ViewID);
        }

        /// <summary>
        /// Creates the page builder for the through signal structure area page.
        /// </summary>
        /// <param name="signalStructureAreaViewId">The view ID of the signal structure area.</param>
        /// <returns>The page builder of the signal structure area.</returns>
        protected override sealed IApplicationPageBuilder CreateSonetDsnSignalStructureAreaPageBuilder(ViewID signalStructureAreaViewId)
        {
            // The ThroughSignalStructureAreaPage takes IModifyStructureFormGetterLayoutParam. The
            // Lo and Ho types it shows come from the properties set in OnUpdateLayout.
            return this.ViewBuilderFactory.CreateApplicationPageBuilder
                <
                    ThroughSignalStructureAreaPage,
                    SonetDsnThroughSignalStructureAreaPresenter,
                    ISonetDsnThroughSignalStructureAreaModelProvider,
                    IModifyStructureFormGetterLayoutParam,
                    ISignalStructureAreaView
                >
                (signalStructureAreaViewId);
        }

        /// <summary>
        /// Called when the layout is updated according to the adaptive content.
        /// </summary>
        /// <param name="content">The SonetDsn scenario adaptive content.</param>
        /// <param name="sonetDsnDecoupledAdaptiveContentController">
        /// SonetDsnDecoupled adaptive content controller.
        /// </param>
        protected override void OnUpdateLayout
        (
            ISonetDsnScenarioAdaptiveContent content, 
            IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent> sonetDsnDecoupledAdaptiveContentController
        )
        {
            // These collections start empty on every update. When content is null, the dynamic
            // pages and shared items are all cleared by the update calls at the end.
            Dictionary<ViewID, IViewInfo> dynamicParameterSettingsAreaDeckWorkspacePages =
                new Dictionary<ViewID, IViewInfo>();

            Dictionary<ViewID, IViewInfo> dynamicInterfaceTabWorkspacePages =
               new Dictionary<ViewID, IViewInfo>();

            List<ViewID> dynamicSharedUIItemIdentifiers = new List<ViewID>();

            if (content != null)
            {
                // In a Through scenario, the Tx side mirrors the Rx side. For that reason, both
                // the Tx and Rx Lo and Ho types are taken from RxSonetSdh.
                this.DsnPdhMappingRx = content.RxDsnPdh.Mapping;
                this.LoTypeTx = content.RxSonetSdh.LoType;
                this.HoTypeTx = content.RxSonetSdh.HoType;
                this.LoTypeRx = content.RxSonetSdh.LoType;
                this.HoTypeRx = content.RxSonetSdh.HoType;
                this.SonetSdhModeTx = content.RxSonetSdh.SonetSdhMode;

                // The parameter settings page takes a default ViewInfo with no tab caption,
                // because it lives in a deck workspace.
                dynamicParameterSettingsAreaDeckWorkspacePages.Add
                (
                    this.m_sonetDsnThroughScenarioParameterSettingsPageBuilder.ViewID,
                    new ViewInfo()
                );

                // Only the Rx connector decides which indicators and the SFP page are shown.
                if (Instrument.TFConnectorTypes.ConnectorUtil.IsOptical(content.RxConnector.ConnectorType))
                {
                    // The SFP tab passes the same caption twice, and uses order 3 in the interface
                    // tab.
                    dynamicInterfaceTabWorkspacePages.Add
                    (
                        this.m_sfpPageBuilder.ViewID,
                        ViewBuildingServices.CreateTabViewInfo
                        (
                            Telecom.Properties.LanguageResources.SFP, 
                            Telecom.Properties.LanguageResources.SFP,
                            true,
                            3
                        )
                    );

                    // The optical indicator and the laser toolbar item are shown together only for
                    // optical connectors.
                    dynamicSharedUIItemIdentifiers.Add(SharedUIItems.Port1TransportOpticalPortStatusIndicator);
                    dynamicSharedUIItemIdentifiers.Add(SharedUIItems.LaserToolBarItem);
                }
                else if (Instrument.TFConnectorTypes.ConnectorUtil.IsElectrical(content.RxConnector.ConnectorType))
                {
                    dynamicSharedUIItemIdentifiers.Add(SharedUIItems.Port1TransportElectricalPortStatusIndicator);
                }
                else
                {
                    // A connector that is neither optical nor electrical stops the update with an
                    // exception, before any workspace update runs.
                    throw new ApplicationException(
                        string.Format("{0} is not supported for ConnectorType", content.RxConnector.ConnectorType));
                }

               // Lo controls are enabled whenever the Rx Lo type is anything other than None.
               this.LoEnable = !(content.RxSonetSdh.LoType == Instrument.TFSonetSdhTypes.LoType.None);
            }

            // The order of these updates is parameter settings deck, then shared items, then
            // interface tab. Every call receives a collection, even if it is empty.
            UpdateDynamicContentWorkspace
            (
                ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.ParameterSettingsAreaDeckWorkspaceViewID,
                dynamicParameterSettingsAreaDeckWorkspacePages,
                sonetDsnDecoupledAdaptiveContentController
            );

            UpdateDynamicContentSharedUIItems
            (
                dynamicSharedUIItemIdentifiers,
                sonetDsnDecoupledAdaptiveContentController
            );

            UpdateDynamicContentWorkspace
            (
                ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.InterfaceTabWorkspaceViewID,
                dynamicInterfaceTabWorkspacePages,
                sonetDsnDecoupledAdaptiveContentController
            );
        }

        /// <summary>
        /// Called when the layout is invalidated.
        /// </summary>
        /// <param name="sonetDsnDecoupledAdaptiveContentController">
        /// SonetDsnDecoupled adaptive content controller.
        /// </param>
        protected override void OnInvalidateLayout
        (
            IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent> sonetDsnDecoupledAdaptiveContentController
        )
        {
            // These values are reset to their undefined or None values so nothing from the
            // previous content leaks into the next layout. LoTypeRx and HoTypeRx are not reset
            // here.
            this.DsnPdhMappingRx = Instrument.TFDsnTypes.DsnPdhMapping.None;
            this.LoTypeTx = Instrument.TFSonetSdhTypes.LoType.None;
            this.HoTypeTx = Instrument.TFSonetSdhTypes.HoType.None;
            this.SonetSdhModeTx = Protocol.Client.SonetSdh.SonetSdhMode.Other;


            // LoEnable is set to false so the Lo controls are not shown while there is no content.
            this.LoEnable = false;

            // Pages are deactivated first, then the shared UI items.
            DeactivateDynamicApplicationPageBuilders(sonetDsnDecoupledAdaptiveContentController);
            DeactivateDynamicSharedUIItemPresenterBuilders(sonetDsnDecoupledAdaptiveContentController);
        }

        #region Properties

        /// <summary>
        /// Gets the layout parameter for the hop errors/alarm zoom-in window.
        /// </summary>
        public SonetSdh.IHopAlarmsErrorsZoomInBoxLayoutParam HopAlarmsErrorsZoomInBoxLayoutParam
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the layout parameter for the lop errors/alarm zoom-in window.
        /// </summary>
        public SonetSdh.ILopAlarmsErrorsZoomInBoxLayoutParam LopAlarmsErrorsZoomInBoxLayoutParam
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the layout parameter for the E1 errors/alarm zoom-in window.
        /// </summary>
        public DsnPdh.IE1AlarmsErrorsZoomInBoxLayoutParam E1AlarmsErrorsZoomInBoxLayoutParam
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the layout parameter for the E3 errors/alarm zoom-in window.
        /// </summary>
        public DsnPdh.IE3AlarmsErrorsZoomInBoxLayoutParam E3AlarmsErrorsZoomInBoxLayoutParam
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the layout parameter for the E4 errors/alarm zoom-in window.
        /// </summary>
        public DsnPdh.IE4AlarmsErrorsZoomInBoxLayoutParam E4AlarmsErrorsZoomInBoxLayoutParam
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the layout parameter for the DS3 errors/alarm zoom-in window.
        /// </summary>
        public DsnPdh.IDS3AlarmsErrorsZoomInBoxLayoutParam DS3AlarmsErrorsZoomInBoxLayoutParam
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the layout parameter for the DS1 errors/alarm zoom-in window.
        /// </summary>
        public DsnPdh.IDS1AlarmsErrorsZoomInBoxLayoutParam DS1AlarmsErrorsZoomInBoxLayoutParam
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the layout parameter for the merged rsms errors/alarm zoom-in window.
        /// </summary>
        public IInterfaceAndRsMsAlarmsErrorsZoomInBoxLayoutParam InterfaceAndRsMsAlarmsErrorsZoomInBoxLayoutParam
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a value indicating whether LoControl page is needed for this scenario.
        /// </summary>
        public bool LoEnable
        {
            // This property is written only in OnUpdateLayout and OnInvalidateLayout.
            get;
            private set;
        }

        #endregion
    }
}
