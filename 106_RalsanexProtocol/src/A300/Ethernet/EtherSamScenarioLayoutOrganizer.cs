/*
 * Builds the EtherSAM test scenario's user interface on top of the compatible-application layout
 * base: shared toolbar and status items, setup pages and results pages. The constructor pairs each
 * adaptive-content controller with a listener whose update and invalidate actions are methods of
 * this class. Pre-initialization creates the shared-item presenter builders, reads the module
 * capability flag, configures the default scenario organizer through its factory delegates and
 * registers the adaptive content. Initialization creates the page builders, most of them tied to
 * the DTS or WIS controller, and their later notifications choose which tabs appear. The
 * capability flag kept in m_isApplicationLayoutSupported decides whether the setup pages and most
 * results pages exist at all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.A300.Ethernet.Features.EtherSam;
using Ralsanex.Protocol.A300.Ethernet.Features.ModuleInventory;
using Ralsanex.Protocol.A300.Ethernet.Features.Port;
using Ralsanex.Protocol.A300.Ethernet.Features.TrafficAnalyzer;
using Ralsanex.Protocol.A300.Ethernet.Features.Wis;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Ethernet.UI;
using Ralsanex.Protocol.Logger.UI;
using Ralsanex.Product86x.Instrument.ProductManager;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.A300.Ethernet
{
	/// <summary>
	/// Provides the layout organization for the EtherSAM scenario.
	/// </summary>
	/// <seealso cref="Ralsanex.Protocol.Ethernet.Framework.CompatibleAppScenarioLayoutOrganizer" />
	internal sealed class EtherSamScenarioLayoutOrganizer : CompatibleAppScenarioLayoutOrganizer
	{
		/// <summary>
		/// Kept after construction so activation and deactivation can add and remove the handler
		/// for the restore-to-factory-default completion event.
		/// </summary>
		private readonly IRestoreToFactoryDefaultService m_restoreToFactoryDefaultService;

		#region Page IDs

		/// <summary>
		/// Builder of the tab workspace that holds the background-stream setup pages; it is
		/// assigned only when the application layout is supported and is otherwise left null.
		/// </summary>
		TabWorkspaceBuilder m_setupBackgroundStreamTabWorkspaceBuilder;
		/// <summary>
		/// Identifier of that background-stream tab workspace; the context IDs of the pages nested
		/// inside it are built from it, so it must be assigned before them.
		/// </summary>
		ViewID m_setupBackgroundStreamPageID;
		ViewID m_setupBackgroundGlobalPageID;

		/// <summary>
		/// Identifiers of the MAC/IP/UDP and VLAN pages placed inside the background-stream
		/// workspace.
		/// </summary>
		ViewID m_setupBackgroundStreamStreamPageID;
		ViewID m_setupBackgroundStreamVlanPageID;

		/// <summary>
		/// Identifier of the ramp setup page, a direct child of the default setup tab workspace.
		/// </summary>
		ViewID m_setupTestStreamRampPageID;

		/// <summary>
		/// The results-side identifiers from here on are filled by InitializeResultsPages; apart
		/// from the errors/alarms and WIS ones, they stay null when the application layout is not
		/// supported.
		/// </summary>
		ViewID m_resultsNetworkConfigTestPageID;
		/// <summary>
		/// Tab workspace for the service performance results, with its KPIs and frame
		/// loss/out-of-sequence tabs.
		/// </summary>
		TabWorkspaceBuilder m_resultsServicesTestTabWorkspaceBuilder;
		ViewID m_resultsServicePageID;
		ViewID m_resultsEtherSamServicesTestKpIsPageID;
		ViewID m_resultsEtherSamServicesTestFLossOoSeqPageID;

		/// <summary>
		/// Tab workspace for traffic results, containing the statistics page.
		/// </summary>
		TabWorkspaceBuilder m_resultsTrafficWorkspaceBuilder;
		ViewID m_resultsTrafficPageID;
		ViewID m_resultsTrafficStatisticsPageID;

		/// <summary>
		/// Errors/alarms workspace builder; unlike the DTS-driven pages it is created whatever the
		/// capability flag, and RegisterResultsPages registers it on every activation.
		/// </summary>
		TabWorkspaceBuilder m_resultsErrorsAlarmsWorkspaceBuilder;
		ViewID m_resultsErrorsAlarmsPageID;
		ViewID m_resultsErrorsAlarmsEthernetPageID;
		ViewID m_resultsErrorsAlarmsWisPageID;
		/// <summary>
		/// Identifier of the WIS trace-label page, which UpdateWisBasedLayout places in the results
		/// tab workspace rather than under errors/alarms.
		/// </summary>
		ViewID m_resultsWisTraceLabelPageID;

		ViewID m_resultsLoggerPageID;
		#endregion

		#region Page Builders
		/// <summary>
		/// Builders for the setup pages; each one is created only when the application layout is
		/// supported and is registered as dynamic content of the DTS controller.
		/// </summary>
		IProtocolPageBuilder m_setupBackgroundServiceGlobalPage;
		IProtocolPageBuilder m_setupBackgroundStreamStreamPage;
		IProtocolPageBuilder m_setupBackgroundStreamVlanPage;

		IProtocolPageBuilder m_setupTestStreamRampPage;

		/// <summary>
		/// Builders for the results pages; the WIS-related builders depend on the WIS controller,
		/// the Ethernet errors page is registered on activation, and the remaining builders depend
		/// on the DTS controller.
		/// </summary>
		IProtocolPageBuilder m_resultsNetworkConfigTestPage;
		IProtocolPageBuilder m_resultsEtherSamServicesTestKPIsPage;
		IProtocolPageBuilder m_resultsEtherSamServicesTestFLossOOSeqPage;

		IProtocolPageBuilder m_resultsTrafficStatisticsPage;

		IProtocolPageBuilder m_resultsErrorsAlarmsEthernetPage;
		IProtocolPageBuilder m_resultsErrorsAlarmsWisPage;
		IProtocolPageBuilder m_resultsWisTracePageBuilder;

		IProtocolPageBuilder m_resultsLoggerPage;
		#endregion

		/// <summary>
		/// True when the module's capabilities report that EtherSAM-as-remote is disabled. It is
		/// read by the setup-global page lambda, by both page initializers and by
		/// UpdateDTSBasedLayout, so every field read under it is assigned under the same test.
		/// </summary>
		bool m_isApplicationLayoutSupported;

		/// <summary>
		/// Start/stop and report builders are added to the shared layout on activation. The laser
		/// and the two port status indicator builders are instead registered as dynamic items,
		/// switched by the interface type.
		/// </summary>
		ISharedUIItemPresenterBuilder m_startStopButtonPresenterBuilder;
		ISharedUIItemPresenterBuilder m_reportToolBarItemPresenterBuilder;
		ISharedUIItemPresenterBuilder m_laserToolBarItemPresenterBuilder;
		ISharedUIItemPresenterBuilder m_electricalStatusIndicatorPresenterBuilder;
		ISharedUIItemPresenterBuilder m_opticalStatusIndicatorPresenterBuilder;

		/// <summary>
		/// Each controller below is paired with a listener of the same content type; the
		/// constructor fills the listener's action lists, and RegisterAdaptiveContent links the two
		/// during pre-initialization.
		/// </summary>
		private readonly IAdaptiveContentLayoutController<IDatacomInterfaceTypeSettingAdaptiveContent> m_interfaceTypeSettingAdaptiveContentController;
		private readonly IAdaptiveContentLayoutListener<IDatacomInterfaceTypeSettingAdaptiveContent> m_interfaceTypeSettingLayoutListener = new AdaptiveContentLayoutListener<IDatacomInterfaceTypeSettingAdaptiveContent>();

		private readonly IAdaptiveContentLayoutController<IDuplexSettingAdaptiveContent> m_duplexSettingAdaptiveContentController;
		private readonly IAdaptiveContentLayoutListener<IDuplexSettingAdaptiveContent> m_duplexSettingLayoutListener = new AdaptiveContentLayoutListener<IDuplexSettingAdaptiveContent>();

		private readonly IAdaptiveContentLayoutController<IDTSSettingAdaptiveContent> m_dtsSettingAdaptiveContentController;
		private readonly IAdaptiveContentLayoutListener<IDTSSettingAdaptiveContent> m_dtsSettingLayoutListener = new AdaptiveContentLayoutListener<IDTSSettingAdaptiveContent>();

		private readonly IAdaptiveContentLayoutController<IWISSettingAdaptiveContent> m_wisSettingAdaptiveContentController;
		private readonly IAdaptiveContentLayoutListener<IWISSettingAdaptiveContent> m_wisSettingLayoutListener = new AdaptiveContentLayoutListener<IWISSettingAdaptiveContent>();


		/// <summary>
		/// Set on each activation so that UpdateDuplexBasedLayout ignores the first duplex
		/// notification received after it.
		/// </summary>
		private bool m_byPassDuplexAdaptiveContentFirstNotification;

		/// <summary>
		/// Initializes a new instance of the <see cref="EtherSamScenarioLayoutOrganizer"/> class.
		/// </summary>
		/// <param name="testScenarioId">The test scenario identifier.</param>
		/// <param name="serviceProvider">The service provider.</param>
		/// <param name="scenarioActivatorStatusAdaptiveContent">The scenario activator status adaptive content.</param>
		/// <param name="sharedUILayoutActivator">The shared user interface layout activator.</param>
		/// <param name="sharedUILayout">The shared user interface layout.</param>
		/// <param name="defaultScenarioLayoutOrganizer">The default scenario layout organizer.</param>
		/// <param name="modelPublisher">The model publisher.</param>
		/// <param name="restoreToFactoryDefaultService">The restore to factory default service.</param>
		/// <param name="interfaceTypeSettingAdaptiveContentController">The datacom interface setting controller.</param>
		/// <param name="duplexSettingAdaptiveContentController">The datacom duplex setting controller.</param>
		/// <param name="dtsSettingAdaptiveContentController">The DTS setting controller.</param>
		/// <param name="wisSettingAdaptiveContentController">The WIS setting controller.</param>
		public EtherSamScenarioLayoutOrganizer(
			OrganizationID testScenarioId,
			IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider,
			IAdaptiveContentLayoutController<IScenarioActivationTypeAdaptiveContent> scenarioActivatorStatusAdaptiveContent,
			ISharedUILayoutActivator sharedUILayoutActivator,
			ISharedUILayout sharedUILayout,
			IDefaultScenarioLayoutOrganizer defaultScenarioLayoutOrganizer,
			IEtherSamScenarioModelPublisher modelPublisher,
			IRestoreToFactoryDefaultService restoreToFactoryDefaultService,
			IAdaptiveContentLayoutController<IDatacomInterfaceTypeSettingAdaptiveContent> interfaceTypeSettingAdaptiveContentController,
			IAdaptiveContentLayoutController<IDuplexSettingAdaptiveContent> duplexSettingAdaptiveContentController,
			IAdaptiveContentLayoutController<IDTSSettingAdaptiveContent> dtsSettingAdaptiveContentController,
			IAdaptiveContentLayoutController<IWISSettingAdaptiveContent> wisSettingAdaptiveContentController)
            : base(testScenarioId,
				   serviceProvider,
				   scenarioActivatorStatusAdaptiveContent,
				   sharedUILayoutActivator,
				   sharedUILayout,
				   defaultScenarioLayoutOrganizer)
		{
			// Guard throws if any collaborator is null, so the fields assigned below are never
			// null after construction.
			Guard.ThrowIfParamNull(modelPublisher, "modelPublisher");
			Guard.ThrowIfParamNull(restoreToFactoryDefaultService, "restoreToFactoryDefaultService");
			Guard.ThrowIfParamNull(interfaceTypeSettingAdaptiveContentController, "interfaceTypeSettingAdaptiveContentController");
			Guard.ThrowIfParamNull(duplexSettingAdaptiveContentController, "duplexSettingAdaptiveContentController");
			Guard.ThrowIfParamNull(dtsSettingAdaptiveContentController, "dtsSettingAdaptiveContentController");
			Guard.ThrowIfParamNull(wisSettingAdaptiveContentController, "wisSettingAdaptiveContentController");

			ModelPublisher = modelPublisher;
			m_restoreToFactoryDefaultService = restoreToFactoryDefaultService;
			m_interfaceTypeSettingAdaptiveContentController = interfaceTypeSettingAdaptiveContentController;
			m_duplexSettingAdaptiveContentController = duplexSettingAdaptiveContentController;
			m_dtsSettingAdaptiveContentController = dtsSettingAdaptiveContentController;
			m_wisSettingAdaptiveContentController = wisSettingAdaptiveContentController;

			// Update actions receive the current adaptive content, and invalidate actions take no
			// argument and remove that controller's dynamic content.
			m_interfaceTypeSettingLayoutListener.UpdateLayoutsActionList.Add(UpdateInterfaceTypeBasedLayout);
			m_interfaceTypeSettingLayoutListener.InvalidateLayoutActionList.Add(InvalidateInterfaceTypeBasedLayout);

            m_dtsSettingLayoutListener.UpdateLayoutsActionList.Add(UpdateDTSBasedLayout);
            m_dtsSettingLayoutListener.InvalidateLayoutActionList.Add(InvalidateDTSBasedLayout);

            // Only the duplex listener has no invalidate action, because UpdateDuplexBasedLayout
            // changes a setting rather than any pages or shared items.
            m_duplexSettingLayoutListener.UpdateLayoutsActionList.Add(UpdateDuplexBasedLayout);

            m_wisSettingLayoutListener.UpdateLayoutsActionList.Add(UpdateWisBasedLayout);
            m_wisSettingLayoutListener.InvalidateLayoutActionList.Add(InvalidateWisBasedLayout);
        }

        /// <summary>
        /// This method is called just before the initialization of this application scenario layout organizer.
        /// </summary>
        protected override void OnAppScenarioPreInitialize()
		{
			#region 2SharedUILayout
			// Created once per pre-initialization and kept in fields so that activation can add
			// them to the shared layout and deactivation can remove them by item ID.
			m_startStopButtonPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemParametrizedPresenterBuilder<EtherSamStartStopPresenter, IEtherSamStartStopModelProvider, IStartStopViewIDLayoutParam, Application.UI.IStartStopView>();
			RegisterStaticBuilder(m_startStopButtonPresenterBuilder);

			m_reportToolBarItemPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<ReportToolBarItemPresenter, IReportToolBarItemModelProvider, Application.UI.IToolBarItemView>();
			RegisterStaticBuilder(m_reportToolBarItemPresenterBuilder);

			m_laserToolBarItemPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<LaserToolBarItemPresenter, ILaserToolBarItemModelProvider, Application.UI.IToolBarItemView>();
			// Registered as dynamic, so the laser button appears only when
			// UpdateInterfaceTypeBasedLayout lists its item ID for the current interface type.
			RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.LaserToolBarItem,
														m_laserToolBarItemPresenterBuilder,
														m_interfaceTypeSettingAdaptiveContentController);

			m_electricalStatusIndicatorPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<DatacomElectricalPortStatusIndicatorPresenter, IDatacomElectricalPortStatusIndicatorModelProvider, Application.UI.IDatacomElectricalPerPortStatusView>();
			RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.Port1DatacomElectricalPortStatusIndicator,
														m_electricalStatusIndicatorPresenterBuilder,
														m_interfaceTypeSettingAdaptiveContentController);

			m_opticalStatusIndicatorPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<DatacomOpticalPortStatusIndicatorPresenter, IDatacomOpticalPortStatusIndicatorModelProvider, Application.UI.IDatacomOpticalPerPortStatusView>();
			RegisterDynamicSharedUIItemPresenterBuilder(SharedUIItems.Port1DatacomOpticalPortStatusIndicator,
														m_opticalStatusIndicatorPresenterBuilder,
														m_interfaceTypeSettingAdaptiveContentController);
			#endregion


			// Computed before the default organizer is configured and before
			// OnAppScenarioInitialize runs, because both the page initializers and the
			// setup-global lambda read it; IsApplicationLayoutSupported throws if the module
			// reports no EtherSAM capabilities.
			m_isApplicationLayoutSupported = IsApplicationLayoutSupported();

			// The default scenario organizer is registered as a child for both initialization and
			// activation, and its factory delegates are then assigned before it builds anything.
			RegisterInitializableChildren();
			RegisterActivableChildren();
			InitializeDefaultScenarioLO();


			// Linking each controller to its listener lets later setting changes call the update
			// and invalidate actions that were added in the constructor.
			RegisterAdaptiveContent(m_interfaceTypeSettingAdaptiveContentController,
									m_interfaceTypeSettingLayoutListener);

			RegisterAdaptiveContent(m_dtsSettingAdaptiveContentController,
									m_dtsSettingLayoutListener);

			RegisterAdaptiveContent(m_duplexSettingAdaptiveContentController,
									m_duplexSettingLayoutListener);

			RegisterAdaptiveContent(m_wisSettingAdaptiveContentController,
									m_wisSettingLayoutListener);
		}

		/// <summary>
		/// This method is called just before the initialization of of the default setup
		/// and default results pages for the application.
		/// </summary>
		protected override void OnAppScenarioInitialize()
		{
			// The setup pages hang under the default organizer's setup tab workspace and the
			// results pages under its results tab workspace, so the default organizer has to be
			// initialized with its IDs available by this point.
			InitializeSetupPages(DefaultScenarioLO.SetupTabWorkspaceViewIDToBuildChildViewID);
			InitializeResultsPages(DefaultScenarioLO.ResultsTabWorkspaceID);
		}

        /// <summary>
        /// This method is called on the activation of this application scenario layout organizer.
        /// </summary>
        protected override void OnAppScenarioActivate()
		{
			// Re-armed on every activation, so the duplex notification that follows activation
			// never triggers the half-duplex message.
			m_byPassDuplexAdaptiveContentFirstNotification = true;
			// Start/stop and report items are added here and removed in OnAppScenarioDeactivate,
			// so they appear only while this scenario is active.
			SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.StartStopButton,
				m_startStopButtonPresenterBuilder);
			SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.ReportToolBarItem,
				m_reportToolBarItemPresenterBuilder);

			// The constructor's Guard makes this check always true, and the handler is detached
			// symmetrically on deactivation.
			if (m_restoreToFactoryDefaultService != null)
			{
				m_restoreToFactoryDefaultService.RestoreToFactoryDefaultCompleted += RestoreToFactoryDefaultCompleted;
			}

			// RegisterResultsPages adds the errors/alarms workspace and its Ethernet tab, which
			// are not controlled by any adaptive content.
			RegisterSetupPages();
			RegisterResultsPages();
		}

        /// <summary>
        /// Jump scenario to default configuration page.
        /// </summary>
        protected override void JumpScenarioToDefaultConfigPage()
        {
            // The default configuration page is loaded only while the statistics model's
            // connection status is false; while it is true, nothing happens.
            if (!ModelPublisher.RscViewStatisticModel.ConnectionStatus)
            {
                // With no default configuration page defined, there is nothing to load.
                if (DefaultScenarioLO.DefaultConfigPageID == null)
                {
                    return;
                }

                // Loading happens only if the view is registered in the primary workspace and not
                // already loaded, so repeated calls do not reload it.
                if (PrimaryApplicationWorkspaceService.RegisteredViewProvider.GetRegisteredViews().Contains(DefaultScenarioLO.DefaultConfigPageID) &&
                    !PrimaryApplicationWorkspaceService.ViewActivation.IsViewLoaded(DefaultScenarioLO.DefaultConfigPageID))
                {
                    PrimaryApplicationWorkspaceService.ViewActivation.LoadView(DefaultScenarioLO.DefaultConfigPageID);
                }
            }
        }

        /// <summary>
        /// This method is called just before the deactivation of this application scenario layout organizer.
        /// </summary>
        protected override void OnAppScenarioDeactivate()
		{
			// The items are removed by shared item ID, mirroring the two additions made in
			// OnAppScenarioActivate.
			SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.StartStopButton);
			SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.ReportToolBarItem);

			if (m_restoreToFactoryDefaultService != null)
			{
				m_restoreToFactoryDefaultService.RestoreToFactoryDefaultCompleted -= RestoreToFactoryDefaultCompleted;
			}

			UnregisterSetupPages();
		}

		/// <summary>
		/// This method is called just before the uninitialization of this application scenario layout organizer.
		/// </summary>
		protected override void OnAppScenarioUninitialize()
		{
		}

		/// <summary>
		/// After a factory-default restore, the profile page's stream selection is put back on its
		/// first entry, index 0.
		/// </summary>
		private void RestoreToFactoryDefaultCompleted(object sender, EventArgs e)
		{
			ModelPublisher.ProfilePageModelLR.Stream.SelectedIndex = 0;
		}

		/// <summary>
		/// Builds the list of dynamic shared items to show for the current interface type and hands
		/// it to the base class together with the interface-type controller.
		/// </summary>
		private void UpdateInterfaceTypeBasedLayout(IDatacomInterfaceTypeSettingAdaptiveContent adaptiveContent)
		{
			List<ViewID> activateSharedUIItemPresenterBuilders = new List<ViewID>();

			// A null content or an interface type not in the switch leaves the list empty, so none
			// of the three dynamic items is listed.
			if (adaptiveContent != null)
			{
				switch (adaptiveContent.CurrentInterfaceType)
				{
					// Electrical interface: only the electrical port status indicator is listed;
					// the laser button is not.
					case Ralsanex.Protocol.Instrument.Interop.EInterfaceType.TestInterfaceTypeElectrical:
						activateSharedUIItemPresenterBuilders.Add(SharedUIItems.Port1DatacomElectricalPortStatusIndicator);
						break;

					// Each optical rate, including both 10G LAN and WAN, lists the optical
					// indicator and the laser toolbar item.
					case Ralsanex.Protocol.Instrument.Interop.EInterfaceType.TestInterfaceTypeOptical_100_M:
					case Ralsanex.Protocol.Instrument.Interop.EInterfaceType.TestInterfaceTypeOptical_1GIG:
					case Ralsanex.Protocol.Instrument.Interop.EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN:
					case Ralsanex.Protocol.Instrument.Interop.EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN:
						activateSharedUIItemPresenterBuilders.Add(SharedUIItems.Port1DatacomOpticalPortStatusIndicator);
						activateSharedUIItemPresenterBuilders.Add(SharedUIItems.LaserToolBarItem);
                        break;
				}
			}

			UpdateDynamicContentSharedUIItems(activateSharedUIItemPresenterBuilders, m_interfaceTypeSettingAdaptiveContentController);
		}

        /// <summary>
        /// Deactivates the shared items registered as dynamic on the interface-type controller,
        /// namely the laser button and both status indicators.
        /// </summary>
        private void InvalidateInterfaceTypeBasedLayout()
		{
			DeactivateDynamicSharedUIItemPresenterBuilders(m_interfaceTypeSettingAdaptiveContentController);
		}

		/// <summary>
		/// Forces the port back to full duplex when half duplex is selected, after telling the user
		/// with a message box.
		/// </summary>
		private void UpdateDuplexBasedLayout(IDuplexSettingAdaptiveContent adaptiveContent)
		{
			// The first notification after activation is consumed here before the null check, so
			// even a null content clears the flag.
			if (m_byPassDuplexAdaptiveContentFirstNotification)
			{
				m_byPassDuplexAdaptiveContentFirstNotification = false;
				return;
			}

			if (adaptiveContent == null)
			{
				return;
			}

			// Only half duplex reacts. For example, a user switching to DuplexHalf sees the
			// information box, and then the model's Duplex is set to DuplexFull.
			if (adaptiveContent.CurrentDuplexType == Ralsanex.Protocol.Instrument.Interop.EDuplex.DuplexHalf)
			{
				string title = LanguagePort.Port_Presentation_Title_Duplex;
				string message = LanguageDesign.Design_HalfDuplex_Message_Title;
				MessageBox.ShowWithKeypadNavigation(title, message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information,
					Services.MainFormService.GetMainForm());

				// The publisher is used through its port-settings interface to reach the Ethernet
				// port configuration model.
				IDatacomPortSettingsModelProvider portConfiguration = ModelPublisher;
				portConfiguration.EthernetPortConfigurationModel.Duplex = Ralsanex.Protocol.Instrument.Interop.EDuplex.DuplexFull;
			}
		}

        /// <summary>
        /// Rebuilds five workspaces from the DTS content: the setup tabs, the background-stream
        /// tabs, the results tabs, the service-test tabs and the traffic tabs. Each dictionary maps
        /// a page ID to its tab information.
        /// </summary>
        private void UpdateDTSBasedLayout(IDTSSettingAdaptiveContent adaptiveContent)
        {
			Dictionary<ViewID, IViewInfo> setupViews = new Dictionary<ViewID, IViewInfo>();
            Dictionary<ViewID, IViewInfo> setupBackgroundStreamViews = new Dictionary<ViewID, IViewInfo>();
			Dictionary<ViewID, IViewInfo> resultsEtherSamViews = new Dictionary<ViewID, IViewInfo>();
			Dictionary<ViewID, IViewInfo> resultsEtherSamServicesTestViews = new Dictionary<ViewID, IViewInfo>();
			Dictionary<ViewID, IViewInfo> resultsTrafficViews = new Dictionary<ViewID, IViewInfo>();

			// With null content every dictionary stays empty, and the five updates below still run
			// with empty contents.
			if (adaptiveContent != null)
			{
				// The builder fields read below exist only when the layout is supported; this test
				// mirrors the one in InitializeSetupPages and InitializeResultsPages.
				if (m_isApplicationLayoutSupported)
				{
                    // Equivalent to "not both DTS and remote". Pages show for DTS off (whatever
                    // the remote status) or for DTS on with remote off; with both on, the
                    // dictionaries stay empty.
                    if ((!adaptiveContent.DTSStatus) ||
                        (adaptiveContent.DTSStatus && !adaptiveContent.RemoteStatus))
					{
                        /////////////////////////////////////////////////////////////////////////////////
                        // Background
                        /////////////////////////////////////////////////////////////////////////////////
                        setupViews.Add(m_setupBackgroundStreamTabWorkspaceBuilder.ViewID,
                                       ViewBuildingServices.CreateTabViewInfo(LanguageEtherSam.EtherSam_ServicesSetupPage, string.Empty, true, 3));

                        // Dictionary.Add throws on a duplicate key; the keys are distinct because
                        // every page ID is built from a different context string.
                        setupBackgroundStreamViews.Add(m_setupBackgroundServiceGlobalPage.ViewID,
                                       ViewBuildingServices.CreateTabViewInfo(LanguageEtherSam.EtherSam_ServiceProfileSetupPage, string.Empty, true, 0));

                        setupBackgroundStreamViews.Add(m_setupBackgroundStreamStreamPage.ViewID,
                            ViewBuildingServices.CreateTabViewInfo(LanguageDesign.Design_Common_MACIPUDP, string.Empty, true, 2));

                        setupBackgroundStreamViews.Add(m_setupBackgroundStreamVlanPage.ViewID,
                            ViewBuildingServices.CreateTabViewInfo(LanguageInterfaceSetup.InterfaceSetup_Vlan, string.Empty, true, 3));

						/////////////////////////////////////////////////////////////////////////////////
						// Ramp
						/////////////////////////////////////////////////////////////////////////////////
						setupViews.Add(m_setupTestStreamRampPage.ViewID,
									   ViewBuildingServices.CreateTabViewInfo(LanguageEtherSam.EtherSam_RampSetupPage, string.Empty, true, 4));

						/////////////////////////////////////////////////////////////////////////////////
						// Results
						/////////////////////////////////////////////////////////////////////////////////
						resultsEtherSamViews.Add(m_resultsNetworkConfigTestPage.ViewID,
													  ViewBuildingServices.CreateTabViewInfo(
													  LanguageEtherSam.EtherSam_ServiceConfigTestResultPage,
													  string.Empty, true, 2));

						// Tabs added here are workspaces themselves; their own children are filled
						// through the separate dictionaries updated on their page IDs below.
						resultsEtherSamViews.Add(m_resultsServicesTestTabWorkspaceBuilder.ViewID,
													  ViewBuildingServices.CreateTabViewInfo(
													  LanguageEtherSam.EtherSam_ServicePerformanceTestResultPage,
													  string.Empty, true, 3));

						resultsEtherSamServicesTestViews.Add(m_resultsEtherSamServicesTestKPIsPage.ViewID,
																  ViewBuildingServices.CreateTabViewInfo(
																  LanguageEtherSam.EtherSam_KPISResultPage,
																  string.Empty, true, 0));

						resultsEtherSamServicesTestViews.Add(m_resultsEtherSamServicesTestFLossOOSeqPage.ViewID,
															      ViewBuildingServices.CreateTabViewInfo(
															      LanguageEtherSam.EtherSam_FLossOOSeqResultPage,
															      string.Empty, true, 1));

						resultsEtherSamViews.Add(m_resultsTrafficWorkspaceBuilder.ViewID,
													  ViewBuildingServices.CreateTabViewInfo(
													  LanguageEtherSam.EtherSam_TrafficResultPage,
													  string.Empty, true, 4));

						resultsTrafficViews.Add(m_resultsTrafficStatisticsPage.ViewID,
													 ViewBuildingServices.CreateTabViewInfo(
													 LanguageEtherSam.EtherSam_StatisticsResultPage,
													 string.Empty, true, 0));

						// The logger page is placed directly in the results tab workspace rather
						// than inside a nested workspace.
						resultsEtherSamViews.Add(m_resultsLoggerPage.ViewID,
							ViewBuildingServices.CreateTabViewInfo(
							LanguageTestCaseHandler.TestCaseHandler_Title_Logger,
							string.Empty, true, 6));
                    }
				}

				// In a dual-test-set SAT remote session with connection, DTS and remote all true,
				// the default organizer's started view is loaded unless it already is. It can be
				// reached even when the layout is not supported.
				if (adaptiveContent.ConnectionStatus &&
					adaptiveContent.DTSStatus &&
					adaptiveContent.RemoteStatus &&
					adaptiveContent.RemoteConnectionType == Ralsanex.Protocol.Instrument.Interop.ERemoteConnectionType.ERemoteConnectionTypeDualTestSetSat &&
					!PrimaryApplicationWorkspaceService.ViewActivation.IsViewLoaded(DefaultScenarioLO.StartedViewIDToShow))
				{
					PrimaryApplicationWorkspaceService.ViewActivation.LoadView(DefaultScenarioLO.StartedViewIDToShow);
				}
			}

			// The five updates run whether or not views were added, so an empty dictionary is also
			// passed to the base class for that workspace.
			UpdateDynamicContentWorkspace(DefaultScenarioLO.SetupTabWorkspaceViewID,
										  setupViews,
										  m_dtsSettingAdaptiveContentController);

            UpdateDynamicContentWorkspace(m_setupBackgroundStreamPageID,
                                          setupBackgroundStreamViews,
                                          m_dtsSettingAdaptiveContentController);

			UpdateDynamicContentWorkspace(DefaultScenarioLO.ResultsTabWorkspaceID,
										  resultsEtherSamViews,
										  m_dtsSettingAdaptiveContentController);

			UpdateDynamicContentWorkspace(m_resultsServicePageID,
										  resultsEtherSamServicesTestViews,
										  m_dtsSettingAdaptiveContentController);

			UpdateDynamicContentWorkspace(m_resultsTrafficPageID,
										  resultsTrafficViews,
										  m_dtsSettingAdaptiveContentController);
		}

        /// <summary>
        /// Deactivates the page builders registered as dynamic on the DTS controller, that is, all
        /// the setup pages and the DTS-driven results pages.
        /// </summary>
        private void InvalidateDTSBasedLayout()
		{
			DeactivateDynamicApplicationPageBuilders(m_dtsSettingAdaptiveContentController);
		}

		/// <summary>
		/// Shows the WIS pages only when the content reports WIS as available; otherwise both
		/// dictionaries are passed empty.
		/// </summary>
		private void UpdateWisBasedLayout(IWISSettingAdaptiveContent adaptiveContent)
		{
			Dictionary<ViewID, IViewInfo> tabViews = new Dictionary<ViewID, IViewInfo>();
			Dictionary<ViewID, IViewInfo> resultsTabViews = new Dictionary<ViewID, IViewInfo>();

			if (adaptiveContent != null && adaptiveContent.WisAvailable)
			{
				//Results
				tabViews.Add(m_resultsErrorsAlarmsWisPage.ViewID,
					ViewBuildingServices.CreateTabViewInfo(LanguageWis.Wis_Title, string.Empty, true, 1));

				resultsTabViews.Add(m_resultsWisTracePageBuilder.ViewID,
					ViewBuildingServices.CreateTabViewInfo(LanguageDesign.Design_Common_WisResult, string.Empty, true, 5));
			}

			// The trace-label page is added to the top-level results tab workspace under the WIS
			// controller, separately from the DTS-driven tabs there.
			UpdateDynamicContentWorkspace(DefaultScenarioLO.ResultsTabWorkspaceID,
				resultsTabViews,
				m_wisSettingAdaptiveContentController);

			UpdateDynamicContentWorkspace(m_resultsErrorsAlarmsPageID,
				tabViews,
				m_wisSettingAdaptiveContentController);
		}

		/// <summary>
		/// Deactivates the two page builders registered as dynamic on the WIS controller.
		/// </summary>
		private void InvalidateWisBasedLayout()
		{
			DeactivateDynamicApplicationPageBuilders(m_wisSettingAdaptiveContentController);
		}

		/// <summary>
		/// Registers the initializable children.
		/// </summary>
		private void RegisterInitializableChildren()
		{
			RegisterChildInitializable(DefaultScenarioLO);
		}

		/// <summary>
		/// Registers the activable children.
		/// </summary>
		private void RegisterActivableChildren()
		{
			RegisterChildActivable(DefaultScenarioLO);
		}

		/// <summary>
		/// Assigns the factory delegates the default scenario organizer calls to build the pages
		/// and shared items that this scenario supplies.
		/// </summary>
		private void InitializeDefaultScenarioLO()
		{
			DefaultScenarioLO.CreateTestAppSharedUIItemPresenterBuilder = () =>
			{
				return SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<EtherSamApplicationIndicatorPresenter, Application.UI.ITestApplicationIndicatorView>();
			};

			// Returns null when the application layout is not supported. Otherwise it registers a
			// help entry for the page and returns the EtherSAM global configuration page builder.
			DefaultScenarioLO.CreateSetupGlobalPageBuilder = (setupPageID) =>
			{
				if (!m_isApplicationLayoutSupported)
				{
					return null;
				}

				RegisterHelpPage(setupPageID, 8000);
				return ProtocolViewBuilderFactory.CreateProtocolPageBuilder<EtherSamConfigGlobalPage>(setupPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
			};

			DefaultScenarioLO.CreateResultSummaryPageBuilder = (resultPageID) =>
			{
				RegisterHelpPage(resultPageID, 8610);
				return ProtocolViewBuilderFactory.CreateProtocolPageBuilder<EtherSamResultSummaryPage>(resultPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
			};

			DefaultScenarioLO.CreatePortPageBuilder = (portPageID) =>
			{
				return ProtocolViewBuilderFactory.CreateProtocolPageBuilder<PortPage>(portPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
			};

			DefaultScenarioLO.CreateNetworkPageBuilder = (networkPageID) =>
			{
				return ProtocolViewBuilderFactory.CreateProtocolPageBuilder<NetworkPage>(networkPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
			};

			// Gets transceiver capabilities from the module and throws through Guard if there are
			// none. The title is the SFP-only text unless SFP+ is enabled.
			DefaultScenarioLO.GetSFPPageTitle = () =>
			{
                ITransceiverCapabilities capabilities = ModelPublisher.ModuleCapabilities.GetCapabilities<ITransceiverCapabilities>();
				Guard.ThrowIfParamNull(capabilities, "capabilities");

				if(!capabilities.SfpPlusEnabled)
				{
					return LanguageModuleInventory.ModuleInventory_ModuleInformations_SFP;
				}

				return LanguageModuleInventory.ModuleInventory_ModuleInformations_SFP_SFPPlus;
			};

			DefaultScenarioLO.CreateSFPPageBuilder = (sfpPageID) =>
			{
				return ProtocolViewBuilderFactory.CreateProtocolPageBuilder<SfpPage>(sfpPageID, ModelPublisher, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);
			};
		}

		/// <summary>
		/// Initializes the setup pages.
		/// </summary>
		/// <param name="parentViewID">The parent identifier.</param>
		private void InitializeSetupPages(ViewID parentViewID)
		{
			// When the layout is not supported, none of these fields is assigned, and
			// UpdateDTSBasedLayout never reads them.
			if (m_isApplicationLayoutSupported)
			{
                IPrimaryApplicationWorkspaceService service = PrimaryApplicationWorkspaceService;

				/// Background Stream
				m_setupBackgroundStreamPageID = ViewBuildingServices.CreateViewID(typeof(TabWorkspace),
					new ViewContext(BuildContextID(parentViewID, "Services")));

				m_setupBackgroundStreamTabWorkspaceBuilder = new TabWorkspaceBuilder(m_setupBackgroundStreamPageID,
					false,
					true,
					TabBarPosition.Bottom,
					TabBarStyle.Normal,
					null,
					System.Windows.Forms.BorderStyle.FixedSingle,
					service.ZoneActivationManager,
					2);

				// Each builder is registered as dynamic on the DTS controller, so it is shown only
				// when UpdateDTSBasedLayout lists its view ID.
				RegisterDynamicPageBuilder(m_setupBackgroundStreamTabWorkspaceBuilder,
					m_dtsSettingAdaptiveContentController);

				// This page and the two that follow use contexts built from the background
				// workspace ID, because they become tabs of that workspace.
				m_setupBackgroundGlobalPageID = new ViewID(
					typeof(EtherSamBackConfigTransmissionPage),
					new ViewContext(BuildContextID(m_setupBackgroundStreamPageID, "ServiceProfile")));

				m_setupBackgroundServiceGlobalPage =
                    ProtocolViewBuilderFactory.CreateProtocolPageBuilder<EtherSamBackConfigTransmissionPage>(
                        m_setupBackgroundGlobalPageID,
                        ModelPublisher,
                        service.ZoneActivationManager,
                        3);

				RegisterDynamicPageBuilder(m_setupBackgroundServiceGlobalPage,
										   m_dtsSettingAdaptiveContentController);
				RegisterHelpPage(m_setupBackgroundGlobalPageID, 8110);

				m_setupBackgroundStreamStreamPageID = new ViewID(
					typeof(EtherSamMacIpUdpPage),
					new ViewContext(BuildContextID(m_setupBackgroundStreamPageID, "MACIPUDP")));

				m_setupBackgroundStreamStreamPage =
					ProtocolViewBuilderFactory.CreateProtocolPageBuilder<EtherSamMacIpUdpPage>(
                        m_setupBackgroundStreamStreamPageID,
						ModelPublisher,
						service.ZoneActivationManager,
						3);

				RegisterDynamicPageBuilder(m_setupBackgroundStreamStreamPage,
					m_dtsSettingAdaptiveContentController);
				RegisterHelpPage(m_setupBackgroundStreamStreamPageID, 7300);

                m_setupBackgroundStreamVlanPageID = new ViewID(
                    typeof(EtherSamBackConfigVlanPage),
                    new ViewContext(BuildContextID(m_setupBackgroundStreamPageID, "Vlan")));

                m_setupBackgroundStreamVlanPage =
                    ProtocolViewBuilderFactory.CreateProtocolPageBuilder<EtherSamBackConfigVlanPage>(
                        m_setupBackgroundStreamVlanPageID,
                        ModelPublisher,
                        service.ZoneActivationManager,
                        3);

                RegisterDynamicPageBuilder(m_setupBackgroundStreamVlanPage,
                    m_dtsSettingAdaptiveContentController);
                RegisterHelpPage(m_setupBackgroundStreamVlanPageID, 7400);

				/// Ramp
				m_setupTestStreamRampPageID = new ViewID(
					typeof(EtherSamConfigStreamRampPage),
					new ViewContext(BuildContextID(parentViewID, "Ramp")));

				m_setupTestStreamRampPage =
					ProtocolViewBuilderFactory.CreateProtocolPageBuilder<EtherSamConfigStreamRampPage>(
						m_setupTestStreamRampPageID,
						ModelPublisher,
						service.ZoneActivationManager,
						3);

				RegisterDynamicPageBuilder(m_setupTestStreamRampPage,
					m_dtsSettingAdaptiveContentController);
				RegisterHelpPage(m_setupTestStreamRampPageID, 8400);
			}
		}

		/// <summary>
		/// Builds the results page builders. The errors/alarms and WIS part runs whatever the
		/// capability flag, and the EtherSAM results pages are created only when the layout is
		/// supported.
		/// </summary>
		private void InitializeResultsPages(ViewID parentViewID)
		{
			#region need for forced activation at scenario activation independently of DTS status

			// The errors/alarms workspace and Ethernet page are registered directly on activation
			// rather than through a controller, so they are present whatever the DTS status.
			m_resultsErrorsAlarmsPageID = new ViewID(
				typeof(TabWorkspace),
				new ViewContext(BuildContextID(parentViewID, "ErrorsAlarms")));

			m_resultsErrorsAlarmsWorkspaceBuilder = new TabWorkspaceBuilder(m_resultsErrorsAlarmsPageID,
				false,
				true,
				TabBarPosition.Bottom,
				TabBarStyle.Normal,
				null,
				System.Windows.Forms.BorderStyle.FixedSingle,
				PrimaryApplicationWorkspaceService.ZoneActivationManager,
				5);

			m_resultsErrorsAlarmsEthernetPageID = new ViewID(
				typeof(EthernetRxPage),
				new ViewContext(BuildContextID(parentViewID, "Ethernet")));

			m_resultsErrorsAlarmsEthernetPage =
				ProtocolViewBuilderFactory.CreateProtocolPageBuilder<EthernetRxPage>(
					m_resultsErrorsAlarmsEthernetPageID,
					ModelPublisher,
					PrimaryApplicationWorkspaceService.ZoneActivationManager,
					5);			
			RegisterHelpPage(m_resultsErrorsAlarmsEthernetPageID, 7500);

			m_resultsErrorsAlarmsWisPageID = new ViewID(
				typeof(WisPage),
				new ViewContext(BuildContextID(parentViewID, "Wis")));

			// Both WIS builders are registered as dynamic on the WIS controller, so they appear
			// only while UpdateWisBasedLayout reports WIS as available.
			m_resultsErrorsAlarmsWisPage =
				ProtocolViewBuilderFactory.CreateProtocolPageBuilder<WisPage>(
					m_resultsErrorsAlarmsWisPageID,
					ModelPublisher,
					PrimaryApplicationWorkspaceService.ZoneActivationManager,
					3);

			RegisterDynamicPageBuilder(m_resultsErrorsAlarmsWisPage,
				m_wisSettingAdaptiveContentController);
			RegisterHelpPage(m_resultsErrorsAlarmsWisPageID, 7600);

			m_resultsWisTraceLabelPageID = new ViewID(
				typeof(WisTraceLabelPage),
				new ViewContext(BuildContextID(parentViewID, "WisTraceLabel")));

			m_resultsWisTracePageBuilder = ProtocolViewBuilderFactory.CreateProtocolPageBuilder<WisTraceLabelPage>(
				m_resultsWisTraceLabelPageID,
				ModelPublisher,
				PrimaryApplicationWorkspaceService.ZoneActivationManager,
				3);

			RegisterDynamicPageBuilder(m_resultsWisTracePageBuilder,
				m_wisSettingAdaptiveContentController);

			RegisterHelpPage(m_resultsWisTraceLabelPageID, 7700);
			#endregion

			if (m_isApplicationLayoutSupported)
			{
				// Under the same flag test as UpdateDTSBasedLayout, so the builders and IDs it
				// reads are assigned here before it runs.
				m_resultsNetworkConfigTestPageID = new ViewID(
					typeof(EtherSamResultsNetworkConfigurationTestPage),
					new ViewContext(BuildContextID(parentViewID, "Service Configuration Test")));

				m_resultsNetworkConfigTestPage =
					ProtocolViewBuilderFactory.CreateProtocolPageBuilder<EtherSamResultsNetworkConfigurationTestPage>(
						m_resultsNetworkConfigTestPageID,
						ModelPublisher,
						PrimaryApplicationWorkspaceService.ZoneActivationManager,
						2);

				RegisterDynamicPageBuilder(m_resultsNetworkConfigTestPage,
										   m_dtsSettingAdaptiveContentController);
				RegisterHelpPage(m_resultsNetworkConfigTestPageID, 8700);

				m_resultsServicePageID = new ViewID(
					typeof(TabWorkspace),
					new ViewContext(BuildContextID(parentViewID, "Service Performance Test")));

				m_resultsServicesTestTabWorkspaceBuilder = new TabWorkspaceBuilder(m_resultsServicePageID,
					false,
					true,
					TabBarPosition.Bottom,
					TabBarStyle.Normal,
					null,
					System.Windows.Forms.BorderStyle.FixedSingle,
					PrimaryApplicationWorkspaceService.ZoneActivationManager,
					3);

				RegisterDynamicPageBuilder(m_resultsServicesTestTabWorkspaceBuilder,
					m_dtsSettingAdaptiveContentController);

				// The KPIs page context is built from the service workspace ID, making it a child
				// of that workspace.
				m_resultsEtherSamServicesTestKpIsPageID = new ViewID(
					typeof(EtherSamServicesTestKPIsPage),
					new ViewContext(BuildContextID(m_resultsServicePageID, "KPIs")));

				m_resultsEtherSamServicesTestKPIsPage =
			   ProtocolViewBuilderFactory.CreateProtocolPageBuilder<EtherSamServicesTestKPIsPage>(
				   m_resultsEtherSamServicesTestKpIsPageID,
				   ModelPublisher,
				   PrimaryApplicationWorkspaceService.ZoneActivationManager,
				   3);

				RegisterDynamicPageBuilder(m_resultsEtherSamServicesTestKPIsPage,
										   m_dtsSettingAdaptiveContentController);
				RegisterHelpPage(m_resultsEtherSamServicesTestKpIsPageID, 8800);

				// This page's context is built from the results parent ID and not from the service
				// workspace, even though UpdateDTSBasedLayout shows it as a service-test tab.
				m_resultsEtherSamServicesTestFLossOoSeqPageID = new ViewID(
					typeof(EtherSamServicesTestFLossOOSeqPage),
					new ViewContext(BuildContextID(parentViewID, "F.Loss_OOSeq")));

				m_resultsEtherSamServicesTestFLossOOSeqPage =
					ProtocolViewBuilderFactory.CreateProtocolPageBuilder<EtherSamServicesTestFLossOOSeqPage>(
						m_resultsEtherSamServicesTestFLossOoSeqPageID,
						ModelPublisher,
						PrimaryApplicationWorkspaceService.ZoneActivationManager,
						3);

				RegisterDynamicPageBuilder(m_resultsEtherSamServicesTestFLossOOSeqPage,
										   m_dtsSettingAdaptiveContentController);
				RegisterHelpPage(m_resultsEtherSamServicesTestFLossOoSeqPageID, 8900);

				m_resultsTrafficPageID = new ViewID(
					typeof(TabWorkspace),
					new ViewContext(BuildContextID(parentViewID, "Traffic")));

				m_resultsTrafficWorkspaceBuilder = new TabWorkspaceBuilder(m_resultsTrafficPageID,
					false,
					true,
					TabBarPosition.Bottom,
					TabBarStyle.Normal,
					null,
					System.Windows.Forms.BorderStyle.FixedSingle,
					PrimaryApplicationWorkspaceService.ZoneActivationManager,
					4);

				RegisterDynamicPageBuilder(m_resultsTrafficWorkspaceBuilder,
					m_dtsSettingAdaptiveContentController);

				// The statistics page's context is rooted in the traffic workspace, and that is
				// the workspace it is later shown in.
				m_resultsTrafficStatisticsPageID = new ViewID(
					typeof(TrafficGenResultStatistics),
					new ViewContext(BuildContextID(m_resultsTrafficPageID, "Statistics")));

				m_resultsTrafficStatisticsPage =
					ProtocolViewBuilderFactory.CreateProtocolPageBuilder<TrafficGenResultStatistics>(
					m_resultsTrafficStatisticsPageID,
					ModelPublisher,
					PrimaryApplicationWorkspaceService.ZoneActivationManager,
					4);

				RegisterDynamicPageBuilder(m_resultsTrafficStatisticsPage,
					m_dtsSettingAdaptiveContentController);
				RegisterHelpPage(m_resultsTrafficStatisticsPageID, 9010);

				// The logger page is the last DTS-driven builder; its tab goes into the results
				// tab workspace itself.
				m_resultsLoggerPageID = new ViewID(
					typeof(EventsPage),
					new ViewContext(BuildContextID(parentViewID, "Logger")));

				m_resultsLoggerPage =
					ProtocolViewBuilderFactory.CreateProtocolPageBuilder<EventsPage>(
					m_resultsLoggerPageID,
					ModelPublisher,
					PrimaryApplicationWorkspaceService.ZoneActivationManager,
					3);

				RegisterDynamicPageBuilder(m_resultsLoggerPage,
					m_dtsSettingAdaptiveContentController);
				RegisterHelpPage(m_resultsLoggerPageID, 7800);
			}
		}

		private void RegisterSetupPages()
		{
		}

		private void UnregisterSetupPages()
		{
		}

		/// <summary>
		/// Throws through Guard when the module reports no EtherSAM capabilities; otherwise the
		/// result is true exactly when EtherSAM-as-remote is disabled.
		/// </summary>
		private bool IsApplicationLayoutSupported()
		{
			IEtherSamCapabilities capabilities = ModelPublisher.ModuleCapabilities.GetCapabilities<IEtherSamCapabilities>();
			Guard.ThrowIfParamNull(capabilities, "capabilities");
			return capabilities.EtherSamAsRemoteEnabled == false;
		}

		/// <summary>
		/// Registers the errors/alarms workspace under the results tab workspace, then the Ethernet
		/// page as a tab inside that workspace; the workspace is added first so the page's parent
		/// ID refers to it.
		/// </summary>
		private void RegisterResultsPages()
		{
			// The format places Alarms and Errors on two lines, with a slash ending the first line
			// of the tab title.
			string title = string.Format("{0}/\n{1}",
				Ralsanex.Protocol.Design.Presentation.LanguageDesign.Design_Common_Alarms,
				Ralsanex.Protocol.Design.Presentation.LanguageDesign.Design_Common_Errors);

			PrimaryApplicationWorkspaceService.WorkspaceRegistration.Add(
				m_resultsErrorsAlarmsWorkspaceBuilder,
				new TabViewInfo(title, string.Empty, true, 5),
				DefaultScenarioLO.ResultsTabWorkspaceID);

			// The Ethernet tab is added without an adaptive controller, so it stays in the
			// errors/alarms workspace while WIS tabs come and go beside it.
			PrimaryApplicationWorkspaceService.ViewRegistration.Add(
				m_resultsErrorsAlarmsEthernetPage,
				new TabViewInfo(
					Ralsanex.Protocol.Design.Presentation.LanguageDesign_Ethernet.Design_Ethernet_Ethernet,
					string.Empty,
					true,
					0),
				m_resultsErrorsAlarmsPageID);
		}

		/// <summary>
		/// Gets or sets the model publisher.
		/// </summary>
		/// <value>
		/// The model publisher.
		/// </value>
		private IEtherSamScenarioModelPublisher ModelPublisher { get; set; }
	}
}
