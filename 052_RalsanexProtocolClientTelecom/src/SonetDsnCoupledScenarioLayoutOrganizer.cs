/*
 * Builds and swaps the screens for a coupled SONET/SDH and DSN/PDH test scenario, in which receive
 * settings mirror transmit settings. The constructor fixes view IDs for an electrical and an
 * optical parameter-settings page. The initialize hook then creates page and shared-item builders,
 * registers help pages, and hands the builders to the adaptive-content controller as dynamic or
 * static. Activate and deactivate add and remove the global setup and alarm/error tabs.
 * OnUpdateLayout uses the transmit connector type to choose which dynamic pages and items load,
 * and OnInvalidateLayout clears them. Builders exist only between initialize and uninitialize, so
 * activation and layout updates must happen inside that window.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.Framework.Ftb1;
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
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
	/// <summary>
	/// Application layout for SONET/SDH-DSN/PDH coupled mode scenarios.
	/// </summary>
	internal class SonetDsnCoupledScenarioLayoutOrganizer : SonetDsnScenarioLayoutOrganizer, IInterfaceAndRsMsAlarmsErrorsZoomInBoxLayoutParam, ISonetSdhDsnPdhAlarmErrorPageLayoutParam, IAlarmErrorLayoutParam, ISonetDsnCoupledScenarioParameterSettingsLayoutParam, ILayoutParameterProvider
	{
		/// <summary>
		/// Readonly view IDs fixed in the constructor; they key both the parameter-settings page
		/// builders and their help registrations.
		/// </summary>
		private readonly ViewID m_electricalSonetDsnCoupledParameterSettingsPageViewID;
		private readonly ViewID m_opticalSonetDsnCoupledParameterSettingsPageViewID;
		/// <summary>
		/// Page builders are created in OnSonetDsnTelecomAppInitialize and stay null until then;
		/// OnUpdateLayout reads their ViewID to pick which page loads.
		/// </summary>
		private IApplicationPageBuilder m_electricalSonetDsnCoupledScenarioParameterSettingsPageBuilder;
		private IApplicationPageBuilder m_opticalSonetDsnCoupledScenarioParameterSettingsPageBuilder;
		/// <summary>
		/// Presenter builders for the Port1 electrical and optical status indicators; only the one
		/// matching the transmit connector is loaded.
		/// </summary>
		private ISharedUIItemPresenterBuilder m_electricalPortStatusIndicatorPresenterBuilder;
		private ISharedUIItemPresenterBuilder m_opticalPortStatusIndicatorPresenterBuilder;
		/// <summary>
		/// The laser toolbar item is requested only when the transmit connector is optical.
		/// </summary>
		private ISharedUIItemPresenterBuilder m_laserToolBarItemPresenterBuilder;
		/// <summary>
		/// The global setup and alarm/error pages are registered as static builders, while the SFP
		/// page is dynamic and appears only for optical connectors.
		/// </summary>
		private IApplicationPageBuilder m_globalSetupPageBuilder;
		private IApplicationPageBuilder m_sfpPageBuilder;
		private IApplicationPageBuilder m_sonetSdhDsnPdhAlarmErrorPageBuilder;

		/// <summary>
		/// Both organization IDs are children of the parameter-settings deck workspace and differ
		/// only by name, so the electrical and optical pages get distinct view IDs in the same
		/// deck. The base call selects DirectionConfiguration.BothCoupled.
		/// </summary>
		public SonetDsnCoupledScenarioLayoutOrganizer(
			OrganizationID testScenarioID,
			IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider,
			IAdaptiveContentLayoutController<IScenarioActivationTypeAdaptiveContent>
				scenarioActivatorStatusdaptiveContent,
			ISharedUILayout sharedUILayout,
			ISharedUILayoutActivator sharedUILayoutActivator,
			IApplicationScenarioManagerViewAccessor scenarioManagerViewAccessor,
			IApplicationShellSetupTabWorkspaceViewIdAccessor applicationShellSetupTabWorkspaceViewIDAccessor,
			IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent>
				sonetDsnDecoupledAdaptiveContentController,
			IPageFolderItemLayoutParamFactory pageFolderItemLayoutParamFactory,
			IApplicationScenarioManagerInterfaceTabWorkspaceAccessor
				applicationScenarioManagerInterfaceTabWorkspaceAccessor,
			IDsnPdhLayoutOrganizerBoth dsnPdhLayoutOrganizer,
			ISonetSdhLayoutOrganizerBoth sonetSdhLayoutOrganizer,
			ITelecomConnectorLayoutOrganizer connectorLayoutOrganizer,
			IClockSyncLayoutOrganizer clockSyncLayoutOrganizer,
			IPatternLayoutOrganizer patternLayoutOrganizer,
			IGlobalInjectionViewSetter globalInjectionViewSetter,
			ITestCaseHandlerFeatureUILayoutOrganizer testCaseHandlerLayoutOrganizer)
			: base(
				testScenarioID, serviceProvider, scenarioActivatorStatusdaptiveContent, sharedUILayout,
				sharedUILayoutActivator, scenarioManagerViewAccessor, applicationShellSetupTabWorkspaceViewIDAccessor,
				pageFolderItemLayoutParamFactory, applicationScenarioManagerInterfaceTabWorkspaceAccessor,
				sonetDsnDecoupledAdaptiveContentController, dsnPdhLayoutOrganizer, sonetSdhLayoutOrganizer,
				connectorLayoutOrganizer, clockSyncLayoutOrganizer, patternLayoutOrganizer,
				DirectionConfiguration.BothCoupled, globalInjectionViewSetter, testCaseHandlerLayoutOrganizer, true)
		{
			OrganizationID electricalSonetDsnCoupledParameterSettingsPageOrganizationId =
				ViewBuildingServices.CreateOrganizationID(
					ApplicationScenarioManagerInterfaceTabWorkspaceAccessor
						.ParameterSettingsAreaDeckWorkspaceOrganizationID,
					"electricalSonetDsnCoupledParameterSettingsPage");
			OrganizationID opticalSonetDsnCoupledParameterSettingsPageOrganizationId =
				ViewBuildingServices.CreateOrganizationID(
					ApplicationScenarioManagerInterfaceTabWorkspaceAccessor
						.ParameterSettingsAreaDeckWorkspaceOrganizationID, "opticalSonetDsnCoupledParameterSettingsPage");

			// The open generic IApplicationView<> serves as the view type for both pages; their
			// ViewContext organization IDs are what keep the two IDs apart.
			m_electricalSonetDsnCoupledParameterSettingsPageViewID =
				ViewBuildingServices.CreateViewID(
					typeof(IApplicationView<>), new ViewContext(electricalSonetDsnCoupledParameterSettingsPageOrganizationId));
			m_opticalSonetDsnCoupledParameterSettingsPageViewID =
				ViewBuildingServices.CreateViewID(
					typeof(IApplicationView<>), new ViewContext(opticalSonetDsnCoupledParameterSettingsPageOrganizationId));
		}

		protected sealed override void OnSonetDsnTelecomAppInitialize(
			IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent>
				sonetDsnDecoupleAdaptiveContentController)
		{
			// Each shared item follows the same pattern. A builder is typed by presenter, model
			// provider and view, and is then registered under its SharedUIItems key with the
			// adaptive controller, so OnUpdateLayout can later load it by that key.
			m_laserToolBarItemPresenterBuilder =
				SharedUIItemPresenterBuilderFactory
					.CreateSharedUIItemPresenterBuilder<LaserToolBarItemPresenter, ILaserModelProvider,
														IToolBarItemView>();
			RegisterDynamicSharedUIItemPresenterBuilder(
				SharedUIItems.LaserToolBarItem, m_laserToolBarItemPresenterBuilder,
				sonetDsnDecoupleAdaptiveContentController);

			m_electricalPortStatusIndicatorPresenterBuilder =
				SharedUIItemPresenterBuilderFactory
					.CreateSharedUIItemPresenterBuilder<CoupledTransportElectricalPerPortStatusPresenter,
														ICoupledElectricalTransportPerPortStatusModelProvider,
														ITransportElectricalPerPortStatusView>();
			RegisterDynamicSharedUIItemPresenterBuilder(
				SharedUIItems.Port1TransportElectricalPortStatusIndicator,
				m_electricalPortStatusIndicatorPresenterBuilder, sonetDsnDecoupleAdaptiveContentController);

			m_opticalPortStatusIndicatorPresenterBuilder =
				SharedUIItemPresenterBuilderFactory
					.CreateSharedUIItemPresenterBuilder<CoupledTransportOpticalPerPortStatusPresenter,
														ICoupledOpticalTransportPerPortStatusModelProvider,
														ITransportOpticalPerPortStatusView>();
			RegisterDynamicSharedUIItemPresenterBuilder(
				SharedUIItems.Port1TransportOpticalPortStatusIndicator, m_opticalPortStatusIndicatorPresenterBuilder,
				sonetDsnDecoupleAdaptiveContentController);

			// Sets the pattern organizer's RtdTabIndex to 3 for this scenario; it is reassigned on
			// every initialize.
			PatternLayoutOrganizer.RtdTabIndex = 3;

			// Both parameter-settings pages share
			// ISonetDsnCoupledScenarioParameterSettingsModelProvider, but the electrical page uses
			// its own electrical view interface.
			m_electricalSonetDsnCoupledScenarioParameterSettingsPageBuilder =
				ViewBuilderFactory
					.CreateApplicationPageBuilder
					<ElectricalSonetDsnCoupledScenarioParameterSettingsPage, ElectricalSonetDsnCoupledScenarioParameterSettingsPresenter, ISonetDsnCoupledScenarioParameterSettingsModelProvider,
					 IElectricalSonetDsnCoupledScenarioParameterSettingsView>(
						m_electricalSonetDsnCoupledParameterSettingsPageViewID);
			m_opticalSonetDsnCoupledScenarioParameterSettingsPageBuilder =
				ViewBuilderFactory
					.CreateApplicationPageBuilder
					<OpticalSonetDsnCoupledScenarioParameterSettingsPage,
				OpticalSonetDsnCoupledScenarioParameterSettingsPresenter, ISonetDsnCoupledScenarioParameterSettingsModelProvider, ISonetDsnCoupledScenarioParameterSettingsView>
					(m_opticalSonetDsnCoupledParameterSettingsPageViewID);
			// Global setup, alarm/error and SFP view IDs are built from the page type plus this
			// organizer's OrganizationID.
			m_globalSetupPageBuilder =
				ViewBuilderFactory.CreateApplicationPageBuilder<GlobalSetupPage, GlobalSetupPresenter,
					IGlobalSetupModelProvider, IGlobalPageLayoutParam, IGlobalSetupView>(
						ViewBuildingServices.CreateViewID(typeof(GlobalSetupPage), new ViewContext(OrganizationID)));
			ViewID sonetSdhDsnPdhAlarmErrorPageViewId = ViewBuildingServices.CreateViewID(
				typeof(SonetSdhDsnPdhAlarmErrorPage), new ViewContext(OrganizationID));
			m_sonetSdhDsnPdhAlarmErrorPageBuilder =
				ViewBuilderFactory
					.CreateApplicationPageBuilder
					<SonetSdhDsnPdhAlarmErrorPage, SonetSdhDsnPdhAlarmErrorPresenter,
					ISonetSdhDsnPdhAlarmErrorModelProvider, ISonetSdhDsnPdhAlarmErrorPageLayoutParam, ISonetSdhDsnPdhAlarmErrorView>(sonetSdhDsnPdhAlarmErrorPageViewId);
			ViewID sfpPageViewId = ViewBuildingServices.CreateViewID(typeof(SfpPage), new ViewContext(OrganizationID));
			m_sfpPageBuilder =
				ViewBuilderFactory
					.CreateApplicationPageBuilder<SfpPage, SfpPresenter, ISfpModelProvider, ISfpView>(sfpPageViewId);

			// A single help page object is shared by the electrical and optical parameter-settings
			// pages, so both show the same signal help.
			IHelpPage parameterHelpPage = HelpPageFactory.CreateHelpPage(SignalHelpID);
			HelpRegistrationService.Register(m_electricalSonetDsnCoupledParameterSettingsPageViewID, parameterHelpPage);
			HelpRegistrationService.Register(m_opticalSonetDsnCoupledParameterSettingsPageViewID, parameterHelpPage);
			IHelpPage alarmErrorsHelpPage = HelpPageFactory.CreateHelpPage(AlarmsErrorsHelpID);
			HelpRegistrationService.Register(sonetSdhDsnPdhAlarmErrorPageViewId, alarmErrorsHelpPage);
			IHelpPage globalHelpPage = HelpPageFactory.CreateHelpPage(GlobalHelpID);
			// The global page's help is keyed through the builder's ViewID, which is the same ID
			// the builder was created with above.
			HelpRegistrationService.Register(m_globalSetupPageBuilder.ViewID, globalHelpPage);
			IHelpPage sfpHelpPage = HelpPageFactory.CreateHelpPage(SfpPageHelpID);
			HelpRegistrationService.Register(sfpPageViewId, sfpHelpPage);

			// Dynamic builders are tied to the adaptive controller so OnUpdateLayout can load or
			// unload them per content. Static builders are not passed to the controller and are
			// instead placed into workspaces on activate.
			RegisterDynamicPageBuilder(
				m_sfpPageBuilder, sonetDsnDecoupleAdaptiveContentController);
			RegisterDynamicPageBuilder(m_electricalSonetDsnCoupledScenarioParameterSettingsPageBuilder,
				sonetDsnDecoupleAdaptiveContentController);
			RegisterDynamicPageBuilder(m_opticalSonetDsnCoupledScenarioParameterSettingsPageBuilder,
				sonetDsnDecoupleAdaptiveContentController);
			RegisterStaticBuilder(m_sonetSdhDsnPdhAlarmErrorPageBuilder);
			RegisterStaticBuilder(m_globalSetupPageBuilder);
		}

		/// <summary>
		/// Drops the dynamic and shared-item builders. The global setup and SFP builder fields are
		/// left unchanged here.
		/// </summary>
		protected override void OnSonetDsnTelecomAppUninitialize()
		{
			m_electricalSonetDsnCoupledScenarioParameterSettingsPageBuilder = null;
			m_opticalSonetDsnCoupledScenarioParameterSettingsPageBuilder = null;
			m_sonetSdhDsnPdhAlarmErrorPageBuilder = null;
			m_laserToolBarItemPresenterBuilder = null;
			m_electricalPortStatusIndicatorPresenterBuilder = null;
			m_opticalPortStatusIndicatorPresenterBuilder = null;
		}

		protected sealed override void OnSonetDsnTelecomAppActivate()
		{
			// The global page goes into the setup tab workspace and the alarm/error page into the
			// alarm/error deck, using the builders created during initialize.
			PrimaryApplicationWorkspaceService.ViewRegistration.Add(
				m_globalSetupPageBuilder,
				ViewBuildingServices.CreateTabViewInfo(LanguageResources.Global, LanguageResources.Global, 2),
				SetupTabWorkspaceViewID);
			PrimaryApplicationWorkspaceService.ViewRegistration.Add(
				m_sonetSdhDsnPdhAlarmErrorPageBuilder,
				ViewBuildingServices.CreateTabViewInfo(LanguageResources.AlarmError, string.Empty, true, 1),
				AlarmErrorDeckWorkspaceID);
			// Marks the alarm/error page as the main error/alarm page. This must follow the
			// registration above, which places that page under the same ViewID.
			SetMainErrorAlarmPageId(m_sonetSdhDsnPdhAlarmErrorPageBuilder.ViewID);
		}

		protected sealed override void OnSonetDsnTelecomAppDeactivate()
		{
			// Removes the tabs by the same view IDs used when adding them. The alarm/error builder
			// is nulled on uninitialize, so deactivate must run first or this line dereferences
			// null.
			PrimaryApplicationWorkspaceService.ViewRegistration.Remove(m_globalSetupPageBuilder.ViewID);
			PrimaryApplicationWorkspaceService.ViewRegistration.Remove(m_sonetSdhDsnPdhAlarmErrorPageBuilder.ViewID);
		}

		/// <summary>
		/// Supplies the coupled variant of the signal-structure area page, built on the view ID the
		/// caller passes in.
		/// </summary>
		protected sealed override IApplicationPageBuilder CreateSonetDsnSignalStructureAreaPageBuilder(
			ViewID signalStructureAreaViewId)
		{
			return
				ViewBuilderFactory.CreateApplicationPageBuilder
					<CoupledSignalStructureAreaPage, SonetDsnCoupledSignalStructureAreaPresenter, ISonetDsnCoupledSignalStructureAreaModelProvider, IModifyStructureFormGetterLayoutParam, ISignalStructureAreaView>
					(signalStructureAreaViewId);
		}

		protected override void OnUpdateLayout(ISonetDsnScenarioAdaptiveContent content,
			IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent>
				sonetDsnDecoupledAdaptiveContentController)
		{
			// All three collections start empty. With null content nothing is added and the stored
			// properties are left as they were, so the update calls below receive empty
			// selections.
			var parameterSettingsPageBuilders = new Dictionary<ViewID, IViewInfo>();
			var interfacePageBuilders = new Dictionary<ViewID, IViewInfo>();
			List<ViewID> sharedUiItemsToLoad = new List<ViewID>();

			if (content != null)
			{
				// Coupled mode uses one configuration for both directions: the receive mapping and
				// LO/HO types are copied from the transmit values rather than read from
				// content.RxSonetSdh.
				DsnPdhMappingTx = content.TxDsnPdh.Mapping;
				DsnPdhMappingRx = DsnPdhMappingTx;
				LoTypeTx = content.TxSonetSdh.LoType;
				HoTypeTx = content.TxSonetSdh.HoType;
				SonetSdhModeTx = content.TxSonetSdh.SonetSdhMode;
				LoTypeRx = LoTypeTx;
				HoTypeRx = HoTypeTx;

				// Optical is tested before electrical, so optical takes precedence. An optical
				// connector loads the optical parameter page, an SFP tab, the laser toolbar and
				// the optical status indicator. An electrical connector loads only the electrical
				// parameter page and its status indicator, which leaves interfacePageBuilders
				// empty.
				if (ConnectorUtil.IsOptical(content.TxConnector.ConnectorType))
				{
					parameterSettingsPageBuilders.Add(
						m_opticalSonetDsnCoupledScenarioParameterSettingsPageBuilder.ViewID, new ViewInfo());
					interfacePageBuilders.Add(m_sfpPageBuilder.ViewID,
						ViewBuildingServices.CreateTabViewInfo(LanguageResources.SFP, LanguageResources.SFP, true, 3));
					sharedUiItemsToLoad.Add(SharedUIItems.LaserToolBarItem);
					sharedUiItemsToLoad.Add(SharedUIItems.Port1TransportOpticalPortStatusIndicator);
				}
				else if (ConnectorUtil.IsElectrical(content.TxConnector.ConnectorType))
				{
					parameterSettingsPageBuilders.Add(
						m_electricalSonetDsnCoupledScenarioParameterSettingsPageBuilder.ViewID, new ViewInfo());
					sharedUiItemsToLoad.Add(SharedUIItems.Port1TransportElectricalPortStatusIndicator);
				}
				else
				{
					// Any other connector type stops the update before any workspace changes. The
					// mapping and type properties above have already been assigned by this point.
					throw new ApplicationException(
						string.Format("{0} is not supported for ConnectorType", content.TxConnector.ConnectorType));
				}

				// Unlike the mirrored values, LoEnable reads the receive side. Any receive LO type
				// other than None makes it true.
				LoEnable = content.RxSonetSdh.LoType != Instrument.TFSonetSdhTypes.LoType.None;
			}

			// The parameter-settings deck is updated first, then shared items, then the interface
			// tab workspace, with the same controller passed to each update.
			UpdateDynamicContentWorkspace(
				ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.ParameterSettingsAreaDeckWorkspaceViewID,
				parameterSettingsPageBuilders, sonetDsnDecoupledAdaptiveContentController);
			UpdateDynamicContentSharedUIItems(sharedUiItemsToLoad, sonetDsnDecoupledAdaptiveContentController);
			UpdateDynamicContentWorkspace(
				ApplicationScenarioManagerInterfaceTabWorkspaceAccessor.InterfaceTabWorkspaceViewID,
				interfacePageBuilders, sonetDsnDecoupledAdaptiveContentController);
		}

		/// <summary>
		/// This resets the mapping and type properties to their None defaults and then
		/// deactivates every dynamic page and shared item. The layout is left empty until the next
		/// OnUpdateLayout.
		/// </summary>
		protected override void OnInvalidateLayout(
			IAdaptiveContentLayoutController<ISonetDsnScenarioAdaptiveContent>
				sonetDsnDecoupledAdaptiveContentController)
		{
			DsnPdhMappingTx = Instrument.TFDsnTypes.DsnPdhMapping.None;
			DsnPdhMappingRx = Instrument.TFDsnTypes.DsnPdhMapping.None;
			LoTypeTx = Instrument.TFSonetSdhTypes.LoType.None;
			HoTypeTx = Instrument.TFSonetSdhTypes.HoType.None;
			SonetSdhModeTx = SonetSdhMode.Other;
			LoEnable = false;

			// Dynamic page builders are deactivated before dynamic shared-item presenter builders.
			DeactivateDynamicApplicationPageBuilders(sonetDsnDecoupledAdaptiveContentController);
			DeactivateDynamicSharedUIItemPresenterBuilders(sonetDsnDecoupledAdaptiveContentController);
		}

		/// <summary>
		/// These zoom-in-box parameters are exposed for the layout-param interfaces this class
		/// implements, and only this class can set them.
		/// </summary>
		public IHopAlarmsErrorsZoomInBoxLayoutParam HopAlarmsErrorsZoomInBoxLayoutParam { get; private set; }
		public ILopAlarmsErrorsZoomInBoxLayoutParam LopAlarmsErrorsZoomInBoxLayoutParam { get; private set; }
		public IE1AlarmsErrorsZoomInBoxLayoutParam E1AlarmsErrorsZoomInBoxLayoutParam { get; private set; }
		public IE3AlarmsErrorsZoomInBoxLayoutParam E3AlarmsErrorsZoomInBoxLayoutParam { get; private set; }
		public IE4AlarmsErrorsZoomInBoxLayoutParam E4AlarmsErrorsZoomInBoxLayoutParam { get; private set; }
		public IDS3AlarmsErrorsZoomInBoxLayoutParam DS3AlarmsErrorsZoomInBoxLayoutParam { get; private set; }
		public IDS1AlarmsErrorsZoomInBoxLayoutParam DS1AlarmsErrorsZoomInBoxLayoutParam { get; private set; }
		public IInterfaceAndRsMsAlarmsErrorsZoomInBoxLayoutParam InterfaceAndRsMsAlarmsErrorsZoomInBoxLayoutParam { get; private set; }
		/// <summary>
		/// LoEnable is set by OnUpdateLayout from the receive LO type and reset to false by
		/// OnInvalidateLayout.
		/// </summary>
		public bool LoEnable { get; private set; }
	}
}
