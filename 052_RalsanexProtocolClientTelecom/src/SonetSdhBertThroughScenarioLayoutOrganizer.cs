/*
 * Builds the user interface for the pass-through SONET/SDH BERT scenario on top of the shared BERT
 * organizer. The constructor only fixes view IDs. The initialize hook creates page and shared-item
 * builders for those IDs and registers a help page for each page. Activate and deactivate add and
 * remove the two static pages in the primary workspace. Each layout update copies the received
 * settings into the Tx and Rx properties and chooses which dynamic pages and indicators to show,
 * and invalidation switches those dynamic builders off again. The builder fields exist only
 * between initialize and uninitialize, so every other hook depends on initialize having run first.
 */
namespace Ralsanex.Protocol.Client.Telecom
{
    using System;
    using System.Collections.Generic;
    using Ralsanex.Protocol.Instrument.TFConnectorTypes;
    using Ralsanex.Protocol.Instrument.TFDsnTypes;
    using Ralsanex.Protocol.Client.Framework;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Client.Connectors;
    using Ralsanex.Protocol.Client.SonetSdh;
    using Ralsanex.Protocol.Client.Pattern;
    using Ralsanex.Protocol.Client.TestCaseHandler;
    using Ralsanex.Protocol.Client.Telecom.Properties;
    using Ralsanex.Protocol.Client.Clock;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
    using Ralsanex.Protocol.Application.Framework;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Application.Report;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.ModelViewPresenter;
    using Ralsanex.Kernos.UI.Framework;

    /// <summary>
    /// Lays out the pass-through SONET/SDH BERT scenario, passing DirectionConfiguration.RxOnly to
    /// the base organizer. Pages and indicators that depend on the connector are rebuilt in
    /// OnUpdateLayout; the alarm/error and global setup pages are registered once as static
    /// builders.
    /// </summary>
    internal class SonetSdhBertThroughScenarioLayoutOrganizer : SonetSdhBertScenarioLayoutOrganizer
    {
        #region Private fields
        /// <summary>
        /// The view IDs are fixed at construction. The same ID keys both a page builder made in
        /// initialize and the help page registered for it, so the two stay linked.
        /// </summary>
        private readonly ViewID m_sonetSdhThroughParameterSettingsPageViewID;
        private readonly ViewID m_globalSetupPageViewID;
        private readonly ViewID m_sfpPageViewID;
        private readonly ViewID m_alarmErrorMainPageViewID;

        /// <summary>
        /// Page builders are set in OnSonetSdhBertTelecomAppInitialize and reset to null in
        /// OnSonetSdhBertTelecomAppUninitialize. A layout update, activate or deactivate outside
        /// that window would dereference null.
        /// </summary>
        private IApplicationPageBuilder m_sonetSdhThroughScenarioParameterSettingsPageBuilder;
        private IApplicationPageBuilder m_globalSetupPageBuilder;
        private IApplicationPageBuilder m_sfpPageBuilder;
        private IApplicationPageBuilder m_alarmErrorPageBuilder;

        /// <summary>
        /// Shared-item presenter builders, all registered as dynamic. An item is shown only while
        /// OnUpdateLayout lists its SharedUIItems ID.
        /// </summary>
        private ISharedUIItemPresenterBuilder m_electricalPortStatusIndicatorPresenterBuilder;
        private ISharedUIItemPresenterBuilder m_opticalPortStatusIndicatorPresenterBuilder;
        private ISharedUIItemPresenterBuilder m_laserToolBarItemPresenterBuilder;
        #endregion

        #region Constructors
        /// <summary>
        /// Only view IDs are created here. The builders that use them are created later, in the
        /// initialize hook. The SFP, global setup and alarm/error page IDs share this organizer's
        /// OrganizationID and differ only by page type. The parameter settings page gets its own
        /// organization ID under the parameter-settings deck workspace.
        /// </summary>
        public SonetSdhBertThroughScenarioLayoutOrganizer(OrganizationID testScenarioID,
            IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider,
            IAdaptiveContentLayoutController<IScenarioActivationTypeAdaptiveContent> scenarioActivatorStatusdaptiveContent,
            ISharedUILayout sharedUILayout,
            ISharedUILayoutActivator sharedUILayoutActivator,
            IApplicationScenarioManagerViewAccessor scenarioManagerViewAccessor,
            IApplicationShellSetupTabWorkspaceViewIdAccessor applicationShellSetupTabWorkspaceViewIDAccessor,
            IPageFolderItemLayoutParamFactory pageFolderItemLayoutParamFactory,
            IApplicationScenarioManagerInterfaceTabWorkspaceAccessor applicationScenarioManagerInterfaceTabWorkspaceAccessor,
            ISonetSdhLayoutOrganizerBoth sonetSdhLayoutOrganizer,
            ITelecomConnectorLayoutOrganizer connectorLayoutOrganizer,
            IAdaptiveContentLayoutController<ISonetSdhBertScenarioAdaptiveContent> sonetSdhBertDecoupledAdaptiveContentController,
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
                    sonetSdhBertDecoupledAdaptiveContentController,
                    sonetSdhLayoutOrganizer,
                    connectorLayoutOrganizer,
                    clockSyncLayoutOrganizer,
                    patternLayoutOrganizer,
                    DirectionConfiguration.RxOnly,
                    globalInjectionViewSetter,
                    testCaseHandlerLayoutOrganizer)
        {
            var sonetSdhThroughParameterSettingsPageOrganizationID = 
                this.ViewBuildingServices.CreateOrganizationID(
                    ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.ParameterSettingsAreaDeckWorkspaceOrganizationID,
                    "sonetSdhThroughParameterSettingsPage");
            // The view type is the open generic IApplicationView<>, so this ID is told apart from
            // the others by the dedicated organization ID created just above.
            m_sonetSdhThroughParameterSettingsPageViewID =
                this.ViewBuildingServices.CreateViewID(typeof(IApplicationView<>), new ViewContext(sonetSdhThroughParameterSettingsPageOrganizationID));
            m_sfpPageViewID = this.ViewBuildingServices.CreateViewID(typeof (SfpPage), new ViewContext(this.OrganizationID));
            m_globalSetupPageViewID = this.ViewBuildingServices.CreateViewID(typeof(GlobalSetupPage), new ViewContext(this.OrganizationID));
            m_alarmErrorMainPageViewID = this.ViewBuildingServices.CreateViewID(typeof(SonetSdhAlarmErrorPage), new ViewContext(this.OrganizationID));
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Each builder is created here and given its lifetime. The laser toolbar item, both port
        /// status indicators, the parameter settings page and the SFP page are registered as
        /// dynamic with the adaptive-content controller, so OnUpdateLayout decides per connector
        /// whether they appear. The alarm/error and global setup pages are registered as static and
        /// are placed in the workspace by the activate hook instead.
        /// </summary>
        protected override void OnSonetSdhBertTelecomAppInitialize(IAdaptiveContentLayoutController<ISonetSdhBertScenarioAdaptiveContent> sonetSdhBertDecoupledAdaptiveContentController)
        {
            m_laserToolBarItemPresenterBuilder = this.SharedUIItemPresenterBuilderFactory.
                CreateSharedUIItemPresenterBuilder<LaserToolBarItemPresenter, ILaserModelProvider, IToolBarItemView>();
            this.RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.LaserToolBarItem, m_laserToolBarItemPresenterBuilder, sonetSdhBertDecoupledAdaptiveContentController);

            m_electricalPortStatusIndicatorPresenterBuilder = this.SharedUIItemPresenterBuilderFactory.
                CreateSharedUIItemPresenterBuilder<RxTransportElectricalPerPortStatusPresenter, IRxElectricalTransportPerPortStatusModelProvider, ITransportElectricalPerPortStatusView>();
            this.RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.Port1TransportElectricalPortStatusIndicator, m_electricalPortStatusIndicatorPresenterBuilder, sonetSdhBertDecoupledAdaptiveContentController);
            
            // The optical indicator uses the through-specific Rx model provider, while the
            // electrical indicator above uses the general Rx one.
            m_opticalPortStatusIndicatorPresenterBuilder = this.SharedUIItemPresenterBuilderFactory.
                CreateSharedUIItemPresenterBuilder<RxThroughTransportOpticalPerPortStatusPresenter, IRxThroughOpticalTransportPerPortStatusModelProvider, ITransportOpticalPerPortStatusView>();
            this.RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.Port1TransportOpticalPortStatusIndicator, m_opticalPortStatusIndicatorPresenterBuilder, sonetSdhBertDecoupledAdaptiveContentController);

            m_sonetSdhThroughScenarioParameterSettingsPageBuilder = this.ViewBuilderFactory.CreateApplicationPageBuilder<SonetShdBertThroughScenarioParameterSettingsPage, 
                SonetSdhBertThroughScenarioParameterSettingsPresenter, 
                ISonetSdhBertThroughScenarioParameterSettingsModelProvider, 
                ISonetSdhBertThroughScenarioParameterSettingsView>(m_sonetSdhThroughParameterSettingsPageViewID);
            this.RegisterDynamicPageBuilder(m_sonetSdhThroughScenarioParameterSettingsPageBuilder, sonetSdhBertDecoupledAdaptiveContentController);
           
            m_alarmErrorPageBuilder = this.ViewBuilderFactory.CreateApplicationPageBuilder<SonetSdhAlarmErrorPage,
                SonetSdhAlarmErrorPresenter,
                ISonetSdhBertAlarmErrorModelProvider,
                ISonetSdhAlarmErrorPageLayoutParam,
                ISonetSdhAlarmErrorView>(m_alarmErrorMainPageViewID);
            // Static builder: its view is added to and removed from the workspace by the activate
            // and deactivate hooks, not by the layout update.
            this.RegisterStaticBuilder(m_alarmErrorPageBuilder);

            m_sfpPageBuilder = this.ViewBuilderFactory.CreateApplicationPageBuilder<SfpPage, SfpPresenter, ISfpModelProvider, ISfpView>(m_sfpPageViewID);
            this.RegisterDynamicPageBuilder(m_sfpPageBuilder, sonetSdhBertDecoupledAdaptiveContentController);

            // The global setup page is built with a layout-param type, like the alarm/error page,
            // and is also registered as static.
            m_globalSetupPageBuilder = this.ViewBuilderFactory.CreateApplicationPageBuilder<GlobalSetupPage, GlobalSetupPresenter, IGlobalSetupModelProvider, IGlobalPageLayoutParam,IGlobalSetupView>(m_globalSetupPageViewID);
            this.RegisterStaticBuilder(m_globalSetupPageBuilder);

            // Each help page is registered under the view ID of the page it belongs to. That gives
            // four registrations, one per page built above.
            var sonetSdhThroughParameterSettingsPageHelpPage = this.HelpPageFactory.CreateHelpPage(SignalHelpID);
            this.HelpRegistrationService.Register(m_sonetSdhThroughParameterSettingsPageViewID, sonetSdhThroughParameterSettingsPageHelpPage);

            var alarmErrorMainPageHelpPage = this.HelpPageFactory.CreateHelpPage(AlarmsErrorsHelpID);
            this.HelpRegistrationService.Register(m_alarmErrorMainPageViewID, alarmErrorMainPageHelpPage);

            var globalSetupPageHelpPage = this.HelpPageFactory.CreateHelpPage(GlobalHelpID);
            this.HelpRegistrationService.Register(m_globalSetupPageViewID, globalSetupPageHelpPage);

            var sfpPageHelpPage = this.HelpPageFactory.CreateHelpPage(SfpPageHelpID);
            this.HelpRegistrationService.Register(m_sfpPageViewID, sfpPageHelpPage);
        }

        /// <summary>
        /// Only the references are cleared. Nothing registered with the base class or the help
        /// service is undone here.
        /// </summary>
        protected override void OnSonetSdhBertTelecomAppUninitialize()
        {
            m_sonetSdhThroughScenarioParameterSettingsPageBuilder = null;
            m_alarmErrorPageBuilder = null;
            m_sfpPageBuilder = null;
            m_globalSetupPageBuilder = null;
            m_opticalPortStatusIndicatorPresenterBuilder = null;
            m_electricalPortStatusIndicatorPresenterBuilder = null;
            m_laserToolBarItemPresenterBuilder = null;
        }

        protected override void OnSonetSdhBertTelecomAppActivate()
        {
            // The alarm/error page goes into the alarm/error deck workspace with default view
            // info. The global setup page becomes a tab titled Global, passed position value 2, in
            // the setup tab workspace.
            this.PrimaryApplicationWorkspaceService.ViewRegistration.Add(m_alarmErrorPageBuilder, this.ViewBuildingServices.CreateViewInfo(), AlarmErrorDeckWorkspaceID);
            this.PrimaryApplicationWorkspaceService.ViewRegistration.Add(m_globalSetupPageBuilder, this.ViewBuildingServices.CreateTabViewInfo(LanguageResources.Global, LanguageResources.Global, 2), this.SetupTabWorkspaceViewID);
            // Marks the alarm/error page as the main error/alarm page. It reads the builder's
            // ViewID, so it needs initialize to have run.
            SetMainErrorAlarmPageId(m_alarmErrorPageBuilder.ViewID);
        }

        /// <summary>
        /// Removes, by view ID, exactly the two views that OnSonetSdhBertTelecomAppActivate added,
        /// so the two methods must be changed together. Sealed, so derived organizers cannot alter
        /// this.
        /// </summary>
        protected sealed override void OnSonetSdhBertTelecomAppDeactivate()
        {
            this.PrimaryApplicationWorkspaceService.ViewRegistration.Remove(m_alarmErrorPageBuilder.ViewID);
            this.PrimaryApplicationWorkspaceService.ViewRegistration.Remove(m_globalSetupPageBuilder.ViewID);
        }

        /// <summary>
        /// Supplies the pass-through signal structure area page for the view ID that the base
        /// organizer passes in. It is sealed, so every subclass keeps this page type.
        /// </summary>
        protected sealed override IApplicationPageBuilder CreateSonetSdhBertSignalStructureAreaPageBuilder(ViewID signalStructureAreaViewId)
        {
            return this.ViewBuilderFactory.CreateApplicationPageBuilder<ThroughSignalStructureAreaPage, 
                SonetSdhBertThroughSignalStructureAreaPresenter, 
                ISonetSdhBertThroughSignalStructureAreaModelProvider, 
                IModifyStructureFormGetterLayoutParam, 
                IThroughSignalStructureAreaView>(signalStructureAreaViewId);
        }

        /// <summary>
        /// Three fresh collections are built on each call and always handed to the base update
        /// methods. When content is null they stay empty, so the base is updated with no
        /// parameter-settings view, no interface-tab view and no shared items, and the Tx and Rx
        /// properties are left unchanged.
        /// </summary>
        protected override void OnUpdateLayout(ISonetSdhBertScenarioAdaptiveContent content,
            IAdaptiveContentLayoutController<ISonetSdhBertScenarioAdaptiveContent> sonetSdhBertDecoupledAdaptiveContentController)
        {
            var parameterSettingsAreaActiveViews = new Dictionary<ViewID, IViewInfo>();
            var interfaceTabActiveViews = new Dictionary<ViewID, IViewInfo>();
            var parameterAreaSonetSdhBertSharedUIItems = new List<ViewID>();

            if (content != null)
            {
                // Both the Tx and Rx SONET/SDH settings are copied from the Rx side, because in
                // pass-through the transmitted signal follows the received one. The Tx DSn/PDH
                // mapping is always None.
                this.LoTypeTx = content.RxSonetSdh.LoType;
                this.HoTypeTx = content.RxSonetSdh.HoType;
                this.SonetSdhModeTx = content.RxSonetSdh.SonetSdhMode;
                this.DsnPdhMappingTx = DsnPdhMapping.None;

                // The Rx properties also come only from the Rx connector and Rx SONET/SDH content.
                // SonetSdhMode therefore equals SonetSdhModeTx after this block.
                this.ConnectorType = content.RxConnector.ConnectorType;
                this.SonetSdhMode = content.RxSonetSdh.SonetSdhMode;
                this.LoTypeRx = content.RxSonetSdh.LoType;
                this.HoTypeRx = content.RxSonetSdh.HoType;

                // The parameter settings page is active whenever content exists, whatever the
                // connector type.
                parameterSettingsAreaActiveViews.Add(m_sonetSdhThroughScenarioParameterSettingsPageBuilder.ViewID, new ViewInfo());

                // For an optical connector the result is two shared items (the optical status
                // indicator and the laser toolbar item) plus one interface tab, the SFP page,
                // passed position value 3 and the flag true. For an electrical connector the
                // result is one shared item, the electrical indicator, and no interface tab.
                if (ConnectorUtil.IsOptical(content.RxConnector.ConnectorType))
                {
                    parameterAreaSonetSdhBertSharedUIItems.Add(SharedUIItems.Port1TransportOpticalPortStatusIndicator);
                    parameterAreaSonetSdhBertSharedUIItems.Add(SharedUIItems.LaserToolBarItem);
                    interfaceTabActiveViews.Add(m_sfpPageBuilder.ViewID, this.ViewBuildingServices.CreateTabViewInfo(LanguageResources.SFP, LanguageResources.SFP, true, 3));
                }
                else if (ConnectorUtil.IsElectrical(content.RxConnector.ConnectorType))
                {
                    parameterAreaSonetSdhBertSharedUIItems.Add(SharedUIItems.Port1TransportElectricalPortStatusIndicator);
                }
                else
                {
                    // Any other connector type throws before the base update calls run. By then
                    // the Tx and Rx properties above have already been overwritten and the
                    // parameter settings page is in the local dictionary, but nothing has been
                    // passed to the base yet.
                    throw new ApplicationException(string.Format("{0} is not supported for ConnectorType", content.RxConnector.ConnectorType));
                }
            }

            // The shared items, the parameter-settings deck workspace and the interface tab
            // workspace are each updated from their own collection in this order, all through the
            // same adaptive-content controller.
            UpdateDynamicContentSharedUIItems(parameterAreaSonetSdhBertSharedUIItems, sonetSdhBertDecoupledAdaptiveContentController);
            UpdateDynamicContentWorkspace(ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.ParameterSettingsAreaDeckWorkspaceViewID, parameterSettingsAreaActiveViews, sonetSdhBertDecoupledAdaptiveContentController);
            UpdateDynamicContentWorkspace(ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.InterfaceTabWorkspaceViewID, interfaceTabActiveViews, sonetSdhBertDecoupledAdaptiveContentController);
            
        }

        /// <summary>
        /// Deactivates every dynamic page builder and shared-item presenter builder registered with
        /// this controller. The static alarm/error and global setup pages are left to the
        /// deactivate hook.
        /// </summary>
        protected override void OnInvalidateLayout(IAdaptiveContentLayoutController<ISonetSdhBertScenarioAdaptiveContent> sonetSdhBertDecoupledAdaptiveContentController)
        {             
            DeactivateDynamicApplicationPageBuilders(sonetSdhBertDecoupledAdaptiveContentController);
            DeactivateDynamicSharedUIItemPresenterBuilders(sonetSdhBertDecoupledAdaptiveContentController);
        }
        #endregion
    }
}
