/*
 * Builds and switches the screen layout for a test scenario in which the transmit and receive
 * sides are set up independently, each either SONET/SDH or DSN/PDH. The constructor derives fixed
 * view IDs. OnSonetDsnTelecomAppInitialize creates page and shared-item builders against those IDs
 * and registers them with the adaptive content controller. On each OnUpdateLayout the organizer
 * reads the scenario content. It then picks one parameter-settings and signal-structure page pair,
 * the port indicators, the SFP tab and one alarm/error page, and pushes those choices into the
 * matching workspaces. OnInvalidateLayout resets the shared direction state and deactivates the
 * dynamic builders. Initialize must run before any update, because the update reads the builder
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Client.Topology;


namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Layout organizer for the decoupled SONET/DSN scenario, layered on
    /// SonetDsnScenarioLayoutOrganizer. Through the three interfaces it implements, it also exposes
    /// Topology, LoEnable and the zoom-in-box parameter properties at the end of the class.
    /// </summary>
    internal class SonetDsnDecoupledScenarioLayoutOrganizer : SonetDsnScenarioLayoutOrganizer, IInterfaceConfigurationLayoutParam, IInterfaceAndRsMsAlarmsErrorsZoomInBoxLayoutParam, ISonetSdhDsnPdhAlarmErrorPageLayoutParam
    {
        #region Attributes
        //SharedUIItems
        private ISharedUIItemPresenterBuilder m_txElectricalPortStatusIndicatorPresenterBuilder = null;
        /// <summary>
        /// Port status indicator builders come in pairs: the Tx builders are registered under the
        /// Port1 shared items and the Rx builders under the Port2 shared items.
        /// </summary>
        private ISharedUIItemPresenterBuilder m_txOpticalPortStatusIndicatorPresenterBuilder = null;
        private ISharedUIItemPresenterBuilder m_rxElectricalPortStatusIndicatorPresenterBuilder = null;
        private ISharedUIItemPresenterBuilder m_rxOpticalPortStatusIndicatorPresenterBuilder = null;
        /// <summary>
        /// Laser toolbar item builder; OnUpdateLayout lists this item only when the Tx connector is
        /// optical, never for the Rx connector.
        /// </summary>
        private ISharedUIItemPresenterBuilder m_laserToolBarItemPresenterBuilder = null;
        /// <summary>
        /// Three parameter-settings page builders, one per Tx/Rx combination that has at least one
        /// SONET side: SONET/SONET, SONET-Tx with DSN-Rx, and DSN-Tx with SONET-Rx. No builder
        /// exists for DSN on both sides, so that case shows no such page.
        /// </summary>
        private IApplicationPageBuilder m_txSonetDsnRxSonetDsnDecoupledScenarioParameterSettingsPageBuilder = null;
        private IApplicationPageBuilder m_txSonetDsnRxDsnDecoupledScenarioParameterSettingsPageBuilder = null;
        private IApplicationPageBuilder m_txDsnRxSonetDsnDecoupledScenarioParameterSettingsPageBuilder = null;
        /// <summary>
        /// Readonly view IDs assigned once in the constructor and passed to the matching page
        /// builders and help registrations in OnSonetDsnTelecomAppInitialize.
        /// </summary>
        private readonly ViewID m_txSonetDsnRxSonetDsnDecoupledParameterSettingsPageViewID;
        private readonly ViewID m_txSonetDsnRxDsnDecoupledParameterSettingsPageViewID;
        private readonly ViewID m_txDsnRxSonetDsnDecoupledParameterSettingsPageViewID;
        /// <summary>
        /// Signal-structure page builders, chosen with the same three-way Tx/Rx rule as the
        /// parameter-settings builders above.
        /// </summary>
        private IApplicationPageBuilder m_txSonetDsnRxSonetDsnDecoupledScenarioSignalStructurePageBuilder = null;
        private IApplicationPageBuilder m_txSonetDsnRxDsnDecoupledScenarioSignalStructurePageBuilder = null;
        private IApplicationPageBuilder m_txDsnRxSonetDsnDecoupledScenarioSignalStructurePageBuilder = null;
        /// <summary>
        /// Global setup page builder. It is registered as a static builder and is added to and
        /// removed from the setup tab in OnSonetDsnTelecomAppActivate and
        /// OnSonetDsnTelecomAppDeactivate.
        /// </summary>
        private IApplicationPageBuilder m_globalSetupPageBuilder = null;
        /// <summary>
        /// One alarm/error page builder per DSN/PDH mapping. OnUpdateLayout uses these only when
        /// the Rx side has DSN/PDH content and no SONET/SDH content.
        /// </summary>
        private IApplicationPageBuilder m_dsnPdhE1AlarmErrorPageBuilder = null;
        private IApplicationPageBuilder m_dsnPdhE3AlarmErrorPageBuilder = null;
        private IApplicationPageBuilder m_dsnPdhE4AlarmErrorPageBuilder = null;
        private IApplicationPageBuilder m_dsnPdhDs3AlarmErrorPageBuilder = null;
        private IApplicationPageBuilder m_dsnPdhDs1AlarmErrorPageBuilder = null;
        /// <summary>
        /// Combined SONET/SDH and DSN/PDH alarm/error page builder. It takes precedence whenever
        /// the Rx content carries SONET/SDH settings.
        /// </summary>
        private IApplicationPageBuilder m_sonetSdhDsnPdhAlarmErrorPageBuilder = null;
        /// <summary>
        /// SFP page builder. Its tab is added to the interface tab workspace when either connector
        /// is optical.
        /// </summary>
        private IApplicationPageBuilder m_sfpPageBuilder = null;
        /// <summary>
        /// View IDs for the three signal-structure pages. Their organization IDs sit under the
        /// parameter-settings deck workspace organization ID, like those of the parameter-settings
        /// pages.
        /// </summary>
        private readonly ViewID m_txSonetDsnRxSonetDsnDecoupledSignalStructurePageViewID;
        private readonly ViewID m_txSonetDsnRxDsnDecoupledSignalStructurePageViewID;
        private readonly ViewID m_txDsnRxSonetDsnDecoupledSignalStructurePageViewID;
        //PageFolders
        private readonly ViewID m_signalStructureAreaDeckWorkspaceID;
        //Dynamic Layout
        private bool m_useSonetTx = false;
        /// <summary>
        /// Records whether the Rx interface type is a SONET/SDH rate, next to m_useSonetTx for Tx.
        /// Both are set in OnUpdateLayout and cleared in OnInvalidateLayout, and they drive page
        /// choice and the SonetSdh child organizer's direction.
        /// </summary>
        private bool m_useSonetRx = false;
        #endregion
        #region Constructor
        /// <summary>
        /// Forwards all collaborators to the base class with DirectionConfiguration.BothDecoupled
        /// and a false flag, then derives this class's own view IDs from the interface tab
        /// workspace accessor.
        /// </summary>
        public SonetDsnDecoupledScenarioLayoutOrganizer(OrganizationID testScenarioID,
                                                        IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider,
                                                        IAdaptiveContentLayoutController<IScenarioActivationTypeAdaptiveContent> scenarioActivatorStatusdaptiveContent,
                                                        ISharedUILayout sharedUILayout,
                                                        ISharedUILayoutActivator sharedUILayoutActivator,
                                                        IApplicationScenarioManagerViewAccessor scenarioManagerViewAccessor,
                                                        IApplicationShellSetupTabWorkspaceViewIdAccessor applicationShellSetupTabWorkspaceViewIDAccessor,
                                                        IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent> sonetDsnDecoupledAdaptiveContentController,
                                                        IPageFolderItemLayoutParamFactory pageFolderItemLayoutParamFactory,
                                                        IApplicationScenarioManagerInterfaceTabWorkspaceAccessor applicationScenarioManagerInterfaceTabWorkspaceAccessor,
                                                        IDsnPdhLayoutOrganizerBoth dsnPdhLayoutOrganizer,
                                                        ISonetSdhLayoutOrganizerBoth sonetSdhLayoutOrganizer,
                                                        ITelecomConnectorLayoutOrganizer connectorLayoutOrganizer,
                                                        Ralsanex.Protocol.Client.Clock.IClockSyncLayoutOrganizer clockSyncLayoutOrganizer,
                                                        IPatternLayoutOrganizer patternLayoutOrganizer,
                                                        IGlobalInjectionViewSetter globalInjectionViewSetter,
                                                        Ralsanex.Protocol.Client.TestCaseHandler.ITestCaseHandlerFeatureUILayoutOrganizer testCaseHandlerLayoutOrganizer)
            : base(testScenarioID, serviceProvider, scenarioActivatorStatusdaptiveContent,
                  sharedUILayout, sharedUILayoutActivator, scenarioManagerViewAccessor,
                  applicationShellSetupTabWorkspaceViewIDAccessor, pageFolderItemLayoutParamFactory,
                  applicationScenarioManagerInterfaceTabWorkspaceAccessor, sonetDsnDecoupledAdaptiveContentController,
                  dsnPdhLayoutOrganizer, sonetSdhLayoutOrganizer, connectorLayoutOrganizer, clockSyncLayoutOrganizer,
                  patternLayoutOrganizer, DirectionConfiguration.BothDecoupled, globalInjectionViewSetter, testCaseHandlerLayoutOrganizer, false)
        {
            // Each page gets its own organization ID: a child of the parameter-settings deck
            // workspace organization ID, told apart by a fixed name. Distinct names keep the
            // resulting view IDs distinct, so the dictionary keys used in OnUpdateLayout and the
            // help registrations do not collide.
            OrganizationID txSonetDsnRxSonetDsnParameterSettingsAreaWorkspaceID = ViewBuildingServices.CreateOrganizationID(
                               ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.ParameterSettingsAreaDeckWorkspaceOrganizationID, "txSonetDsnRxSonetDsnDecoupledParameterSettingsPage");

            OrganizationID txSonetDsnRxDsnParameterSettingsAreaWorkspaceID = ViewBuildingServices.CreateOrganizationID(
                        ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.ParameterSettingsAreaDeckWorkspaceOrganizationID, "txSonetDsnRxDsnDecoupledParameterSettingsPage");

            OrganizationID txDsnRxSonetDsnParameterSettingsAreaWorkspaceID = ViewBuildingServices.CreateOrganizationID(
                       ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.ParameterSettingsAreaDeckWorkspaceOrganizationID, "txDsnRxSonetDsnDecoupledParameterSettingsPage");

            OrganizationID txSonetDsnRxSonetDsnSignalStructureAreaWorkspaceID = ViewBuildingServices.CreateOrganizationID(
                           ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.ParameterSettingsAreaDeckWorkspaceOrganizationID, "txSonetDsnRxSonetDsnDecoupledSignalStructureareaPage");

            OrganizationID txSonetDsnRxDsnSignalStructureAreaWorkspaceID = ViewBuildingServices.CreateOrganizationID(
                    ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.ParameterSettingsAreaDeckWorkspaceOrganizationID, "txSonetDsnRxDsnDecoupledSignalStructureareaPage");

            OrganizationID txDsnRxSonetDsnSignalStructureAreaWorkspaceID = ViewBuildingServices.CreateOrganizationID(
                  ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.ParameterSettingsAreaDeckWorkspaceOrganizationID, "txDsnRxSonetDsnDecoupledSignalStructureareaPage");

            OrganizationID signalStructureAreaDeckWorkspaceID = ViewBuildingServices.CreateOrganizationID(
             ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.ParameterSettingsAreaDeckWorkspaceOrganizationID, "signalStructureAreaDeckWorkspac");

            // The page view IDs are typed as the open generic IApplicationView<>. Each one gets
            // its own ViewContext from the organization IDs above.
            m_txSonetDsnRxSonetDsnDecoupledParameterSettingsPageViewID = ViewBuildingServices.CreateViewID(typeof(IApplicationView<>), new ViewContext(txSonetDsnRxSonetDsnParameterSettingsAreaWorkspaceID));
            m_txSonetDsnRxDsnDecoupledParameterSettingsPageViewID = ViewBuildingServices.CreateViewID(typeof(IApplicationView<>), new ViewContext(txSonetDsnRxDsnParameterSettingsAreaWorkspaceID));
            m_txDsnRxSonetDsnDecoupledParameterSettingsPageViewID = ViewBuildingServices.CreateViewID(typeof(IApplicationView<>), new ViewContext(txDsnRxSonetDsnParameterSettingsAreaWorkspaceID));
            m_txSonetDsnRxSonetDsnDecoupledSignalStructurePageViewID = ViewBuildingServices.CreateViewID(typeof(IApplicationView<>), new ViewContext(txSonetDsnRxSonetDsnSignalStructureAreaWorkspaceID));
            m_txSonetDsnRxDsnDecoupledSignalStructurePageViewID = ViewBuildingServices.CreateViewID(typeof(IApplicationView<>), new ViewContext(txSonetDsnRxDsnSignalStructureAreaWorkspaceID));
            m_txDsnRxSonetDsnDecoupledSignalStructurePageViewID = ViewBuildingServices.CreateViewID(typeof(IApplicationView<>), new ViewContext(txDsnRxSonetDsnSignalStructureAreaWorkspaceID));
            // The signal-structure deck workspace ID is typed as DeckWorkspace rather than as a
            // page view. CreateSignalStructureAreaWorkspaceBuilder builds the workspace with it,
            // and OnUpdateLayout fills it.
            m_signalStructureAreaDeckWorkspaceID = ViewBuildingServices.CreateViewID(typeof(DeckWorkspace), new ViewContext(signalStructureAreaDeckWorkspaceID));
        }
        #endregion
        #region SonetDsnTelecomAppHandling
        /// <summary>
        /// Creates every builder and registers each one either dynamically with the adaptive
        /// content controller or statically, then attaches help pages to the view IDs.
        /// OnUpdateLayout later selects among the dynamic builders by ViewID or SharedUIItems key,
        /// so each builder must exist before the first layout update.
        /// </summary>
        protected sealed override void OnSonetDsnTelecomAppInitialize(IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent> sonetDsnDecoupleAdaptiveContentController)
        {
            // Each shared UI item builder is registered under its SharedUIItems key. Those keys
            // are what OnUpdateLayout puts into dynamicContentSharedUIItems.
            m_laserToolBarItemPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<LaserToolBarItemPresenter, ILaserModelProvider, IToolBarItemView>();
            RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.LaserToolBarItem, m_laserToolBarItemPresenterBuilder, sonetDsnDecoupleAdaptiveContentController);
            m_txElectricalPortStatusIndicatorPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<TxTransportElectricalPerPortStatusPresenter, ITxElectricalTransportPerPortStatusModelProvider, ITransportElectricalPerPortStatusView>();
            RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.Port1TransportElectricalPortStatusIndicator, m_txElectricalPortStatusIndicatorPresenterBuilder, sonetDsnDecoupleAdaptiveContentController);
            m_txOpticalPortStatusIndicatorPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<TxTransportOpticalPerPortStatusPresenter, ITxOpticalTransportPerPortStatusModelProvider, ITransportOpticalPerPortStatusView>();
            RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.Port1TransportOpticalPortStatusIndicator, m_txOpticalPortStatusIndicatorPresenterBuilder, sonetDsnDecoupleAdaptiveContentController);
            m_rxElectricalPortStatusIndicatorPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<RxTransportElectricalPerPortStatusPresenter, IRxElectricalTransportPerPortStatusModelProvider, ITransportElectricalPerPortStatusView>();
            RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.Port2TransportElectricalPortStatusIndicator, m_rxElectricalPortStatusIndicatorPresenterBuilder, sonetDsnDecoupleAdaptiveContentController);
            m_rxOpticalPortStatusIndicatorPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<RxTransportOpticalPerPortStatusPresenter, IRxOpticalTransportPerPortStatusModelProvider, ITransportOpticalPerPortStatusView>();
            RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.Port2TransportOpticalPortStatusIndicator, m_rxOpticalPortStatusIndicatorPresenterBuilder, sonetDsnDecoupleAdaptiveContentController);

            // The generic arguments give the page class, presenter, model provider interface and
            // view interface. The builder is bound to the view ID made in the constructor.
            m_txSonetDsnRxSonetDsnDecoupledScenarioParameterSettingsPageBuilder
                = ViewBuilderFactory.CreateApplicationPageBuilder<TxSonetDsnRxSonetDsnDecoupledScenarioParameterSettingsPage,
                                                                TxSonetDsnRxSonetDsnDecoupledScenarioParameterSettingsPresenter,
                                                                ITxSonetDsnRxSonetDsnDecoupledScenarioParameterSettingsModelProvider,
                                                                ITxSonetDsnRxSonetDsnDecoupledScenarioParameterSettingsView>(m_txSonetDsnRxSonetDsnDecoupledParameterSettingsPageViewID);
            RegisterDynamicPageBuilder(m_txSonetDsnRxSonetDsnDecoupledScenarioParameterSettingsPageBuilder, sonetDsnDecoupleAdaptiveContentController);

            m_txSonetDsnRxDsnDecoupledScenarioParameterSettingsPageBuilder
                = ViewBuilderFactory.CreateApplicationPageBuilder<TxSonetDsnRxDsnDecoupledScenarioParameterSettingsPage,
                                                                TxSonetDsnRxDsnDecoupledScenarioParameterSettingsPresenter,
                                                                ITxSonetDsnRxDsnDecoupledScenarioParameterSettingsModelProvider,
                                                                ITxSonetDsnRxDsnDecoupledScenarioParameterSettingsView>(m_txSonetDsnRxDsnDecoupledParameterSettingsPageViewID);
            RegisterDynamicPageBuilder(m_txSonetDsnRxDsnDecoupledScenarioParameterSettingsPageBuilder, sonetDsnDecoupleAdaptiveContentController);

            m_txDsnRxSonetDsnDecoupledScenarioParameterSettingsPageBuilder
                = ViewBuilderFactory.CreateApplicationPageBuilder<TxDsnRxSonetDsnDecoupledScenarioParameterSettingsPage,
                                                                TxDsnRxSonetDsnDecoupledScenarioParameterSettingsPresenter,
                                                                ITxDsnRxSonetDsnDecoupledScenarioParameterSettingsModelProvider,
                                                                ITxDsnRxSonetDsnDecoupledScenarioParameterSettingsView>(m_txDsnRxSonetDsnDecoupledParameterSettingsPageViewID);
            RegisterDynamicPageBuilder(m_txDsnRxSonetDsnDecoupledScenarioParameterSettingsPageBuilder, sonetDsnDecoupleAdaptiveContentController);

            // The three signal-structure builders share the DecoupledSignalStructureAreaPage class
            // and IDecoupledSignalStructureAreaView. They differ only in presenter, model provider
            // and view ID.
            m_txSonetDsnRxSonetDsnDecoupledScenarioSignalStructurePageBuilder
                = ViewBuilderFactory.CreateApplicationPageBuilder<DecoupledSignalStructureAreaPage,
                                                                TxSonetDsnRxSonetDsnDecoupledSignalStructureAreaPresenter,
                                                                ITxSonetDsnRxSonetDsnDecoupledSignalStructureAreaModelProvider,
                                                                IDecoupledSignalStructureAreaView>(m_txSonetDsnRxSonetDsnDecoupledSignalStructurePageViewID);
            RegisterDynamicPageBuilder(m_txSonetDsnRxSonetDsnDecoupledScenarioSignalStructurePageBuilder, sonetDsnDecoupleAdaptiveContentController);

            m_txSonetDsnRxDsnDecoupledScenarioSignalStructurePageBuilder
                = ViewBuilderFactory.CreateApplicationPageBuilder<DecoupledSignalStructureAreaPage,
                                                                TxSonetDsnRxDsnDecoupledSignalStructureAreaPresenter,
                                                                ITxSonetDsnRxDsnDecoupledSignalStructureAreaModelProvider,
                                                                IDecoupledSignalStructureAreaView>(m_txSonetDsnRxDsnDecoupledSignalStructurePageViewID);
            RegisterDynamicPageBuilder(m_txSonetDsnRxDsnDecoupledScenarioSignalStructurePageBuilder, sonetDsnDecoupleAdaptiveContentController);

            m_txDsnRxSonetDsnDecoupledScenarioSignalStructurePageBuilder
                = ViewBuilderFactory.CreateApplicationPageBuilder<DecoupledSignalStructureAreaPage,
                                                                TxDsnRxSonetDsnDecoupledSignalStructureAreaPresenter,
                                                                ITxDsnRxSonetDsnDecoupledSignalStructureAreaModelProvider,
                                                                IDecoupledSignalStructureAreaView>(m_txDsnRxSonetDsnDecoupledSignalStructurePageViewID);
            RegisterDynamicPageBuilder(m_txDsnRxSonetDsnDecoupledScenarioSignalStructurePageBuilder, sonetDsnDecoupleAdaptiveContentController);

            //Global
            m_globalSetupPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<GlobalSetupPage, GlobalSetupPresenter, IGlobalSetupModelProvider, IGlobalPageLayoutParam, IGlobalSetupView>(ViewBuildingServices.CreateViewID(typeof(GlobalSetupPage), new ViewContext(OrganizationID)));
            // Registered as static, unlike the dynamic pages. Its display is handled by the
            // activate/deactivate pair rather than by OnUpdateLayout.
            RegisterStaticBuilder(m_globalSetupPageBuilder);

            //AlarmsErrors
            ViewID sonetSdhDsnPdhAlarmErrorPageID = ViewBuildingServices.CreateViewID(typeof(SonetSdhDsnPdhAlarmErrorPage), new ViewContext(OrganizationID));
            // The combined alarm/error builder also carries
            // ISonetSdhDsnPdhAlarmErrorPageLayoutParam as a type argument, an interface this class
            // implements.
            m_sonetSdhDsnPdhAlarmErrorPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<SonetSdhDsnPdhAlarmErrorPage, SonetSdhDsnPdhAlarmErrorPresenter, ISonetSdhDsnPdhAlarmErrorModelProvider, ISonetSdhDsnPdhAlarmErrorPageLayoutParam, ISonetSdhDsnPdhAlarmErrorView>(sonetSdhDsnPdhAlarmErrorPageID);
            ViewID dsnPdhE1PatternAlarmErrorPageID = ViewBuildingServices.CreateViewID(typeof(DsnPdhE1PatternAlarmErrorPage), new ViewContext(OrganizationID));
            m_dsnPdhE1AlarmErrorPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<DsnPdhE1PatternAlarmErrorPage, DsnPdhE1PatternAlarmErrorPresenter, IDsnPdhE1PatternAlarmErrorModelProvider, IDsnPdhE1PatternAlarmErrorView>(dsnPdhE1PatternAlarmErrorPageID);
            ViewID dsnPdhE3PatternAlarmErrorPageID = ViewBuildingServices.CreateViewID(typeof(DsnPdhE3PatternAlarmErrorPage), new ViewContext(OrganizationID));
            m_dsnPdhE3AlarmErrorPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<DsnPdhE3PatternAlarmErrorPage, DsnPdhE3PatternAlarmErrorPresenter, IDsnPdhE3PatternAlarmErrorModelProvider, IDsnPdhE3PatternAlarmErrorView>(dsnPdhE3PatternAlarmErrorPageID);
            ViewID dsnPdhE4PatternAlarmErrorPageID = ViewBuildingServices.CreateViewID(typeof(DsnPdhE4PatternAlarmErrorPage), new ViewContext(OrganizationID));
            m_dsnPdhE4AlarmErrorPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<DsnPdhE4PatternAlarmErrorPage, DsnPdhE4PatternAlarmErrorPresenter, IDsnPdhE4PatternAlarmErrorModelProvider, IDsnPdhE4PatternAlarmErrorView>(dsnPdhE4PatternAlarmErrorPageID);
            ViewID dsnPdhDs3PatternAlarmErrorPageID = ViewBuildingServices.CreateViewID(typeof(DsnPdhDs3PatternAlarmErrorPage), new ViewContext(OrganizationID));
            m_dsnPdhDs3AlarmErrorPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<DsnPdhDs3PatternAlarmErrorPage, DsnPdhDs3PatternAlarmErrorPresenter, IDsnPdhDs3PatternAlarmErrorModelProvider, IDsnPdhDs3PatternAlarmErrorView>(dsnPdhDs3PatternAlarmErrorPageID);
            ViewID dsnPdhDs1PatternAlarmErrorPageID = ViewBuildingServices.CreateViewID(typeof(DsnPdhDs1PatternAlarmErrorPage), new ViewContext(OrganizationID));
            m_dsnPdhDs1AlarmErrorPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<DsnPdhDs1PatternAlarmErrorPage, DsnPdhDs1PatternAlarmErrorPresenter, IDsnPdhDs1PatternAlarmErrorModelProvider, IDsnPdhDs1PatternAlarmErrorView>(dsnPdhDs1PatternAlarmErrorPageID);
            ViewID sfpPage = ViewBuildingServices.CreateViewID(typeof(SfpPage), new ViewContext(OrganizationID));
            m_sfpPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<SfpPage, SfpPresenter, ISfpModelProvider, ISfpView>(sfpPage);

            // One help page instance for the signal help ID is shared by all six
            // parameter-settings and signal-structure views registered just below.
            IHelpPage sonetDsnDecoupleSignalHelpPage = HelpPageFactory.CreateHelpPage(SignalHelpID);
            // The SFP page builder is registered dynamically. OnUpdateLayout adds its tab only
            // when a connector is optical.
            RegisterDynamicPageBuilder(m_sfpPageBuilder, sonetDsnDecoupleAdaptiveContentController);
            HelpRegistrationService.Register(m_txSonetDsnRxSonetDsnDecoupledSignalStructurePageViewID, sonetDsnDecoupleSignalHelpPage);
            HelpRegistrationService.Register(m_txSonetDsnRxDsnDecoupledSignalStructurePageViewID, sonetDsnDecoupleSignalHelpPage);
            HelpRegistrationService.Register(m_txDsnRxSonetDsnDecoupledSignalStructurePageViewID, sonetDsnDecoupleSignalHelpPage);
            HelpRegistrationService.Register(m_txSonetDsnRxSonetDsnDecoupledParameterSettingsPageViewID, sonetDsnDecoupleSignalHelpPage);
            HelpRegistrationService.Register(m_txSonetDsnRxDsnDecoupledParameterSettingsPageViewID, sonetDsnDecoupleSignalHelpPage);
            HelpRegistrationService.Register(m_txDsnRxSonetDsnDecoupledParameterSettingsPageViewID, sonetDsnDecoupleSignalHelpPage);

            // One alarms/errors help page instance serves all six alarm/error views, whichever of
            // them OnUpdateLayout ends up showing.
            IHelpPage sonetDsnDecoupleAlarmsErrorsHelpPage = HelpPageFactory.CreateHelpPage(AlarmsErrorsHelpID);
            HelpRegistrationService.Register(dsnPdhDs1PatternAlarmErrorPageID, sonetDsnDecoupleAlarmsErrorsHelpPage);
            HelpRegistrationService.Register(sonetSdhDsnPdhAlarmErrorPageID, sonetDsnDecoupleAlarmsErrorsHelpPage);
            HelpRegistrationService.Register(dsnPdhE1PatternAlarmErrorPageID, sonetDsnDecoupleAlarmsErrorsHelpPage);
            HelpRegistrationService.Register(dsnPdhE3PatternAlarmErrorPageID, sonetDsnDecoupleAlarmsErrorsHelpPage);
            HelpRegistrationService.Register(dsnPdhE4PatternAlarmErrorPageID, sonetDsnDecoupleAlarmsErrorsHelpPage);
            HelpRegistrationService.Register(dsnPdhDs3PatternAlarmErrorPageID, sonetDsnDecoupleAlarmsErrorsHelpPage);

            IHelpPage sonetDsnDecoupleGlobalHelpPage = HelpPageFactory.CreateHelpPage(GlobalHelpID);
            // The global help page is keyed by the builder's ViewID, the same ID used for the
            // setup tab in OnSonetDsnTelecomAppActivate.
            HelpRegistrationService.Register(m_globalSetupPageBuilder.ViewID, sonetDsnDecoupleGlobalHelpPage);

            IHelpPage sonetDsnDecoupleSfpPageHelpPage = HelpPageFactory.CreateHelpPage(SfpPageHelpID);
            HelpRegistrationService.Register(sfpPage, sonetDsnDecoupleSfpPageHelpPage);

            // Each alarm/error page builder is registered dynamically, so OnUpdateLayout can put
            // at most one of them into the alarm/error deck workspace.
            RegisterDynamicPageBuilder(m_dsnPdhE1AlarmErrorPageBuilder, sonetDsnDecoupleAdaptiveContentController);
            RegisterDynamicPageBuilder(m_dsnPdhE3AlarmErrorPageBuilder, sonetDsnDecoupleAdaptiveContentController);
            RegisterDynamicPageBuilder(m_dsnPdhE4AlarmErrorPageBuilder, sonetDsnDecoupleAdaptiveContentController);
            RegisterDynamicPageBuilder(m_dsnPdhDs3AlarmErrorPageBuilder, sonetDsnDecoupleAdaptiveContentController);
            RegisterDynamicPageBuilder(m_dsnPdhDs1AlarmErrorPageBuilder, sonetDsnDecoupleAdaptiveContentController);
            RegisterDynamicPageBuilder(m_sonetSdhDsnPdhAlarmErrorPageBuilder, sonetDsnDecoupleAdaptiveContentController);
        }

        /// <summary>
        /// Drops the dynamic page and shared-item builder references created in initialize.
        /// OnUpdateLayout dereferences these fields, so it must not run after this without a new
        /// initialize.
        /// </summary>
        protected sealed override void OnSonetDsnTelecomAppUninitialize()
        {
            m_txSonetDsnRxSonetDsnDecoupledScenarioParameterSettingsPageBuilder = null;
            m_txSonetDsnRxDsnDecoupledScenarioParameterSettingsPageBuilder = null;
            m_txDsnRxSonetDsnDecoupledScenarioParameterSettingsPageBuilder = null;
            m_txSonetDsnRxSonetDsnDecoupledScenarioSignalStructurePageBuilder = null;
            m_txSonetDsnRxDsnDecoupledScenarioSignalStructurePageBuilder = null;
            m_txDsnRxSonetDsnDecoupledScenarioSignalStructurePageBuilder = null;
            m_laserToolBarItemPresenterBuilder = null;
            m_rxOpticalPortStatusIndicatorPresenterBuilder = null;
            m_rxElectricalPortStatusIndicatorPresenterBuilder = null;
            m_txOpticalPortStatusIndicatorPresenterBuilder = null;
            m_txElectricalPortStatusIndicatorPresenterBuilder = null;
            m_dsnPdhE1AlarmErrorPageBuilder = null;
            m_dsnPdhE3AlarmErrorPageBuilder = null;
            m_dsnPdhE4AlarmErrorPageBuilder = null;
            m_dsnPdhDs3AlarmErrorPageBuilder = null;
            m_dsnPdhDs1AlarmErrorPageBuilder = null;
            m_sonetSdhDsnPdhAlarmErrorPageBuilder = null;
        }

        /// <summary>
        /// Adds the global setup page as a tab in the setup tab workspace, using the localized
        /// Global text for both text arguments.
        /// </summary>
        protected sealed override void OnSonetDsnTelecomAppActivate()
        {
            PrimaryApplicationWorkspaceService.ViewRegistration.Add(m_globalSetupPageBuilder, ViewBuildingServices.CreateTabViewInfo(Telecom.Properties.LanguageResources.Global, Telecom.Properties.LanguageResources.Global, 2), SetupTabWorkspaceViewID);
        }

        /// <summary>
        /// Removes the global setup tab by the same ViewID that activate used to add it.
        /// </summary>
        protected sealed override void OnSonetDsnTelecomAppDeactivate()
        {
            PrimaryApplicationWorkspaceService.ViewRegistration.Remove(m_globalSetupPageBuilder.ViewID);
        }

        /// <summary>
        /// The signal-structure area is a deck workspace keyed on
        /// m_signalStructureAreaDeckWorkspaceID, the same ID OnUpdateLayout fills with the chosen
        /// signal-structure page.
        /// </summary>
        protected sealed override WorkspaceBuilder CreateSignalStructureAreaWorkspaceBuilder(ViewID signalStructureAreaViewId)
        {
            WorkspaceBuilder workspaceBuilder = new DeckWorkspaceBuilder(m_signalStructureAreaDeckWorkspaceID, false, true, null, BorderStyle.None);
            return workspaceBuilder;
        }
        #endregion
        #region DynamicLayout
        /// <summary>
        /// Both child organizers, DSN/PDH and SONET/SDH, are registered for initialization together
        /// with this organizer.
        /// </summary>
        protected override void OnRegisterChildInitialized()
        {
            RegisterChildInitializable(DsnPdhLayoutOrganizer);
            RegisterChildInitializable(SonetSdhLayoutOrganizer);
        }

        /// <summary>
        /// Only the DSN/PDH child is registered for activation here. The SONET/SDH child is
        /// activated by hand in OnUpdateLayout, and only when at least one side uses a SONET/SDH
        /// rate.
        /// </summary>
        protected override void OnRegisterChildActivable()
        {
            RegisterChildActivable(DsnPdhLayoutOrganizer);
        }

        /// <summary>
        /// Derives the layout from the scenario content in three steps. It first sets the direction
        /// state (mappings, SONET use, Lo/Ho types). It then collects the views and shared items to
        /// show in local dictionaries and a list. Finally it applies all of them in one batch of
        /// Update calls at the end. With null content the collections stay empty, but the Update
        /// calls still run.
        /// </summary>
        protected override void OnUpdateLayout(ISonetDsnScenarioAdaptiveContent content,
                                            IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent> sonetDsnDecoupledAdaptiveContentController)
        {
            // Content setters map a view ID to the view info it is shown with. There is one setter
            // per workspace: parameter settings, signal structure and interface tab, plus the
            // alarm/error deck below.
            Dictionary<ViewID, IViewInfo> txSonetDsnRxSonetDsnDecoupledParameterSettingsAreaMainDeckWorkspaceContentSetter = new Dictionary<ViewID, IViewInfo>();
            Dictionary<ViewID, IViewInfo> txSonetDsnRxSonetDsnDecoupledSignalStructureAreaMainDeckWorkspaceContentSetter = new Dictionary<ViewID, IViewInfo>();
            Dictionary<ViewID, IViewInfo> txSonetDsnInterfaceTabWorkspaceContentSetter = new Dictionary<ViewID, IViewInfo>();
            // Set when the Tx connector already added the SFP tab, so the Rx branch does not add
            // the same key again.
            bool bUsingSfpLaserTx = false;
            // Shared UI item keys to show. At most one Port1 indicator, one Port2 indicator and
            // the laser item end up here.
            List<ViewID> dynamicContentSharedUIItems = new List<ViewID>();

            Dictionary<ViewID, IViewInfo> alarmErrorDeckWorkspaceContentSetter = new Dictionary<ViewID, IViewInfo>();

            if (content != null)
            {
                // A missing TxDsnPdh or RxDsnPdh yields DsnPdhMapping.None for that direction.
                // This runs before the RxDsnPdh null test further down.
                DsnPdhMappingTx = content.TxDsnPdh != null ? content.TxDsnPdh.Mapping : DsnPdhMapping.None;
                DsnPdhMappingRx = content.RxDsnPdh != null ? content.RxDsnPdh.Mapping : DsnPdhMapping.None;

                // Each direction counts as SONET when its connector's interface type is a
                // SONET/SDH-supported rate. Both connectors are read unconditionally.
                m_useSonetTx = SonetDsnUtil.IsSonetSdhSupportedRate(content.TxConnector.InterfaceType);
                m_useSonetRx = SonetDsnUtil.IsSonetSdhSupportedRate(content.RxConnector.InterfaceType);

                // A missing TxSonetSdh gives SonetSdhMode.Other for the Tx mode.
                SonetSdhModeTx = content.TxSonetSdh != null ? content.TxSonetSdh.SonetSdhMode : SonetSdhMode.Other;

                // TxSonetSdh is read only when the Tx rate is SONET. On the DSN side the Lo/Ho
                // types are default-constructed values.
                if (m_useSonetTx)
                {
                    LoTypeTx = content.TxSonetSdh.LoType;
                    HoTypeTx = content.TxSonetSdh.HoType;
                }
                else
                {
                    LoTypeTx = new LoType();
                    HoTypeTx = new HoType();
                }

                if (m_useSonetRx)
                {
                    LoTypeRx = content.RxSonetSdh.LoType;
                    HoTypeRx = content.RxSonetSdh.HoType;
                }
                else
                {
                    LoTypeRx = new LoType();
                    HoTypeRx = new HoType();
                }

                // Chooses the page pair by direction. Example: Tx at a SONET rate and Rx at a DSN
                // rate gives m_useSonetTx true and m_useSonetRx false, so the SONET-Tx with DSN-Rx
                // pages are chosen. With both false no branch matches, and both workspaces get
                // empty setters.
                if (m_useSonetTx && m_useSonetRx)
                {
                    txSonetDsnRxSonetDsnDecoupledParameterSettingsAreaMainDeckWorkspaceContentSetter.Add(m_txSonetDsnRxSonetDsnDecoupledScenarioParameterSettingsPageBuilder.ViewID, new ViewInfo());
                    txSonetDsnRxSonetDsnDecoupledSignalStructureAreaMainDeckWorkspaceContentSetter.Add(m_txSonetDsnRxSonetDsnDecoupledScenarioSignalStructurePageBuilder.ViewID, new ViewInfo());
                }
                else if (m_useSonetTx)
                {
                    txSonetDsnRxSonetDsnDecoupledParameterSettingsAreaMainDeckWorkspaceContentSetter.Add(m_txSonetDsnRxDsnDecoupledScenarioParameterSettingsPageBuilder.ViewID, new ViewInfo());
                    txSonetDsnRxSonetDsnDecoupledSignalStructureAreaMainDeckWorkspaceContentSetter.Add(m_txSonetDsnRxDsnDecoupledScenarioSignalStructurePageBuilder.ViewID, new ViewInfo());
                }
                else if (m_useSonetRx)
                {
                    txSonetDsnRxSonetDsnDecoupledParameterSettingsAreaMainDeckWorkspaceContentSetter.Add(m_txDsnRxSonetDsnDecoupledScenarioParameterSettingsPageBuilder.ViewID, new ViewInfo());
                    txSonetDsnRxSonetDsnDecoupledSignalStructureAreaMainDeckWorkspaceContentSetter.Add(m_txDsnRxSonetDsnDecoupledScenarioSignalStructurePageBuilder.ViewID, new ViewInfo());
                }

                // The Tx connector decides the first port indicator. Optical adds the SFP tab, the
                // laser toolbar item and the Port1 optical indicator; electrical adds only the
                // Port1 electrical indicator.
                if (ConnectorUtil.IsOptical(content.TxConnector.ConnectorType))
                {
                    txSonetDsnInterfaceTabWorkspaceContentSetter.Add(m_sfpPageBuilder.ViewID, ViewBuildingServices.CreateTabViewInfo(Telecom.Properties.LanguageResources.SFP, Telecom.Properties.LanguageResources.SFP, true, 3));
                    bUsingSfpLaserTx = true;
                    dynamicContentSharedUIItems.Add(SharedUIItems.LaserToolBarItem);
                    dynamicContentSharedUIItems.Add(SharedUIItems.Port1TransportOpticalPortStatusIndicator);
                }
                else if (ConnectorUtil.IsElectrical(content.TxConnector.ConnectorType))
                {
                    dynamicContentSharedUIItems.Add(SharedUIItems.Port1TransportElectricalPortStatusIndicator);
                }
                else
                {
                    // A connector type that is neither optical nor electrical throws. The
                    // exception leaves before any Update call below, so no workspace receives this
                    // content.
                    throw new ApplicationException(string.Format("{0} is not supported for ConnectorType", content.TxConnector.ConnectorType));
                }

                if (ConnectorUtil.IsOptical(content.RxConnector.ConnectorType))
                {
                    // Dictionary.Add throws on a duplicate key. When both connectors are optical,
                    // this guard keeps the SFP tab at a single entry.
                    if (!bUsingSfpLaserTx)
                    {
                        txSonetDsnInterfaceTabWorkspaceContentSetter.Add(m_sfpPageBuilder.ViewID, ViewBuildingServices.CreateTabViewInfo(Telecom.Properties.LanguageResources.SFP, Telecom.Properties.LanguageResources.SFP, true, 3));

                    }

                    // Rx always maps to the Port2 indicator, and the laser toolbar item is never
                    // added for Rx.
                    dynamicContentSharedUIItems.Add(SharedUIItems.Port2TransportOpticalPortStatusIndicator);
                }
                else if (ConnectorUtil.IsElectrical(content.RxConnector.ConnectorType))
                {
                    dynamicContentSharedUIItems.Add(SharedUIItems.Port2TransportElectricalPortStatusIndicator);
                }
                else
                {
                    throw new ApplicationException(string.Format("{0} is not supported for ConnectorType", content.RxConnector.ConnectorType));
                }

                //Dynamically Activate SonetSdhLayout based on SonetMode
                if (m_useSonetTx && m_useSonetRx)
                {
                    SonetSdhLayoutOrganizer.DirectionConfiguration = DirectionConfiguration.BothDecoupled;
                }
                else if (m_useSonetTx)
                {
                    SonetSdhLayoutOrganizer.DirectionConfiguration = DirectionConfiguration.TxOnly;
                }
                else if (m_useSonetRx)
                {
                    SonetSdhLayoutOrganizer.DirectionConfiguration = DirectionConfiguration.RxOnly;
                }

                if (m_useSonetTx || m_useSonetRx)
                {
                    // Activate is called only when the child is not already active.
                    // OnInvalidateLayout deactivates it, so a later update can activate it again.
                    if (!SonetSdhLayoutOrganizer.IsActivated)
                    {
                        SonetSdhLayoutOrganizer.Activate();
                    }
                }

                // One tab view info with the localized AlarmError title is shared by whichever
                // single alarm/error page is chosen below.
                TabViewInfo tabViewInfo = ViewBuildingServices.CreateTabViewInfo(Telecom.Properties.LanguageResources.AlarmError, "", true, 1);
                // Rx content decides the alarm/error page. SONET/SDH content wins over DSN/PDH
                // content, and a matching page is also passed to SetMainErrorAlarmPageId.
                if (content.RxSonetSdh != null)
                {
                    // LoEnable is true when the Rx LoType differs from a default-constructed
                    // LoType. It is updated only on this path; otherwise it keeps its value until
                    // OnInvalidateLayout clears it.
                    LoEnable = content.RxSonetSdh.LoType != new LoType();

                    alarmErrorDeckWorkspaceContentSetter.Add(m_sonetSdhDsnPdhAlarmErrorPageBuilder.ViewID, tabViewInfo);
                    SetMainErrorAlarmPageId(m_sonetSdhDsnPdhAlarmErrorPageBuilder.ViewID);
                }
                else if (content.RxDsnPdh != null)
                {
                    // Only the Ds3, Ds1, E1, E3 and E4 mappings select a page. Any other mapping
                    // value adds nothing, which leaves the alarm/error deck with an empty setter.
                    switch (content.RxDsnPdh.Mapping)
                    {
                        case DsnPdhMapping.Ds3:  //Ds3
                            alarmErrorDeckWorkspaceContentSetter.Add(m_dsnPdhDs3AlarmErrorPageBuilder.ViewID, tabViewInfo);
                            SetMainErrorAlarmPageId(m_dsnPdhDs3AlarmErrorPageBuilder.ViewID);
                            break;
                        case DsnPdhMapping.Ds1: //Ds1
                            alarmErrorDeckWorkspaceContentSetter.Add(m_dsnPdhDs1AlarmErrorPageBuilder.ViewID, tabViewInfo);
                            SetMainErrorAlarmPageId(m_dsnPdhDs1AlarmErrorPageBuilder.ViewID);
                            break;
                        case DsnPdhMapping.E1: //E1
                            alarmErrorDeckWorkspaceContentSetter.Add(m_dsnPdhE1AlarmErrorPageBuilder.ViewID, tabViewInfo);
                            SetMainErrorAlarmPageId(m_dsnPdhE1AlarmErrorPageBuilder.ViewID);
                            break;
                        case DsnPdhMapping.E3:  //E3
                            alarmErrorDeckWorkspaceContentSetter.Add(m_dsnPdhE3AlarmErrorPageBuilder.ViewID, tabViewInfo);
                            SetMainErrorAlarmPageId(m_dsnPdhE3AlarmErrorPageBuilder.ViewID);
                            break;
                        case DsnPdhMapping.E4: //E4
                            alarmErrorDeckWorkspaceContentSetter.Add(m_dsnPdhE4AlarmErrorPageBuilder.ViewID, tabViewInfo);
                            SetMainErrorAlarmPageId(m_dsnPdhE4AlarmErrorPageBuilder.ViewID);
                            break;
                    }
                }
                else
                {
                    // With neither Rx SONET/SDH nor Rx DSN/PDH content, both mappings are reset to
                    // None. This also overrides the Tx mapping set at the top of this block.
                    DsnPdhMappingTx = DsnPdhMapping.None;
                    DsnPdhMappingRx = DsnPdhMapping.None;
                }

            }

            // Pushes the collected setters and shared items to their workspaces through the
            // controller. These calls run even for null content, in which case every setter is
            // empty.
            UpdateDynamicContentWorkspace(AlarmErrorDeckWorkspaceID, alarmErrorDeckWorkspaceContentSetter, sonetDsnDecoupledAdaptiveContentController);
            UpdateDynamicContentWorkspace(ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.ParameterSettingsAreaDeckWorkspaceViewID, txSonetDsnRxSonetDsnDecoupledParameterSettingsAreaMainDeckWorkspaceContentSetter, sonetDsnDecoupledAdaptiveContentController);
            UpdateDynamicContentWorkspace(m_signalStructureAreaDeckWorkspaceID, txSonetDsnRxSonetDsnDecoupledSignalStructureAreaMainDeckWorkspaceContentSetter, sonetDsnDecoupledAdaptiveContentController);
            UpdateDynamicContentSharedUIItems(dynamicContentSharedUIItems, sonetDsnDecoupledAdaptiveContentController);
            UpdateDynamicContentWorkspace(ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.InterfaceTabWorkspaceViewID, txSonetDsnInterfaceTabWorkspaceContentSetter, sonetDsnDecoupledAdaptiveContentController);
        }

        /// <summary>
        /// Returns the direction state to its defaults: mappings None, no SONET on either side,
        /// LoEnable false. It then deactivates all dynamic page and shared-item builders and the
        /// SonetSdh child organizer if it is active.
        /// </summary>
        protected override void OnInvalidateLayout(IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent> sonetDsnDecoupledAdaptiveContentController)
        {
            DsnPdhMappingTx = DsnPdhMapping.None;
            DsnPdhMappingRx = DsnPdhMapping.None;
            
            m_useSonetTx = false;
            m_useSonetRx = false;

            LoEnable = false;

            // Deactivation is done through the same controller the builders were registered with
            // in OnSonetDsnTelecomAppInitialize.
            DeactivateDynamicApplicationPageBuilders(sonetDsnDecoupledAdaptiveContentController);
            DeactivateDynamicSharedUIItemPresenterBuilders(sonetDsnDecoupledAdaptiveContentController);

            if (SonetSdhLayoutOrganizer.IsActivated)
            {
                SonetSdhLayoutOrganizer.Deactivate();
            }
        }

        #endregion

        #region IInterfaceConfigurationLayoutParam
        /// <summary>
        /// Always reports the Decouple topology, matching the BothDecoupled direction configuration
        /// passed to the base constructor.
        /// </summary>
        public Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.Topology Topology
        {
            get { return Instrument.FrameworkTypes.TestSetup.Topology.Decouple; }
        }
        #endregion
        #region IInterfaceAndRsMsAlarmsErrorsZoomInBoxLayoutParam
        /// <summary>
        /// Zoom-in-box layout parameters required by
        /// IInterfaceAndRsMsAlarmsErrorsZoomInBoxLayoutParam. Their setters are private, so only
        /// this class can assign them.
        /// </summary>
        public IHopAlarmsErrorsZoomInBoxLayoutParam HopAlarmsErrorsZoomInBoxLayoutParam
        {
            get;
            private set;
        }

        public ILopAlarmsErrorsZoomInBoxLayoutParam LopAlarmsErrorsZoomInBoxLayoutParam
        {
            get;
            private set;
        }

        public IE1AlarmsErrorsZoomInBoxLayoutParam E1AlarmsErrorsZoomInBoxLayoutParam
        {
            get;
            private set;
        }

        public IE3AlarmsErrorsZoomInBoxLayoutParam E3AlarmsErrorsZoomInBoxLayoutParam
        {
            get;
            private set;
        }

        public IE4AlarmsErrorsZoomInBoxLayoutParam E4AlarmsErrorsZoomInBoxLayoutParam
        {
            get;
            private set;
        }

        public IDS3AlarmsErrorsZoomInBoxLayoutParam DS3AlarmsErrorsZoomInBoxLayoutParam
        {
            get;
            private set;
        }

        public IDS1AlarmsErrorsZoomInBoxLayoutParam DS1AlarmsErrorsZoomInBoxLayoutParam
        {
            get;
            private set;
        }

        public IInterfaceAndRsMsAlarmsErrorsZoomInBoxLayoutParam InterfaceAndRsMsAlarmsErrorsZoomInBoxLayoutParam
        {
            get;
            private set;
        }

        /// <summary>
        /// Set in OnUpdateLayout from the Rx LoType and cleared in OnInvalidateLayout.
        /// </summary>
        public bool LoEnable
        {
            get;
            private set;
        }
        #endregion

    }
}
