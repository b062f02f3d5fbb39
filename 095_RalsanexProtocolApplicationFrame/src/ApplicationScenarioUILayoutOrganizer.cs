/*
 * Lays out the shared application UI for a test scenario: a Results and a Functions tab workspace
 * in the application deck, a logger tab, a global alarm indicator page, the shared page-folder and
 * indicator item presenters, and a separate error injection configuration form. Each sealed
 * lifecycle override does the base work and calls a matching empty virtual OnApp hook for derived
 * organizers. IDs and builders are created in pre-initialize and initialize, registered with the
 * primary workspace and shared layout in pre-activate and activate, and removed in the deactivate,
 * post-deactivate and uninitialize steps. The form's view IDs, zone layout and nested workspaces
 * are built once during pre-initialize and disposed at post-uninitialize.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Kernos.UI.Framework.Controls;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.ModelViewPresenter;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Client.Framework;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Client.TestCaseHandler;
    using Ralsanex.Protocol.Client.TestCaseHandler.Properties;

    /// <summary>
    /// Abstract base. Derived organizers supply StartedViewIDToShow and may override the OnApp
    /// hooks, but not the sealed OnBaseApp steps, so the registrations here run around every hook.
    /// The class also serves as the form creator for its own error injection form.
    /// </summary>
    public abstract class ApplicationScenarioUILayoutOrganizer :
        BaseApplicationScenarioUILayoutOrganizer,
        IStartStopViewIDLayoutParam,
        IAlarmIndicatorViewIDLayoutParam,
        IAlarmIndicatorPageViewIDLayoutParam,
        IApplicationWorkspaceFormCreator<ErrorInjectionConfigForm>,
        IErrorInjectionConfigFormGetterLayoutParam,
        ILayoutParameterProvider
    {
        /// <summary>
        /// Zone names for the error injection form's fixed layout. Each one is both added to the
        /// zone layout and used as the target of a zone view registration, so a rename must be made
        /// in both places.
        /// </summary>
        private const string TOP_ZONE_GLOBALINJECTIONLAYER_SELECTOR = "TopZoneGlobalInjectionLayerSelector";
        private const string MIDDLE_ZONE_SPECIALIZEDINJECTIONCONFIGURATION_PAGE = "MiddleZoneSpecializedInjectionConfigurationPage";
        private const string BOTTOM_ZONE_GLOBALINJECTIONSTRIP_CONTROL_PAGE = "BottomZoneGlobalInjectionStripControlPage";
        /// <summary>
        /// Help page ID registered against the logger page view ID during initialize.
        /// </summary>
        private const int LoggerHelpID = 2003000;

        private readonly ISharedUILayout m_sharedUILayout;
        private readonly ISharedUILayoutActivator m_sharedUILayoutActivator;
        /// <summary>
        /// Page-folder and indicator presenter builders are created in pre-initialize, registered
        /// as shared UI items in activate, and set to null in uninitialize.
        /// </summary>
        private ISharedUIItemPresenterBuilder m_resultsPageFolderItemPresenterBuilder;
        private ISharedUIItemPresenterBuilder m_functionsPageFolderItemPresenterBuilder;
        /// <summary>
        /// Tab workspace builders exist from initialize onward. Pre-activate adds them to the
        /// application deck, and post-deactivate removes them by ID.
        /// </summary>
        private TabWorkspaceBuilder m_functionsTabWorkspaceBuilder;
        private TabWorkspaceBuilder m_resultTabWorkspaceBuilder;
        private ISharedUIItemPresenterBuilder m_testApplicationIndicatorPresenterBuilder;
        private readonly IPageFolderItemLayoutParamFactory m_pageFolderItemLayoutParamFactory;
        private readonly IApplicationShellSetupTabWorkspaceViewIdAccessor m_applicationShellSetupTabWorkspaceViewIDAccessor;
        /// <summary>
        /// Created in pre-initialize by CreateErrorInjectionConfigForm and disposed in
        /// post-uninitialize; null outside that span.
        /// </summary>
        private ErrorInjectionConfigForm m_errorInjectionConfigForm;
        private readonly IGlobalInjectionViewSetter m_globalInjectionViewSetter;
        /// <summary>
        /// The alarm indicator page builder lives from pre-initialize to post-uninitialize, and the
        /// logger page builder from initialize to uninitialize.
        /// </summary>
        private IApplicationPageBuilder m_globalAlarmIndicatorPageBuilder;
        private IApplicationPageBuilder m_loggerPageBuilder;

        protected ApplicationScenarioUILayoutOrganizer(
            OrganizationID testScenarioId,
            IApplicationCoreUILayoutOrganizerServicesProvider serviceProvider,
            IAdaptiveContentLayoutController<IScenarioActivationTypeAdaptiveContent> scenarioActivatorStatusdaptiveContent,
            ISharedUILayoutActivator sharedUILayoutActivator,
            ISharedUILayout sharedUILayout,
            IApplicationShellSetupTabWorkspaceViewIdAccessor applicationShellSetupTabWorkspaceViewIDAccessor,
            IPageFolderItemLayoutParamFactory pageFolderItemLayoutParamFactory,
            IGlobalInjectionViewSetter globalInjectionViewSetter,
            ITestCaseHandlerFeatureUILayoutOrganizer testCaseHandlerLayoutOrganizer)
            : base(testScenarioId, serviceProvider, scenarioActivatorStatusdaptiveContent)
        {
            // Only the six dependencies kept by this class are checked here. The first three
            // arguments go to the base constructor without a check at this level.
            Guard.ThrowIfParamNull(sharedUILayout, "sharedUILayout");
            Guard.ThrowIfParamNull(sharedUILayoutActivator, "sharedUILayoutActivator");
            Guard.ThrowIfParamNull(applicationShellSetupTabWorkspaceViewIDAccessor, "applicationShellSetupTabWorkspaceViewIDAccessor");
            Guard.ThrowIfParamNull(pageFolderItemLayoutParamFactory, "pageFolderItemLayoutParamFactory");
            Guard.ThrowIfParamNull(globalInjectionViewSetter, "globalInjectionViewSetter");
            Guard.ThrowIfParamNull(testCaseHandlerLayoutOrganizer, "testCaseHandlerLayoutOrganizer");

            m_applicationShellSetupTabWorkspaceViewIDAccessor = applicationShellSetupTabWorkspaceViewIDAccessor;
            m_pageFolderItemLayoutParamFactory = pageFolderItemLayoutParamFactory;
            m_globalInjectionViewSetter = globalInjectionViewSetter;
            m_sharedUILayout = sharedUILayout;
            m_sharedUILayoutActivator = sharedUILayoutActivator;
            // The child organizer is only stored here. It is registered as a child for
            // initialization and activation in OnBaseAppPreInitialize.
            TestCaseHandlerLayoutOrganizer = testCaseHandlerLayoutOrganizer;
        }
        /// <summary>
        /// Each derived organizer provides this view ID.
        /// </summary>
        public abstract ViewID StartedViewIDToShow { get; }

        private void RegisterChildInitialized()
        {
            RegisterChildInitializable(TestCaseHandlerLayoutOrganizer);
        }

        private void RegisterChildActivable()
        {
            RegisterChildActivable(TestCaseHandlerLayoutOrganizer);
        }

        /// <summary>
        /// Child organization IDs are derived in pre-initialize from OrganizationID with a
        /// "Functions" or "Results" suffix. In this class they feed only the two tab workspace view
        /// IDs.
        /// </summary>
        private OrganizationID FunctionsOrganizationID { get;  set; }
        private OrganizationID ResultsOrganizationID { get;  set; }
        /// <summary>
        /// Both tab workspace IDs use the same builder type, so they differ only by their
        /// organization context.
        /// </summary>
        protected ViewID FunctionsTabWorkspaceID { get; set; }
        protected ViewID ResultsTabWorkspaceID { get; set; }
        private ITestCaseHandlerFeatureUILayoutOrganizer TestCaseHandlerLayoutOrganizer { get; set; }

        /// <summary>
        /// Registers the child organizer, derives the IDs that initialize and activate depend on,
        /// and creates builders and the error injection form before calling OnAppPreInitialize. The
        /// hook can therefore already read FunctionsTabWorkspaceID, ResultsTabWorkspaceID,
        /// AlarmIndicatorViewID and ErrorInjectionConfigForm.
        /// </summary>
        protected sealed override void OnBaseAppPreInitialize()
        {
            RegisterChildInitialized();
            RegisterChildActivable();

            FunctionsOrganizationID = ViewBuildingServices.CreateOrganizationID(OrganizationID, "Functions");
            ResultsOrganizationID = ViewBuildingServices.CreateOrganizationID(OrganizationID, "Results");
            FunctionsTabWorkspaceID = ViewBuildingServices.CreateViewID(typeof(TabWorkspaceBuilder), new ViewContext(FunctionsOrganizationID));
            ResultsTabWorkspaceID = ViewBuildingServices.CreateViewID(typeof(TabWorkspaceBuilder), new ViewContext(ResultsOrganizationID));
            // AlarmIndicatorViewID must be set before the page builder below, which is created for
            // that ID.
            AlarmIndicatorViewID = ViewBuildingServices.CreateViewID(typeof(GlobalStatusIndicatorFullPage), new ViewContext(OrganizationID));

            m_globalAlarmIndicatorPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<GlobalStatusIndicatorFullPage, GlobalStatusIndicatorPresenter, IGlobalStatusIndicatorModelProvider, IGlobalStatusIndicatorView>(
                AlarmIndicatorViewID,
                PrimaryApplicationWorkspaceService.ZoneActivationManager,
                4);

            m_resultsPageFolderItemPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemParametrizedPresenterBuilder<ResultPageFolderItemPresenter, IPageFolderItemLayoutParamGetter, IPageFolderItemView>(
                ApplicationScenarioUIInstaller.RESULTS_PAGEFOLDER_ITEM_LAYOUTPARAM);
            m_functionsPageFolderItemPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemParametrizedPresenterBuilder<FunctionPageFolderItemPresenter, IPageFolderItemLayoutParamGetter, IPageFolderItemView>(
                ApplicationScenarioUIInstaller.FUNCTIONS_PAGEFOLDER_ITEM_LAYOUTPARAM);
            m_testApplicationIndicatorPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemParametrizedPresenterBuilder<TestApplicationIndicatorPresenter, ITestApplicationIndicatorLayoutParam, ITestApplicationIndicatorView>();

            // Only the indicator builder is registered as static here; the page-folder builders
            // are registered in initialize.
            RegisterStaticBuilder(m_testApplicationIndicatorPresenterBuilder);

            // Uses OrganizationID and MainFormService, and fills the global injection view setter
            // before the derived hook runs.
            CreateErrorInjectionConfigForm();

            OnAppPreInitialize();
        }

        /// <summary>
        /// Runs the derived hook first, then builds the tab workspaces and the logger page. It
        /// relies on pre-initialize having set ResultsTabWorkspaceID and FunctionsTabWorkspaceID.
        /// </summary>
        protected sealed override void OnBaseAppInitialize()
        {
            OnAppInitialize();

            // The results and functions tab workspaces get identical settings and differ only in
            // their view ID.
            m_resultTabWorkspaceBuilder = ViewBuildingServices.CreateTabWorkspaceBuilder(
                ResultsTabWorkspaceID,
                false,
                true,
                TabBarPosition.Top,
                TabBarStyle.Microsoft,
                null,
                BorderStyle.None,
                PrimaryApplicationWorkspaceService.ZoneActivationManager,
                2);

            m_functionsTabWorkspaceBuilder = ViewBuildingServices.CreateTabWorkspaceBuilder(
               FunctionsTabWorkspaceID,
               false,
               true,
               TabBarPosition.Top,
               TabBarStyle.Microsoft,
               null,
               BorderStyle.None,
               PrimaryApplicationWorkspaceService.ZoneActivationManager,
               2);

            // The logger page ID is a local; later steps reach it through
            // m_loggerPageBuilder.ViewID.
            var loggerPageViewId = ViewBuildingServices.CreateViewID(typeof(LoggerPage), new ViewContext(OrganizationID));
            m_loggerPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<LoggerPage, LoggerPresenter, ILoggerModelProvider, ILoggerView>(loggerPageViewId);

            var loggerPageHelp = HelpPageFactory.CreateHelpPage(LoggerHelpID);
            HelpRegistrationService.Register(loggerPageViewId, loggerPageHelp);

            // These four builders are registered as static once the tab workspace builders exist.
            RegisterStaticBuilder(m_functionsPageFolderItemPresenterBuilder);
            RegisterStaticBuilder(m_resultsPageFolderItemPresenterBuilder);

            RegisterStaticBuilder(m_globalAlarmIndicatorPageBuilder);
            RegisterStaticBuilder(m_loggerPageBuilder);
        }

        /// <summary>
        /// Builders are cleared before OnAppUninitialize, so the hook sees them as null. The alarm
        /// page builder and ErrorInjectionConfigForm remain until post-uninitialize.
        /// </summary>
        protected sealed override void OnBaseAppUninitialize()
        {
            m_testApplicationIndicatorPresenterBuilder = null;
            m_functionsPageFolderItemPresenterBuilder = null;
            m_resultsPageFolderItemPresenterBuilder = null;
            m_loggerPageBuilder = null;

            OnAppUninitialize();
        }

        /// <summary>
        /// Both tab workspaces are added under the application deck before activate, because
        /// OnBaseAppActivate places the logger tab inside ResultsTabWorkspaceID.
        /// </summary>
        protected sealed override void OnBaseAppPreActivate()
        {
            PrimaryApplicationWorkspaceService.WorkspaceRegistration.Add(
                m_resultTabWorkspaceBuilder,
                ViewBuildingServices.CreateViewInfo(),
                m_applicationShellSetupTabWorkspaceViewIDAccessor.ApplicationDeckWorkspaceID);

            PrimaryApplicationWorkspaceService.WorkspaceRegistration.Add(
               m_functionsTabWorkspaceBuilder,
               ViewBuildingServices.CreateViewInfo(),
               m_applicationShellSetupTabWorkspaceViewIDAccessor.ApplicationDeckWorkspaceID);

            // The results and functions page-folder layout params receive their tab workspace IDs
            // here, before activate registers the page-folder item presenter builders.
            var resultsPageFolderItemLayoutParamSetter = m_pageFolderItemLayoutParamFactory.GetResultPageFolderItemLayoutParam();
            resultsPageFolderItemLayoutParamSetter.ViewID = ResultsTabWorkspaceID;

            var functionsPageFolderItemLayoutParamSetter = m_pageFolderItemLayoutParamFactory.GetFunctionPageFolderItemLayoutParam();
            functionsPageFolderItemLayoutParamSetter.ViewID = FunctionsTabWorkspaceID;

            OnAppPreActivate();
        }

        /// <summary>
        /// Registers views and shared items, runs OnAppActivate, and only then activates the shared
        /// UI layout, so anything the hook registers is in place before the layout is activated.
        /// </summary>
        protected sealed override void OnBaseAppActivate()
        {
            // The logger becomes a tab in the results workspace. The alarm indicator page is added
            // without a parent workspace ID.
            var loggerTabViewInfo = ViewBuildingServices.CreateTabViewInfo(LanguageResources.Logger, "Logger", true, 99);
            PrimaryApplicationWorkspaceService.ViewRegistration.Add(m_loggerPageBuilder, loggerTabViewInfo, ResultsTabWorkspaceID);
            PrimaryApplicationWorkspaceService.ViewRegistration.Add(m_globalAlarmIndicatorPageBuilder, ViewBuildingServices.CreateViewInfo());
            SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.ResultPageFolderItem, m_resultsPageFolderItemPresenterBuilder);
            SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.FunctionPageFolderItem, m_functionsPageFolderItemPresenterBuilder);
            SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.TestApplicationIndicator, m_testApplicationIndicatorPresenterBuilder);

            OnAppActivate();
            m_sharedUILayoutActivator.Activate(m_sharedUILayout);
        }

        protected sealed override void OnBaseAppPostActivate()
        {
            OnAppPostActivate();
        }

        /// <summary>
        /// Undoes activate in the same shape. The three shared items and the two views are removed
        /// first, then the hook runs, and the shared layout is deactivated last.
        /// </summary>
        protected sealed override void OnBaseAppDeactivate()
        {
            SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.ResultPageFolderItem);
            SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.FunctionPageFolderItem);
            SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.TestApplicationIndicator);
            // Views are removed by their builders' IDs, so both builders must still be non-null
            // here. Uninitialize clears the logger builder only afterwards.
            PrimaryApplicationWorkspaceService.ViewRegistration.Remove(m_globalAlarmIndicatorPageBuilder.ViewID);
            PrimaryApplicationWorkspaceService.ViewRegistration.Remove(m_loggerPageBuilder.ViewID);

            OnAppDeactivate();
            m_sharedUILayoutActivator.Deactivate();
        }

        protected sealed override void OnBaseAppPostInitialize()
        {
            OnAppPostInitialize();
        }

        [CoverageExcludeAttribute]
        protected sealed override void OnBaseAppPostDeactivate()
        {
            // The hook runs while the tab workspaces are still registered; they are removed by ID
            // after it.
            OnAppPostDeactivate();
            PrimaryApplicationWorkspaceService.WorkspaceRegistration.Remove(ResultsTabWorkspaceID);
            PrimaryApplicationWorkspaceService.WorkspaceRegistration.Remove(FunctionsTabWorkspaceID);
        }

        [CoverageExcludeAttribute]
        protected sealed override void OnBaseAppPreDeactivate()
        {
            OnAppPreDeactivate();
        }

        [CoverageExcludeAttribute]
        protected sealed override void OnBaseAppPostUninitialize()
        {
            // Runs the hook first, then disposes the form and clears the alarm page builder and
            // AlarmIndicatorViewID, the remaining state created in pre-initialize.
            OnAppPostUninitialize();
            DestroyErrorInjectionConfigForm();
            m_globalAlarmIndicatorPageBuilder = null;
            AlarmIndicatorViewID = null;
        }

        /// <summary>
        /// Passes through to the shell accessor on each read.
        /// </summary>
        protected ViewID SetupTabWorkspaceViewID
        {
            get
            {
                return m_applicationShellSetupTabWorkspaceViewIDAccessor.SetupTabWorkspaceViewID;
            }
        }

        /// <summary>
        /// Empty extension points for derived organizers. Each is called from the sealed step of
        /// the same phase, so overriding one adds behavior without replacing that step's
        /// registrations.
        /// </summary>
        [CoverageExcludeAttribute]
        protected virtual void OnAppPreInitialize()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppInitialize()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppUninitialize()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppPreActivate()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppPostActivate()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppActivate()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppPostInitialize()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppDeactivate()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppPostDeactivate()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppPreDeactivate()
        {
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppPostUninitialize()
        {
        }

        /// <summary>
        /// Delegated to the page-folder layout param factory on every read.
        /// </summary>
        public IGenerateReportFormGetterLayoutParam GenerateReportFormLayoutParam
        {
            get
            {
                return m_pageFolderItemLayoutParamFactory.GenerateReportFormLayoutParam;
            }
        }

        /// <summary>
        /// The reactivation flag is ignored: the shell's test application selection view is
        /// returned in every case.
        /// </summary>
        protected override ViewID GetViewIDToShow(bool reactivationInProgress)
        {
            return m_applicationShellSetupTabWorkspaceViewIDAccessor.TestApplicationSelectionViewID;
        }

        /// <summary>
        /// Set in pre-initialize and cleared to null in post-uninitialize; it also has a public
        /// setter.
        /// </summary>
        public ViewID AlarmIndicatorViewID { get; set; }

        /// <summary>
        /// Asks the primary workspace whether the alarm indicator page is loaded, using the current
        /// AlarmIndicatorViewID.
        /// </summary>
        public bool IsGlobalAlarmFullPageShown
        {
            get
            {
                return PrimaryApplicationWorkspaceService.ViewActivation.IsViewLoaded(AlarmIndicatorViewID);
            }
        }

        /// <summary>
        /// This is the same ID under which the two tab workspaces are registered in pre-activate.
        /// </summary>
        public ViewID ScenarioDeckViewID
        {
            get
            {
                return m_applicationShellSetupTabWorkspaceViewIDAccessor.ApplicationDeckWorkspaceID;
            }
        }



        /// <summary>
        /// Builds the error injection form and its nested workspaces: a bordered deck at the form
        /// root, a zone workspace inside it split into three stacked zones, a second deck in the
        /// middle zone, and the strip and layer selection pages in the bottom and top zones. Every
        /// view ID shares one context derived from OrganizationID, and the form opens on the zone
        /// workspace.
        /// </summary>
        private void CreateErrorInjectionConfigForm()
        {
            var errorInjectionContext = new ViewContext(OrganizationID + "ErrorInjectionConfigForm");

            // The main window deck gets an extra context suffix because it has the same view type
            // as configWorkspaceViewId. Without the suffix, the two IDs would share both type and
            // context.
            var globalInjectionMainWindowDeckViewID = new ViewID(
                typeof(DeckWorkspace),
                new ViewContext(errorInjectionContext + "GlobalInjectionMainWindow"));

            var mainWindowWorkspaceViewID = new ViewID(
              typeof(ErrorInjectionDeckWorkspaceBuilder),
              errorInjectionContext);

            var configWorkspaceViewId = new ViewID(typeof(DeckWorkspace), errorInjectionContext);
            var stripPagePage = new ViewID(typeof(GlobalInjectionStripPagePage), errorInjectionContext);
            var layerSelectionPagePage = new ViewID(typeof(GlobalInjectionLayerSelectionPage), errorInjectionContext);

            // Publishes the middle-zone deck ID through the setter. The form's workspace root
            // follows once the form exists.
            m_globalInjectionViewSetter.GlobalInjectionConfigDeckWorkspaceViewId = configWorkspaceViewId;

            // Zones stack vertically at a width of 400. The top zone spans y 0 to 40, the middle
            // 40 to 180 (40 + 140), and the bottom 180 to 230 (180 + 50), so the total height is
            // 230, the same as the client height set below.
            var zoneLayout = new FixedSizeFreeFormZoneLayout();
            zoneLayout.AddZone(TOP_ZONE_GLOBALINJECTIONLAYER_SELECTOR, new Rectangle(0, 0, 400, 40), BorderStyle.None);
            zoneLayout.AddZone(MIDDLE_ZONE_SPECIALIZEDINJECTIONCONFIGURATION_PAGE, new Rectangle(0, 40, 400, 140), BorderStyle.None);
            zoneLayout.AddZone(BOTTOM_ZONE_GLOBALINJECTIONSTRIP_CONTROL_PAGE, new Rectangle(0, 180, 400, 50), BorderStyle.None);

            var topWindowActDeckNavWorkspaceBuilder = new DeckWorkspaceBuilder(
                globalInjectionMainWindowDeckViewID,
                false,
                true,
                null,
                BorderStyle.FixedSingle);

            // this is passed as the form creator. The explicit CreateWorkspaceForm implementation
            // at the end of the class constructs the form from the given work context and
            // workspace builder.
            var errorInjectionFormBuilder = ViewBuilderFactory.CreateApplicationWorkspaceFormBuilder<ErrorInjectionConfigForm, ErrorInjectionConfigFormPresenter, IErrorInjectionConfigFormModelProvider, IErrorInjectionConfigFormView>(
                topWindowActDeckNavWorkspaceBuilder,
                this);

            // The form must exist before its WorkspaceRoot is read, which the zone workspace
            // builder and each registration below require.
            m_errorInjectionConfigForm = errorInjectionFormBuilder.CreateForm();
            m_errorInjectionConfigForm.InitialViewIDToShow = mainWindowWorkspaceViewID;
            m_errorInjectionConfigForm.MainForm = MainFormService.GetMainForm();
            IWorkspaceRoot errorInjectionWorkspaceRoot = m_errorInjectionConfigForm.WorkspaceRoot;

            // The zone workspace uses the form root's zone activation manager and the zone layout
            // above, under the ID set as the form's initial view.
            var popupNavWorkspaceBuilder = new NavigableZoneWorkspaceBuilder(
                mainWindowWorkspaceViewID,
                errorInjectionWorkspaceRoot.ZoneActivationManager,
                1,
                false,
                zoneLayout,
                "ErrorInjectionPopupFormWorkspaceBuilder",
                BorderStyle.None);

            var topWindowConfigurationWorkspaceBuilder = new DeckWorkspaceBuilder(
              configWorkspaceViewId,
              false,
              true,
              null,
              BorderStyle.None);

            // Nests the zone workspace inside the root deck by registering it under
            // globalInjectionMainWindowDeckViewID.
            errorInjectionWorkspaceRoot.WorkspaceRegistration.Add(
                popupNavWorkspaceBuilder,
                ViewBuildingServices.CreateViewInfo(),
                globalInjectionMainWindowDeckViewID);

            m_errorInjectionConfigForm.ClientSize = new Size(293, 230);

            // The form builder and both page builders created in this method are registered as
            // static builders.
            RegisterStaticBuilder(errorInjectionFormBuilder);

            m_globalInjectionViewSetter.GlobalInjectionPopupWorkspaceRoot = m_errorInjectionConfigForm.WorkspaceRoot;

            // Each zone name passed to CreateZoneViewInfo must match a zone added to zoneLayout.
            // The config deck goes into the middle zone, the strip page into the bottom zone and
            // the layer selection page into the top zone, all under the zone workspace.
            m_errorInjectionConfigForm.WorkspaceRoot.WorkspaceRegistration.Add(
                topWindowConfigurationWorkspaceBuilder,
                ViewBuildingServices.CreateZoneViewInfo(MIDDLE_ZONE_SPECIALIZEDINJECTIONCONFIGURATION_PAGE),
                mainWindowWorkspaceViewID);

            var globalInjectionStripPagePageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<GlobalInjectionStripPagePage, GlobalInjectionStripPagePresenter, IGlobalInjectionStripPageModelProvider, IGlobalInjectionStripPageView>(stripPagePage);
            RegisterStaticBuilder(globalInjectionStripPagePageBuilder);

            m_errorInjectionConfigForm.WorkspaceRoot.ViewRegistration.Add(
                    globalInjectionStripPagePageBuilder,
                    ViewBuildingServices.CreateZoneViewInfo(BOTTOM_ZONE_GLOBALINJECTIONSTRIP_CONTROL_PAGE),
                    mainWindowWorkspaceViewID);

            var globalInjectionLayerSelectionPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<GlobalInjectionLayerSelectionPage, GlobalInjectionLayerSelectionPresenter, IGlobalInjectionLayerSelectionModelProvider, IGlobalInjectionLayerSelectionView>(layerSelectionPagePage);
            RegisterStaticBuilder(globalInjectionLayerSelectionPageBuilder);

            m_errorInjectionConfigForm.WorkspaceRoot.ViewRegistration.Add(
                    globalInjectionLayerSelectionPageBuilder,
                    ViewBuildingServices.CreateZoneViewInfo(TOP_ZONE_GLOBALINJECTIONLAYER_SELECTOR),
                    mainWindowWorkspaceViewID);
        }

        private void DestroyErrorInjectionConfigForm()
        {
            // The null check makes a second call, or a call when the form was never created, do
            // nothing.
            if (m_errorInjectionConfigForm != null)
            {
                m_errorInjectionConfigForm.Dispose();
                m_errorInjectionConfigForm = null;
            }
        }

        /// <summary>
        /// Explicit interface implementation, reachable only through
        /// IApplicationWorkspaceFormCreator&lt;ErrorInjectionConfigForm&gt;. It creates a new form
        /// on each call and does not store it.
        /// </summary>
        ErrorInjectionConfigForm IApplicationWorkspaceFormCreator<ErrorInjectionConfigForm>.CreateWorkspaceForm(IWorkContext workContext, WorkspaceBuilder workspaceBuilder)
        {
            return new ErrorInjectionConfigForm(workContext, workspaceBuilder);
        }

        /// <summary>
        /// Returns the form created in pre-initialize, or null before that and after
        /// post-uninitialize.
        /// </summary>
        public ErrorInjectionConfigForm ErrorInjectionConfigForm
        {
            get { return m_errorInjectionConfigForm; }
        }
    }
}
