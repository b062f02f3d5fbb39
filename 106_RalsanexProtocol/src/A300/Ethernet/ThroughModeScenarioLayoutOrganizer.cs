/*
 * Builds the screen layout for a two-port pass-through test scenario and switches parts of it as
 * settings change. A default scenario layout organizer supplies the common pages, and this class
 * fills its factory delegates so those pages are built for this scenario's model publisher.
 * Toolbar items and port status indicators are made once during pre-initialization. Some are
 * registered as static, while others are tied to the interface-type adaptive content so they
 * appear only for matching port types. The Network page is tied to the running-status adaptive
 * content instead. Results pages are built during initialization and registered on activation.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.A300.Ethernet.Features.ModuleInventory;
using Ralsanex.Protocol.A300.Ethernet.Features.Port;
using Ralsanex.Protocol.A300.Ethernet.Features.ThroughMode;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.CastleWindsorIntegration;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using System.Windows.Forms;
using Ralsanex.Product86x.Instrument.ProductManager;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Holds the builders and view IDs between the initialize and activate phases. Results pages
    /// and toolbar builders are created in one phase and attached to the workspace or shared UI
    /// registration in a later one.
    /// </summary>
    internal sealed class ThroughModeScenarioLayoutOrganizer : CompatibleAppScenarioLayoutOrganizer
    {
        #region Fields

        /// <summary>
        /// Each Results sub-workspace has its own tab workspace builder and view ID. Its pages use
        /// that ID as their parent when they are registered.
        /// </summary>
        private TabWorkspaceBuilder m_resultsTrafficWorkspaceBuilder = null;
        private ViewID m_resultsTrafficPageID = null;
        private ViewID m_resultsTrafficStatisticsPageID = null;
        private ViewID m_resultsTrafficFlowControlPageID = null;

        private TabWorkspaceBuilder m_resultsErrorsAlarmsWorkspaceBuilder = null;
        private ViewID m_resultsErrorsAlarmsPageID = null;
        private ViewID m_resultsErrorsAlarmsEthernetPageID = null;

        /// <summary>
        /// Page builders are created in InitializeResultsPages and added to the workspace in
        /// RegisterResultsPages. That means initialization must run before activation, or null
        /// builders are passed to the registration.
        /// </summary>
        private IProtocolPageBuilder m_resultsTrafficStatisticsPage = null;
        private IProtocolPageBuilder m_resultsTrafficFlowControlPage = null;
        private IProtocolPageBuilder m_resultsErrorsAlarmsEthernetPage = null;

        /// <summary>
        /// The first three builders are added to and removed from the shared UI layout on each
        /// activate and deactivate. The other five are handed once to the dynamic registration and
        /// shown or hidden by the interface-type layout update.
        /// </summary>
        private ISharedUIItemPresenterBuilder m_startStopButtonPresenterBuilder = null;
        private ISharedUIItemPresenterBuilder m_reportToolBarItemPresenterBuilder = null;
        private ISharedUIItemPresenterBuilder m_resetToolBarItemPresenterBuilder = null;
        private ISharedUIItemPresenterBuilder m_laserToolBarItemPresenterBuilder = null;
        private ISharedUIItemPresenterBuilder m_port1ElectricalStatusIndicatorPresenterBuilder = null;
        private ISharedUIItemPresenterBuilder m_port1OpticalStatusIndicatorPresenterBuilder = null;
        private ISharedUIItemPresenterBuilder m_port2ElectricalStatusIndicatorPresenterBuilder = null;
        private ISharedUIItemPresenterBuilder m_port2OpticalStatusIndicatorPresenterBuilder = null;

        /// <summary>
        /// This controller is the key that groups the laser item and the four port indicators. The
        /// update and invalidate calls for that group pass the same controller.
        /// </summary>
        private readonly IAdaptiveContentLayoutController<IDatacomInterfaceTypeSettingAdaptiveContent> m_interfaceTypeSettingAdaptiveContentController;
        /// <summary>
        /// This listener receives interface-type layout changes. The constructor fills its action
        /// lists, and pre-initialization registers it with its controller.
        /// </summary>
        private readonly IAdaptiveContentLayoutListener<IDatacomInterfaceTypeSettingAdaptiveContent> m_interfaceTypeSettingLayoutListener = new AdaptiveContentLayoutListener<IDatacomInterfaceTypeSettingAdaptiveContent>();

        private readonly IAdaptiveContentLayoutController<IRunningStatusSettingAdaptiveContent> m_runningStatusSettingAdaptiveContentController;
        private readonly IAdaptiveContentLayoutListener<IRunningStatusSettingAdaptiveContent> m_runningStatusSettingLayoutListener = new AdaptiveContentLayoutListener<IRunningStatusSettingAdaptiveContent>();
        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// Dependencies are checked and the listener actions are wired here. No UI object is
        /// created until pre-initialization.
        /// </summary>
        public ThroughModeScenarioLayoutOrganizer(OrganizationID testScenarioId, IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider, IAdaptiveContentLayoutController<IScenarioActivationTypeAdaptiveContent> scenarioActivatorStatusdaptiveContent,
            ISharedUILayoutActivator sharedUILayoutActivator, ISharedUILayout sharedUILayout, IDefaultScenarioLayoutOrganizer defaultScenarioLayoutOrganizer,
            IThroughModeScenarioModelPublisher modelPublisher, IAdaptiveContentLayoutController<IDatacomInterfaceTypeSettingAdaptiveContent> interfaceTypeSettingAdaptiveContentController,
            IAdaptiveContentLayoutController<IRunningStatusSettingAdaptiveContent> runningStatusSettingAdaptiveContentController)
            : base(testScenarioId, serviceProvider, scenarioActivatorStatusdaptiveContent, 
            sharedUILayoutActivator, sharedUILayout, defaultScenarioLayoutOrganizer)
        {
            // A null dependency throws here, at construction, rather than later when a lambda or
            // page builder first reads it. The second name passed to the guard does not match the
            // parameter name.
            Guard.ThrowIfParamNull(modelPublisher, "modelPublisher");
            Guard.ThrowIfParamNull(interfaceTypeSettingAdaptiveContentController, "interfaceTypeSettingAdaptiveContent");
            Guard.ThrowIfParamNull(runningStatusSettingAdaptiveContentController, "runningStatusSettingAdaptiveContentController");

            // The model publisher is stored so that the page-builder lambdas set in
            // InitializeDefaultScenarioLO can read it when they run.
            this.ModelPublisher = modelPublisher;
            this.m_interfaceTypeSettingAdaptiveContentController = interfaceTypeSettingAdaptiveContentController;
            this.m_runningStatusSettingAdaptiveContentController = runningStatusSettingAdaptiveContentController;

            // Adding the methods to the listener lists means a layout change calls
            // UpdateIntefaceTypeBasedLayout with the new content, and an invalidation calls
            // InvalidateIntefaceTypeBasedLayout.
            this.m_interfaceTypeSettingLayoutListener.UpdateLayoutsActionList.Add(UpdateIntefaceTypeBasedLayout);
            this.m_interfaceTypeSettingLayoutListener.InvalidateLayoutActionList.Add(InvalidateIntefaceTypeBasedLayout);

            // Running-status changes are wired in the same way as interface-type changes, through
            // their own listener.
            this.m_runningStatusSettingLayoutListener.UpdateLayoutsActionList.Add(UpdateRunningStatusBasedLayout);
            this.m_runningStatusSettingLayoutListener.InvalidateLayoutActionList.Add(InvalidateRunningStatusBasedLayout);

            // Disable Network page from the default scenario layout
            DefaultScenarioLO.ShouldAddNetworkPage = false;
        }
        #endregion

        #region ApplicationScenarioLayoutOrganizerBase overrides
        /// <summary>
        /// The order of steps matters here. Builders are created and registered first, then the
        /// default organizer is registered as a child and its factory delegates are set. The
        /// adaptive content is registered last, after the dynamic builders it controls already
        /// exist.
        /// </summary>
        protected override void OnAppScenarioPreInitialize()
        {
            // The parametrized factory adds a layout parameter type to the presenter, model
            // provider and view types. The start/stop and port builders use it, and the report,
            // reset and laser builders do not.
            this.m_startStopButtonPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemParametrizedPresenterBuilder
                <ThroughModeStartStopPresenter, IThroughModeStartStopModelProvider, IStartStopViewIDLayoutParam, IStartStopView>();
            this.RegisterStaticBuilder(this.m_startStopButtonPresenterBuilder);

            this.m_reportToolBarItemPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder
                <ReportToolBarItemPresenter, IReportToolBarItemModelProvider, IToolBarItemView>();
            this.RegisterStaticBuilder(this.m_reportToolBarItemPresenterBuilder);

            this.m_resetToolBarItemPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder
                <ResetToolBarItemPresenter, IResetToolBarItemModelProvider, IToolBarItemView>();
            this.RegisterStaticBuilder(this.m_resetToolBarItemPresenterBuilder);

            this.m_laserToolBarItemPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder
                <ThroughModeLaserToolBarItemPresenter, IThroughModeLaserToolBarItemModelProvider, IToolBarItemView>();
            // The laser item is registered as dynamic and not static. It is shown only when the
            // interface-type update puts its ID in the list, which happens only for optical
            // interfaces.
            RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.LaserToolBarItem, this.m_laserToolBarItemPresenterBuilder, m_interfaceTypeSettingAdaptiveContentController);

            // Port 1 and port 2 share the same presenter, model provider and view types. Only the
            // "Port1" and "Port2" argument tells the two instances apart.
            this.m_port1ElectricalStatusIndicatorPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemParametrizedPresenterBuilder
                <ThroughModeDatacomElectricalDualPortStatusIndicatorPresenter, IThroughModeDatacomElectricalDualPortStatusIndicatorModelProvider, IThroughModeDatacomDualPortLayoutParam, IDatacomElectricalPerPortStatusView>("Port1");
            RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.Port1DatacomElectricalPortStatusIndicator, m_port1ElectricalStatusIndicatorPresenterBuilder, m_interfaceTypeSettingAdaptiveContentController);

            this.m_port1OpticalStatusIndicatorPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemParametrizedPresenterBuilder
                <ThroughModeDatacomOpticalDualPortStatusIndicatorPresenter, IThroughModeDatacomOpticalDualPortStatusIndicatorModelProvider, IThroughModeDatacomDualPortLayoutParam, IDatacomOpticalPerPortStatusView>("Port1");
            RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.Port1DatacomOpticalPortStatusIndicator, m_port1OpticalStatusIndicatorPresenterBuilder, m_interfaceTypeSettingAdaptiveContentController);

            this.m_port2ElectricalStatusIndicatorPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemParametrizedPresenterBuilder
                <ThroughModeDatacomElectricalDualPortStatusIndicatorPresenter, IThroughModeDatacomElectricalDualPortStatusIndicatorModelProvider, IThroughModeDatacomDualPortLayoutParam, IDatacomElectricalPerPortStatusView>("Port2");
            RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.Port2DatacomElectricalPortStatusIndicator, m_port2ElectricalStatusIndicatorPresenterBuilder, m_interfaceTypeSettingAdaptiveContentController);

            this.m_port2OpticalStatusIndicatorPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemParametrizedPresenterBuilder
                <ThroughModeDatacomOpticalDualPortStatusIndicatorPresenter, IThroughModeDatacomOpticalDualPortStatusIndicatorModelProvider, IThroughModeDatacomDualPortLayoutParam, IDatacomOpticalPerPortStatusView>("Port2");
            RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.Port2DatacomOpticalPortStatusIndicator, m_port2OpticalStatusIndicatorPresenterBuilder, m_interfaceTypeSettingAdaptiveContentController);

            // The default organizer is registered as both an initializable and an activable child.
            // Its pages are set up alongside this organizer's own phases.
            RegisterInitializableChildren();
            RegisterActivableChildren();

            // The factory delegates are set here, during pre-initialization, so they are in place
            // before initialization reads DefaultScenarioLO.NetworkPageBuilder.
            InitializeDefaultScenarioLO();

            //Register layout adaptive content
            RegisterAdaptiveContent(m_interfaceTypeSettingAdaptiveContentController, m_interfaceTypeSettingLayoutListener);
            // The running-status controller and its listener are paired here, just as the
            // interface-type pair is on the previous line.
            RegisterAdaptiveContent(m_runningStatusSettingAdaptiveContentController, m_runningStatusSettingLayoutListener);
        }

        /// <summary>
        /// The constructor turned off the default organizer's own Network page. Its builder is
        /// registered here as dynamic, so it is shown only when the running-status update includes
        /// it.
        /// </summary>
        protected override void OnAppScenarioInitialize()
        {
            RegisterDynamicPageBuilder(DefaultScenarioLO.NetworkPageBuilder, m_runningStatusSettingAdaptiveContentController);

            // The results workspaces and pages are placed under the default organizer's Results
            // tab workspace.
            InitializeResultsPages(DefaultScenarioLO.ResultsTabWorkspaceID);
        }

        protected override void OnAppScenarioUninitialize()
        {
        }

        /// <summary>
        /// The three static toolbar builders are attached on every activation, and the results
        /// pages are registered into the primary workspace.
        /// </summary>
        protected override void OnAppScenarioActivate()
        {
            this.SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.StartStopButton, this.m_startStopButtonPresenterBuilder);
            this.SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.ReportToolBarItem, this.m_reportToolBarItemPresenterBuilder);
            this.SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.ResetToolBarItem, this.m_resetToolBarItemPresenterBuilder);

            // RegisterResultsPages reads builders made in InitializeResultsPages. It depends on
            // initialization having run first.
            RegisterResultsPages();
        }

        /// <summary>
        /// Only the three toolbar builders added in OnAppScenarioActivate are removed here. The
        /// results page registrations are not touched in this method.
        /// </summary>
        protected override void OnAppScenarioDeactivate()
        {
            this.SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.StartStopButton);
            this.SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.ReportToolBarItem);
            this.SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.ResetToolBarItem);
        }
        #endregion

        #region UI content configuration
        /// <summary>
        /// Works out which dynamic shared items should be visible for the current interface type.
        /// The result is passed on as a list, and items left out of the list are not included in
        /// the update.
        /// </summary>
        private void UpdateIntefaceTypeBasedLayout(IDatacomInterfaceTypeSettingAdaptiveContent adaptiveContent)
        {
            List<ViewID> sharedUIItemIDs = new List<ViewID>();

            // Null content leaves the list empty, so the update is called with no IDs.
            if (adaptiveContent != null)
            {
                EInterfaceType currentInterfaceType = adaptiveContent.CurrentInterfaceType;

                // Each case shows one set of items. For example, Optical_100_M gives three IDs
                // (two optical indicators and the laser item), Electrical gives two, and any other
                // value gives none.
                switch (currentInterfaceType)
                {
                    // Electrical interfaces show only the electrical indicators for both ports.
                    // The laser toolbar item is left out.
                    case EInterfaceType.TestInterfaceTypeElectrical:
                        sharedUIItemIDs.Add(SharedUIItems.Port1DatacomElectricalPortStatusIndicator);
                        sharedUIItemIDs.Add(SharedUIItems.Port2DatacomElectricalPortStatusIndicator);
                        break;
                    // Both optical speeds share the same result: the optical indicators for both
                    // ports plus the laser toolbar item.
                    case EInterfaceType.TestInterfaceTypeOptical_1GIG:
                    case EInterfaceType.TestInterfaceTypeOptical_100_M:
                        sharedUIItemIDs.Add(SharedUIItems.Port1DatacomOpticalPortStatusIndicator);
                        sharedUIItemIDs.Add(SharedUIItems.Port2DatacomOpticalPortStatusIndicator);
                        sharedUIItemIDs.Add(SharedUIItems.LaserToolBarItem);
                        break;
                    default:
                        //keep all hidden
                        break;
                }
            }

            // The update is always called, even when the list is empty. This is how the hidden
            // state is applied.
            UpdateDynamicContentSharedUIItems(sharedUIItemIDs, m_interfaceTypeSettingAdaptiveContentController);
        }

        /// <summary>
        /// On invalidation, every dynamic shared item builder tied to the interface-type controller
        /// is deactivated.
        /// </summary>
        private void InvalidateIntefaceTypeBasedLayout()
        {
            DeactivateDynamicSharedUIItemPresenterBuilders(m_interfaceTypeSettingAdaptiveContentController);
        }

        /// <summary>
        /// The Network tab goes into the Interface workspace only when running status is false. For
        /// true or null content the dictionary is left empty.
        /// </summary>
        private void UpdateRunningStatusBasedLayout(IRunningStatusSettingAdaptiveContent adaptiveContent)
        {
            var workspaceElements = new Dictionary<ViewID, IViewInfo>();

            // The tab is built with a localized title, the label "Network Page", true, and
            // position 2.
            if (adaptiveContent != null && adaptiveContent.RunningStatus == false)
            {
                workspaceElements.Add(DefaultScenarioLO.NetworkPageBuilder.ViewID, ViewBuildingServices.CreateTabViewInfo(Services.Globalization.GetString(LanguageStream.ID, "Stream.Network"),
                    "Network Page", true, 2));
            }

            // The update is always sent, even with an empty dictionary, so a running test receives
            // an update with no Network tab.
            UpdateDynamicContentWorkspace(DefaultScenarioLO.InterfaceTabWorkspaceID, workspaceElements, m_runningStatusSettingAdaptiveContentController);
        }

        /// <summary>
        /// On invalidation, the dynamic page builders tied to the running-status controller are
        /// deactivated. The Network page builder is one of them.
        /// </summary>
        private void InvalidateRunningStatusBasedLayout()
        {
            DeactivateDynamicApplicationPageBuilders(m_runningStatusSettingAdaptiveContentController);
        }
        #endregion

        #region Private methods

        /// <summary>
        /// There is one initializable child, the default organizer.
        /// </summary>
        private void RegisterInitializableChildren()
        {
            RegisterChildInitializable(DefaultScenarioLO);
        }

        private void RegisterActivableChildren()
        {
            RegisterChildActivable(DefaultScenarioLO);
        }

        /// <summary>
        /// Each delegate is a factory that the default organizer calls with the page ID it chooses.
        /// Most of them build a protocol page bound to this scenario's model publisher.
        /// </summary>
        private void InitializeDefaultScenarioLO()
        {
            DefaultScenarioLO.CreateTestAppSharedUIItemPresenterBuilder = () =>
            {
                return SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<ThroughModeApplicationIndicatorPresenter,
                    ITestApplicationIndicatorView>();
            };
            // A null builder is returned for the setup global page in this scenario.
            DefaultScenarioLO.CreateSetupGlobalPageBuilder = (setupPageID) => { return null; };

            // The result summary builder also registers that page's help entry before it returns,
            // so the help entry is recorded each time the delegate runs.
            DefaultScenarioLO.CreateResultSummaryPageBuilder = (resultPageID) =>
            {
                RegisterHelpPage(resultPageID, 4000);

                return ProtocolViewBuilderFactory.CreateProtocolPageBuilder<ThroughModeResultSummaryPage>(resultPageID,
                ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
            };

            DefaultScenarioLO.CreatePortPageBuilder = (portPageID) =>
            {
                return ProtocolViewBuilderFactory.CreateProtocolPageBuilder<PortPage>(portPageID,
                    ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
            };

            DefaultScenarioLO.CreateNetworkPageBuilder = (networkPageID) =>
            {
                return ProtocolViewBuilderFactory.CreateProtocolPageBuilder<NetworkPage>(networkPageID,
                    ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
            };

            // The SFP page title depends on the module's transceiver capabilities. It is worked
            // out each time the delegate is called.
            DefaultScenarioLO.GetSFPPageTitle = () =>
            {
                // A null capabilities object throws here instead of causing a null dereference on
                // the next line.
                ITransceiverCapabilities moduleCapabilities = ModelPublisher.ModuleCapabilities.GetCapabilities<ITransceiverCapabilities>();
                Guard.ThrowIfParamNull(moduleCapabilities, "capabilities");

                // When SFP+ is disabled the plain SFP title string is returned. Otherwise the SFP+
                // title string is returned.
                if (moduleCapabilities.SfpPlusEnabled == false)
                {
                    return Services.Globalization.GetString(LanguageModuleInventory.ID, "ModuleInventory.ModuleInformations.SFP");
                }
                else
                {
                    return Services.Globalization.GetString(LanguageModuleInventory.ID, "ModuleInventory.ModuleInformations.SFP.SFPPlus");
                }
            };


            // The SFP page builder is created the same way as the port and network builders, bound
            // to the model publisher.
            DefaultScenarioLO.CreateSFPPageBuilder = (sfpPageID) =>
            {
                return ProtocolViewBuilderFactory.CreateProtocolPageBuilder<SfpPage>(sfpPageID,
                    ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
            };
        }

        /// <summary>
        /// Builds a two-level tree under parentViewID. The Traffic workspace holds the Statistics
        /// and Flow Control pages, and the Errors/Alarms workspace holds the Ethernet page. Child
        /// context IDs are built from the parent ID, so each child ID depends on its parent's.
        /// </summary>
        private void InitializeResultsPages(ViewID parentViewID)
        {
            // The Traffic ID must exist before the two child page IDs, because both are built from
            // it with BuildContextID.
            this.m_resultsTrafficPageID = new ViewID(typeof(TabWorkspace), new ViewContext(BuildContextID(parentViewID, "Traffic")));
            // The two sub-workspace builders use the same arguments, including left-side tabs and
            // a fixed single border. Only the ID differs.
            this.m_resultsTrafficWorkspaceBuilder = new TabWorkspaceBuilder(m_resultsTrafficPageID, false, true, TabBarPosition.Left, 
                Ralsanex.Kernos.UI.Framework.Controls.TabBarStyle.Normal, null, BorderStyle.FixedSingle, PrimaryApplicationWorkspaceService.ZoneActivationManager, 2);

            //Results - Traffic - Statistics
            this.m_resultsTrafficStatisticsPageID = new ViewID(typeof(Page), new ViewContext(BuildContextID(m_resultsTrafficPageID, "Statistics")));
            // ModelPublisher is passed so the page is bound to this scenario's model publisher.
            this.m_resultsTrafficStatisticsPage = ProtocolViewBuilderFactory.CreateProtocolPageBuilder<ThroughModeResultStatistics>(m_resultsTrafficStatisticsPageID,
                ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
            // The help numbers are passed to RegisterHelpPage exactly as written.
            RegisterHelpPage(m_resultsTrafficStatisticsPageID, 4100);

            //Results - Traffic - Flow Control
            this.m_resultsTrafficFlowControlPageID = new ViewID(typeof(ThroughModeResultFlowControl), new ViewContext(BuildContextID(m_resultsTrafficPageID, "FlowControl")));
            this.m_resultsTrafficFlowControlPage = ProtocolViewBuilderFactory.CreateProtocolPageBuilder<ThroughModeResultFlowControl>(m_resultsTrafficFlowControlPageID,
                ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
            RegisterHelpPage(m_resultsTrafficFlowControlPageID, 4200);

            //Results - Alarms / Errors
            this.m_resultsErrorsAlarmsPageID = new ViewID(typeof(TabWorkspace), new ViewContext(BuildContextID(parentViewID, "ErrorsAlarms")));
            this.m_resultsErrorsAlarmsWorkspaceBuilder = new TabWorkspaceBuilder(m_resultsErrorsAlarmsPageID, false, true, TabBarPosition.Left, 
                Ralsanex.Kernos.UI.Framework.Controls.TabBarStyle.Normal, null, BorderStyle.FixedSingle, PrimaryApplicationWorkspaceService.ZoneActivationManager, 2);

            //Results - Alarms / Errors - Ethernet
            this.m_resultsErrorsAlarmsEthernetPageID = new ViewID(typeof(ThroughModeAlarmsErrorsPage), new ViewContext(BuildContextID(this.m_resultsErrorsAlarmsPageID, "Ethernet")));
            // The Ethernet page ID is built from the Errors/Alarms workspace ID, so this page ends
            // up under that workspace and not under Traffic.
            this.m_resultsErrorsAlarmsEthernetPage = ProtocolViewBuilderFactory.CreateProtocolPageBuilder<ThroughModeAlarmsErrorsPage>(m_resultsErrorsAlarmsEthernetPageID,
                ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
            RegisterHelpPage(m_resultsErrorsAlarmsEthernetPageID, 7500);
        }

        /// <summary>
        /// Workspaces are added before their pages, because each page registration names a parent
        /// workspace ID. The numbers in TabViewInfo set tab order: Traffic 2 and Alarms/Errors 3 in
        /// Results, Statistics 0 and Flow Control 1 in Traffic, and Ethernet 0 in Alarms/Errors.
        /// </summary>
        private void RegisterResultsPages()
        {
            //Results
            this.PrimaryApplicationWorkspaceService.WorkspaceRegistration.Add(m_resultsTrafficWorkspaceBuilder, 
                new TabViewInfo(Services.Globalization.GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.SummaryTraffic"), string.Empty, true, 2), DefaultScenarioLO.ResultsTabWorkspaceID);

            //Results - Traffic
            PrimaryApplicationWorkspaceService.ViewRegistration.Add(m_resultsTrafficStatisticsPage, new TabViewInfo(
                    Services.Globalization.GetString(LanguageDesign.ID, "Design.Statistics"), string.Empty, true, 0), m_resultsTrafficPageID);
            // The Flow Control tab uses the flow-control string from the interface-setup language
            // stream as its title. The Alarms/Errors title below joins two strings with "/\n" so
            // it shows on two lines.
            PrimaryApplicationWorkspaceService.ViewRegistration.Add(m_resultsTrafficFlowControlPage, new TabViewInfo(
                    Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.AutoNeg.FlowControl"), string.Empty, true, 1), m_resultsTrafficPageID);

            //Results - Alarms / Errors
            PrimaryApplicationWorkspaceService.WorkspaceRegistration.Add(m_resultsErrorsAlarmsWorkspaceBuilder,
                new TabViewInfo(Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Alarms") + "/\n" + Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Errors"), string.Empty, true, 3), DefaultScenarioLO.ResultsTabWorkspaceID);

            //Results - Alarms / Errors - Ethernet
            PrimaryApplicationWorkspaceService.ViewRegistration.Add(m_resultsErrorsAlarmsEthernetPage, new TabViewInfo(
                    Services.Globalization.GetString(LanguageDesign_Ethernet.ID, "Design.Ethernet.Ethernet"), string.Empty, true, 0), m_resultsErrorsAlarmsPageID);
        }

        /// <summary>
        /// Within this class the property is set only in the constructor. Every page-builder lambda
        /// and results page reads it.
        /// </summary>
        private IThroughModeScenarioModelPublisher ModelPublisher
        {
            get;
            set;
        }
        #endregion
    }
}
