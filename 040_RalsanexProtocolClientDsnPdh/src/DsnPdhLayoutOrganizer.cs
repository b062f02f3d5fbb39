/*
 * Builds and manages the page and popup builders for the DSn/PDH client area, and reshapes that
 * area whenever the active Tx and Rx architecture changes. OnApplicationInitialize creates every
 * view ID and builder once, registers help pages, and registers builders either as dynamic (tied
 * to DsnPdhAdaptiveContent) or as static. UpdateDsnPdhAdaptiveContent reads the Tx and Rx mappings
 * and fills one dictionary per target workspace: zoom-in, performance monitoring, global
 * injection, FDL tabs and function tabs. It then hands each dictionary to
 * UpdateDynamicContentWorkspace. InvalidateDsnPdhAdaptiveContent deactivates the dynamic builders
 * and removes injection layers. IsDualRx and DsnPdhAdaptiveContent are read during initialization,
 * so they must be set before it runs.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using ICloseView = Ralsanex.Protocol.Application.UI.ICloseView;
using ICloseWorkspaceForm = Ralsanex.Protocol.Application.UI.ICloseWorkspaceForm;
using CloseWorkspaceForm = Ralsanex.Protocol.Application.UI.CloseWorkspaceForm;
using IApplicationForm = Ralsanex.Protocol.Application.UI.IApplicationForm;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
	/// <summary>
	/// One object acts as the organizer and as the layout parameter for many DSn/PDH views. The two
	/// workspace-form creator interfaces are served by the CreateWorkspaceForm methods near the
	/// end. Because the same instance is handed to the workspace-form builders as their creator,
	/// its state, including the forms and the Tx/Rx mappings, is shared by every view that reads
	/// it.
	/// </summary>
	public sealed class DsnPdhLayoutOrganizer : ApplicationCoreUILayoutOrganizer, IDsnPdhLayoutOrganizerBoth, IDsnPdhLayoutOrganizerTx, IDsnPdhLayoutOrganizerRx,
		IDsnPdhLayoutOrganizer, ILayoutOrganizer, IActivable, IInitializable,
		ISpareBitsRxViewLayoutParam, ISpareBitsTxViewLayoutParam, ISpareBitsViewLayoutParam,
		IE3E2AlarmsErrorsZoomInBoxLayoutParam, IE4E3E2AlarmsErrorsZoomInBoxLayoutParam, IAlarmErrorLayoutParam,
		IDS3AlarmsErrorsZoomInBoxLayoutParam, IDS1AlarmsErrorsZoomInBoxLayoutParam, IE1AlarmsErrorsZoomInBoxLayoutParam,
		IE4AlarmsErrorsZoomInBoxLayoutParam, IE3AlarmsErrorsZoomInBoxLayoutParam,
		IFdlLayoutParam, IFeacViewLayoutParam, IFractionalConfigurationFormGetterLayoutParam, IFractionalConfigurationLayoutParam,
		IDs1LoopbackFormGetterLayoutParam, IApplicationWorkspaceFormCreator<ICloseWorkspaceForm>, IApplicationWorkspaceFormCreator<IDs1LoopCodeWorkspaceForm>,
		IDs1PerformanceMonitoringLayerButtonLayoutParam, IDs3PerformanceMonitoringLayerButtonLayoutParam,
		IE4PerformanceMonitoringLayerButtonLayoutParam, IE3PerformanceMonitoringLayerButtonLayoutParam,
		IE2PerformanceMonitoringLayerButtonLayoutParam, IE1PerformanceMonitoringLayerButtonLayoutParam,
		IDs1DualPortPerformanceMonitoringLayerButtonLayoutParam, IDs3DualPortPerformanceMonitoringLayerButtonLayoutParam,
		IE1DualPortPerformanceMonitoringLayerButtonLayoutParam, IDsnPdhPerformanceMonitoringLayoutParam, ILayoutParameterProvider
	{
		/// <summary>
		/// Help page IDs, each passed to HelpPageFactory.CreateHelpPage during initialization. The
		/// alarms/errors ID is shared by all seven zoom-in pages.
		/// </summary>
		private const int FeacHelpID = 3003000;
		private const int FdlBitOrientedMessageHelpID = 3004000;
		private const int FdlPerformanceReportMessageHelpID = 3004001;
		private const int AlarmsErrorsHelpID = 2001000;
		private const int SpareBitsHelpID = 3006000;
		private const int Ds1LoopcodePopupHelpID = 1000005;

		/// <summary>
		/// Page builders below are created in OnApplicationInitialize and are null before it. Some
		/// are cleared again in OnApplicationUninitialize, so any use outside the initialized
		/// window meets a null builder.
		/// </summary>
		private IApplicationPageBuilder m_spareBitsPageBuilder;
		private IApplicationPageBuilder m_e3E2AlarmsErrorsPageBuilder;
		private IApplicationPageBuilder m_e4E3E2AlarmsErrorsPageBuilder;
		private IApplicationPageBuilder m_ds3AlarmsErrorsZoomInPageBuilder;
		private IApplicationPageBuilder m_ds1AlarmsErrorsZoomInPageBuilder;
		private IApplicationPageBuilder m_e1AlarmsErrorsZoomInPageBuilder;
		private IApplicationPageBuilder m_e4AlarmsErrorsZoomInPageBuilder;
		private IApplicationPageBuilder m_e3AlarmsErrorsZoomInPageBuilder;
		private IApplicationPageBuilder m_fdlBomPageBuilder;
		private IApplicationPageBuilder m_fdlPerformanceMessagePageBuilder;
		private IApplicationPageBuilder m_globalInjectionConfigE4PageBuilder;
		private IApplicationPageBuilder m_globalInjectionConfigE3PageBuilder;
		private IApplicationPageBuilder m_globalInjectionConfigE2PageBuilder;
		private IApplicationPageBuilder m_globalInjectionConfigE1PageBuilder;
		private IApplicationPageBuilder m_globalInjectionConfigDs3PageBuilder;
		private IApplicationPageBuilder m_globalInjectionConfigDs1PageBuilder;
		private IApplicationPageBuilder m_ds3EpmsPageBuilder;
		private IApplicationPageBuilder m_ds1EpmsPageBuilder;
		private IApplicationPageBuilder m_e4EpmsPageBuilder;
		private IApplicationPageBuilder m_e3EpmsPageBuilder;
		private IApplicationPageBuilder m_e2EpmsPageBuilder;
		private IApplicationPageBuilder m_e1EpmsPageBuilder;
		private IApplicationPageBuilder m_feacPageBuilder;
		/// <summary>
		/// Form builders for the fractional configuration popups. They are registered as static
		/// builders, and their forms are created lazily by ConfigureFractionalPopup.
		/// </summary>
		private IApplicationFormBuilder<Ds0FractionalConfigurationPopup> m_ds0FractionalFormBuilder;
		private IApplicationFormBuilder<E0FractionalConfigurationPopup> m_e0FractionalFormBuilder;
		/// <summary>
		/// Cached popup instances. Each is built at most once by ConfigureFractionalPopup and then
		/// reused on every later architecture update.
		/// </summary>
		private IApplicationForm m_ds0FractionalForm;
		private IApplicationForm m_e0FractionalForm;
		/// <summary>
		/// Tab workspace that holds the two FDL pages. It is registered under
		/// FunctionsTabWorkspaceID only while an FDL-capable mapping is active.
		/// </summary>
		private TabWorkspaceBuilder m_fdlTabWorkspaceBuilder;
		/// <summary>
		/// True while the FDL tab workspace is registered in the functions tab. AddFdlPage reads it
		/// so it adds the workspace only once and removes it only when it is present.
		/// </summary>
		private bool m_fdlTabWorkspaceShown;
		private IApplicationPageBuilder m_ds1LoopCodeConfigPageBuilder;
		private IApplicationFormBuilder<ICloseWorkspaceForm> m_closeWorkspaceFormBuilder;
		private IApplicationPageBuilder m_ds1LoopUpPageBuilder;
		private IApplicationFormBuilder<IDs1LoopCodeWorkspaceForm> m_ds1LoopUpWorkspaceFormBuilder;
		private IApplicationPageBuilder m_ds1LoopDownPageBuilder;
		private IApplicationFormBuilder<IDs1LoopCodeWorkspaceForm> m_ds1LoopDownWorkspaceFormBuilder;

		/// <summary>
		/// Registry of injection layers keyed by organization ID. RegisterGlobalInjectionLayers
		/// adds to it and UnregisterGlobalInjectionLayers removes from it.
		/// </summary>
		private IGlobalInjectionSubViewIdProviderLayoutParam GlobalInjectionSubViewIdProviderLayoutParam { get; set; }

		/// <summary>
		/// Supplies the popup workspace root and deck workspace ID into which the global injection
		/// configuration pages are placed.
		/// </summary>
		private IGlobalInjectionViewAccessor GlobalInjectionViewAccessor { get; set; }

		/// <summary>
		/// Adaptive content controller passed to every RegisterDynamicPageBuilder and
		/// UpdateDynamicContentWorkspace call. It has to be assigned before initialization, since
		/// OnApplicationInitialize registers dynamic builders against it.
		/// </summary>
		public IAdaptiveContentLayoutController DsnPdhAdaptiveContent { private get; set; }

		/// <summary>
		/// Deck workspace ID and builder behind the DS1 loop code configuration form.
		/// OnApplicationActivate places the configuration page into this deck.
		/// </summary>
		private ViewID Ds1LoopCodeConfigDeckWorkspaceID { get; set; }
		private WorkspaceBuilder Ds1LoopCodeConfigDeckWorkspaceBuilder { get; set; }

		/// <summary>
		/// Deck workspace ID and builder behind the loop-up result form.
		/// </summary>
		private ViewID Ds1LoopUpDeckWorkspaceID { get; set; }
		private WorkspaceBuilder Ds1LoopUpDeckWorkspaceBuilder { get; set; }

		/// <summary>
		/// Deck workspace ID and builder behind the loop-down result form.
		/// </summary>
		private ViewID Ds1LoopDownDeckWorkspaceID { get; set; }
		private WorkspaceBuilder Ds1LoopDownDeckWorkspaceBuilder { get; set; }

		/// <summary>
		/// Both mappings start at None, so a read before the first UpdateDsnPdhAdaptiveContent call
		/// sees no architecture.
		/// </summary>
		public DsnPdhLayoutOrganizer(OrganizationID organizationID, IGlobalInjectionSubViewIdProviderLayoutParam globalInjectionSubViewIdProviderLayoutParam, IGlobalInjectionViewAccessor globalInjectionViewAccessor, IApplicationCoreUILayoutOrganizerServicesProvider servicesProvider)
			: base(organizationID, servicesProvider)
		{
			// Both collaborators are used later without further null checks, by
			// AddGlobalErrorAlarmInjectionPages and by the layer register and unregister methods,
			// so they are rejected here.
			Guard.ThrowIfParamNull(globalInjectionViewAccessor, "globalInjectionViewAccessor");
			Guard.ThrowIfParamNull(globalInjectionSubViewIdProviderLayoutParam, "globalInjectionSubViewIdProviderLayoutParam");

			DsnPdhMappingRx = DsnPdhMapping.None;
			DsnPdhMappingTx = DsnPdhMapping.None;

			GlobalInjectionViewAccessor = globalInjectionViewAccessor;
			GlobalInjectionSubViewIdProviderLayoutParam = globalInjectionSubViewIdProviderLayoutParam;
		}

		protected override void OnApplicationInitialize()
		{
			// Default FDL Rx view. Callers may change it later through the public setter.
			FdlSelectedRxView = FdlRxViews.EventCount;

			//// FDL tab workspace

			OrganizationID fdlOid = new OrganizationID(OrganizationID, "FDL");
			// The FDL tab workspace gets its own child organization named "FDL" under this
			// organizer's ID. That gives it a view ID separate from the pages built in the parent
			// context.
			ViewID fdlTabWorkspaceViewID = ViewBuildingServices.CreateViewID(typeof(TabWorkspaceBuilder), new ViewContext(fdlOid));
			// TabBarPosition.Top, TabBarStyle.Button and BorderStyle.FixedSingle set the look of
			// the FDL tabs. The primary workspace's zone activation manager is shared with it.
			m_fdlTabWorkspaceBuilder = ViewBuildingServices.CreateTabWorkspaceBuilder(fdlTabWorkspaceViewID, false, true, TabBarPosition.Top, TabBarStyle.Button, null, System.Windows.Forms.BorderStyle.FixedSingle, PrimaryApplicationWorkspaceService.ZoneActivationManager, 3);

			////// Spare Bits Page

			ViewID spareBitsPageID = ViewBuildingServices.CreateViewID(typeof(SpareBitsPage), new ViewContext(OrganizationID));
			// Each page builder pairs a page type with its presenter, model provider and view
			// interface. Builders with an extra layout-param type argument, such as the zoom-in
			// pages, get that parameter from this organizer.
			m_spareBitsPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<SpareBitsPage, SpareBitsPresenter, ISpareBitsModelProvider, ISpareBitsView>(spareBitsPageID);

			////// E4, E3, E2 Alarms Errors Zoom In Page

			E4E3E2AlarmsErrorsZoomInPageID = ViewBuildingServices.CreateViewID(typeof(E4E3E2AlarmsErrorsZoomInPage), new ViewContext(OrganizationID));
			// The zoom-in page IDs are stored in public properties rather than locals, because the
			// ZoomInBoxLayoutParam getters turn them into show-view actions later.
			m_e4E3E2AlarmsErrorsPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<E4E3E2AlarmsErrorsZoomInPage, E4E3E2AlarmsErrorsZoomInPresenter, IE4E3E2AlarmsErrorsZoomInModelProvider, IAlarmErrorLayoutParam, IE4E3E2AlarmsErrorsZoomInView>(E4E3E2AlarmsErrorsZoomInPageID);

			////// E3, E2 Alarms Errors Zoom In Page

			E3E2AlarmsErrorsZoomInPageID = ViewBuildingServices.CreateViewID(typeof(E3E2AlarmsErrorsZoomInPage), new ViewContext(OrganizationID));
			m_e3E2AlarmsErrorsPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<E3E2AlarmsErrorsZoomInPage, E3E2AlarmsErrorsZoomInPresenter, IE3E2AlarmsErrorsZoomInModelProvider, IAlarmErrorLayoutParam, IE3E2AlarmsErrorsZoomInView>(E3E2AlarmsErrorsZoomInPageID);

			////// DS3 Alarms Errors Zoom In Page

			DS3AlarmsErrorsZoomInPageID = ViewBuildingServices.CreateViewID(typeof(DS3AlarmsErrorsZoomInPage), new ViewContext(OrganizationID));
			m_ds3AlarmsErrorsZoomInPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<DS3AlarmsErrorsZoomInPage, DS3AlarmsErrorsZoomInPresenter, IDS3AlarmsErrorsZoomInModelProvider, IAlarmErrorLayoutParam, IDS3AlarmsErrorsZoomInView>(DS3AlarmsErrorsZoomInPageID);

			////// DS1 Alarms Errors Zoom In Page

			DS1AlarmsErrorsZoomInPageID = ViewBuildingServices.CreateViewID(typeof(DS1AlarmsErrorsZoomInPage), new ViewContext(OrganizationID));
			m_ds1AlarmsErrorsZoomInPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<DS1AlarmsErrorsZoomInPage, DS1AlarmsErrorsZoomInPresenter, IDS1AlarmsErrorsZoomInModelProvider, IAlarmErrorLayoutParam, IDS1AlarmsErrorsZoomInView>(DS1AlarmsErrorsZoomInPageID);

			////// E1 Alarms Errors Zoom In Page

			E1AlarmsErrorsZoomInPageID = ViewBuildingServices.CreateViewID(typeof(E1AlarmsErrorsZoomInPage), new ViewContext(OrganizationID));
			m_e1AlarmsErrorsZoomInPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<E1AlarmsErrorsZoomInPage, E1AlarmsErrorsZoomInPresenter, IE1AlarmsErrorsZoomInModelProvider, IAlarmErrorLayoutParam, IE1AlarmsErrorsZoomInView>(E1AlarmsErrorsZoomInPageID);

			////// E4 Alarms Errors Zoom In Page

			E4AlarmsErrorsZoomInPageID = ViewBuildingServices.CreateViewID(typeof(E4AlarmsErrorsZoomInPage), new ViewContext(OrganizationID));
			m_e4AlarmsErrorsZoomInPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<E4AlarmsErrorsZoomInPage, E4AlarmsErrorsZoomInPresenter, IE4AlarmsErrorsZoomInModelProvider, IAlarmErrorLayoutParam, IE4AlarmsErrorsZoomInView>(E4AlarmsErrorsZoomInPageID);

			////// E3 Alarms Errors Zoom In Page

			E3AlarmsErrorsZoomInPageID = ViewBuildingServices.CreateViewID(typeof(E3AlarmsErrorsZoomInPage), new ViewContext(OrganizationID));
			m_e3AlarmsErrorsZoomInPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<E3AlarmsErrorsZoomInPage, E3AlarmsErrorsZoomInPresenter, IE3AlarmsErrorsZoomInModelProvider, IAlarmErrorLayoutParam, IE3AlarmsErrorsZoomInView>(E3AlarmsErrorsZoomInPageID);

			////// FDL Bit Oriented Message Page

			ViewID fdlBomPageID = ViewBuildingServices.CreateViewID(typeof(FdlBitOrientedMessagesPage), new ViewContext(OrganizationID));
			m_fdlBomPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<FdlBitOrientedMessagesPage, FdlBitOrientedMessagesPresenter, IFdlBitOrientedMessagesModelProvider, IFdlBitOrientedMessagesView>(fdlBomPageID);

			////// FDL Performance Message Page

			ViewID fdlPerformanceMessagePageID = ViewBuildingServices.CreateViewID(typeof(FdlPerformanceMessagePage), new ViewContext(OrganizationID));
			m_fdlPerformanceMessagePageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<FdlPerformanceMessagePage, FdlPerformanceMessagePresenter, IFdlPerformanceMessageModelProvider, IFdlPerformanceMessageView>(fdlPerformanceMessagePageID);

			////// Global Injection Page

			ViewID globalInjectionConfigE4PageID = ViewBuildingServices.CreateViewID(typeof(E4GlobalErrorAlarmInjectionLayerConfigurationPresenter), new ViewContext(OrganizationID));
			// These six IDs are keyed on the presenter type, not the page type. All six builders
			// share GlobalErrorAlarmInjectionLayerConfigurationPage, so the presenter type is what
			// separates their IDs within the same context.
			m_globalInjectionConfigE4PageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<GlobalErrorAlarmInjectionLayerConfigurationPage, E4GlobalErrorAlarmInjectionLayerConfigurationPresenter, IE4GlobalErrorAlarmInjectionLayerConfigurationModelProvider, IGlobalErrorAlarmInjectionLayerConfigurationView>(globalInjectionConfigE4PageID);

			ViewID globalInjectionConfigE3PageID = ViewBuildingServices.CreateViewID(typeof(E3GlobalErrorAlarmInjectionLayerConfigurationPresenter), new ViewContext(OrganizationID));
			m_globalInjectionConfigE3PageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<GlobalErrorAlarmInjectionLayerConfigurationPage, E3GlobalErrorAlarmInjectionLayerConfigurationPresenter, IE3GlobalErrorAlarmInjectionLayerConfigurationModelProvider, IGlobalErrorAlarmInjectionLayerConfigurationView>(globalInjectionConfigE3PageID);

			ViewID globalInjectionConfigE2PageID = ViewBuildingServices.CreateViewID(typeof(E2GlobalErrorAlarmInjectionLayerConfigurationPresenter), new ViewContext(OrganizationID));
			m_globalInjectionConfigE2PageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<GlobalErrorAlarmInjectionLayerConfigurationPage, E2GlobalErrorAlarmInjectionLayerConfigurationPresenter, IE2GlobalErrorAlarmInjectionLayerConfigurationModelProvider, IGlobalErrorAlarmInjectionLayerConfigurationView>(globalInjectionConfigE2PageID);

			ViewID globalInjectionConfigE1PageID = ViewBuildingServices.CreateViewID(typeof(E1GlobalErrorAlarmInjectionLayerConfigurationPresenter), new ViewContext(OrganizationID));
			m_globalInjectionConfigE1PageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<GlobalErrorAlarmInjectionLayerConfigurationPage, E1GlobalErrorAlarmInjectionLayerConfigurationPresenter, IE1GlobalErrorAlarmInjectionLayerConfigurationModelProvider, IGlobalErrorAlarmInjectionLayerConfigurationView>(globalInjectionConfigE1PageID);

			ViewID globalInjectionConfigDs3PageID = ViewBuildingServices.CreateViewID(typeof(Ds3GlobalErrorAlarmInjectionLayerConfigurationPresenter), new ViewContext(OrganizationID));
			m_globalInjectionConfigDs3PageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<GlobalErrorAlarmInjectionLayerConfigurationPage, Ds3GlobalErrorAlarmInjectionLayerConfigurationPresenter, IDs3GlobalErrorAlarmInjectionLayerConfigurationModelProvider, IGlobalErrorAlarmInjectionLayerConfigurationView>(globalInjectionConfigDs3PageID);

			ViewID globalInjectionConfigDs1PageID = ViewBuildingServices.CreateViewID(typeof(Ds1GlobalErrorAlarmInjectionLayerConfigurationPresenter), new ViewContext(OrganizationID));
			m_globalInjectionConfigDs1PageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<GlobalErrorAlarmInjectionLayerConfigurationPage, Ds1GlobalErrorAlarmInjectionLayerConfigurationPresenter, IDs1GlobalErrorAlarmInjectionLayerConfigurationModelProvider, IGlobalErrorAlarmInjectionLayerConfigurationView>(globalInjectionConfigDs1PageID);

			////// FEAC page

			ViewID feacPageID = ViewBuildingServices.CreateViewID(typeof(FeacPage), new ViewContext(OrganizationID));
			m_feacPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<FeacPage, FeacViewPresenter, IFeacViewModelProvider, IFeacViewLayoutParam, IFeacView>(feacPageID);

			////// Fractional Configuration

			m_ds0FractionalFormBuilder = ViewBuilderFactory.CreateApplicationFormBuilder<Ds0FractionalConfigurationPopup, Ds0FractionalConfigurationPresenter, IDs0FractionalConfigurationModelProvider, IDs0FractionalConfigurationView>();
			// The E0 popup is paired with a presenter whose name ends in PagePresenter, while the
			// DS0 popup uses Ds0FractionalConfigurationPresenter. The types are used as they
			// stand.
			m_e0FractionalFormBuilder = ViewBuilderFactory.CreateApplicationFormBuilder<E0FractionalConfigurationPopup, E0FractionalConfigurationPagePresenter, IE0FractionalConfigurationModelProvider, IE0FractionalConfigurationView>();

			////// Loop Code Config Page
			Ds1LoopCodeConfigDeckWorkspaceID = new ViewID(typeof(DeckWorkspace), new ViewContext(OrganizationID));
			// The configuration deck builder has to exist before the workspace form builder below,
			// which wraps it.
			Ds1LoopCodeConfigDeckWorkspaceBuilder = ViewBuildingServices.CreateDeckWorkspaceBuilder(Ds1LoopCodeConfigDeckWorkspaceID, false, false);

			// Passing this makes the organizer the form creator. The builder's forms come from
			// CreateWorkspaceForm, which returns a CloseWorkspaceForm.
			m_closeWorkspaceFormBuilder = ViewBuilderFactory.CreateApplicationWorkspaceFormBuilder<ICloseWorkspaceForm, Ds1LoopbackFormPresenter, IDs1LoopbackFormModelProvider, ICloseView>(
				Ds1LoopCodeConfigDeckWorkspaceBuilder,
				this);

			ViewID ds1LoopCodeConfigPageID = ViewBuildingServices.CreateViewID(typeof(Ds1LoopCodeConfigPage), new ViewContext(OrganizationID));
			// The loop code configuration page is not placed into its deck here.
			// OnApplicationActivate adds it and OnApplicationDeactivate removes it.
			m_ds1LoopCodeConfigPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<Ds1LoopCodeConfigPage, Ds1LoopCodeConfigPresenter, IDs1LoopbackModelProvider, IDs1LoopCodeConfigPageView>(ds1LoopCodeConfigPageID);

			// The form is created once at initialization and kept for the organizer's lifetime.
			// UpdateDsnPdhAdaptiveContent later only changes its title text.
			Ds1LoopCodeConfigForm = m_closeWorkspaceFormBuilder.CreateForm();
			Ds1LoopCodeConfigForm.WorkspaceRoot.ZoneActivationManager.Enabled = true;
			// Sizes are width by height for the workspace view: 528 x 310 for the configuration
			// form and 300 x 90 for each result form below.
			Ds1LoopCodeConfigForm.WorkspaceViewSize = new System.Drawing.Size(528, 310);

			////// Loopback Page
			Ds1LoopUpDeckWorkspaceID = new ViewID(typeof(DeckWorkspace), new ViewContext(OrganizationID));
			// Loop-up uses its own deck workspace and form builder, so its result form is separate
			// from the configuration form.
			Ds1LoopUpDeckWorkspaceBuilder = ViewBuildingServices.CreateDeckWorkspaceBuilder(Ds1LoopUpDeckWorkspaceID, false, false);

			// This builder resolves to the explicit
			// IApplicationWorkspaceFormCreator<IDs1LoopCodeWorkspaceForm> implementation, which
			// returns a Ds1LoopCodeWorkspaceForm.
			m_ds1LoopUpWorkspaceFormBuilder = ViewBuilderFactory.CreateApplicationWorkspaceFormBuilder<IDs1LoopCodeWorkspaceForm, IDs1LoopCodeWorkspaceFormView>(
					Ds1LoopUpDeckWorkspaceBuilder,
					this);

			ViewID ds1LoopUpPageID = ViewBuildingServices.CreateViewID(typeof(Ds1LoopUpProgressPage), new ViewContext(OrganizationID));
			// The loop-up page builder pairs Ds1LoopUpProgressPage with
			// Ds1LoopDownProgressPresenter. Both use the IDs1LoopDownUpPageView interface.
			m_ds1LoopUpPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<Ds1LoopUpProgressPage, Ds1LoopDownProgressPresenter, IDs1LoopbackModelProvider, IDs1LoopDownUpPageView>(ds1LoopUpPageID);

			// The result form is built eagerly and given a localized title, so it is ready before
			// any loop-up action shows it.
			Ds1LoopUpResultForm = m_ds1LoopUpWorkspaceFormBuilder.CreateForm();
			Ds1LoopUpResultForm.WorkspaceRoot.ZoneActivationManager.Enabled = true;
			Ds1LoopUpResultForm.TitleBarText.Text = LanguageResources.LoopUpResultCaption;
			Ds1LoopUpResultForm.WorkspaceViewSize = new System.Drawing.Size(300, 90);

			////// Loopdown Page
			Ds1LoopDownDeckWorkspaceID = new ViewID(typeof(DeckWorkspace), new ViewContext(OrganizationID));
			// Loop-down mirrors the loop-up setup step for step: its own deck, form builder, page
			// builder and result form.
			Ds1LoopDownDeckWorkspaceBuilder = ViewBuildingServices.CreateDeckWorkspaceBuilder(Ds1LoopDownDeckWorkspaceID, false, false);

			m_ds1LoopDownWorkspaceFormBuilder = ViewBuilderFactory.CreateApplicationWorkspaceFormBuilder<IDs1LoopCodeWorkspaceForm, IDs1LoopCodeWorkspaceFormView>(
					Ds1LoopDownDeckWorkspaceBuilder,
					this);

			ViewID ds1LoopDownPageID = ViewBuildingServices.CreateViewID(typeof(Ds1LoopDownProgressPage), new ViewContext(OrganizationID));
			m_ds1LoopDownPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<Ds1LoopDownProgressPage, Ds1LoopDownProgressPresenter, IDs1LoopbackModelProvider, IDs1LoopDownUpPageView>(ds1LoopDownPageID);

			// The loop-down result form gets the same 300 x 90 size as the loop-up form and its
			// own localized caption.
			Ds1LoopDownResultForm = m_ds1LoopDownWorkspaceFormBuilder.CreateForm();
			Ds1LoopDownResultForm.WorkspaceRoot.ZoneActivationManager.Enabled = true;
			Ds1LoopDownResultForm.TitleBarText.Text = LanguageResources.LoopDownResultCaption;
			Ds1LoopDownResultForm.WorkspaceViewSize = new System.Drawing.Size(300, 90);

			////// Help page IDs

			IHelpPage ds1LoopcodePopupHelpPage = HelpPageFactory.CreateHelpPage(Ds1LoopcodePopupHelpID);
			// All three loop code pages map to one help page. It is registered in the
			// configuration form's own workspace root, not in HelpRegistrationService.
			Ds1LoopCodeConfigForm.WorkspaceRoot.HelpRegistration.Register(m_ds1LoopCodeConfigPageBuilder.ViewID, ds1LoopcodePopupHelpPage);
			Ds1LoopCodeConfigForm.WorkspaceRoot.HelpRegistration.Register(m_ds1LoopUpPageBuilder.ViewID, ds1LoopcodePopupHelpPage);
			Ds1LoopCodeConfigForm.WorkspaceRoot.HelpRegistration.Register(m_ds1LoopDownPageBuilder.ViewID, ds1LoopcodePopupHelpPage);

			////// DS3, DS1, E4, E3, E2, E1 Epms Pages

			ViewID ds3EpmsPageID = ViewBuildingServices.CreateViewID(typeof(Ds3PerformanceMonitoringPage), new ViewContext(OrganizationID));
			// IsDualRx is read only here, so it must be set before initialization. Changing it
			// afterwards does not swap the builder. The ID comes from the single-port page type in
			// both branches, so callers use the same ViewID whichever builder is chosen.
			if (IsDualRx)
			{
				m_ds3EpmsPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<Ds3DualPortPerformanceMonitoringPage, Ds3DualPortPerformanceMonitoringPresenter, IDs3DualPortPerformanceMonitoringModelProvider, IDs3DualPortPerformanceMonitoringView>(ds3EpmsPageID);
			}
			else
			{
				m_ds3EpmsPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<Ds3PerformanceMonitoringPage, Ds3PerformanceMonitoringPresenter, IDs3PerformanceMonitoringModelProvider, IDs3PerformanceMonitoringView>(ds3EpmsPageID);
			}

			ViewID ds1EpmsPageID = ViewBuildingServices.CreateViewID(typeof(Ds1PerformanceMonitoringPage), new ViewContext(OrganizationID));
			// The DS1 builder follows the same dual-port rule as DS3. The ID again comes from the
			// single-port page type.
			if (IsDualRx)
			{
				m_ds1EpmsPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<Ds1DualPortPerformanceMonitoringPage, Ds1DualPortPerformanceMonitoringPresenter, IDs1DualPortPerformanceMonitoringModelProvider, IDs1DualPortPerformanceMonitoringView>(ds1EpmsPageID);
			}
			else
			{
				m_ds1EpmsPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<Ds1PerformanceMonitoringPage, Ds1PerformanceMonitoringPresenter, IDs1PerformanceMonitoringModelProvider, IDs1PerformanceMonitoringView>(ds1EpmsPageID);
			}

			ViewID e4EpmsPageID = ViewBuildingServices.CreateViewID(typeof(E4PerformanceMonitoringPage), new ViewContext(OrganizationID));
			// E4, E3 and E2 have no dual-port variant and always use the single-port builder.
			m_e4EpmsPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<E4PerformanceMonitoringPage, E4PerformanceMonitoringPresenter, IE4PerformanceMonitoringModelProvider, IE4PerformanceMonitoringView>(e4EpmsPageID);

			ViewID e3EpmsPageID = ViewBuildingServices.CreateViewID(typeof(E3PerformanceMonitoringPage), new ViewContext(OrganizationID));
			m_e3EpmsPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<E3PerformanceMonitoringPage, E3PerformanceMonitoringPresenter, IE3PerformanceMonitoringModelProvider, IE3PerformanceMonitoringView>(e3EpmsPageID);

			ViewID e2EpmsPageID = ViewBuildingServices.CreateViewID(typeof(E2PerformanceMonitoringPage), new ViewContext(OrganizationID));
			m_e2EpmsPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<E2PerformanceMonitoringPage, E2PerformanceMonitoringPresenter, IE2PerformanceMonitoringModelProvider, IE2PerformanceMonitoringView>(e2EpmsPageID);

			ViewID e1EpmsPageID = ViewBuildingServices.CreateViewID(typeof(E1PerformanceMonitoringPage), new ViewContext(OrganizationID));
			// E1 is the third layer with a dual-port variant, chosen by the same IsDualRx flag.
			if (IsDualRx)
			{
				m_e1EpmsPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<E1DualPortPerformanceMonitoringPage, E1DualPortPerformanceMonitoringPresenter, IE1DualPortPerformanceMonitoringModelProvider, IE1DualPortPerformanceMonitoringView>(e1EpmsPageID);
			}
			else
			{
				m_e1EpmsPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<E1PerformanceMonitoringPage, E1PerformanceMonitoringPresenter, IE1PerformanceMonitoringModelProvider, IE1PerformanceMonitoringView>(e1EpmsPageID);
			}

			////// Help ID Setup

			IHelpPage feacHelpPage = HelpPageFactory.CreateHelpPage(FeacHelpID);
			// The help pages built here go to the global HelpRegistrationService. The loop code
			// pages above used the form's own registration instead.
			IHelpPage fdlBitOrientedMessageHelpPage = HelpPageFactory.CreateHelpPage(FdlBitOrientedMessageHelpID);
			IHelpPage fdlPerformanceReportMessageHelpPage = HelpPageFactory.CreateHelpPage(FdlPerformanceReportMessageHelpID);
			IHelpPage alarmsErrorsHelpPage = HelpPageFactory.CreateHelpPage(AlarmsErrorsHelpID);
			IHelpPage spareBitsHelpPage = HelpPageFactory.CreateHelpPage(SpareBitsHelpID);
			HelpRegistrationService.Register(feacPageID, feacHelpPage);
			HelpRegistrationService.Register(fdlBomPageID, fdlBitOrientedMessageHelpPage);
			HelpRegistrationService.Register(fdlPerformanceMessagePageID, fdlPerformanceReportMessageHelpPage);
			HelpRegistrationService.Register(E4E3E2AlarmsErrorsZoomInPageID, alarmsErrorsHelpPage);
			HelpRegistrationService.Register(E3E2AlarmsErrorsZoomInPageID, alarmsErrorsHelpPage);
			HelpRegistrationService.Register(DS3AlarmsErrorsZoomInPageID, alarmsErrorsHelpPage);
			HelpRegistrationService.Register(DS1AlarmsErrorsZoomInPageID, alarmsErrorsHelpPage);
			HelpRegistrationService.Register(E1AlarmsErrorsZoomInPageID, alarmsErrorsHelpPage);
			HelpRegistrationService.Register(E4AlarmsErrorsZoomInPageID, alarmsErrorsHelpPage);
			HelpRegistrationService.Register(E3AlarmsErrorsZoomInPageID, alarmsErrorsHelpPage);
			HelpRegistrationService.Register(spareBitsPageID, spareBitsHelpPage);

			////// Register Dynamic Views To Adaptive Content

			RegisterDynamicPageBuilder(m_globalInjectionConfigE4PageBuilder, DsnPdhAdaptiveContent);
			// Dynamic builders are tied to DsnPdhAdaptiveContent. InvalidateDsnPdhAdaptiveContent
			// can then deactivate them all in one call, and UpdateDynamicContentWorkspace can show
			// only those picked for the current mapping.
			RegisterDynamicPageBuilder(m_globalInjectionConfigE3PageBuilder, DsnPdhAdaptiveContent);
			RegisterDynamicPageBuilder(m_globalInjectionConfigE2PageBuilder, DsnPdhAdaptiveContent);
			RegisterDynamicPageBuilder(m_globalInjectionConfigE1PageBuilder, DsnPdhAdaptiveContent);
			RegisterDynamicPageBuilder(m_globalInjectionConfigDs3PageBuilder, DsnPdhAdaptiveContent);
			RegisterDynamicPageBuilder(m_globalInjectionConfigDs1PageBuilder, DsnPdhAdaptiveContent);

			RegisterDynamicPageBuilder(m_spareBitsPageBuilder, DsnPdhAdaptiveContent);
			RegisterDynamicPageBuilder(m_e4E3E2AlarmsErrorsPageBuilder, DsnPdhAdaptiveContent);
			RegisterDynamicPageBuilder(m_e3E2AlarmsErrorsPageBuilder, DsnPdhAdaptiveContent);
			RegisterDynamicPageBuilder(m_ds3AlarmsErrorsZoomInPageBuilder, DsnPdhAdaptiveContent);
			RegisterDynamicPageBuilder(m_ds1AlarmsErrorsZoomInPageBuilder, DsnPdhAdaptiveContent);
			RegisterDynamicPageBuilder(m_e1AlarmsErrorsZoomInPageBuilder, DsnPdhAdaptiveContent);
			RegisterDynamicPageBuilder(m_e4AlarmsErrorsZoomInPageBuilder, DsnPdhAdaptiveContent);
			RegisterDynamicPageBuilder(m_e3AlarmsErrorsZoomInPageBuilder, DsnPdhAdaptiveContent);

			RegisterDynamicPageBuilder(m_fdlBomPageBuilder, DsnPdhAdaptiveContent);
			RegisterDynamicPageBuilder(m_fdlPerformanceMessagePageBuilder, DsnPdhAdaptiveContent);
			RegisterDynamicPageBuilder(m_feacPageBuilder, DsnPdhAdaptiveContent);

			RegisterDynamicPageBuilder(m_ds3EpmsPageBuilder, DsnPdhAdaptiveContent);
			// The EPMS builders are registered after the IsDualRx choice, so whichever variant was
			// picked is the one registered.
			RegisterDynamicPageBuilder(m_ds1EpmsPageBuilder, DsnPdhAdaptiveContent);
			RegisterDynamicPageBuilder(m_e4EpmsPageBuilder, DsnPdhAdaptiveContent);
			RegisterDynamicPageBuilder(m_e3EpmsPageBuilder, DsnPdhAdaptiveContent);
			RegisterDynamicPageBuilder(m_e2EpmsPageBuilder, DsnPdhAdaptiveContent);
			RegisterDynamicPageBuilder(m_e1EpmsPageBuilder, DsnPdhAdaptiveContent);

			////// Register Static Builders

			RegisterStaticBuilder(m_e0FractionalFormBuilder);
			// Static builders stay registered regardless of architecture. They cover the
			// fractional popups and the three DS1 loop code forms and pages.
			RegisterStaticBuilder(m_ds0FractionalFormBuilder);

			RegisterStaticBuilder(m_closeWorkspaceFormBuilder);
			RegisterStaticBuilder(m_ds1LoopCodeConfigPageBuilder);

			RegisterStaticBuilder(m_ds1LoopUpWorkspaceFormBuilder);
			RegisterStaticBuilder(m_ds1LoopUpPageBuilder);

			RegisterStaticBuilder(m_ds1LoopDownWorkspaceFormBuilder);
			RegisterStaticBuilder(m_ds1LoopDownPageBuilder);
		}

		protected override void OnApplicationUninitialize()
		{
			// Releases the builder references and forms created in OnApplicationInitialize. After
			// this, methods that read the cleared builders, such as the Load methods or
			// OnApplicationActivate, would find null references.
			m_spareBitsPageBuilder = null;

			E3E2AlarmsErrorsZoomInPageID = null;
			m_e3E2AlarmsErrorsPageBuilder = null;

			// The property cleared here is E4E3AlarmsErrorsZoomInPageID, which
			// OnApplicationInitialize never assigns. E4E3E2AlarmsErrorsZoomInPageID keeps its
			// value.
			E4E3AlarmsErrorsZoomInPageID = null;
			m_e4E3E2AlarmsErrorsPageBuilder = null;

			DS3AlarmsErrorsZoomInPageID = null;
			m_ds3AlarmsErrorsZoomInPageBuilder = null;

			m_ds1AlarmsErrorsZoomInPageBuilder = null;

			m_e1AlarmsErrorsZoomInPageBuilder = null;

			m_e4AlarmsErrorsZoomInPageBuilder = null;

			m_e3AlarmsErrorsZoomInPageBuilder = null;

			m_globalInjectionConfigE4PageBuilder = null;

			m_globalInjectionConfigE3PageBuilder = null;

			m_globalInjectionConfigE2PageBuilder = null;

			m_globalInjectionConfigE1PageBuilder = null;

			m_globalInjectionConfigDs3PageBuilder = null;

			m_globalInjectionConfigDs1PageBuilder = null;

			// The FDL tab builder is cleared, but m_fdlTabWorkspaceShown keeps its last value.
			m_fdlTabWorkspaceBuilder = null;

			m_feacPageBuilder = null;

			Ds1LoopCodeConfigDeckWorkspaceID = null;
			Ds1LoopCodeConfigDeckWorkspaceBuilder = null;

			m_closeWorkspaceFormBuilder = null;
			// The loop code forms' builders and deck IDs are cleared, but Ds1LoopUpResultForm and
			// Ds1LoopDownResultForm are not reset here.
			Ds1LoopCodeConfigForm = null;
			m_ds1LoopCodeConfigPageBuilder = null;

			m_ds1LoopUpPageBuilder = null;
			m_ds1LoopUpWorkspaceFormBuilder = null;
			Ds1LoopUpDeckWorkspaceID = null;
			Ds1LoopUpDeckWorkspaceBuilder = null;

			m_ds1LoopDownPageBuilder = null;
			m_ds1LoopDownWorkspaceFormBuilder = null;
			Ds1LoopDownDeckWorkspaceID = null;
			Ds1LoopDownDeckWorkspaceBuilder = null;
		}

		/// <summary>
		/// Places each DS1 loop code page into the deck workspace of its own form. This needs
		/// OnApplicationInitialize to have run, since the forms, builders and deck IDs all come
		/// from it.
		/// </summary>
		protected override void OnApplicationActivate()
		{
			//// Ds1LoopbackPageBuilder

			Ds1LoopCodeConfigForm.WorkspaceRoot.ViewRegistration.Add(m_ds1LoopCodeConfigPageBuilder, ViewBuildingServices.CreateViewInfo(), Ds1LoopCodeConfigDeckWorkspaceID);

			//// Ds1LoopbackResultPageBuilder

			Ds1LoopUpResultForm.WorkspaceRoot.ViewRegistration.Add(m_ds1LoopUpPageBuilder, ViewBuildingServices.CreateViewInfo(), Ds1LoopUpDeckWorkspaceID);
			// The loop-down page goes into the loop-down form's deck, kept apart from the loop-up
			// form.
			Ds1LoopDownResultForm.WorkspaceRoot.ViewRegistration.Add(m_ds1LoopDownPageBuilder, ViewBuildingServices.CreateViewInfo(), Ds1LoopDownDeckWorkspaceID);
		}

		/// <summary>
		/// Undoes OnApplicationActivate by removing each page by its builder's ViewID from the form
		/// it was added to. It should only follow a matching activation.
		/// </summary>
		protected override void OnApplicationDeactivate()
		{
			//// Ds1LoopPageBuilder

			Ds1LoopCodeConfigForm.WorkspaceRoot.ViewRegistration.Remove(m_ds1LoopCodeConfigPageBuilder.ViewID);

			//// Ds1LoopPageResultBuilder

			Ds1LoopUpResultForm.WorkspaceRoot.ViewRegistration.Remove(m_ds1LoopUpPageBuilder.ViewID);
			Ds1LoopDownResultForm.WorkspaceRoot.ViewRegistration.Remove(m_ds1LoopDownPageBuilder.ViewID);
		}

		/// <summary>
		/// Read by IsTxPresent and IsRxPresent to skip Tx-only or Rx-only page groups.
		/// </summary>
		public DirectionConfiguration DirectionConfiguration { get; set; }

		public bool IsDualRx { get; set; }

		/// <summary>
		/// Target workspace IDs are write-only from outside. The update methods read them privately
		/// as the destinations for their page dictionaries.
		/// </summary>
		public ViewID EpmsContentDeckWorkspaceID { private get; set; }

		public ViewID FunctionsTabWorkspaceID { private get; set; }

		public ViewID SetupTabWorkspaceID { private get; set; }

		public ViewID ResultsTabWorkspaceID { private get; set; }

		/// <summary>
		/// Destination of the alarms/errors zoom-in pages filled by AddErrorsAlarmsPages.
		/// </summary>
		public ViewID ZoomInWorkspaceID { get; set; }

		/// <summary>
		/// Zoom-in page IDs assigned in OnApplicationInitialize and read by the
		/// ZoomInBoxLayoutParam getters. A getter used before initialization would wrap a null ID.
		/// </summary>
		public ViewID E3E2AlarmsErrorsZoomInPageID { get; private set; }

		public ViewID E4E3AlarmsErrorsZoomInPageID { get; private set; }

		public ViewID E4E3E2AlarmsErrorsZoomInPageID { get; private set; }

		public ViewID DS3AlarmsErrorsZoomInPageID { get; private set; }

		public ViewID DS1AlarmsErrorsZoomInPageID { get; private set; }

		public ViewID E1AlarmsErrorsZoomInPageID { get; private set; }

		public ViewID E3AlarmsErrorsZoomInPageID { get; private set; }

		public ViewID E4AlarmsErrorsZoomInPageID { get; private set; }

		/// <summary>
		/// Updates the DSn/PDH active architecture
		/// </summary>
		/// <param name="adaptiveContentTx">the active Tx architecture</param>
		/// <param name="adaptiveContentRx">the active Rx architecture</param>
		public void UpdateDsnPdhAdaptiveContent(IDsnPdhAdaptiveContent adaptiveContentTx, IDsnPdhAdaptiveContent adaptiveContentRx)
		{				
			// Both mappings are reset first, so a null argument leaves its direction at None
			// instead of keeping the previous mapping.
			DsnPdhMappingRx = DsnPdhMapping.None;
			DsnPdhMappingTx = DsnPdhMapping.None;

			if (adaptiveContentRx != null)
			{
				DsnPdhMappingRx = adaptiveContentRx.Mapping;
			}

			if (adaptiveContentTx != null)
			{
				DsnPdhMappingTx = adaptiveContentTx.Mapping;
			}

			// The configuration form title prefers the Rx DS1 caption and falls back to Tx. With
			// both arguments null the title keeps its previous text.
			if (adaptiveContentRx != null)
			{
				Ds1LoopCodeConfigForm.TitleBarText.Text = String.Format(LanguageResources.Ds1LoopCodeConfiguration, adaptiveContentRx.LayerAndMappingGlobalizationProcessor.Ds1Caption);
			}
			else if (adaptiveContentTx != null)
			{
				Ds1LoopCodeConfigForm.TitleBarText.Text = String.Format(LanguageResources.Ds1LoopCodeConfiguration, adaptiveContentTx.LayerAndMappingGlobalizationProcessor.Ds1Caption);
			}

			// Zoom-in and performance monitoring pages follow Rx only, and injection pages follow
			// Tx only. AddGlobalErrorAlarmInjectionPages reads DsnPdhMappingTx, so it has to run
			// after the mapping assignments above.
			AddErrorsAlarmsPages(adaptiveContentRx);
			AddGlobalErrorAlarmInjectionPages(adaptiveContentTx); 
			AddPerformanceMonitoringPages(adaptiveContentRx);

			// This dictionary collects the function-tab pages. Spare bits and FEAC add to it,
			// while AddFdlPage keeps its own dictionary for the FDL tab workspace.
			var listOfViewsToAdd = new Dictionary<ViewID, IViewInfo>();
			// FDL runs before spare bits and FEAC because it may register its own tab workspace
			// under FunctionsTabWorkspaceID before that workspace's contents are updated below.
			AddFdlPage(adaptiveContentTx, adaptiveContentRx);
			AddSpareBitsPage(adaptiveContentTx, adaptiveContentRx, listOfViewsToAdd);
			AddDs3FeaPage(adaptiveContentTx, adaptiveContentRx, listOfViewsToAdd);
			ConfigureFractionalPopup(adaptiveContentTx, adaptiveContentRx);

			// The function-tab workspace is updated once, after every contributor has added its
			// pages. With no qualifying mapping the dictionary goes out empty.
			UpdateDynamicContentWorkspace(FunctionsTabWorkspaceID, listOfViewsToAdd, DsnPdhAdaptiveContent);
		}

		/// <summary>
		/// De-activates the previous DSN architecture
		/// </summary>
		public void InvalidateDsnPdhAdaptiveContent()
		{
			// Deactivates every builder registered dynamically against DsnPdhAdaptiveContent, then
			// removes the injection layers. RegisterGlobalInjectionLayers adds layers without
			// checking for existing ones, so this should run before the next
			// UpdateDsnPdhAdaptiveContent.
			DeactivateDynamicApplicationPageBuilders(DsnPdhAdaptiveContent);
			UnregisterGlobalInjectionLayers();
		}

		/// <summary>
		/// Set only by UpdateDsnPdhAdaptiveContent, or to None by the constructor.
		/// </summary>
		public DsnPdhMapping DsnPdhMappingRx { get; private set; }

		public DsnPdhMapping DsnPdhMappingTx { get; private set; }

		/// <summary>
		/// Starts as EventCount once OnApplicationInitialize runs.
		/// </summary>
		public FdlRxViews FdlSelectedRxView { get; set; }

		/// <summary>
		/// Each Load method asks the primary workspace to load the page by its builder's ViewID.
		/// The builder is whichever single- or dual-port variant was chosen at initialization.
		/// </summary>
		public void LoadE1PerformanceMonitoringPage()
		{
			PrimaryApplicationWorkspaceService.ViewActivation.LoadView(m_e1EpmsPageBuilder.ViewID);
		}

		public void LoadE2PerformanceMonitoringPage()
		{
			PrimaryApplicationWorkspaceService.ViewActivation.LoadView(m_e2EpmsPageBuilder.ViewID);
		}

		public void LoadE3PerformanceMonitoringPage()
		{
			PrimaryApplicationWorkspaceService.ViewActivation.LoadView(m_e3EpmsPageBuilder.ViewID);
		}

		public void LoadE4PerformanceMonitoringPage()
		{
			PrimaryApplicationWorkspaceService.ViewActivation.LoadView(m_e4EpmsPageBuilder.ViewID);
		}

		public void LoadDs1PerformanceMonitoringPage()
		{
			PrimaryApplicationWorkspaceService.ViewActivation.LoadView(m_ds1EpmsPageBuilder.ViewID);
		}

		public void LoadDs3PerformanceMonitoringPage()
		{
			PrimaryApplicationWorkspaceService.ViewActivation.LoadView(m_ds3EpmsPageBuilder.ViewID);
		}

		/// <summary>
		/// Each get returns a new ZoomInBoxLayoutParam wrapping a show-view action for the stored
		/// page ID. No instance is cached.
		/// </summary>
		public IZoomInBoxLayoutParam E3E2ZoomInBoxLayoutParam
		{
			get
			{
				return new ZoomInBoxLayoutParam(ViewBuildingServices.CreateShowViewAction(E3E2AlarmsErrorsZoomInPageID));
			}
		}
		
		public IZoomInBoxLayoutParam E4E3E2ZoomInBoxLayoutParam
		{
			get
			{
				return new ZoomInBoxLayoutParam(ViewBuildingServices.CreateShowViewAction(E4E3E2AlarmsErrorsZoomInPageID));
			}
		}
		
		/// <summary>
		/// Any configuration other than RxOnly counts as having Tx, so both-direction setups pass.
		/// IsRxPresent below mirrors this with TxOnly.
		/// </summary>
		private bool IsTxPresent()
		{
			return DirectionConfiguration != DirectionConfiguration.RxOnly;
		}

		private bool IsRxPresent()
		{
			return DirectionConfiguration != DirectionConfiguration.TxOnly;
		}

		/// <summary>
		/// Each of the six injection layers is removed only if the registry reports it. This lets
		/// unregistering run safely after any mapping, including one that added nothing.
		/// </summary>
		private void UnregisterGlobalInjectionLayers()
		{
			// The layer map is fetched once, before any removals, and the six ContainsKey checks
			// all read from it.
			var registeredLayers = GlobalInjectionSubViewIdProviderLayoutParam.GetLayers();
			if (registeredLayers.ContainsKey(DbGlobalDs1InjectionProcessor.Ds1InjectionOrganizationId))
			   GlobalInjectionSubViewIdProviderLayoutParam.RemoveLayer(DbGlobalDs1InjectionProcessor.Ds1InjectionOrganizationId);
			if (registeredLayers.ContainsKey(DbGlobalDs3InjectionProcessor.Ds3InjectionOrganizationId))
			   GlobalInjectionSubViewIdProviderLayoutParam.RemoveLayer(DbGlobalDs3InjectionProcessor.Ds3InjectionOrganizationId);
			if (registeredLayers.ContainsKey(DbGlobalE1InjectionProcessor.E1InjectionOrganizationId))
			   GlobalInjectionSubViewIdProviderLayoutParam.RemoveLayer(DbGlobalE1InjectionProcessor.E1InjectionOrganizationId);
			if (registeredLayers.ContainsKey(DbGlobalE2InjectionProcessor.E2InjectionOrganizationId))
			   GlobalInjectionSubViewIdProviderLayoutParam.RemoveLayer(DbGlobalE2InjectionProcessor.E2InjectionOrganizationId);
			if (registeredLayers.ContainsKey(DbGlobalE3InjectionProcessor.E3InjectionOrganizationId))
			   GlobalInjectionSubViewIdProviderLayoutParam.RemoveLayer(DbGlobalE3InjectionProcessor.E3InjectionOrganizationId);
			if (registeredLayers.ContainsKey(DbGlobalE4InjectionProcessor.E4InjectionOrganizationId))
			   GlobalInjectionSubViewIdProviderLayoutParam.RemoveLayer(DbGlobalE4InjectionProcessor.E4InjectionOrganizationId);
		}

		/// <summary>
		/// Adds one injection layer per signal level named in the mapping, together with the
		/// matching configuration page for the injection deck. For example, E3E2E1 adds the E1, E2
		/// and E3 layers and their three pages. Any mapping not listed, None included, adds
		/// nothing.
		/// </summary>
		private void RegisterGlobalInjectionLayers(DsnPdhMapping mapping, Dictionary<ViewID, IViewInfo> listOfViewsToAdd)
		{
			// Dictionary.Add throws on a duplicate key. This is safe here only because each case
			// adds a given ViewID once and the caller starts from a fresh dictionary.
			switch (mapping)
			{
				case DsnPdhMapping.Ds1:
				{
					GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(DbGlobalDs1InjectionProcessor.Ds1InjectionOrganizationId, m_globalInjectionConfigDs1PageBuilder.ViewID);
					listOfViewsToAdd.Add(m_globalInjectionConfigDs1PageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
				}
				break;

				case DsnPdhMapping.Ds3:
				{
					GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(DbGlobalDs3InjectionProcessor.Ds3InjectionOrganizationId, m_globalInjectionConfigDs3PageBuilder.ViewID);
					listOfViewsToAdd.Add(m_globalInjectionConfigDs3PageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
				}
				break;

				// Ds3Ds1 registers the DS1 layer before DS3, and the pages follow the same order.
				// E3E2 and E4E3 below each pair their two layers in their own order.
				case DsnPdhMapping.Ds3Ds1:
				{
					GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(DbGlobalDs1InjectionProcessor.Ds1InjectionOrganizationId, m_globalInjectionConfigDs1PageBuilder.ViewID);
					GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(DbGlobalDs3InjectionProcessor.Ds3InjectionOrganizationId, m_globalInjectionConfigDs3PageBuilder.ViewID);

					listOfViewsToAdd.Add(m_globalInjectionConfigDs1PageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
					listOfViewsToAdd.Add(m_globalInjectionConfigDs3PageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
				}
				break;

				case DsnPdhMapping.Ds3E1:
				{
					GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(DbGlobalDs3InjectionProcessor.Ds3InjectionOrganizationId, m_globalInjectionConfigDs3PageBuilder.ViewID);
					GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(DbGlobalE1InjectionProcessor.E1InjectionOrganizationId, m_globalInjectionConfigE1PageBuilder.ViewID);

					listOfViewsToAdd.Add(m_globalInjectionConfigDs3PageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
					listOfViewsToAdd.Add(m_globalInjectionConfigE1PageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
				}
				break;

				case DsnPdhMapping.E1:
				{
					GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(DbGlobalE1InjectionProcessor.E1InjectionOrganizationId, m_globalInjectionConfigE1PageBuilder.ViewID);
					listOfViewsToAdd.Add(m_globalInjectionConfigE1PageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
				}
				break;

				case DsnPdhMapping.E2:
				{
					GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(DbGlobalE2InjectionProcessor.E2InjectionOrganizationId, m_globalInjectionConfigE2PageBuilder.ViewID);
					listOfViewsToAdd.Add(m_globalInjectionConfigE2PageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
				}
				break;

				case DsnPdhMapping.E3:
				{
					GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(DbGlobalE3InjectionProcessor.E3InjectionOrganizationId, m_globalInjectionConfigE3PageBuilder.ViewID);
					listOfViewsToAdd.Add(m_globalInjectionConfigE3PageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
				}
				break;

				case DsnPdhMapping.E3E2:
				{
					GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(DbGlobalE3InjectionProcessor.E3InjectionOrganizationId, m_globalInjectionConfigE3PageBuilder.ViewID);
					GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(DbGlobalE2InjectionProcessor.E2InjectionOrganizationId, m_globalInjectionConfigE2PageBuilder.ViewID);

					listOfViewsToAdd.Add(m_globalInjectionConfigE3PageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
					listOfViewsToAdd.Add(m_globalInjectionConfigE2PageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
				}
				break;

				case DsnPdhMapping.E4:
				{
					GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(DbGlobalE4InjectionProcessor.E4InjectionOrganizationId, m_globalInjectionConfigE4PageBuilder.ViewID);
					listOfViewsToAdd.Add(m_globalInjectionConfigE4PageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
				}
				break;

				case DsnPdhMapping.E4E3:
				{
					GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(DbGlobalE3InjectionProcessor.E3InjectionOrganizationId, m_globalInjectionConfigE3PageBuilder.ViewID);
					GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(DbGlobalE4InjectionProcessor.E4InjectionOrganizationId, m_globalInjectionConfigE4PageBuilder.ViewID);

					listOfViewsToAdd.Add(m_globalInjectionConfigE3PageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
					listOfViewsToAdd.Add(m_globalInjectionConfigE4PageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
				}
				break;

				// The three-layer and four-layer cases register from the lowest level upward, and
				// the pages are added in that same order.
				case DsnPdhMapping.E4E3E2:
				{
					GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(DbGlobalE2InjectionProcessor.E2InjectionOrganizationId, m_globalInjectionConfigE2PageBuilder.ViewID);
					GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(DbGlobalE3InjectionProcessor.E3InjectionOrganizationId, m_globalInjectionConfigE3PageBuilder.ViewID);
					GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(DbGlobalE4InjectionProcessor.E4InjectionOrganizationId, m_globalInjectionConfigE4PageBuilder.ViewID);

					listOfViewsToAdd.Add(m_globalInjectionConfigE2PageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
					listOfViewsToAdd.Add(m_globalInjectionConfigE3PageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
					listOfViewsToAdd.Add(m_globalInjectionConfigE4PageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
				}
				break;

				case DsnPdhMapping.E3E2E1:
				{
					GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(DbGlobalE1InjectionProcessor.E1InjectionOrganizationId, m_globalInjectionConfigE1PageBuilder.ViewID);
					GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(DbGlobalE2InjectionProcessor.E2InjectionOrganizationId, m_globalInjectionConfigE2PageBuilder.ViewID);
					GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(DbGlobalE3InjectionProcessor.E3InjectionOrganizationId, m_globalInjectionConfigE3PageBuilder.ViewID);

					listOfViewsToAdd.Add(m_globalInjectionConfigE1PageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
					listOfViewsToAdd.Add(m_globalInjectionConfigE2PageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
					listOfViewsToAdd.Add(m_globalInjectionConfigE3PageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
				}
				break;

				case DsnPdhMapping.E4E3E2E1:
				{
					GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(DbGlobalE1InjectionProcessor.E1InjectionOrganizationId, m_globalInjectionConfigE1PageBuilder.ViewID);
					GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(DbGlobalE2InjectionProcessor.E2InjectionOrganizationId, m_globalInjectionConfigE2PageBuilder.ViewID);
					GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(DbGlobalE3InjectionProcessor.E3InjectionOrganizationId, m_globalInjectionConfigE3PageBuilder.ViewID);
					GlobalInjectionSubViewIdProviderLayoutParam.AddLayer(DbGlobalE4InjectionProcessor.E4InjectionOrganizationId, m_globalInjectionConfigE4PageBuilder.ViewID);

					listOfViewsToAdd.Add(m_globalInjectionConfigE1PageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
					listOfViewsToAdd.Add(m_globalInjectionConfigE2PageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
					listOfViewsToAdd.Add(m_globalInjectionConfigE3PageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
					listOfViewsToAdd.Add(m_globalInjectionConfigE4PageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
				}
				break;                
			}
		}

		/// <summary>
		/// Picks the FDL pages for the current Tx and Rx mappings. It then registers the FDL tab
		/// workspace in, or removes it from, the functions tab, and fills it with its own
		/// dictionary.
		/// </summary>
		private void AddFdlPage(IDsnPdhAdaptiveContent adaptiveContentTx, IDsnPdhAdaptiveContent adaptiveContentRx)
		{
			////// Fdl

			var listOfViewsToAdd = new Dictionary<ViewID, IViewInfo>();
			// FDL applies only to Ds1 and Ds3Ds1 with FDL enabled, checked for Rx first and then
			// Tx. Either direction alone is enough.
			bool shouldFdlPageBeShown = false;

			if (adaptiveContentRx != null && adaptiveContentRx.IsFdlEnabled)
			{
				if (adaptiveContentRx.Mapping == DsnPdhMapping.Ds1 || adaptiveContentRx.Mapping == DsnPdhMapping.Ds3Ds1)
				{
					// The tab view info takes a title, an empty string, true and a tab order. The
					// bit-oriented message page is order 1 and the performance report page is
					// order 2.
					listOfViewsToAdd.Add(m_fdlBomPageBuilder.ViewID, ViewBuildingServices.CreateTabViewInfo(LanguageResources.BitOrientedMessage, "", true, 1));
					listOfViewsToAdd.Add(m_fdlPerformanceMessagePageBuilder.ViewID, ViewBuildingServices.CreateTabViewInfo(LanguageResources.PerformanceReportMessage, "", true, 2));
					shouldFdlPageBeShown = true;
				}
			}

			if (adaptiveContentTx != null && adaptiveContentTx.IsFdlEnabled)
			{
				// Tx adds the pages only if Rx did not. Both pages are always added together, so
				// checking the BOM key alone avoids duplicate-key exceptions for both.
				if (!listOfViewsToAdd.ContainsKey(m_fdlBomPageBuilder.ViewID) && (adaptiveContentTx.Mapping == DsnPdhMapping.Ds1 || adaptiveContentTx.Mapping == DsnPdhMapping.Ds3Ds1))
				{
					listOfViewsToAdd.Add(m_fdlBomPageBuilder.ViewID, ViewBuildingServices.CreateTabViewInfo(LanguageResources.BitOrientedMessage, "", true, 1));
					listOfViewsToAdd.Add(m_fdlPerformanceMessagePageBuilder.ViewID, ViewBuildingServices.CreateTabViewInfo(LanguageResources.PerformanceReportMessage, "", true, 2));
					shouldFdlPageBeShown = true;
				}
			}

			// The workspace is registered only on the first transition to needing it. Later
			// updates reuse it and only refresh its pages.
			if (!m_fdlTabWorkspaceShown)
			{
				if (shouldFdlPageBeShown)
				{
					PrimaryApplicationWorkspaceService.WorkspaceRegistration.Add(m_fdlTabWorkspaceBuilder, ViewBuildingServices.CreateTabViewInfo(LanguageResources.FDL, "", true, 2), FunctionsTabWorkspaceID);
					m_fdlTabWorkspaceShown = true;
				}
			}

			if (shouldFdlPageBeShown)
			{
				// The FDL pages go into the FDL tab workspace itself, not into the functions tab
				// dictionary.
				UpdateDynamicContentWorkspace(m_fdlTabWorkspaceBuilder.ViewID, listOfViewsToAdd, DsnPdhAdaptiveContent);
			}

			// When no direction qualifies, the FDL tab workspace is removed and the flag is reset.
			// The next qualifying update then registers it again.
			if (m_fdlTabWorkspaceShown && !shouldFdlPageBeShown)
			{
				PrimaryApplicationWorkspaceService.WorkspaceRegistration.Remove(m_fdlTabWorkspaceBuilder.ViewID);
				m_fdlTabWorkspaceShown = false;
			}
		}
		
		/// <summary>
		/// FEAC is offered for Ds3, Ds3Ds1 and Ds3E1 when FEAC is enabled. Rx is checked first, and
		/// Tx adds it only if Rx did not. It goes into the shared function-tab dictionary at tab
		/// order 1.
		/// </summary>
		private void AddDs3FeaPage(IDsnPdhAdaptiveContent adaptiveContentTx, IDsnPdhAdaptiveContent adaptiveContentRx, Dictionary<ViewID, IViewInfo> listOfViewsToAdd)
		{
			if (adaptiveContentRx != null && adaptiveContentRx.IsFeacEnabled)
			{
				if (adaptiveContentRx.Mapping == DsnPdhMapping.Ds3 || adaptiveContentRx.Mapping == DsnPdhMapping.Ds3Ds1 || adaptiveContentRx.Mapping == DsnPdhMapping.Ds3E1)
				{
					listOfViewsToAdd.Add(m_feacPageBuilder.ViewID, ViewBuildingServices.CreateTabViewInfo(LanguageResources.FEAC, "", true, 1));
				}
			}

			if (adaptiveContentTx != null && adaptiveContentTx.IsFeacEnabled)
			{
				if (!listOfViewsToAdd.ContainsKey(m_feacPageBuilder.ViewID) && (adaptiveContentTx.Mapping == DsnPdhMapping.Ds3 || adaptiveContentTx.Mapping == DsnPdhMapping.Ds3Ds1 || adaptiveContentTx.Mapping == DsnPdhMapping.Ds3E1))
				{
					listOfViewsToAdd.Add(m_feacPageBuilder.ViewID, ViewBuildingServices.CreateTabViewInfo(LanguageResources.FEAC, "", true, 1));
				}
			}
		}

		/// <summary>
		/// Chooses the fractional popup from the Rx mapping alone. DS0 is used for Ds1 and Ds3Ds1;
		/// E0 for E1, E2E1, E3E2E1, E4E3E2E1 and Ds3E1; none for other Rx mappings. With Rx null,
		/// the previous choice stays in place.
		/// </summary>
		private void ConfigureFractionalPopup(IDsnPdhAdaptiveContent adaptiveContentTx, IDsnPdhAdaptiveContent adaptiveContentRx)
		{
			if (adaptiveContentRx != null)
			{
				if (adaptiveContentRx.Mapping == DsnPdhMapping.Ds1 || adaptiveContentRx.Mapping == DsnPdhMapping.Ds3Ds1)
				{
					// The form is created on first need and then reused, so switching between DS1
					// and E1 mappings swaps between two long-lived forms.
					if (m_ds0FractionalForm == null)
					{
						m_ds0FractionalForm = m_ds0FractionalFormBuilder.CreateForm();
					}

					FractionalConfigForm = m_ds0FractionalForm;
				}
				else if (adaptiveContentRx.Mapping == DsnPdhMapping.E1 || adaptiveContentRx.Mapping == DsnPdhMapping.E2E1 || adaptiveContentRx.Mapping == DsnPdhMapping.E3E2E1 || adaptiveContentRx.Mapping == DsnPdhMapping.E4E3E2E1 || adaptiveContentRx.Mapping == DsnPdhMapping.Ds3E1)
				{
					if (m_e0FractionalForm == null)
					{
						m_e0FractionalForm = m_e0FractionalFormBuilder.CreateForm();
					}

					FractionalConfigForm = m_e0FractionalForm;
				}
				else
				{
					// Rx mappings without a fractional layer, such as Ds3 or E4, leave
					// FractionalConfigForm null.
					FractionalConfigForm = null;
				}
			}
		}

		/// <summary>
		/// Adds the spare bits tab at order 4 when either mapping contains PDH, as judged by
		/// DsnPdhUtil.ContainsPdh. Rx is checked first and Tx only fills in if the key is still
		/// absent.
		/// </summary>
		private void AddSpareBitsPage(IDsnPdhAdaptiveContent adaptiveContentTx, IDsnPdhAdaptiveContent adaptiveContentRx, Dictionary<ViewID, IViewInfo> listOfViewsToAdd)
		{
			if (adaptiveContentRx != null)
			{
				if (DsnPdhUtil.ContainsPdh(adaptiveContentRx.Mapping))
				{
					listOfViewsToAdd.Add(m_spareBitsPageBuilder.ViewID, ViewBuildingServices.CreateTabViewInfo(LanguageResources.SpareBits, "", true, 4));
				}
			}

			if (adaptiveContentTx != null)
			{
				if (!listOfViewsToAdd.ContainsKey(m_spareBitsPageBuilder.ViewID) && DsnPdhUtil.ContainsPdh(adaptiveContentTx.Mapping))
				{
					listOfViewsToAdd.Add(m_spareBitsPageBuilder.ViewID, ViewBuildingServices.CreateTabViewInfo(LanguageResources.SpareBits, "", true, 4));
				}
			}
		}

		/// <summary>
		/// Injection configuration pages follow the Tx side only and are skipped when the setup is
		/// Rx-only. With Tx present but no Tx content, an empty dictionary is still passed on to
		/// the injection deck.
		/// </summary>
		private void AddGlobalErrorAlarmInjectionPages(IDsnPdhAdaptiveContent adaptiveContent)
		{
			if (!IsTxPresent())
			{
				return;
			}

			Dictionary<ViewID, IViewInfo> listOfViewsToAdd = new Dictionary<ViewID, IViewInfo>();
			if (adaptiveContent != null)
			{				
				// DsnPdhMappingTx was already set from adaptiveContent by
				// UpdateDsnPdhAdaptiveContent, so it equals adaptiveContent.Mapping here.
				RegisterGlobalInjectionLayers(DsnPdhMappingTx, listOfViewsToAdd);
			}

			// Unlike the other updates, this targets the injection popup's workspace root and deck
			// ID from GlobalInjectionViewAccessor, not the primary workspace.
			UpdateDynamicContentWorkspace(GlobalInjectionViewAccessor.GlobalInjectionPopupWorkspaceRoot, GlobalInjectionViewAccessor.GlobalInjectionConfigDeckWorkspaceViewId, listOfViewsToAdd, DsnPdhAdaptiveContent);
		}

		/// <summary>
		/// Builds the alarms/errors zoom-in page for the Rx mapping and skips entirely for Tx-only
		/// setups. At most one page is added; mappings without a case leave the dictionary empty.
		/// </summary>
		private void AddErrorsAlarmsPages(IDsnPdhAdaptiveContent adaptiveContent)
		{
			if (!IsRxPresent())
			{
				return;
			}

			Dictionary<ViewID, IViewInfo> listOfViewsToAdd = new Dictionary<ViewID, IViewInfo>();
			if (adaptiveContent != null)
			{
				// PDH mappings are checked before DSn ones, and each group has its own switch. A
				// mapping that is neither adds nothing.
				if (DsnPdhUtil.IsPdh(adaptiveContent.Mapping))
				{
					switch (adaptiveContent.Mapping)
					{
						case DsnPdhMapping.E4E3E2E1:
							{
								// Multi-layer mappings use the combined zoom-in page, titled with
								// the layer caption plus the position title from
								// GetZoomInPageTitle. E4E3E2E1 uses the E4E3E2 page, and E3E2E1
								// below uses the E3E2 page.
								listOfViewsToAdd.Add(m_e4E3E2AlarmsErrorsPageBuilder.ViewID, new ViewInfo(String.Format("{0} {1}", adaptiveContent.LayerAndMappingGlobalizationProcessor.E4E3E2Caption, GuiDsnPdhUtil.GetZoomInPageTitle(adaptiveContent.DsnPdhPositionContainer)), ""));
							}
							break;

						case DsnPdhMapping.E3E2E1:
							{
								listOfViewsToAdd.Add(m_e3E2AlarmsErrorsPageBuilder.ViewID, new ViewInfo(String.Format("{0} {1}", adaptiveContent.LayerAndMappingGlobalizationProcessor.E3E2Caption, GuiDsnPdhUtil.GetZoomInPageTitle(adaptiveContent.DsnPdhPositionContainer)), ""));
							}
							break;

						case DsnPdhMapping.E1:
							{
								// Single-layer pages use the plain caption for that layer, with no
								// position suffix.
								listOfViewsToAdd.Add(m_e1AlarmsErrorsZoomInPageBuilder.ViewID, new ViewInfo(adaptiveContent.LayerAndMappingGlobalizationProcessor.E1Caption, ""));
							}
							break;

						case DsnPdhMapping.E3:
							{
								listOfViewsToAdd.Add(m_e3AlarmsErrorsZoomInPageBuilder.ViewID, new ViewInfo(adaptiveContent.LayerAndMappingGlobalizationProcessor.E3Caption, ""));
							}
							break;

						case DsnPdhMapping.E4:
							{
								listOfViewsToAdd.Add(m_e4AlarmsErrorsZoomInPageBuilder.ViewID, new ViewInfo(adaptiveContent.LayerAndMappingGlobalizationProcessor.E4Caption, ""));
							}
							break;
					}
				}
				else if (DsnPdhUtil.IsDsn(adaptiveContent.Mapping))
				{
					// DSn mappings handled here are Ds3 and Ds1 only.
					switch (adaptiveContent.Mapping)
					{
						case DsnPdhMapping.Ds3:
							{
								listOfViewsToAdd.Add(m_ds3AlarmsErrorsZoomInPageBuilder.ViewID, new ViewInfo(adaptiveContent.LayerAndMappingGlobalizationProcessor.Ds3Caption, ""));
							}
							break;

						case DsnPdhMapping.Ds1:
							{
								listOfViewsToAdd.Add(m_ds1AlarmsErrorsZoomInPageBuilder.ViewID, new ViewInfo(adaptiveContent.LayerAndMappingGlobalizationProcessor.Ds1Caption, ""));
							}
							break;
					}
				}
			}

			// Called even with an empty dictionary, which happens when Rx content is null or the
			// mapping has no case.
			UpdateDynamicContentWorkspace(ZoomInWorkspaceID, listOfViewsToAdd, DsnPdhAdaptiveContent);
		}

		/// <summary>
		/// Adds one performance monitoring page per layer named in the Rx mapping, for Rx-capable
		/// setups only. For example, E4E3 gives the E4 and E3 pages, and Ds3E1 gives DS3 and E1.
		/// </summary>
		private void AddPerformanceMonitoringPages(IDsnPdhAdaptiveContent adaptiveContent)
		{
			if (!IsRxPresent())
			{
				return;
			}

			Dictionary<ViewID, IViewInfo> listOfViewsToAdd = new Dictionary<ViewID, IViewInfo>();
			if (adaptiveContent != null)
			{
				// Each case adds each ViewID at most once, so Dictionary.Add cannot see a
				// duplicate key within one call.
				switch (adaptiveContent.Mapping)
				{
					case DsnPdhMapping.E4E3E2E1:
						{
							listOfViewsToAdd.Add(m_e4EpmsPageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
							listOfViewsToAdd.Add(m_e3EpmsPageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
							listOfViewsToAdd.Add(m_e2EpmsPageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
							listOfViewsToAdd.Add(m_e1EpmsPageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
						}
						break;

					case DsnPdhMapping.E4E3E2:
						{
							listOfViewsToAdd.Add(m_e4EpmsPageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
							listOfViewsToAdd.Add(m_e3EpmsPageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
							listOfViewsToAdd.Add(m_e2EpmsPageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
						}
						break;

					case DsnPdhMapping.E4E3:
						{
							listOfViewsToAdd.Add(m_e4EpmsPageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
							listOfViewsToAdd.Add(m_e3EpmsPageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
						}
						break;

					case DsnPdhMapping.E3E2E1:
						{
							listOfViewsToAdd.Add(m_e3EpmsPageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
							listOfViewsToAdd.Add(m_e2EpmsPageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
							listOfViewsToAdd.Add(m_e1EpmsPageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
						}
						break;

					case DsnPdhMapping.E3E2:
						{
							listOfViewsToAdd.Add(m_e3EpmsPageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
							listOfViewsToAdd.Add(m_e2EpmsPageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
						}
						break;

					case DsnPdhMapping.E2E1:
						{
							listOfViewsToAdd.Add(m_e2EpmsPageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
							listOfViewsToAdd.Add(m_e1EpmsPageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
						}
						break;

					case DsnPdhMapping.E1:
						{
							listOfViewsToAdd.Add(m_e1EpmsPageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
						}
						break;

					case DsnPdhMapping.E2:
						{
							listOfViewsToAdd.Add(m_e2EpmsPageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
						}
						break;

					case DsnPdhMapping.E3:
						{
							listOfViewsToAdd.Add(m_e3EpmsPageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
						}
						break;

					case DsnPdhMapping.E4:
						{
							listOfViewsToAdd.Add(m_e4EpmsPageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
						}
						break;

					case DsnPdhMapping.Ds3:
						{
							listOfViewsToAdd.Add(m_ds3EpmsPageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
						}
						break;

					case DsnPdhMapping.Ds1:
						{
							listOfViewsToAdd.Add(m_ds1EpmsPageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
						}
						break;

					case DsnPdhMapping.Ds3Ds1:
						{
							listOfViewsToAdd.Add(m_ds3EpmsPageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
							listOfViewsToAdd.Add(m_ds1EpmsPageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
						}
						break;

					case DsnPdhMapping.Ds3E1:
						{
							listOfViewsToAdd.Add(m_ds3EpmsPageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
							listOfViewsToAdd.Add(m_e1EpmsPageBuilder.ViewID, ViewBuildingServices.CreateViewInfo());
						}
						break;
				}
			}

			// The pages go to EpmsContentDeckWorkspaceID. With Rx null, the dictionary is empty.
			UpdateDynamicContentWorkspace(EpmsContentDeckWorkspaceID, listOfViewsToAdd, DsnPdhAdaptiveContent);
		}

		#region DS0 Popup management
		/// <summary>
		/// Set by ConfigureFractionalPopup to the cached DS0 or E0 form, or to null.
		/// </summary>
		public IApplicationForm FractionalConfigForm { get; private set; }
		#endregion

		#region Ds1Loopback Popup and Action management
		/// <summary>
		/// Created once in OnApplicationInitialize. Its title is updated from the DS1 caption on
		/// each architecture update.
		/// </summary>
		public ICloseWorkspaceForm Ds1LoopCodeConfigForm { get; private set; }

		public IDs1LoopCodeWorkspaceForm Ds1LoopUpResultForm { get; private set; }

		public IDs1LoopCodeWorkspaceForm Ds1LoopDownResultForm { get; private set; }

		/// <summary>
		/// Called for the ICloseWorkspaceForm builder. The true argument is passed as-is to
		/// CloseWorkspaceForm.
		/// </summary>
		public ICloseWorkspaceForm CreateWorkspaceForm(IWorkContext workContext, WorkspaceBuilder workspaceBuilder)
		{
			return new CloseWorkspaceForm(workContext, workspaceBuilder, true);
		}

		/// <summary>
		/// Implemented explicitly because both creator methods share one parameter list and differ
		/// only in return type. C# cannot overload on return type alone.
		/// </summary>
		IDs1LoopCodeWorkspaceForm IApplicationWorkspaceFormCreator<IDs1LoopCodeWorkspaceForm>.CreateWorkspaceForm(IWorkContext workContext, WorkspaceBuilder workspaceBuilder)
		{
			return new Ds1LoopCodeWorkspaceForm(workContext, workspaceBuilder, true);
		}
		#endregion

		#region IZoomInBoxLayoutParam
		/// <summary>
		/// Like the E3E2 and E4E3E2 getters above, each of these returns a new parameter object
		/// whose show-view action targets the stored zoom-in page ID.
		/// </summary>
		public IZoomInBoxLayoutParam DS3ZoomInBoxLayoutParam
		{
			get
			{
				return new ZoomInBoxLayoutParam(ViewBuildingServices.CreateShowViewAction(DS3AlarmsErrorsZoomInPageID));
			}
		}
		
		public IZoomInBoxLayoutParam DS1ZoomInBoxLayoutParam
		{
			get
			{
				return new ZoomInBoxLayoutParam(ViewBuildingServices.CreateShowViewAction(DS1AlarmsErrorsZoomInPageID));
			}
		}
		
		public IZoomInBoxLayoutParam E1ZoomInBoxLayoutParam
		{
			get
			{
				return new ZoomInBoxLayoutParam(ViewBuildingServices.CreateShowViewAction(E1AlarmsErrorsZoomInPageID));
			}
		}
		
		public IZoomInBoxLayoutParam E3ZoomInBoxLayoutParam
		{
			get
			{
				return new ZoomInBoxLayoutParam(ViewBuildingServices.CreateShowViewAction(E3AlarmsErrorsZoomInPageID));
			}
		}
		
		public IZoomInBoxLayoutParam E4ZoomInBoxLayoutParam
		{
			get
			{
				return new ZoomInBoxLayoutParam(ViewBuildingServices.CreateShowViewAction(E4AlarmsErrorsZoomInPageID));
			}
		}
		#endregion
	}
}
