/*
 * Lays out the Frame Analyzer test scenario's screens on top of a default scenario layout
 * organizer. It fills that organizer's page-building delegates and adds shared toolbar items and
 * port status indicators. It also adds Stream tabs to setup, and Stream, Traffic, Errors/Alarms
 * and Logger tabs to results. The base class calls the On... overrides in stages:
 * pre-initialization creates the shared-item builders and hooks two adaptive-content controllers
 * to listeners, initialization builds view IDs and page builders, activation registers them, and
 * deactivation removes the shared items and the setup Stream workspace. The two listeners swap the
 * laser button and status indicators by interface type, and show or hide the WIS result tabs.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.A300.Ethernet.Features.Stream;
using Ralsanex.Protocol.A300.Ethernet.Features.TrafficAnalyzer;
using Ralsanex.Protocol.Ethernet.UI;
using Ralsanex.Protocol.Logger.UI;
using TrafficGenBackConfigVlanPage = Ralsanex.Protocol.A300.Ethernet.Features.Stream.TrafficGenBackConfigVlanPage;
using Ralsanex.Protocol.A300.Ethernet.Features.Wis;
using WisPage = Ralsanex.Protocol.A300.Ethernet.Features.Wis.WisPage;
using Ralsanex.Protocol.A300.Ethernet.Features.Port;
using Ralsanex.Protocol.A300.Ethernet.Features.ModuleInventory;
using Ralsanex.Protocol.Instrument.Interop;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework.Controls;

namespace Ralsanex.Protocol.A300.Ethernet
{
  /// <summary>
  /// Every page builder created here, including those made by the default organizer's delegates,
  /// receives the same ModelPublisher, so all pages get their data through the one publisher given
  /// to the constructor.
  /// </summary>
  internal sealed class FrameAnalyzerScenarioLayoutOrganizer : CompatibleAppScenarioLayoutOrganizer
  {
    #region Attributes

    /// <summary>
    /// Setup side: one tab workspace and four pages inside it (stream profile, QoS metrics,
    /// MAC/IP/UDP and VLAN), each with an ID whose context is derived from the workspace ID.
    /// </summary>
    private TabWorkspaceBuilder m_setupBackgroundStreamTabWorkspaceBuilder;
    private ViewID m_setupBackgroundStreamPageID;
    private ViewID m_setupBackgroundGlobalPageID;
    private ViewID m_setupTestStreamMetricsPageID;
    private ViewID m_setupBackgroundStreamStreamPageID;
    private ViewID m_setupBackgroundStreamVlanPageID;

    /// <summary>
    /// Results Stream workspace holding the throughput page and the frame loss / out-of-sequence
    /// page.
    /// </summary>
    private TabWorkspaceBuilder m_resultsStreamTabWorkspaceBuilder;
    private ViewID m_resultsStreamPageID;
    private ViewID m_resultsStreamThroughputPageID;
    private ViewID m_resultsStreamFLossOOSeqPageID;

    /// <summary>
    /// Results Traffic workspace holding the statistics and flow-control pages.
    /// </summary>
    private TabWorkspaceBuilder m_resultsTrafficWorkspaceBuilder;
    private ViewID m_resultsTrafficPageID;
    private ViewID m_resultsTrafficStatisticsPageID;
    private ViewID m_resultsTrafficFlowControlPageID;

    /// <summary>
    /// Results Errors/Alarms workspace; its WIS page and the WIS trace label page are shown only
    /// when the WIS controller reports WIS as available.
    /// </summary>
    private TabWorkspaceBuilder m_resultsErrorsAlarmsWorkspaceBuilder;
    private ViewID m_resultsErrorsAlarmsPageID;
    private ViewID m_resultsErrorsAlarmsEthernetPageID;
    private ViewID m_resultsErrorsAlarmsWisPageID;
    private ViewID m_resultsWisTraceLabelPageID;
    private ViewID m_resultsLoggerPageID;

    /// <summary>
    /// Page builders stay null until OnAppScenarioInitialize has run, so registration in
    /// OnAppScenarioActivate and the WIS update both depend on initialization coming first.
    /// </summary>
    private IProtocolPageBuilder m_setupTestStreamMetricsPage;
    private IProtocolPageBuilder m_setupBackgroundStreamGlobalPage;
    private IProtocolPageBuilder m_setupBackgroundStreamStreamPage;
    private IProtocolPageBuilder m_setupBackgroundStreamVlanPage;

    private IProtocolPageBuilder m_resultsStreamThroughputPage;
    private IProtocolPageBuilder m_resultsStreamFLossOOSeqPage;

    private IProtocolPageBuilder m_resultsTrafficStatisticsPage;
    private IProtocolPageBuilder m_resultsTrafficFlowControlPage;

    private IProtocolPageBuilder m_resultsErrorsAlarmsEthernetPage;
    private IProtocolPageBuilder m_resultsLoggerPage;
    private IProtocolPageBuilder m_resultsWisTracePageBuilder;
    private IProtocolPageBuilder m_resultsErrorsAlarmsWisPage;

    /// <summary>
    /// Created in OnAppScenarioPreInitialize; the first three are put into the shared layout only
    /// while the scenario is active, the last three are driven by the interface-type controller.
    /// </summary>
    private ISharedUIItemPresenterBuilder m_startStopButtonPresenterBuilder;
    private ISharedUIItemPresenterBuilder m_reportToolBarItemPresenterBuilder;
    private ISharedUIItemPresenterBuilder m_resetToolBarItemPresenterBuilder;
    private ISharedUIItemPresenterBuilder m_laserToolBarItemPresenterBuilder;
    private ISharedUIItemPresenterBuilder m_electricalStatusIndicatorPresenterBuilder;
    private ISharedUIItemPresenterBuilder m_opticalStatusIndicatorPresenterBuilder;

    /// <summary>
    /// Reports interface-type changes; its listener is created inline and its actions are added in
    /// the constructor.
    /// </summary>
    private readonly IAdaptiveContentLayoutController<IDatacomInterfaceTypeSettingAdaptiveContent> m_interfaceTypeSettingAdaptiveContentController;
    private readonly IAdaptiveContentLayoutListener<IDatacomInterfaceTypeSettingAdaptiveContent> m_interfaceTypeSettingLayoutListener = new AdaptiveContentLayoutListener<IDatacomInterfaceTypeSettingAdaptiveContent>();

    /// <summary>
    /// Reports WIS availability; paired with its own listener in the same way as the interface-type
    /// controller.
    /// </summary>
    private readonly IAdaptiveContentLayoutController<IWISSettingAdaptiveContent> m_wisSettingAdaptiveContentController;
    private readonly IAdaptiveContentLayoutListener<IWISSettingAdaptiveContent> m_wisSettingLayoutListener = new AdaptiveContentLayoutListener<IWISSettingAdaptiveContent>();

    #endregion

    #region Constructor(s)

    public FrameAnalyzerScenarioLayoutOrganizer(
      OrganizationID testScenarioId,
      IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider,
      IAdaptiveContentLayoutController<IScenarioActivationTypeAdaptiveContent> scenarioActivatorStatusdaptiveContent,
      ISharedUILayoutActivator sharedUILayoutActivator,
      ISharedUILayout sharedUILayout,
      IDefaultScenarioLayoutOrganizer defaultScenarioLayoutOrganizer,
      IFrameAnalyzerScenarioModelPublisher modelPublisher,
      IAdaptiveContentLayoutController<IDatacomInterfaceTypeSettingAdaptiveContent> interfaceTypeSettingAdaptiveContentController,
      IAdaptiveContentLayoutController<IWISSettingAdaptiveContent> wisSettingAdaptiveContentController)
      : base(testScenarioId, serviceProvider, scenarioActivatorStatusdaptiveContent, sharedUILayoutActivator, sharedUILayout, defaultScenarioLayoutOrganizer)
    {
      // Only the three arguments kept by this class are checked here; the rest go straight to the
      // base constructor.
      Guard.ThrowIfParamNull(modelPublisher, "modelPublisher");
      Guard.ThrowIfParamNull(interfaceTypeSettingAdaptiveContentController, "interfaceTypeSettingAdaptiveContentController");
      Guard.ThrowIfParamNull(wisSettingAdaptiveContentController, "wisSettingAdaptiveContentController");

      ModelPublisher = modelPublisher;
      m_interfaceTypeSettingAdaptiveContentController = interfaceTypeSettingAdaptiveContentController;
      m_wisSettingAdaptiveContentController = wisSettingAdaptiveContentController;

      // Only the callbacks are attached here; each listener is given to its controller later,
      // through RegisterAdaptiveContent in OnAppScenarioPreInitialize.
      m_interfaceTypeSettingLayoutListener.UpdateLayoutsActionList.Add(UpdateIntefaceTypeBasedLayout);
      m_interfaceTypeSettingLayoutListener.InvalidateLayoutActionList.Add(InvalidateIntefaceTypeBasedLayout);

      m_wisSettingLayoutListener.UpdateLayoutsActionList.Add(UpdateWisBasedLayout);
      m_wisSettingLayoutListener.InvalidateLayoutActionList.Add(InvalidateWisBasedLayout);
    }

    #endregion

    #region CompatibleAppScenarioLayoutOrganizer Implementation

    /// <summary>
    /// Creates all shared-item builders, makes DefaultScenarioLO a child and configures it, and
    /// finally connects the adaptive-content listeners.
    /// </summary>
    protected override void OnAppScenarioPreInitialize()
    {
      // The start/stop builder is the parametrized kind, taking a layout parameter type in
      // addition to presenter, model provider and view.
      m_startStopButtonPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemParametrizedPresenterBuilder<FrameAnalyzerStartStopPresenter, IFrameAnalyzerStartStopModelProvider, IStartStopViewIDLayoutParam, IStartStopView>();
      // Static builders are registered once here; they are added to the shared UI layout under
      // their item IDs in OnAppScenarioActivate.
      RegisterStaticBuilder(m_startStopButtonPresenterBuilder);

      m_reportToolBarItemPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<ReportToolBarItemPresenter, IReportToolBarItemModelProvider, IToolBarItemView>();
      RegisterStaticBuilder(m_reportToolBarItemPresenterBuilder);

      m_resetToolBarItemPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<ResetToolBarItemPresenter, IResetToolBarItemModelProvider, IToolBarItemView>();
      RegisterStaticBuilder(m_resetToolBarItemPresenterBuilder);

      m_laserToolBarItemPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<LaserToolBarItemPresenter, ILaserToolBarItemModelProvider, IToolBarItemView>();
      // Registered as dynamic builders under the interface-type controller, keyed by item ID;
      // UpdateIntefaceTypeBasedLayout later picks which of these IDs are shown.
      RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.LaserToolBarItem, m_laserToolBarItemPresenterBuilder, m_interfaceTypeSettingAdaptiveContentController);

      m_electricalStatusIndicatorPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<DatacomElectricalPortStatusIndicatorPresenter, IDatacomElectricalPortStatusIndicatorModelProvider, IDatacomElectricalPerPortStatusView>();
      RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.Port1DatacomElectricalPortStatusIndicator, m_electricalStatusIndicatorPresenterBuilder, m_interfaceTypeSettingAdaptiveContentController);

      m_opticalStatusIndicatorPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<DatacomOpticalPortStatusIndicatorPresenter, IDatacomOpticalPortStatusIndicatorModelProvider, IDatacomOpticalPerPortStatusView>();
      RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.Port1DatacomOpticalPortStatusIndicator, m_opticalStatusIndicatorPresenterBuilder, m_interfaceTypeSettingAdaptiveContentController);

      // DefaultScenarioLO becomes a child so it is initialized and activated together with this
      // organizer; its delegates are assigned just after, still during pre-initialization.
      RegisterInitializableChildren();
      RegisterActivableChildren();
      InitializeDefaultScenarioLO();

      // Done last, so that whenever a listener's update action can run, the dynamic shared-item
      // builders it selects by ID are already registered.
      RegisterAdaptiveContent(m_interfaceTypeSettingAdaptiveContentController, m_interfaceTypeSettingLayoutListener);
      RegisterAdaptiveContent(m_wisSettingAdaptiveContentController, m_wisSettingLayoutListener);
    }

    /// <summary>
    /// Relies on DefaultScenarioLO exposing the setup and results workspace IDs, which become the
    /// parents of every ID built here.
    /// </summary>
    protected override void OnAppScenarioInitialize()
    {
      InitializeSetupPages(DefaultScenarioLO.SetupTabWorkspaceViewIDToBuildChildViewID);
      InitializeResultsPages(DefaultScenarioLO.ResultsTabWorkspaceID);
    }

    /// <summary>
    /// Nothing is released; the IDs and builders created at initialization stay in their fields.
    /// </summary>
    protected override void OnAppScenarioUninitialize()
    {
    }

    /// <summary>
    /// Setup pages and results pages are registered on every activation, using the builders created
    /// in OnAppScenarioInitialize.
    /// </summary>
    protected override void OnAppScenarioActivate()
    {
      SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.StartStopButton, m_startStopButtonPresenterBuilder);
      SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.ReportToolBarItem, m_reportToolBarItemPresenterBuilder);
      SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.ResetToolBarItem, m_resetToolBarItemPresenterBuilder);

      RegisterSetupPages();
      RegisterResultsPages();
    }

    /// <summary>
    /// Removes the three static shared items by the same keys used in OnAppScenarioActivate, then
    /// the setup Stream workspace.
    /// </summary>
    protected override void OnAppScenarioDeactivate()
    {
      SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.StartStopButton);
      SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.ReportToolBarItem);
      SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.ResetToolBarItem);

      UnregisterSetupPages();
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Builds the list of dynamic shared-item IDs to show for the current interface type.
    /// Electrical yields one ID, the electrical status indicator; each of the four optical types
    /// yields two, the optical status indicator and the laser button. Null content or any other
    /// interface type leaves the list empty, and it is still passed on so the controller's items
    /// are updated to that empty set.
    /// </summary>
    private void UpdateIntefaceTypeBasedLayout(IDatacomInterfaceTypeSettingAdaptiveContent adaptiveContent)
    {
      List<ViewID> dynamicStatusIndicatorIDsToRegister = new List<ViewID>();

      if (adaptiveContent != null)
      {
        switch (adaptiveContent.CurrentInterfaceType)
        {
          case EInterfaceType.TestInterfaceTypeElectrical:
            dynamicStatusIndicatorIDsToRegister.Add(SharedUIItems.Port1DatacomElectricalPortStatusIndicator);
            break;

          // The four optical cases fall through to one shared body, so 100M, 1G, 10G LAN and 10G
          // WAN all show the same two items.
          case EInterfaceType.TestInterfaceTypeOptical_100_M:
          case EInterfaceType.TestInterfaceTypeOptical_1GIG:
          case EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN:
          case EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN:
            dynamicStatusIndicatorIDsToRegister.Add(SharedUIItems.Port1DatacomOpticalPortStatusIndicator);
            dynamicStatusIndicatorIDsToRegister.Add(SharedUIItems.LaserToolBarItem);
            break;
        }
      }

      UpdateDynamicContentSharedUIItems(dynamicStatusIndicatorIDsToRegister, m_interfaceTypeSettingAdaptiveContentController);
    }

    /// <summary>
    /// Runs when the interface-type layout becomes invalid; it deactivates every dynamic
    /// shared-item builder tied to that controller.
    /// </summary>
    private void InvalidateIntefaceTypeBasedLayout()
    {
      DeactivateDynamicSharedUIItemPresenterBuilders(m_interfaceTypeSettingAdaptiveContentController);
    }

    /// <summary>
    /// Builds two tab maps, one for the Errors/Alarms workspace and one for the results workspace.
    /// They are filled only when WisAvailable is true. Otherwise both stay empty and are still
    /// passed, so the WIS tabs are dropped from both workspaces. With WIS available, the
    /// Errors/Alarms map gets the WIS page at position 1, after Ethernet at 0. The results map gets
    /// the trace label page at 4, between Errors/Alarms at 3 and Logger at 5.
    /// </summary>
    private void UpdateWisBasedLayout(IWISSettingAdaptiveContent adaptiveContent)
    {
      Dictionary<ViewID, IViewInfo> DynamicErrorsAlarmsViewInfoDictionary = new Dictionary<ViewID, IViewInfo>();
      Dictionary<ViewID, IViewInfo> DynamicResultsViewInfoDictionary = new Dictionary<ViewID, IViewInfo>();

      // Reads the builders' ViewIDs, so InitializeResultsPages must have set
      // m_resultsErrorsAlarmsWisPage and m_resultsWisTracePageBuilder before WIS can be reported
      // available.
      if ((adaptiveContent != null) && (adaptiveContent.WisAvailable == true))
      {
        DynamicErrorsAlarmsViewInfoDictionary.Add(
          m_resultsErrorsAlarmsWisPage.ViewID,
          ViewBuildingServices.CreateTabViewInfo(Services.Globalization.GetString(LanguageWis.ID, "Wis.Title"), string.Empty, true, 1));

        DynamicResultsViewInfoDictionary.Add(
          m_resultsWisTracePageBuilder.ViewID,
          ViewBuildingServices.CreateTabViewInfo(Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.WisResult"), string.Empty, true, 4));
      }

      UpdateDynamicContentWorkspace(DefaultScenarioLO.ResultsTabWorkspaceID, DynamicResultsViewInfoDictionary, m_wisSettingAdaptiveContentController);
      UpdateDynamicContentWorkspace(m_resultsErrorsAlarmsPageID, DynamicErrorsAlarmsViewInfoDictionary, m_wisSettingAdaptiveContentController);
    }

    /// <summary>
    /// Deactivates every dynamic page builder tied to the WIS controller, that is, the two WIS
    /// pages registered in InitializeResultsPages.
    /// </summary>
    private void InvalidateWisBasedLayout()
    {
      DeactivateDynamicApplicationPageBuilders(m_wisSettingAdaptiveContentController);
    }

    /// <summary>
    /// Each page gets three things in turn: a ViewID whose context is built from the Stream
    /// workspace ID plus a fixed name, a protocol page builder bound to that ID, and a help page
    /// entry for that ID.
    /// </summary>
    private void InitializeSetupPages(ViewID parentViewID)
    {
      // BuildContextID nests contexts, so "StreamProfile", "QoSMetrics", "MACIPUDP" and "Vlan" are
      // scoped under this Stream workspace, which is itself scoped under the setup workspace
      // passed in.
      m_setupBackgroundStreamPageID = new ViewID(typeof(Page), new ViewContext(BuildContextID(parentViewID, "Stream")));
      // Built with the same arguments as the three results workspaces; only the workspace ID
      // differs.
      m_setupBackgroundStreamTabWorkspaceBuilder = new TabWorkspaceBuilder(
        m_setupBackgroundStreamPageID,
        false,
        true,
        TabBarPosition.Top,
        TabBarStyle.Button,
        null,
        BorderStyle.FixedSingle,
        PrimaryApplicationWorkspaceService.ZoneActivationManager, 2);

      m_setupBackgroundGlobalPageID = new ViewID(typeof(TrafficGenBackConfigTransmissionPage), new ViewContext(BuildContextID(m_setupBackgroundStreamPageID, "StreamProfile")));
      m_setupBackgroundStreamGlobalPage = ProtocolViewBuilderFactory.CreateProtocolPageBuilder<TrafficGenBackConfigTransmissionPage>(m_setupBackgroundGlobalPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
      RegisterHelpPage(m_setupBackgroundGlobalPageID, 3100);

      m_setupTestStreamMetricsPageID = new ViewID(typeof(TrafficGenConfigQosMetircsPage), new ViewContext(BuildContextID(m_setupBackgroundStreamPageID, "QoSMetrics")));
      m_setupTestStreamMetricsPage = ProtocolViewBuilderFactory.CreateProtocolPageBuilder<TrafficGenConfigQosMetircsPage>(m_setupTestStreamMetricsPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
      RegisterHelpPage(m_setupTestStreamMetricsPageID, 3200);

      m_setupBackgroundStreamStreamPageID = new ViewID(typeof(TrafficGenBackConfigStreamPage), new ViewContext(BuildContextID(m_setupBackgroundStreamPageID, "MACIPUDP")));
      m_setupBackgroundStreamStreamPage = ProtocolViewBuilderFactory.CreateProtocolPageBuilder<TrafficGenBackConfigStreamPage>(m_setupBackgroundStreamStreamPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
      RegisterHelpPage(m_setupBackgroundStreamStreamPageID, 7300);

      m_setupBackgroundStreamVlanPageID = new ViewID(typeof(TrafficGenBackConfigVlanPage), new ViewContext(BuildContextID(m_setupBackgroundStreamPageID, "Vlan")));
      m_setupBackgroundStreamVlanPage = ProtocolViewBuilderFactory.CreateProtocolPageBuilder<TrafficGenBackConfigVlanPage>(m_setupBackgroundStreamVlanPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
      RegisterHelpPage(m_setupBackgroundStreamVlanPageID, 7400);
    }

    /// <summary>
    /// Creates three results sub-workspaces (Stream, Traffic, Errors/Alarms), their pages, and the
    /// Logger page that sits directly under the results workspace.
    /// </summary>
    private void InitializeResultsPages(ViewID parentViewID)
    {
      // Uses the same "Stream" name as the setup workspace, but under a different parent ID, so
      // the two contexts stay distinct.
      m_resultsStreamPageID = new ViewID(typeof(TabWorkspace), new ViewContext(BuildContextID(parentViewID, "Stream")));
      m_resultsStreamTabWorkspaceBuilder = new TabWorkspaceBuilder(
        m_resultsStreamPageID,
        false,
        true,
        TabBarPosition.Top,
        TabBarStyle.Button,
        null,
        BorderStyle.FixedSingle,
        PrimaryApplicationWorkspaceService.ZoneActivationManager, 2);

      m_resultsStreamThroughputPageID = new ViewID(typeof(TrafficGenResultThroughputPage), new ViewContext(BuildContextID(m_resultsStreamPageID, "Throughput")));
      m_resultsStreamThroughputPage = ProtocolViewBuilderFactory.CreateProtocolPageBuilder<TrafficGenResultThroughputPage>(m_resultsStreamThroughputPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
      RegisterHelpPage(m_resultsStreamThroughputPageID, 3400);

      m_resultsStreamFLossOOSeqPageID = new ViewID(typeof(TrafficGenResultSequencePage), new ViewContext(BuildContextID(m_resultsStreamPageID, "FLossOOSeq")));
      m_resultsStreamFLossOOSeqPage = ProtocolViewBuilderFactory.CreateProtocolPageBuilder<TrafficGenResultSequencePage>(m_resultsStreamFLossOOSeqPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
      RegisterHelpPage(m_resultsStreamFLossOOSeqPageID, 3500);

      m_resultsTrafficPageID = new ViewID(typeof(TabWorkspace), new ViewContext(BuildContextID(parentViewID, "Traffic")));
      m_resultsTrafficWorkspaceBuilder = new TabWorkspaceBuilder(
        m_resultsTrafficPageID,
        false,
        true,
        TabBarPosition.Top,
        TabBarStyle.Button,
        null,
        BorderStyle.FixedSingle,
        PrimaryApplicationWorkspaceService.ZoneActivationManager, 2);

      m_resultsTrafficStatisticsPageID = new ViewID(typeof(Page), new ViewContext(BuildContextID(m_resultsTrafficPageID, "Statistics")));
      m_resultsTrafficStatisticsPage = ProtocolViewBuilderFactory.CreateProtocolPageBuilder<TrafficGenResultStatistics>(m_resultsTrafficStatisticsPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
      RegisterHelpPage(m_resultsTrafficStatisticsPageID, 3600);

      m_resultsTrafficFlowControlPageID = new ViewID(typeof(TrafficGenResultFlowControl), new ViewContext(BuildContextID(m_resultsTrafficPageID, "FlowControl")));
      m_resultsTrafficFlowControlPage = ProtocolViewBuilderFactory.CreateProtocolPageBuilder<TrafficGenResultFlowControl>(m_resultsTrafficFlowControlPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
      RegisterHelpPage(m_resultsTrafficFlowControlPageID, 3700);

      m_resultsErrorsAlarmsPageID = new ViewID(typeof(TabWorkspace), new ViewContext(BuildContextID(parentViewID, "ErrorsAlarms")));
      m_resultsErrorsAlarmsWorkspaceBuilder = new TabWorkspaceBuilder(
        m_resultsErrorsAlarmsPageID,
        false,
        true,
        TabBarPosition.Top,
        TabBarStyle.Button,
        null,
        BorderStyle.FixedSingle,
        PrimaryApplicationWorkspaceService.ZoneActivationManager, 2);

      m_resultsErrorsAlarmsEthernetPageID = new ViewID(typeof(EthernetRxPage), new ViewContext(BuildContextID(m_resultsErrorsAlarmsPageID, "Ethernet")));
      m_resultsErrorsAlarmsEthernetPage = ProtocolViewBuilderFactory.CreateProtocolPageBuilder<EthernetRxPage>(m_resultsErrorsAlarmsEthernetPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
      RegisterHelpPage(m_resultsErrorsAlarmsEthernetPageID, 7500);

      // The two WIS pages are registered as dynamic builders under the WIS controller rather than
      // in RegisterResultsPages, so they appear only through UpdateWisBasedLayout.
      m_resultsErrorsAlarmsWisPageID = new ViewID(typeof(WisPage), new ViewContext(BuildContextID(m_resultsErrorsAlarmsPageID, "Wis")));
      m_resultsErrorsAlarmsWisPage = ProtocolViewBuilderFactory.CreateProtocolPageBuilder<WisPage>(m_resultsErrorsAlarmsWisPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
      RegisterDynamicPageBuilder(m_resultsErrorsAlarmsWisPage, m_wisSettingAdaptiveContentController);
      RegisterHelpPage(m_resultsErrorsAlarmsWisPageID, 7600);

      m_resultsWisTraceLabelPageID = new ViewID(typeof(WisTraceLabelPage), new ViewContext(BuildContextID(m_resultsErrorsAlarmsPageID, "WisTraceLabel")));
      m_resultsWisTracePageBuilder = ProtocolViewBuilderFactory.CreateProtocolPageBuilder<WisTraceLabelPage>(m_resultsWisTraceLabelPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
      RegisterDynamicPageBuilder(m_resultsWisTracePageBuilder, m_wisSettingAdaptiveContentController);
      RegisterHelpPage(m_resultsWisTraceLabelPageID, 7700);

      // No sub-workspace: the Logger ID hangs directly off the results workspace ID, and
      // RegisterResultsPages adds it there.
      m_resultsLoggerPageID = new ViewID(typeof(EventsPage), new ViewContext(BuildContextID(parentViewID, "Logger")));
      m_resultsLoggerPage = ProtocolViewBuilderFactory.CreateProtocolPageBuilder<EventsPage>(m_resultsLoggerPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
      RegisterHelpPage(m_resultsLoggerPageID, 7800);
    }

    /// <summary>
    /// Adds the setup Stream workspace under the default setup workspace first, then its four
    /// pages, whose workspaceID points at that newly added workspace.
    /// </summary>
    private void RegisterSetupPages()
    {
      IPrimaryApplicationWorkspaceService primaryApplicationWorkspaceService = PrimaryApplicationWorkspaceService;

      primaryApplicationWorkspaceService.WorkspaceRegistration.Add(
        workspaceBuilder: m_setupBackgroundStreamTabWorkspaceBuilder,
        viewInfo: new TabViewInfo(Services.Globalization.GetString(LanguageStream.ID, "Stream.TitleStream"), string.Empty, true, 3),
        parentWorkspaceID: DefaultScenarioLO.SetupTabWorkspaceViewID);

      // The four pages take positions 0 to 3 inside the Stream workspace; the workspace itself is
      // given 3 within the setup workspace.
      primaryApplicationWorkspaceService.ViewRegistration.Add(
        viewBuilder: m_setupBackgroundStreamGlobalPage,
        viewInfo: new TabViewInfo(Services.Globalization.GetString(LanguageStream.ID, "Stream.StreamProfile"), string.Empty, true, 0),
        workspaceID: m_setupBackgroundStreamPageID);

      primaryApplicationWorkspaceService.ViewRegistration.Add(
        viewBuilder: m_setupTestStreamMetricsPage,
        viewInfo: new TabViewInfo(Services.Globalization.GetString(LanguageStream.ID, "Stream.QosMetrics"), string.Empty, true, 1),
        workspaceID: m_setupBackgroundStreamPageID);

      primaryApplicationWorkspaceService.ViewRegistration.Add(
        viewBuilder: m_setupBackgroundStreamStreamPage,
        viewInfo: new TabViewInfo(Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.MACIPUDP"), string.Empty, true, 2),
        workspaceID: m_setupBackgroundStreamPageID);

      primaryApplicationWorkspaceService.ViewRegistration.Add(
        viewBuilder: m_setupBackgroundStreamVlanPage,
        viewInfo: new TabViewInfo(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.Vlan"), string.Empty, true, 3),
        workspaceID: m_setupBackgroundStreamPageID);
    }

    /// <summary>
    /// Adds the Stream, Traffic and Errors/Alarms workspaces at positions 1, 2 and 3 of the results
    /// workspace, each followed by its pages, then the Logger page at 5. Position 4 is left for the
    /// WIS trace tab that UpdateWisBasedLayout adds.
    /// </summary>
    private void RegisterResultsPages()
    {
      IPrimaryApplicationWorkspaceService primaryApplicationWorkspaceService = PrimaryApplicationWorkspaceService;

      primaryApplicationWorkspaceService.WorkspaceRegistration.Add(
        workspaceBuilder: m_resultsStreamTabWorkspaceBuilder,
        viewInfo: new TabViewInfo(Services.Globalization.GetString(LanguageStream.ID, "Stream.TitleStream"), string.Empty, true, 1),
        parentWorkspaceID: DefaultScenarioLO.ResultsTabWorkspaceID);

      primaryApplicationWorkspaceService.ViewRegistration.Add(
        viewBuilder: m_resultsStreamThroughputPage,
        viewInfo: new TabViewInfo(Services.Globalization.GetString(LanguageMac.ID, "Mac.Stats.Throughput"), string.Empty, true, 0),
        workspaceID: m_resultsStreamPageID);

      // The frame loss / out-of-sequence page reuses the "Stream.QosMetrics" title string that
      // also labels the setup QoS metrics tab.
      primaryApplicationWorkspaceService.ViewRegistration.Add(
        viewBuilder: m_resultsStreamFLossOOSeqPage,
        viewInfo: new TabViewInfo(Services.Globalization.GetString(LanguageStream.ID, "Stream.QosMetrics"), string.Empty, true, 1),
        workspaceID: m_resultsStreamPageID);

      primaryApplicationWorkspaceService.WorkspaceRegistration.Add(
        workspaceBuilder: m_resultsTrafficWorkspaceBuilder,
        viewInfo: new TabViewInfo(Services.Globalization.GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.SummaryTraffic"), string.Empty, true, 2),
        parentWorkspaceID: DefaultScenarioLO.ResultsTabWorkspaceID);

      primaryApplicationWorkspaceService.ViewRegistration.Add(
        viewBuilder: m_resultsTrafficStatisticsPage,
        viewInfo: new TabViewInfo(Services.Globalization.GetString(LanguageDesign.ID, "Design.Statistics"), string.Empty, true, 0),
        workspaceID: m_resultsTrafficPageID);

      primaryApplicationWorkspaceService.ViewRegistration.Add(
        viewBuilder: m_resultsTrafficFlowControlPage,
        viewInfo: new TabViewInfo(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.AutoNeg.FlowControl"), string.Empty, true, 1),
        workspaceID: m_resultsTrafficPageID);

      // Joins two localized strings as the first, a slash, a line break, then the second, giving a
      // two-line tab title.
      String ErrorsAlarmsResultsWorkspaceTitle = string.Format("{0}/\n{1}", Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Alarms"), Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Errors"));

      primaryApplicationWorkspaceService.WorkspaceRegistration.Add(
        workspaceBuilder: m_resultsErrorsAlarmsWorkspaceBuilder,
        viewInfo: new TabViewInfo(ErrorsAlarmsResultsWorkspaceTitle, string.Empty, true, 3),
        parentWorkspaceID: DefaultScenarioLO.ResultsTabWorkspaceID);

      // Ethernet is the only static page in Errors/Alarms, at position 0; the WIS page joins it at
      // 1 only when WIS is available.
      primaryApplicationWorkspaceService.ViewRegistration.Add(
        viewBuilder: m_resultsErrorsAlarmsEthernetPage,
        viewInfo: new TabViewInfo(Services.Globalization.GetString(LanguageDesign_Ethernet.ID, "Design.Ethernet.Ethernet"), string.Empty, true, 0),
        workspaceID: m_resultsErrorsAlarmsPageID);

      primaryApplicationWorkspaceService.ViewRegistration.Add(
        viewBuilder: m_resultsLoggerPage,
        viewInfo: new TabViewInfo(Services.Globalization.GetString(LanguageTestCaseHandler.ID, "TestCaseHandler.Title.Logger"), string.Empty, true, 5),
        workspaceID: DefaultScenarioLO.ResultsTabWorkspaceID);
    }

    /// <summary>
    /// Removing the setup Stream workspace by its ID; this is the only page removal done on
    /// deactivation.
    /// </summary>
    private void UnregisterSetupPages()
    {
      PrimaryApplicationWorkspaceService.WorkspaceRegistration.Remove(m_setupBackgroundStreamPageID);
    }

    /// <summary>
    /// Makes DefaultScenarioLO a child initializable of this organizer, through the base class.
    /// </summary>
    private void RegisterInitializableChildren()
    {
      base.RegisterChildInitializable(DefaultScenarioLO);
    }

    /// <summary>
    /// Makes DefaultScenarioLO a child activable of this organizer, through the base class.
    /// </summary>
    private void RegisterActivableChildren()
    {
      base.RegisterChildActivable(DefaultScenarioLO);
    }

    /// <summary>
    /// Assigns the delegates DefaultScenarioLO calls to build the application indicator, the global
    /// setup page, the results summary, the port, network and SFP pages, and the SFP page title.
    /// Each page delegate receives its ID from DefaultScenarioLO and builds with this class's
    /// ModelPublisher.
    /// </summary>
    private void InitializeDefaultScenarioLO()
    {
      DefaultScenarioLO.CreateTestAppSharedUIItemPresenterBuilder =
        delegate()
        {
          return SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<FrameAnalyzerApplicationIndicatorPresenter, ITestApplicationIndicatorView>();
        };

      // Registers the help page for whatever ID DefaultScenarioLO passes in, every time the
      // delegate is invoked, before returning the builder.
      DefaultScenarioLO.CreateSetupGlobalPageBuilder =
        delegate(ViewID setupPageID)
        {
          RegisterHelpPage(setupPageID, 3000);
          return ProtocolViewBuilderFactory.CreateProtocolPageBuilder<TrafficGenConfigGlobalPage>(setupPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
        };

      DefaultScenarioLO.CreateResultSummaryPageBuilder =
        delegate(ViewID resultPageID)
        {
          RegisterHelpPage(resultPageID, 3300);
          return ProtocolViewBuilderFactory.CreateProtocolPageBuilder<TrafficGenResultSummaryPage>(resultPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
        };

      DefaultScenarioLO.CreatePortPageBuilder =
          delegate(ViewID portPageID)
          {
            return ProtocolViewBuilderFactory.CreateProtocolPageBuilder<PortPage>(portPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
          };

      DefaultScenarioLO.CreateNetworkPageBuilder =
        delegate(ViewID networkPageID)
        {
          return ProtocolViewBuilderFactory.CreateProtocolPageBuilder<NetworkPage>(networkPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
        };

      // Title depends on the module's transceiver capabilities, read at the moment the delegate is
      // invoked.
      DefaultScenarioLO.GetSFPPageTitle =
        delegate()
        {
          var transceiverCapabilities = ModelPublisher.ModuleCapabilities.GetCapabilities<Product86x.Instrument.ProductManager.ITransceiverCapabilities>();
          // Throws if the module reports no transceiver capabilities; the parameter name in the
          // exception is "capabilities".
          Guard.ThrowIfParamNull(transceiverCapabilities, "capabilities");

          // SfpPlusEnabled false gives the plain SFP title; true skips this branch and returns the
          // SFP+ title.
          if (!transceiverCapabilities.SfpPlusEnabled)
          {
            return Services.Globalization.GetString(LanguageModuleInventory.ID, "ModuleInventory.ModuleInformations.SFP");
          }

          return Services.Globalization.GetString(LanguageModuleInventory.ID, "ModuleInventory.ModuleInformations.SFP.SFPPlus");
        };

      DefaultScenarioLO.CreateSFPPageBuilder =
        delegate(ViewID sfpPageID)
        {
          return ProtocolViewBuilderFactory.CreateProtocolPageBuilder<SfpPage>(sfpPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
        };
    }

    #endregion

    #region Properties

    /// <summary>
    /// Set once in the constructor after the null check; the setter is private, so no other class
    /// can replace it.
    /// </summary>
    private IFrameAnalyzerScenarioModelPublisher ModelPublisher { get; set; }

    #endregion
  }
}
