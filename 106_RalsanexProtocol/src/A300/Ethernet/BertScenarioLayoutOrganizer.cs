/*
 * Builds the user interface for a BERT test scenario and keeps it in step with three settings:
 * interface type, duplex and WIS. The constructor stores the setting controllers and attaches this
 * class's update and invalidate callbacks to their listeners. Pre-initialization creates the
 * shared toolbar and status-indicator presenter builders, registers the default scenario layout
 * organizer as a child, supplies its page factories, and links each listener to its controller.
 * Initialization creates the scenario's page builders, activation adds toolbar items and pages to
 * the workspaces, and deactivation removes the toolbar items and the stream page. Later setting
 * notifications decide which indicators, laser item and WIS pages are shown, and a half-duplex
 * setting is reverted to full duplex.
 */
using System.Collections.Generic;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.A300.Ethernet.Features.Bert;
using Ralsanex.Protocol.A300.Ethernet.Features.ModuleInventory;
using Ralsanex.Protocol.A300.Ethernet.Features.Port;
using Ralsanex.Protocol.A300.Ethernet.Features.Stream;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Product86x.Instrument.ProductManager;
using Ralsanex.Protocol.Ethernet.UI;
using Ralsanex.Protocol.Logger.UI;
using Ralsanex.Protocol.A300.Ethernet.Features.Wis;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Layout for Datacom Bert Scenario
    /// </summary>
    /// 
    internal sealed class BertScenarioLayoutOrganizer : CompatibleAppScenarioLayoutOrganizer
    {

        /// <summary>
        /// View IDs are assigned in InitializeSetupPages and InitializeResultsPages. They are
        /// reused as registration targets on activation and as keys when removing or updating
        /// dynamic content.
        /// </summary>
        private ViewID m_setupStreamPageID;
        private ViewID m_resultBertLoggerID;
        private ViewID m_resultsErrorsAlarmsPageID;
        /// <summary>
        /// Tab workspace nested in the results workspace. It always holds the Ethernet page, and
        /// holds the WIS page only while WIS is available.
        /// </summary>
        private TabWorkspaceBuilder m_resultsErrorsAlarmsWorkspaceBuilder;
        private ViewID m_resultsErrorsAlarmsEthernetPageID;
        private ViewID m_resultsErrorsAlarmsWisPageID;
        private ViewID m_resultsWisTraceLabelPageID;
        /// <summary>
        /// Page builders are created during initialization. Some are added on activation, and the
        /// WIS ones are added only through the WIS adaptive content.
        /// </summary>
        private IProtocolPageBuilder m_setupStreamPage;
        private IProtocolPageBuilder m_resultLoggerPage;
        private IProtocolPageBuilder m_resultsErrorsAlarmsEthernetPage;
        private IProtocolPageBuilder m_resultsWisTracePageBuilder;
        private IProtocolPageBuilder m_resultsErrorsAlarmsWisPage;
        /// <summary>
        /// Created in OnAppScenarioPreInitialize. The first four are placed in the shared layout on
        /// each activation. The laser and two status-indicator builders are dynamic and follow the
        /// interface type controller.
        /// </summary>
        private ISharedUIItemPresenterBuilder m_startStopButtonPresenterBuilder;
        private ISharedUIItemPresenterBuilder m_reportToolBarItemPresenterBuilder;
        private ISharedUIItemPresenterBuilder m_resetToolBarItemPresenterBuilder;
        private ISharedUIItemPresenterBuilder m_globalInjectionToolBarItemPresenterBuilder;
        private ISharedUIItemPresenterBuilder m_laserToolBarItemPresenterBuilder;
        private ISharedUIItemPresenterBuilder m_electricalStatusIndicatorPresenterBuilder;
        private ISharedUIItemPresenterBuilder m_opticalStatusIndicatorPresenterBuilder;

        /// <summary>
        /// Passed to every page builder as its model source. GetSFPPageTitle casts it to
        /// ICompatibleAppScenarioPresentationModelProvider, and UpdateDuplexBasedLayout writes the
        /// duplex setting through it.
        /// </summary>
        private IBertScenarioModelPublisher ModelPublisher { get; set; }
        /// <summary>
        /// Each listener pairs with the controller on the following line. The constructor fills in
        /// its callbacks, and OnAppScenarioPreInitialize joins the two with
        /// RegisterAdaptiveContent.
        /// </summary>
        private readonly IAdaptiveContentLayoutListener<IDatacomInterfaceTypeSettingAdaptiveContent> m_interfaceTypeSettingLayoutListener = new AdaptiveContentLayoutListener<IDatacomInterfaceTypeSettingAdaptiveContent>();
        private readonly IAdaptiveContentLayoutController<IDatacomInterfaceTypeSettingAdaptiveContent> m_interfaceTypeSettingAdaptiveContentController;
        /// <summary>
        /// The duplex listener gets only an update callback; no invalidate action is added for it.
        /// </summary>
        private readonly IAdaptiveContentLayoutListener<IDuplexSettingAdaptiveContent> m_duplexSettingLayoutListener = new AdaptiveContentLayoutListener<IDuplexSettingAdaptiveContent>();
        private readonly IAdaptiveContentLayoutController<IDuplexSettingAdaptiveContent> m_duplexSettingAdaptiveContentController;
        private readonly IAdaptiveContentLayoutListener<IWISSettingAdaptiveContent> m_wisSettingLayoutListener = new AdaptiveContentLayoutListener<IWISSettingAdaptiveContent>();
        private readonly IAdaptiveContentLayoutController<IWISSettingAdaptiveContent> m_wisSettingAdaptiveContentController;
        /// <summary>
        /// Set to true on every activation and cleared by the next duplex update, so exactly one
        /// duplex notification after activation is ignored.
        /// </summary>
        private bool m_byPassDuplexAdaptiveContentFirstNotification;

        public BertScenarioLayoutOrganizer(OrganizationID testScenarioId,
            IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider,
            IAdaptiveContentLayoutController<IScenarioActivationTypeAdaptiveContent> scenarioActivatorStatusdaptiveContent,
            ISharedUILayoutActivator sharedUILayoutActivator,
            ISharedUILayout sharedUILayout,
            IDefaultScenarioLayoutOrganizer defaultScenarioLayoutOrganizer,
            IBertScenarioModelPublisher modelPublisher,
            IAdaptiveContentLayoutController<IDatacomInterfaceTypeSettingAdaptiveContent> interfaceTypeSettingAdaptiveContentController,
            IAdaptiveContentLayoutController<IDuplexSettingAdaptiveContent> duplexSettingAdaptiveContentController,
            IAdaptiveContentLayoutController<IWISSettingAdaptiveContent> wisSettingAdaptiveContentController)
            : base(testScenarioId, serviceProvider, scenarioActivatorStatusdaptiveContent, sharedUILayoutActivator, sharedUILayout, defaultScenarioLayoutOrganizer)
        {
            // Only the scenario-specific dependencies are checked here. Every later callback uses
            // these fields without checking them again.
            Guard.ThrowIfParamNull(modelPublisher, "modelPublisher");
            Guard.ThrowIfParamNull(interfaceTypeSettingAdaptiveContentController, "interfaceTypeSettingAdaptiveContentController");
            Guard.ThrowIfParamNull(duplexSettingAdaptiveContentController, "duplexSettingAdaptiveContentController");
            Guard.ThrowIfParamNull(wisSettingAdaptiveContentController, "wisSettingAdaptiveContentController");

            ModelPublisher = modelPublisher;
            m_interfaceTypeSettingAdaptiveContentController = interfaceTypeSettingAdaptiveContentController;
            m_duplexSettingAdaptiveContentController = duplexSettingAdaptiveContentController;
            m_wisSettingAdaptiveContentController = wisSettingAdaptiveContentController;
            // The callbacks are added before OnAppScenarioPreInitialize registers the listeners,
            // so the first notification already reaches them. The method names are spelled
            // "Inteface" exactly as declared below.
            m_interfaceTypeSettingLayoutListener.UpdateLayoutsActionList.Add(UpdateIntefaceTypeBasedLayout);
            m_interfaceTypeSettingLayoutListener.InvalidateLayoutActionList.Add(InvalidateIntefaceTypeBasedLayout);
            m_duplexSettingLayoutListener.UpdateLayoutsActionList.Add(UpdateDuplexBasedLayout);
            m_wisSettingLayoutListener.UpdateLayoutsActionList.Add(UpdateWisBasedLayout);
            m_wisSettingLayoutListener.InvalidateLayoutActionList.Add(InvalidateWisBasedLayout);
        }

        protected override void OnAppScenarioPreInitialize()
        {

           
            // Start/stop uses a parametrized builder with IStartStopViewIDLayoutParam. These four
            // builders are registered as static here, but they enter the shared layout only in
            // OnAppScenarioActivate.
            m_startStopButtonPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemParametrizedPresenterBuilder<BertStartStopPresenter, IBertStartStopModelProvider, IStartStopViewIDLayoutParam, IStartStopView>();
            RegisterStaticBuilder(m_startStopButtonPresenterBuilder);

            m_reportToolBarItemPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<ReportToolBarItemPresenter, IReportToolBarItemModelProvider, IToolBarItemView>();
            RegisterStaticBuilder(m_reportToolBarItemPresenterBuilder);

            m_resetToolBarItemPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<ResetToolBarItemPresenter, IResetToolBarItemModelProvider, IToolBarItemView>();
            RegisterStaticBuilder(m_resetToolBarItemPresenterBuilder);

            m_globalInjectionToolBarItemPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<GlobalInjectionToolBarItemPresenter, IGlobalInjectionToolBarItemModelProvider, IToolBarItemView>();
            RegisterStaticBuilder(m_globalInjectionToolBarItemPresenterBuilder);

            // The laser and status-indicator builders are registered as dynamic against the
            // interface type controller. Which of them is shown is chosen by the list that
            // UpdateIntefaceTypeBasedLayout builds.
            m_laserToolBarItemPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<LaserToolBarItemPresenter, ILaserToolBarItemModelProvider, IToolBarItemView>();
            RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.LaserToolBarItem, m_laserToolBarItemPresenterBuilder, m_interfaceTypeSettingAdaptiveContentController);

            m_electricalStatusIndicatorPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<DatacomElectricalPortStatusIndicatorPresenter, IDatacomElectricalPortStatusIndicatorModelProvider, IDatacomElectricalPerPortStatusView>();
            RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.Port1DatacomElectricalPortStatusIndicator, m_electricalStatusIndicatorPresenterBuilder, m_interfaceTypeSettingAdaptiveContentController);

            m_opticalStatusIndicatorPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<DatacomOpticalPortStatusIndicatorPresenter, IDatacomOpticalPortStatusIndicatorModelProvider, IDatacomOpticalPerPortStatusView>();
            RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.Port1DatacomOpticalPortStatusIndicator, m_opticalStatusIndicatorPresenterBuilder, m_interfaceTypeSettingAdaptiveContentController);

            // The default scenario layout organizer is registered for both initialization and
            // activation, so its lifecycle runs alongside this one. Its page factories are
            // assigned immediately afterwards.
            RegisterInitializableChildren();
            RegisterActivableChildren();

            InitializeDefaultScenarioLO();

            // The adaptive content is registered last, after every dynamic shared-item builder it
            // refers to has been created.
            RegisterAdaptiveContent(m_interfaceTypeSettingAdaptiveContentController, m_interfaceTypeSettingLayoutListener);
            RegisterAdaptiveContent(m_duplexSettingAdaptiveContentController, m_duplexSettingLayoutListener);
            RegisterAdaptiveContent(m_wisSettingAdaptiveContentController, m_wisSettingLayoutListener);

        }

        protected override void OnAppScenarioInitialize()
        {
            // DefaultScenarioLO supplies the parent view IDs used to build the child context IDs
            // for the setup and results pages.
            InitializeSetupPages(DefaultScenarioLO.SetupTabWorkspaceViewIDToBuildChildViewID);
            InitializeResultsPages(DefaultScenarioLO.ResultsTabWorkspaceID);
        }

        protected override void OnAppScenarioActivate()
        {
            // By-pass the duplex adaptative content first notification as we do not want to popup dialog on scenario loading.
            m_byPassDuplexAdaptiveContentFirstNotification = true;
            // The same four items are removed by key in OnAppScenarioDeactivate.
            SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.StartStopButton, m_startStopButtonPresenterBuilder);
            SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.ReportToolBarItem, m_reportToolBarItemPresenterBuilder);
            SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.ResetToolBarItem, m_resetToolBarItemPresenterBuilder);
            SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.GlobalInjectionToolBarItem, m_globalInjectionToolBarItemPresenterBuilder);
            // Adds the stream page and the static results pages. The WIS pages are left to
            // UpdateWisBasedLayout.
            RegisterSetupPages();
            RegisterResultsPages();
        }

        protected override void OnAppScenarioDeactivate()
        {
            // Removes exactly the four static toolbar items added on activation. The dynamic laser
            // and indicator items are not touched here.
            SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.StartStopButton);
            SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.ReportToolBarItem);
            SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.ResetToolBarItem);
            SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.GlobalInjectionToolBarItem);
            // Removes the stream page from the setup workspace by its view ID.
            UnregisterSetupPages();
        }

        protected override void OnAppScenarioUninitialize()
        {
        }

        /// <summary>
        /// Lists the shared items that should be active for the current interface type. For
        /// example, TestInterfaceTypeOptical_10GIG_WAN yields the optical indicator and the laser
        /// item, while TestInterfaceTypeElectrical yields only the electrical indicator. A null
        /// content or an unlisted type leaves the list empty, and the empty list is still passed
        /// on.
        /// </summary>
        private void UpdateIntefaceTypeBasedLayout(IDatacomInterfaceTypeSettingAdaptiveContent adaptiveContent)
        {
            List<ViewID> sharedUIItemToInvalidateDynamicContent = new List<ViewID>();
            if (adaptiveContent != null)
            {
                switch (adaptiveContent.CurrentInterfaceType)
                {
                    case EInterfaceType.TestInterfaceTypeElectrical:
                        sharedUIItemToInvalidateDynamicContent.Add(SharedUIItems.Port1DatacomElectricalPortStatusIndicator);
                        break;
                    case EInterfaceType.TestInterfaceTypeOptical_100_M:
                    case EInterfaceType.TestInterfaceTypeOptical_1GIG:
                    case EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN:
                    case EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN:
                        sharedUIItemToInvalidateDynamicContent.Add(SharedUIItems.Port1DatacomOpticalPortStatusIndicator);
                        sharedUIItemToInvalidateDynamicContent.Add(SharedUIItems.LaserToolBarItem);
                        break;
                }
            }
            UpdateDynamicContentSharedUIItems(sharedUIItemToInvalidateDynamicContent, m_interfaceTypeSettingAdaptiveContentController);
        }

        /// <summary>
        /// Deactivates every dynamic shared-item builder registered with the interface type
        /// controller: the laser item and both indicators.
        /// </summary>
        private void InvalidateIntefaceTypeBasedLayout()
        {
           DeactivateDynamicSharedUIItemPresenterBuilders(m_interfaceTypeSettingAdaptiveContentController);
        }

        /// <summary>
        /// The first call after activation returns at once, whatever the value is and even when it
        /// is null. This keeps the dialog from appearing while a scenario loads.
        /// </summary>
        private void UpdateDuplexBasedLayout(IDuplexSettingAdaptiveContent adaptiveContent)
        {
            if (m_byPassDuplexAdaptiveContentFirstNotification)
            {
                m_byPassDuplexAdaptiveContentFirstNotification = false;
                return;
            }

            if (adaptiveContent == null)
            {
                return;
            }

            // Only half duplex is acted on. A message is shown and the port configuration is then
            // set back to DuplexFull, so half duplex never stays selected in this scenario. Other
            // values do nothing.
            if (adaptiveContent.CurrentDuplexType == EDuplex.DuplexHalf)
            {
                string caption = Services.Globalization.GetString(LanguagePort.ID, "Port.Presentation.Title.Duplex");
                string message = Services.Globalization.GetString(LanguageDesign.ID, "Design.HalfDuplex.Message.Title");
                MessageBox.ShowWithKeypadNavigation(caption, message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, Services.MainFormService.GetMainForm());

                var model = this.ModelPublisher;
                model.EthernetPortConfigurationModel.Duplex = EDuplex.DuplexFull;
            }
        }

        /// <summary>
        /// When WIS is available, this adds the WIS tab to the Errors/Alarms workspace with index
        /// 1, next to Ethernet at 0. It also adds the trace label tab to the results workspace with
        /// 5, between Alarms/Errors at 4 and Logger at 6. It dereferences builders created in
        /// InitializeResultsPages, so initialization has to have run before a WIS-available
        /// notification arrives.
        /// </summary>
        private void UpdateWisBasedLayout(IWISSettingAdaptiveContent adaptiveContent)
        {
            Dictionary<ViewID, IViewInfo> resultsErrorAlarmDictionary = new Dictionary<ViewID, IViewInfo>();
            Dictionary<ViewID, IViewInfo> resultsWisTraceDictionary = new Dictionary<ViewID, IViewInfo>();


            if (adaptiveContent != null)
            {
                if (adaptiveContent.WisAvailable)
                {
                    resultsErrorAlarmDictionary.Add(m_resultsErrorsAlarmsWisPage.ViewID, ViewBuildingServices.CreateTabViewInfo(Services.Globalization.GetString(LanguageWis.ID, "Wis.Title"), "", true, 1));
                    resultsWisTraceDictionary.Add(m_resultsWisTracePageBuilder.ViewID, ViewBuildingServices.CreateTabViewInfo(Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.WisResult"), "", true, 5));

                }
            }
            // Both workspaces are updated even when their dictionaries are empty, which is the
            // case for null content or when WIS is unavailable.
            UpdateDynamicContentWorkspace(DefaultScenarioLO.ResultsTabWorkspaceID, resultsWisTraceDictionary, m_wisSettingAdaptiveContentController);
            UpdateDynamicContentWorkspace(m_resultsErrorsAlarmsPageID, resultsErrorAlarmDictionary, m_wisSettingAdaptiveContentController);
        }

        /// <summary>
        /// Deactivates the WIS page and WIS trace page builders registered as dynamic with the WIS
        /// controller in InitializeResultsPages.
        /// </summary>
        private void InvalidateWisBasedLayout()
        {
            DeactivateDynamicApplicationPageBuilders(m_wisSettingAdaptiveContentController);
        }

        /// <summary>
        /// Creates the traffic stream setup page builder under the given parent context and
        /// registers its help page.
        /// </summary>
        private void InitializeSetupPages(ViewID parentViewID)
        {

            var applicationWorkspace = PrimaryApplicationWorkspaceService;
            // A page's ViewID pairs the page type with a context ID derived from the parent view
            // ID plus a local name. This keeps IDs distinct when the same page type is used under
            // different parents.
            m_setupStreamPageID = new ViewID(typeof(TrafficStreamPage), new ViewContext(CompatibleAppScenarioLayoutOrganizer.BuildContextID(parentViewID, "Stream")));
            m_setupStreamPage = ProtocolViewBuilderFactory.CreateProtocolPageBuilder<TrafficStreamPage>(m_setupStreamPageID, ModelPublisher, applicationWorkspace.ZoneActivationManager, 3);
            RegisterHelpPage(m_setupStreamPageID, 7300);
        }

        private void InitializeResultsPages(ViewID parentViewID)
        {
            var applicationWorkspace = PrimaryApplicationWorkspaceService;

            // The Errors/Alarms tab workspace is the parent context for the Ethernet and WIS page
            // IDs. The trace label and logger pages use the results workspace ID directly.
            m_resultsErrorsAlarmsPageID = new ViewID(typeof(TabWorkspace), new ViewContext(CompatibleAppScenarioLayoutOrganizer.BuildContextID(parentViewID, "ErrorsAlarms")));
            m_resultsErrorsAlarmsWorkspaceBuilder = new TabWorkspaceBuilder(m_resultsErrorsAlarmsPageID, false, true, TabBarPosition.Top, TabBarStyle.Normal, null, System.Windows.Forms.BorderStyle.FixedSingle);


            m_resultsErrorsAlarmsEthernetPageID = new ViewID(typeof(EthernetRxPage), new ViewContext(CompatibleAppScenarioLayoutOrganizer.BuildContextID(m_resultsErrorsAlarmsPageID, "Ethernet")));
            m_resultsErrorsAlarmsEthernetPage = ProtocolViewBuilderFactory.CreateProtocolPageBuilder<EthernetRxPage>(m_resultsErrorsAlarmsEthernetPageID, ModelPublisher, applicationWorkspace.ZoneActivationManager, 3);
            RegisterHelpPage(m_resultsErrorsAlarmsEthernetPageID, 7500);

            m_resultsErrorsAlarmsWisPageID = new ViewID(typeof(WisPage), new ViewContext(CompatibleAppScenarioLayoutOrganizer.BuildContextID(m_resultsErrorsAlarmsPageID, "Wis")));
            m_resultsErrorsAlarmsWisPage = ProtocolViewBuilderFactory.CreateProtocolPageBuilder<WisPage>(m_resultsErrorsAlarmsWisPageID, ModelPublisher, applicationWorkspace.ZoneActivationManager, 3);
            // Registered as dynamic with the WIS controller instead of being added in
            // RegisterResultsPages. It appears only when UpdateWisBasedLayout lists it.
            RegisterDynamicPageBuilder(m_resultsErrorsAlarmsWisPage, m_wisSettingAdaptiveContentController);
            RegisterHelpPage(m_resultsErrorsAlarmsWisPageID, 7600);

            m_resultsWisTraceLabelPageID = new ViewID(typeof(WisTraceLabelPage), new ViewContext(CompatibleAppScenarioLayoutOrganizer.BuildContextID(parentViewID, "WisTraceLabel")));
            m_resultsWisTracePageBuilder = ProtocolViewBuilderFactory.CreateProtocolPageBuilder<WisTraceLabelPage>(m_resultsWisTraceLabelPageID, ModelPublisher, applicationWorkspace.ZoneActivationManager, 3);
            // Same dynamic handling as the WIS page, but it is placed in the results workspace
            // rather than the Errors/Alarms workspace.
            RegisterDynamicPageBuilder(m_resultsWisTracePageBuilder, m_wisSettingAdaptiveContentController);
            RegisterHelpPage(m_resultsWisTraceLabelPageID, 7700);

            // Logger page builder, added unconditionally to the results workspace on activation.
            m_resultBertLoggerID = new ViewID(typeof(EventsPage), new ViewContext(CompatibleAppScenarioLayoutOrganizer.BuildContextID(parentViewID, "Logger")));
            m_resultLoggerPage = ProtocolViewBuilderFactory.CreateProtocolPageBuilder<EventsPage>(m_resultBertLoggerID, ModelPublisher, applicationWorkspace.ZoneActivationManager, 3);
            RegisterHelpPage(m_resultBertLoggerID, 7800);
        }

        /// <summary>
        /// The stream page is added to SetupTabWorkspaceViewID. Its context was built from
        /// SetupTabWorkspaceViewIDToBuildChildViewID during initialization.
        /// </summary>
        private void RegisterSetupPages()
        {
            PrimaryApplicationWorkspaceService.ViewRegistration.Add(m_setupStreamPage,
                new TabViewInfo(Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.MACIPUDP"), "", true, 3), DefaultScenarioLO.SetupTabWorkspaceViewID);
        }

        /// <summary>
        /// The Errors/Alarms workspace is added first, because the Ethernet page is then added into
        /// it using its ID as the parent.
        /// </summary>
        private void RegisterResultsPages()
        {

            // The tab caption joins the Alarms and Errors strings with "/" and a line break,
            // giving a two-line label.
            PrimaryApplicationWorkspaceService.WorkspaceRegistration.Add(m_resultsErrorsAlarmsWorkspaceBuilder,
                new TabViewInfo(Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Alarms") + "/\n" + Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Errors"), "", true, 4),
                DefaultScenarioLO.ResultsTabWorkspaceID);

            PrimaryApplicationWorkspaceService.ViewRegistration.Add(m_resultsErrorsAlarmsEthernetPage,
                new TabViewInfo(Services.Globalization.GetString(LanguageDesign_Ethernet.ID, "Design.Ethernet.Ethernet"), "", true, 0), m_resultsErrorsAlarmsPageID);

            PrimaryApplicationWorkspaceService.ViewRegistration.Add(m_resultLoggerPage,
                new TabViewInfo(Services.Globalization.GetString(LanguageTestCaseHandler.ID, "TestCaseHandler.Title.Logger"), "", true, 6), DefaultScenarioLO.ResultsTabWorkspaceID);
        }

        private void UnregisterSetupPages()
        {
            PrimaryApplicationWorkspaceService.ViewRegistration.Remove(m_setupStreamPageID);
        }

        /// <summary>
        /// DefaultScenarioLO takes part in this organizer's initialization lifecycle.
        /// </summary>
        private void RegisterInitializableChildren()
        {
            RegisterChildInitializable(DefaultScenarioLO);
        }

        /// <summary>
        /// DefaultScenarioLO takes part in this organizer's activation lifecycle.
        /// </summary>
        private void RegisterActivableChildren()
        {
            RegisterChildActivable(DefaultScenarioLO);
        }

        /// <summary>
        /// Supplies the factory callbacks DefaultScenarioLO uses to build BERT-specific pages. Each
        /// page builder receives ModelPublisher and the primary workspace's zone activation
        /// manager.
        /// </summary>
        private void InitializeDefaultScenarioLO()
        {
            DefaultScenarioLO.CreateTestAppSharedUIItemPresenterBuilder = () =>
            {
                return SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<BertApplicationIndicatorPresenter, ITestApplicationIndicatorView>();
            };

            // The help page is registered each time the callback runs, using the page ID that
            // DefaultScenarioLO passes in.
            DefaultScenarioLO.CreateSetupGlobalPageBuilder = (setupPageID) =>
            {
                RegisterHelpPage(setupPageID, 2000);
                return ProtocolViewBuilderFactory.CreateProtocolPageBuilder<BertOverviewPage>(setupPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
            };
            DefaultScenarioLO.CreateResultSummaryPageBuilder = (resultPageID) =>
            {
                RegisterHelpPage(resultPageID, 2100);
                return ProtocolViewBuilderFactory.CreateProtocolPageBuilder<BertSummaryPage>(resultPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
            };

            DefaultScenarioLO.CreatePortPageBuilder = (portPageID) =>
            {
                return ProtocolViewBuilderFactory.CreateProtocolPageBuilder<PortPage>(portPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
            };

            DefaultScenarioLO.CreateNetworkPageBuilder = (networkPageID) =>
            {
                return ProtocolViewBuilderFactory.CreateProtocolPageBuilder<NetworkPage>(networkPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
            };

            // The explicit cast throws InvalidCastException if the publisher does not implement
            // the presentation provider. Guard throws if no transceiver capabilities are found.
            // When SfpPlusEnabled is true the SFP+ title is returned; otherwise the plain SFP
            // title is returned.
            DefaultScenarioLO.GetSFPPageTitle = () =>
            {
                var moduleCapabilitiesProvider = (ICompatibleAppScenarioPresentationModelProvider)ModelPublisher;
                ITransceiverCapabilities transceiverCapabilities = moduleCapabilitiesProvider.ModuleCapabilities.GetCapabilities<ITransceiverCapabilities>();
                Guard.ThrowIfParamNull(transceiverCapabilities, "capabilities");

                if (!transceiverCapabilities.SfpPlusEnabled)
                {
                    return Services.Globalization.GetString(LanguageModuleInventory.ID, "ModuleInventory.ModuleInformations.SFP");
                }
                return Services.Globalization.GetString(LanguageModuleInventory.ID, "ModuleInventory.ModuleInformations.SFP.SFPPlus");
            };

            // Builds the SFP page for the ID that DefaultScenarioLO supplies, using the same model
            // and zone manager as the other pages.
            DefaultScenarioLO.CreateSFPPageBuilder = (sfpPageID) =>
            {
                return ProtocolViewBuilderFactory.CreateProtocolPageBuilder<SfpPage>(sfpPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
                
            };

        }
    }
}
