/*
 * Builds and tears down the shell's main UI: an application deck workspace, a setup tab workspace
 * inside it, a test-application selection page, shared page-folder item builders, an about form
 * and a license form. The constructor derives a chain of organization IDs and view IDs. The
 * pre-initialize and initialize steps create builders, activate registers them and creates the
 * forms, and deactivate and uninitialize remove and release them. Each sealed OnApplication*
 * override calls its virtual OnBaseApp* hook after its own setup work. For the deactivate and
 * uninitialize steps the hook runs first, so subclass teardown happens while registrations are
 * still in place. A factory-default-settings listener can show a restore-defaults dialog during
 * initialization.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Ftb;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Core.Handlers;
using Ralsanex.Protocol.Application.Core.Handlers.DeviceMoldel;

namespace Ralsanex.Protocol.Application.Framework
{
	public partial interface IApplicationShellSetupTabWorkspaceViewIdAccessor
	{
		/// <summary>
		/// View ID of the tab workspace that hosts setup pages. The organizer computes it once in
		/// its constructor.
		/// </summary>
		ViewID SetupTabWorkspaceViewID { get; }
	}

	public class BaseApplicationShellUILayoutOrganizer : ApplicationCoreUILayoutOrganizer, IApplicationShellSetupTabWorkspaceViewIdAccessor,
		IAboutLayoutParam, ILayoutParameterProvider, IModuleDetailsViewAccessor, IViewAccessor
	{
		/// <summary>
		/// Passed as the zone navigation priority index when the application deck workspace builder
		/// is created.
		/// </summary>
		private const int PAGE_ZONE_NAVIGATION_PRIORITY_INDEX = 4;
		/// <summary>
		/// Help ID used to create the help page that is registered for the test-application
		/// selection view.
		/// </summary>
		private const int TestApplicationHelpID = 9500;

		/// <summary>
		/// Workspace builders are created in OnApplicationInitialize, registered in
		/// OnApplicationActivate and cleared in OnApplicationUninitialize.
		/// </summary>
		private TabWorkspaceBuilder m_setupTabWorkspaceBuilder;
		private DeckWorkspaceBuilder m_applicationDeckWorkspaceBuilder;
		
		private readonly ISharedUILayoutInitializer m_sharedUILayoutInitializer;
		private readonly Ralsanex.Protocol.Client.Framework.Types.OrganizationID m_applicationDeckID;
		private readonly ILocalInProcClientApplicationInfo m_clientApplicationInfo;
		private readonly IPageFolderItemLayoutParamFactory m_pageFolderItemLayoutParamFactory;
		private readonly IMainFormService m_mainFormService;

		/// <summary>
		/// Shared item builders are created in OnApplicationPreInitialize and added to the shared
		/// layout registration in OnApplicationActivate.
		/// </summary>
		private ISharedUIItemPresenterBuilder m_pageFolderPresenterBuilder;
		private ISharedUIItemPresenterBuilder m_setupPageFolderItemPresenterBuilder;
		private IApplicationPageBuilder m_testApplicationPageBuilder;
		private readonly IAdaptiveContentLayoutController<IFactoryDefaultSettingsAdaptiveContent> m_factoryDefaultAdaptiveContentLayoutController;
		private readonly IInitializationFormLoader m_initializationFormLoader;
		/// <summary>
		/// Form builders are created in OnApplicationInitialize and cleared in
		/// OnApplicationDeactivate, so the forms can be built again only after another initialize.
		/// </summary>
		private IApplicationFormBuilder<AboutForm> m_aboutFormBuilder;
		private IApplicationFormBuilder<LicenseAgreementForm> m_licenseAgreementBuilder;
		/// <summary>
		/// Created on each activation, shown by the information button, and disposed and cleared on
		/// deactivation.
		/// </summary>
		private IApplicationForm m_aboutForm;

		public BaseApplicationShellUILayoutOrganizer(
			Ralsanex.Protocol.Client.Framework.Types.OrganizationID organizationID
			, ISharedUILayoutInitializer sharedUILayoutInitializer
			, ISharedUILayoutRegistration sharedUILayoutRegistration
			, ISharedUIItemPresenterBuilderFactory sharedUIItemPresenterBuilderFactory
			, IApplicationCoreUILayoutOrganizerServicesProvider servicesProvider
			, ILocalInProcClientApplicationInfo clientApplicationInfo
			, IPageFolderItemLayoutParamFactory pageFolderItemLayoutParamFactory
			, IMainFormService mainFormService
            , IAdaptiveContentLayoutController<IFactoryDefaultSettingsAdaptiveContent> factoryDefaultSettingsAdaptiveContent
			, IInitializationFormLoader initializationFormLoader
			)
			: base(organizationID, servicesProvider)
		{
			// Each guarded dependency throws at construction when null, rather than failing later
			// in a lifecycle step.
			Guard.ThrowIfParamNull(sharedUILayoutInitializer, "sharedUILayoutInitializer");
			Guard.ThrowIfParamNull(sharedUILayoutRegistration, "sharedUILayoutRegisterer");
			Guard.ThrowIfParamNull(sharedUIItemPresenterBuilderFactory, "sharedUIItemPresenterBuilderFactory");
			Guard.ThrowIfParamNull(pageFolderItemLayoutParamFactory, "pageFolderItemLayoutParamFactory");
			Guard.ThrowIfParamNull(pageFolderItemLayoutParamFactory, "pageFolderItemLayoutParamFactory");
			Guard.ThrowIfParamNull(clientApplicationInfo, "clientApplicationInfo");
			Guard.ThrowIfParamNull(mainFormService, "mainFormService");

			m_initializationFormLoader = initializationFormLoader;
			m_pageFolderItemLayoutParamFactory = pageFolderItemLayoutParamFactory;
			m_mainFormService = mainFormService;
		    
			m_sharedUILayoutInitializer = sharedUILayoutInitializer;
		    m_clientApplicationInfo = clientApplicationInfo;
            m_factoryDefaultAdaptiveContentLayoutController = factoryDefaultSettingsAdaptiveContent;

			// The IDs form a hierarchy. ApplicationDeck sits under this organizer's organization,
			// Setup under ApplicationDeck, and Main under Setup. Each view ID pairs a view type
			// with one of these organizations, so the deck, the setup tab workspace and the
			// selection page are each keyed by their own level.
			m_applicationDeckID = base.ViewBuildingServices.CreateOrganizationID(base.OrganizationID, "ApplicationDeck");
			SetupFolderOrganizationID = base.ViewBuildingServices.CreateOrganizationID(m_applicationDeckID, "Setup");
            TestApplicationsSetupTabOrganizationID = base.ViewBuildingServices.CreateOrganizationID(SetupFolderOrganizationID, "Main");
			
			ApplicationDeckWorkspaceID = base.ViewBuildingServices.CreateViewID(typeof(DeckWorkspace), new ViewContext(m_applicationDeckID));

		    TestApplicationSelectionViewID = base.ViewBuildingServices.CreateViewID(typeof(ITestApplicationSelectionView), new ViewContext(TestApplicationsSetupTabOrganizationID));
            SetupTabWorkspaceViewID = base.ViewBuildingServices.CreateViewID(typeof(Ralsanex.Kernos.UI.Framework.TabWorkspace), new ViewContext(SetupFolderOrganizationID));
		}

		protected sealed override void OnApplicationPreInitialize()
		{
			base.RegisterChildInitializable(m_sharedUILayoutInitializer);

			// This builder is registered as static here, and OnApplicationActivate adds it under
			// SharedUIItems.PageFolder.
			m_pageFolderPresenterBuilder = base.SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<PageFolderPresenter, IPageFolderView>();
            base.RegisterStaticBuilder(m_pageFolderPresenterBuilder);

            //setup
            m_setupPageFolderItemPresenterBuilder = base.SharedUIItemPresenterBuilderFactory.CreateSharedUIItemParametrizedPresenterBuilder<SetupPageFolderItemPresenter, IPageFolderItemLayoutParamGetter, IPageFolderItemView>(ApplicationShellUIInstaller.SETUP_PAGEFOLDER_ITEM_LAYOUTPARAM);
            base.RegisterStaticBuilder(m_setupPageFolderItemPresenterBuilder);

			this.OnBaseAppPreInitialize();
		}

		protected sealed override void OnApplicationInitialize()
		{
			//set Main window title and Icon
			Form mainForm = m_mainFormService.GetMainForm();
			// The main form must exist by initialization. A null form throws instead of leaving
			// the title unset.
			Guard.ThrowIfParamNull(mainForm, "mainForm");
			
			IProtocolApplicationManifest manifest = m_clientApplicationInfo.ApplicationManifest;
			// The title bar service and the window both take the manifest name. The icon is
			// replaced only when the manifest supplies one, otherwise the form keeps its current
			// icon.
			mainForm.Text = MainFormTitleBarService.TitleText = manifest.Name;
			if (manifest.Icon != null)
			{
                mainForm.Icon = manifest.Icon;
			}

			AdaptiveContentLayoutListener<IFactoryDefaultSettingsAdaptiveContent> adaptiveContentLayoutListener = new
			    AdaptiveContentLayoutListener<IFactoryDefaultSettingsAdaptiveContent>();
			// BuildFactorySettingsLayout becomes the listener's layout-update action, so it
			// receives the factory-default-settings content.
			adaptiveContentLayoutListener.UpdateLayoutsActionList.Add(BuildFactorySettingsLayout);

			this.m_factoryDefaultAdaptiveContentLayoutController.SetListener(adaptiveContentLayoutListener);
            this.m_factoryDefaultAdaptiveContentLayoutController.SetListener(null);
            
            //Application Deck workspace builder
			m_applicationDeckWorkspaceBuilder = base.ViewBuildingServices.CreateDeckWorkspaceBuilder(
                ApplicationDeckWorkspaceID, base.PrimaryApplicationWorkspaceService.ZoneActivationManager,
                PAGE_ZONE_NAVIGATION_PRIORITY_INDEX, false, true, null,
                BorderStyle.None);

            //Tab Workspace Builder
			m_setupTabWorkspaceBuilder = base.ViewBuildingServices.CreateTabWorkspaceBuilder(
                SetupTabWorkspaceViewID, false, true, TabBarPosition.Top, TabBarStyle.DevExpressXpo, null,
                BorderStyle.None, base.PrimaryApplicationWorkspaceService.ZoneActivationManager,
                TabPageRelativeNavigationTabStop.Start);
            
            //Test Application Selection Page
			m_testApplicationPageBuilder = base.ViewBuilderFactory.CreateApplicationPageBuilder<
				TestApplicationSelectionPage, TestApplicationSelectionPagePresenter,
				ITestApplicationSelectionPageModelProvider, ITestApplicationSelectionView>(
				TestApplicationSelectionViewID);
			base.RegisterStaticBuilder(m_testApplicationPageBuilder);

			// Only the builders are created here. The forms themselves are created in
			// OnApplicationActivate.
			m_aboutFormBuilder = base.ViewBuilderFactory.CreateApplicationFormBuilder<AboutForm, AboutPresenter,
				IAboutModelProvider, IAboutView>();

			m_licenseAgreementBuilder = base.ViewBuilderFactory.CreateApplicationFormBuilder<LicenseAgreementForm, LicenseAgreementPresenter,
				ILicenseAgreementModelProvider, ILicenseAgreementView>();

			// Associates help ID 9500 with the selection view, so help requests on that view
			// resolve to this page.
			IHelpPage testApplicationHelpPage = base.HelpPageFactory.CreateHelpPage(TestApplicationHelpID);
			base.HelpRegistrationService.Register(TestApplicationSelectionViewID, testApplicationHelpPage);

			base.RegisterStaticBuilder(m_aboutFormBuilder);
			base.RegisterStaticBuilder(m_licenseAgreementBuilder);

			this.OnBaseAppInitialize();
		}

		protected sealed override void OnApplicationPreActivate()
		{
			// Runs before activation adds the setup page-folder item builder, so the item's layout
			// param already targets the setup tab workspace.
			IPageFolderItemLayoutParamSetter pageTreeItemLayoutParam = m_pageFolderItemLayoutParamFactory.GetSetupPageFolderItemLayoutParam();
            pageTreeItemLayoutParam.ViewID = SetupTabWorkspaceViewID;

			this.OnBaseAppPreActivate();
		}

		protected sealed override void OnApplicationActivate()
		{
			// The deck must be added first because the setup tab workspace is added with
			// ApplicationDeckWorkspaceID as its parent. Uninitialize removes them in the reverse
			// order.
			base.PrimaryApplicationWorkspaceService.WorkspaceRegistration.Add(m_applicationDeckWorkspaceBuilder, base.ViewBuildingServices.CreateViewInfo());
            base.PrimaryApplicationWorkspaceService.WorkspaceRegistration.Add(m_setupTabWorkspaceBuilder, base.ViewBuildingServices.CreateViewInfo(), ApplicationDeckWorkspaceID);
            
			// The same caption string is used for both caption arguments, and the tab is placed
			// inside SetupTabWorkspaceViewID.
			base.PrimaryApplicationWorkspaceService.ViewRegistration.Add(m_testApplicationPageBuilder,
				base.ViewBuildingServices.CreateTabViewInfo(
				Properties.LanguageResources.TestApplicationsTabCaption,
				Properties.LanguageResources.TestApplicationsTabCaption,
				true, 1), SetupTabWorkspaceViewID);

			base.SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.PageFolder, m_pageFolderPresenterBuilder);
            base.SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.SetupPageFolderItem, m_setupPageFolderItemPresenterBuilder);

			// Both forms are created fresh on each activation. The information-button callback
			// reads m_aboutForm when the button is clicked, so it shows the form created here.
			m_aboutForm = m_aboutFormBuilder.CreateForm();
            this.LicenseAgreementAgreementForm = m_licenseAgreementBuilder.CreateForm();

			base.ApplicationButtonsService.InformationButtonAction = new CallbackAction<EventArgs>(delegate { m_aboutForm.ShowDialog(); }, EventArgs.Empty);

			this.OnBaseAppActivate();
		}

		protected sealed override void OnApplicationDeactivate()
		{
			// The subclass hook runs first, then shared builders, the selection view and both
			// forms are removed in turn.
			this.OnBaseAppDeactivate();

			base.SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.PageFolder);
			base.SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.SetupPageFolderItem);
            
			PrimaryApplicationWorkspaceService.ViewRegistration.Remove(TestApplicationSelectionViewID);

            // Both forms are disposed before their references and builders are cleared. Activating
            // again requires OnApplicationInitialize to recreate the builders.
            this.LicenseAgreementAgreementForm.Dispose();
			m_aboutForm.Dispose();

            this.LicenseAgreementAgreementForm = null;
			m_licenseAgreementBuilder = null;
			m_aboutForm = null;
			m_aboutFormBuilder = null;
		}

		protected sealed override void OnApplicationUninitialize()
		{
			// The subclass hook runs first. The setup tab workspace, as the child, is then removed
			// before the deck that contains it.
			this.OnBaseAppUninitialize();
			
            PrimaryApplicationWorkspaceService.WorkspaceRegistration.Remove(this.SetupTabWorkspaceViewID);
			PrimaryApplicationWorkspaceService.WorkspaceRegistration.Remove(ApplicationDeckWorkspaceID);

			m_applicationDeckWorkspaceBuilder = null;
            m_setupTabWorkspaceBuilder = null;
			
            // The page builder reference is dropped here. Its view registration was already
            // removed in OnApplicationDeactivate.
            m_testApplicationPageBuilder = null;
		}

		protected sealed override void OnApplicationPostActivate()
		{
			this.OnBaseAppPostActivate();
		}

		protected sealed override void OnApplicationPostInitialize()
		{
			this.OnBaseAppPostInitialize();
		}

		[CoverageExclude]
		protected sealed override void OnApplicationPostDeactivate()
		{
			this.OnBaseAppPostDeactivate();
		}

		[CoverageExclude]
		protected sealed override void OnApplicationPreDeactivate()
		{
			this.OnBaseAppPreDeactivate();
		}

		[CoverageExclude]
		protected sealed override void OnApplicationPostUninitialize()
		{
			this.OnBaseAppPostUninitialize();
		}

		[CoverageExclude]
		protected virtual void OnBaseAppInitialize()
		{
		}

		[CoverageExclude]
		protected virtual void OnBaseAppPreActivate()
		{
		}

		[CoverageExclude]
		protected virtual void OnBaseAppUninitialize()
		{
		}

		[CoverageExclude]
		protected virtual void OnBaseAppPreInitialize()
		{
		}

		[CoverageExclude]
		protected virtual void OnBaseAppActivate()
		{
		}

		[CoverageExclude]
		protected virtual void OnBaseAppDeactivate()
		{
		}

		[CoverageExclude]
		protected virtual void OnBaseAppPostInitialize()
		{
		}

		[CoverageExclude]
		protected virtual void OnBaseAppPostActivate()
		{
		}

		[CoverageExclude]
		protected virtual void OnBaseAppPostDeactivate()
		{
		}

		[CoverageExclude]
		protected virtual void OnBaseAppPreDeactivate()
		{
		}

		[CoverageExclude]
		protected virtual void OnBaseAppPostUninitialize()
		{
		}

		/// <summary>
		/// This and the ID properties below are set only in the constructor and stay fixed for the
		/// organizer's lifetime.
		/// </summary>
		public ViewID SetupTabWorkspaceViewID
		{
			get;
			private set;
		}

        public ViewID TestApplicationSelectionViewID
        {
            get;
            private set;
        }

		public Protocol.Client.Framework.Types.OrganizationID TestApplicationsSetupTabOrganizationID
		{
			get;
			private set;
		}

		public ViewID ApplicationDeckWorkspaceID
		{
			get;
			private set;
		}

		public Protocol.Client.Framework.Types.OrganizationID SetupFolderOrganizationID
		{
			get;
			private set;
		}

		/// <summary>
		/// Does nothing when there is no content or when no confirmation is required before
		/// restoring. Otherwise each call creates and activates a new builder, builds a
		/// RestoreDefaultForm and shows it as a dialog through the initialization form loader.
		/// </summary>
		private void BuildFactorySettingsLayout(IFactoryDefaultSettingsAdaptiveContent content)
		{
			if (content == null)
			{
				return;
			}

			if (!content.ConfirmationRequiredBeforeRestore)
			{
				return;
			}

			IApplicationFormBuilder<RestoreDefaultForm> restoreDefaultBuilder = base.ViewBuilderFactory.CreateApplicationInitializationFormBuilder<RestoreDefaultForm,
				RestoreDefaultFormPresenter, IFactoryDefaultSettingsModelProvider, IRestoreDefaultView>();
			restoreDefaultBuilder.Activate();
			RestoreDefaultForm form = restoreDefaultBuilder.CreateForm();
			m_initializationFormLoader.ShowDialog(form);
		}

		/// <summary>
		/// Assigned in OnApplicationActivate, then disposed and set to null in
		/// OnApplicationDeactivate.
		/// </summary>
		public IApplicationForm LicenseAgreementAgreementForm
		{
			get;
			private set;
		}

		/// <summary>
		/// Publicly settable and never assigned in this class, so its value comes from outside
		/// callers.
		/// </summary>
		public IApplicationForm ModuleDetailsForm
		{
			get;
			set;
		}
	}
}
