/*
 * Arranges the user interface of the coupled SONET/SDH BERT scenario, where a single Tx setup
 * drives both directions. The constructor fixes the view IDs. The initialize hook creates the page
 * and shared-item builders, registering most as dynamic content of the adaptive content controller
 * and the alarm/error and global setup pages as static builders, and binds help pages to the view
 * IDs. Activate places the two static pages in their workspaces and deactivate removes them. Each
 * layout update reads the Tx connector and Tx SONET/SDH setup from the adaptive content and picks
 * the optical or the electrical set of pages and shared items; invalidation deactivates the
 * dynamic builders again. Initialize must run before activate or a layout update, because those
 * read the builder fields it fills.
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
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Client.TestCaseHandler;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal class SonetSdhBertCoupledScenarioUILayoutOrganizer : SonetSdhBertScenarioLayoutOrganizer
    {
        #region Member declaration

        /// <summary>
        /// View IDs are fixed once in the constructor; the builders created in the initialize hook
        /// use them as their IDs, and the help registrations are keyed by them.
        /// </summary>
        private readonly ViewID m_electricalSonetSdhCoupledParameterSettingsPageViewID;
        private readonly ViewID m_opticalSonetSdhCoupledParameterSettingsPageViewID;
        private readonly ViewID m_alarmErrorMainPageViewID;
        private readonly ViewID m_sfpPageID;
        private readonly ViewID m_globalSetupPageID;

        /// <summary>
        /// Page builders exist only between the initialize and uninitialize hooks, which set them
        /// and null them; activate, deactivate and layout updates dereference them and must run
        /// inside that window.
        /// </summary>
        private IApplicationPageBuilder m_electricalSonetSdhCoupledScenarioParameterSettingsPageBuilder;
        private IApplicationPageBuilder m_opticalSonetSdhCoupledScenarioParameterSettingsPageBuilder;
        private IApplicationPageBuilder m_globalSetupPageBuilder;
        private IApplicationPageBuilder m_sfpPageBuilder;
        private IApplicationPageBuilder m_alarmErrorPageBuilder;
        /// <summary>
        /// Presenter builders for the shared UI items, registered under SharedUIItems keys that
        /// OnUpdateLayout later selects by.
        /// </summary>
        private ISharedUIItemPresenterBuilder m_laserToolBarItemPresenterBuilder;
        private ISharedUIItemPresenterBuilder m_electricalPortStatusIndicatorPresenterBuilder;
        private ISharedUIItemPresenterBuilder m_opticalPortStatusIndicatorPresenterBuilder;

        #endregion

        #region Construction

        /// <summary>
        /// Hands the base DirectionConfiguration.BothCoupled instead of taking a direction from the
        /// caller, and forwards the adaptive content controller in the base's parameter order,
        /// ahead of the SONET/SDH layout organizer.
        /// </summary>
        public SonetSdhBertCoupledScenarioUILayoutOrganizer(OrganizationID testScenarioID,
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
                   DirectionConfiguration.BothCoupled,
                   globalInjectionViewSetter,
                   testCaseHandlerLayoutOrganizer)
        {
            // Each parameter settings page gets its own organization ID nested under the parameter
            // settings area deck workspace, so the two view IDs differ by page name even though
            // both use the generic IApplicationView<> type.
            var electricalParameterSettingOrgID =  ViewBuildingServices.CreateOrganizationID(ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.ParameterSettingsAreaDeckWorkspaceOrganizationID, "electricalSonetSdhCoupledParameterSettingsPage");
            var opticalParameterSettingOrgID = ViewBuildingServices.CreateOrganizationID(ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.ParameterSettingsAreaDeckWorkspaceOrganizationID, "opticalSonetSdhCoupledParameterSettingsPage");

            m_electricalSonetSdhCoupledParameterSettingsPageViewID = ViewBuildingServices.CreateViewID(typeof(IApplicationView<>), new ViewContext(electricalParameterSettingOrgID));
            m_opticalSonetSdhCoupledParameterSettingsPageViewID = ViewBuildingServices.CreateViewID(typeof(IApplicationView<>), new ViewContext(opticalParameterSettingOrgID));
            // The alarm/error, SFP and global setup pages are keyed by their concrete page type
            // under this organizer's own OrganizationID instead.
            m_alarmErrorMainPageViewID = ViewBuildingServices.CreateViewID(typeof(SonetSdhAlarmErrorPage), new ViewContext(OrganizationID));
            m_sfpPageID = ViewBuildingServices.CreateViewID(typeof(SfpPage), new ViewContext(OrganizationID));
            m_globalSetupPageID = ViewBuildingServices.CreateViewID(typeof(GlobalSetupPage), new ViewContext(OrganizationID));
        }

        #endregion

        #region Overrides of SonetSdhBertScenarioLayoutOrganizer

        protected override void OnSonetSdhBertTelecomAppInitialize(IAdaptiveContentLayoutController<ISonetSdhBertScenarioAdaptiveContent> sonetSdhBertDecoupledAdaptiveContentController)
        {           
            // Each shared-item presenter builder is kept in a field and registered against its
            // SharedUIItems key and the adaptive controller, so a layout update can request it by
            // that key.
            m_laserToolBarItemPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<LaserToolBarItemPresenter, ILaserModelProvider, IToolBarItemView>();
            RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.LaserToolBarItem, m_laserToolBarItemPresenterBuilder, sonetSdhBertDecoupledAdaptiveContentController);

            m_electricalPortStatusIndicatorPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<CoupledTransportElectricalPerPortStatusPresenter, ICoupledElectricalTransportPerPortStatusModelProvider, ITransportElectricalPerPortStatusView>();
            RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.Port1TransportElectricalPortStatusIndicator, m_electricalPortStatusIndicatorPresenterBuilder, sonetSdhBertDecoupledAdaptiveContentController);

            m_opticalPortStatusIndicatorPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<CoupledTransportOpticalPerPortStatusPresenter, ICoupledOpticalTransportPerPortStatusModelProvider, ITransportOpticalPerPortStatusView>();
            RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.Port1TransportOpticalPortStatusIndicator, m_opticalPortStatusIndicatorPresenterBuilder, sonetSdhBertDecoupledAdaptiveContentController);

            // The electrical and optical pages share the model provider interface but differ in
            // presenter and view interface; both are registered dynamically, and OnUpdateLayout
            // requests only one of them per layout.
            m_electricalSonetSdhCoupledScenarioParameterSettingsPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<ElectricalSonetShdBertCoupledScenarioParameterSettingsPage, ElectricalSonetSdhBertCoupledScenarioParameterSettingsPresenter, ISonetSdhBertCoupledScenarioParameterSettingsModelProvider, IElectricalSonetSdhBertCoupledScenarioParameterSettingsView>(m_electricalSonetSdhCoupledParameterSettingsPageViewID);
            RegisterDynamicPageBuilder(m_electricalSonetSdhCoupledScenarioParameterSettingsPageBuilder, sonetSdhBertDecoupledAdaptiveContentController);

            m_opticalSonetSdhCoupledScenarioParameterSettingsPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<OpticalSonetShdBertCoupledScenarioParameterSettingsPage, SonetSdhBertCoupledScenarioParameterSettingsPresenter, ISonetSdhBertCoupledScenarioParameterSettingsModelProvider, ISonetSdhBertCoupledScenarioParameterSettingsView>(m_opticalSonetSdhCoupledParameterSettingsPageViewID);
            RegisterDynamicPageBuilder(m_opticalSonetSdhCoupledScenarioParameterSettingsPageBuilder, sonetSdhBertDecoupledAdaptiveContentController);

            // The alarm/error page is registered as a static builder; the activate hook places it,
            // not the layout update.
            m_alarmErrorPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<SonetSdhAlarmErrorPage, SonetSdhAlarmErrorPresenter, ISonetSdhBertAlarmErrorModelProvider, ISonetSdhAlarmErrorPageLayoutParam, ISonetSdhAlarmErrorView>(m_alarmErrorMainPageViewID);
            RegisterStaticBuilder(m_alarmErrorPageBuilder);

            // The SFP page is dynamic and is requested in the interface tab only for optical
            // connectors.
            m_sfpPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<SfpPage, SfpPresenter, ISfpModelProvider, ISfpView>(m_sfpPageID);
            RegisterDynamicPageBuilder(m_sfpPageBuilder, sonetSdhBertDecoupledAdaptiveContentController);

            // The global setup page is static and is placed in the setup tab by the activate hook.
            m_globalSetupPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<GlobalSetupPage, GlobalSetupPresenter, IGlobalSetupModelProvider, IGlobalPageLayoutParam, IGlobalSetupView>(m_globalSetupPageID);
            RegisterStaticBuilder(m_globalSetupPageBuilder);

            // Both parameter settings pages show the same signal help page; the other pages each
            // get their own help ID.
            var signalHelpPage = HelpPageFactory.CreateHelpPage(SignalHelpID); 
            HelpRegistrationService.Register(m_opticalSonetSdhCoupledParameterSettingsPageViewID, signalHelpPage);
            HelpRegistrationService.Register(m_electricalSonetSdhCoupledParameterSettingsPageViewID, signalHelpPage);
            var alarmErrorsHelpPage = HelpPageFactory.CreateHelpPage(AlarmsErrorsHelpID);
            HelpRegistrationService.Register(m_alarmErrorMainPageViewID, alarmErrorsHelpPage);            
            var testHelpPage = HelpPageFactory.CreateHelpPage(GlobalHelpID);
            HelpRegistrationService.Register(m_globalSetupPageID, testHelpPage);
            var sfpHelpPage = HelpPageFactory.CreateHelpPage(SfpPageHelpID);
            HelpRegistrationService.Register(m_sfpPageID, sfpHelpPage);
        }

        protected override void OnSonetSdhBertTelecomAppUninitialize()
        {
            // The builders are only dropped here, not unregistered, so deactivate has to run
            // before this if it still needs their ViewIDs.
            m_laserToolBarItemPresenterBuilder = null;
            m_electricalPortStatusIndicatorPresenterBuilder = null;
            m_opticalPortStatusIndicatorPresenterBuilder = null;
            m_electricalSonetSdhCoupledScenarioParameterSettingsPageBuilder = null;
            m_opticalSonetSdhCoupledScenarioParameterSettingsPageBuilder = null;
            m_alarmErrorPageBuilder = null;
            m_sfpPageBuilder = null;
            m_globalSetupPageBuilder = null;
        }

        protected override void OnSonetSdhBertTelecomAppActivate()
        {
            // Adds the global setup page as a tab titled LanguageResources.Global, passing 2 as
            // the tab argument, to the setup tab workspace; the alarm/error page goes into the
            // alarm/error deck workspace and its ViewID becomes the main alarm/error page ID.
            PrimaryApplicationWorkspaceService.ViewRegistration.Add(m_globalSetupPageBuilder, ViewBuildingServices.CreateTabViewInfo(LanguageResources.Global, LanguageResources.Global, 2), SetupTabWorkspaceViewID);
            PrimaryApplicationWorkspaceService.ViewRegistration.Add(m_alarmErrorPageBuilder, ViewBuildingServices.CreateViewInfo(), AlarmErrorDeckWorkspaceID);
            SetMainErrorAlarmPageId(m_alarmErrorPageBuilder.ViewID);
        }

        protected sealed override void OnSonetSdhBertTelecomAppDeactivate()
        {
            // Removes the pages by the builders' ViewIDs, so this throws NullReferenceException if
            // it runs after the uninitialize hook has nulled those builders.
            PrimaryApplicationWorkspaceService.ViewRegistration.Remove(m_globalSetupPageBuilder.ViewID);
            PrimaryApplicationWorkspaceService.ViewRegistration.Remove(m_alarmErrorPageBuilder.ViewID);
        }


        protected sealed override IApplicationPageBuilder CreateSonetSdhBertSignalStructureAreaPageBuilder(ViewID signalStructureAreaViewId)
        {
            // Supplies the signal structure area page with the coupled presenter, which subscribes
            // only to the Tx SONET/SDH setup for its mapping text.
            return ViewBuilderFactory.CreateApplicationPageBuilder<CoupledSignalStructureAreaPage, SonetSdhBertCoupledSignalStructureAreaPresenter, ISonetSdhBertCoupledSignalStructureAreaModelProvider, IModifyStructureFormGetterLayoutParam, ICoupledSignalStructureAreaView>(signalStructureAreaViewId);
        }

        protected override void OnUpdateLayout(ISonetSdhBertScenarioAdaptiveContent content, IAdaptiveContentLayoutController<ISonetSdhBertScenarioAdaptiveContent> sonetSdhBertDecoupledAdaptiveContentController)
        {
            // All three collections start empty; with null content they stay empty and are still
            // passed to the update calls, so no dynamic page or shared item is requested.
            var parameterSettingsAreaDeckWorkspaceViewInfos = new Dictionary<ViewID, IViewInfo>();
            var interfaceTabWorkspaceViewInfos = new Dictionary<ViewID, IViewInfo>();
            var sharedUIItemIds = new List<ViewID>();
            
            if (content != null)
            {
                // Coupled mode has no separate receiver setup, so the Rx LO/HO types are copied
                // from the Tx setup as well. The PDH mapping on Tx is forced to None.
                ConnectorType = content.TxConnector.ConnectorType;
                // These properties are assigned before the connector check, so they keep the new
                // values even when that check throws.
                SonetSdhMode = content.TxSonetSdh.SonetSdhMode;
                LoTypeRx = content.TxSonetSdh.LoType;
                HoTypeRx = content.TxSonetSdh.HoType;
                LoTypeTx = content.TxSonetSdh.LoType;
                HoTypeTx = content.TxSonetSdh.HoType;
                SonetSdhModeTx = content.TxSonetSdh.SonetSdhMode;
                DsnPdhMappingTx = DsnPdhMapping.None;

                // Optical is tested first: an optical connector yields the optical parameter page,
                // the laser toolbar item, an SFP tab titled LanguageResources.SFP with true and 3
                // as tab arguments, and the optical port status indicator.
                if (ConnectorUtil.IsOptical(content.TxConnector.ConnectorType))
                {
                    parameterSettingsAreaDeckWorkspaceViewInfos.Add(m_opticalSonetSdhCoupledScenarioParameterSettingsPageBuilder.ViewID, new ViewInfo());

                    sharedUIItemIds.Add(SharedUIItems.LaserToolBarItem);
                    interfaceTabWorkspaceViewInfos.Add(m_sfpPageBuilder.ViewID, ViewBuildingServices.CreateTabViewInfo(LanguageResources.SFP, LanguageResources.SFP, true, 3));
                    sharedUIItemIds.Add(SharedUIItems.Port1TransportOpticalPortStatusIndicator);
                }
                else if (ConnectorUtil.IsElectrical(content.TxConnector.ConnectorType))
                {
                    // An electrical connector yields only the electrical parameter page and the
                    // electrical port status indicator; the interface tab dictionary stays empty,
                    // so no SFP tab is requested.
                    parameterSettingsAreaDeckWorkspaceViewInfos.Add(m_electricalSonetSdhCoupledScenarioParameterSettingsPageBuilder.ViewID, new ViewInfo());
                    sharedUIItemIds.Add(SharedUIItems.Port1TransportElectricalPortStatusIndicator);
                }
                else
                {
                    // A connector type that is neither optical nor electrical aborts the update
                    // here, before any of the update calls below run.
                    throw new ApplicationException(string.Format("{0} is not supported for ConnectorType", content.TxConnector.ConnectorType));
                }                          
            }
            
            // Shared items are updated first, then the parameter settings deck and the interface
            // tab workspace, each from its own collection and through the same adaptive
            // controller.
            UpdateDynamicContentSharedUIItems(sharedUIItemIds, sonetSdhBertDecoupledAdaptiveContentController);
            UpdateDynamicContentWorkspace(ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.ParameterSettingsAreaDeckWorkspaceViewID, parameterSettingsAreaDeckWorkspaceViewInfos, sonetSdhBertDecoupledAdaptiveContentController);
            UpdateDynamicContentWorkspace(ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.InterfaceTabWorkspaceViewID, interfaceTabWorkspaceViewInfos, sonetSdhBertDecoupledAdaptiveContentController);
        }

        protected override void OnInvalidateLayout(IAdaptiveContentLayoutController<ISonetSdhBertScenarioAdaptiveContent> sonetSdhBertDecoupledAdaptiveContentController)
        {
            // Deactivates the dynamic page and shared-item presenter builders registered with this
            // controller; the static alarm/error and global setup pages are left to the deactivate
            // hook.
            DeactivateDynamicApplicationPageBuilders(sonetSdhBertDecoupledAdaptiveContentController);
            DeactivateDynamicSharedUIItemPresenterBuilders(sonetSdhBertDecoupledAdaptiveContentController);
        }
        #endregion
    }
}
