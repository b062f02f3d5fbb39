/*
 * Builds two workspace dialogs (save and load, and report generation), their toolbar entries and a
 * module details form, then plugs them into the shared UI as the base organizer steps through its
 * lifecycle. The constructor fixes the workspace view IDs. OnBaseAppPreInitialize makes the
 * toolbar presenter builders, and OnBaseAppInitialize makes the dialogs, their tab workspaces and
 * their pages. OnBaseAppActivate registers these, and OnBaseAppDeactivate removes them in reverse.
 * OnBaseAppUninitialize disposes both dialogs and clears the builders. Each sealed hook calls a
 * matching empty virtual OnApp* method so that subclasses can add work. The class also passes
 * itself as the dialogs' form creator and answers the layout properties that the toolbar
 * presenters read.
 */
#region Namespaces

using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework.Properties;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.FrameworkTypes;

#endregion Namespaces

namespace Ralsanex.Protocol.Application.Framework
{
    /// <summary>
    /// Each OnBaseApp* override is sealed, so a subclass can only extend this layout through the
    /// OnApp* virtuals. The fields set up in one phase are read in later phases, so the base class
    /// must call Initialize before Activate.
    /// </summary>
    public class ApplicationDirectorUILayoutOrganizer : BaseApplicationDirectorUILayoutOrganizer,
                                                        IApplicationWorkspaceFormCreator<ICloseWorkspaceForm>,
                                                        ISaveAndLoadFormGetterLayoutParam,
                                                        IApplicationDefaultScenarioManagerViewIdAccessor,
                                                        IGenerateReportFormGetterLayoutParam,
                                                        ISaveAndLoadLayoutParam
    {
        #region HelpIDs

        /// <summary>
        /// These help IDs go to HelpPageFactory.CreateHelpPage in OnBaseAppActivate, and each one
        /// is bound to the ViewID of exactly one page.
        /// </summary>
        private const int SaveAndLoadHelpID = 8010;
        private const int SaveAndLoadImportExportHelpID = 8100;
        private const int ReportConfigHelpID = 8410;
        private const int ReportOpenHelpID = 8500;
        private const int ReportImportExportHelpID = 8600;

        #endregion

        /// <summary>
        /// Report dialog state: the form builder, a deck workspace as the form's root, and a
        /// left-hand tab workspace holding three pages. All of them are created in
        /// OnBaseAppInitialize.
        /// </summary>
        private IApplicationFormBuilder<ICloseWorkspaceForm> m_generateReportWorspaceFormBuilder;
        private readonly ViewID m_generateReportDeckWorkspaceId;
        private DeckWorkspaceBuilder m_generateReportDeckWorkspaceBuilder;

        /// <summary>
        /// Page builders for the report dialog's configure and open tabs. Their ViewIDs are also
        /// the keys for help and page registration.
        /// </summary>
        private IApplicationPageBuilder m_reportGenerationPageBuilder;
        private IApplicationPageBuilder m_reportOpenPageBuilder;
        private ISharedUIItemPresenterBuilder m_generateReportToolbarItemPresenterBuilder;
        /// <summary>
        /// Builds the module details form on demand for CreateModuleDetailsForm. It is registered
        /// as a static builder but is not cleared in OnBaseAppUninitialize.
        /// </summary>
        private IApplicationFormBuilder<ModuleDetailsForm> m_moduleDetailsBuilder;
        private readonly ViewID m_reportGenerationTabWorkspaceId;
        private TabWorkspaceBuilder m_reportGenerationTabWorkspaceBuilder;

        /// <summary>
        /// Save and load dialog state, laid out the same way as the report dialog. Its deck
        /// workspace is the form root, and its tab workspace holds two pages.
        /// </summary>
        private IApplicationFormBuilder<ICloseWorkspaceForm> m_saveAndLoadWorkspaceFormBuilder;
        private readonly ViewID m_saveAndLoadTabWorkspaceId;
        private TabWorkspaceBuilder m_saveAndLoadTabWorkspaceBuilder;
        private readonly ViewID m_saveAndLoadDeckWorkspaceId;
        private DeckWorkspaceBuilder m_saveAndLoadDeckWorkspaceBuilder;
        private ISharedUIItemPresenterBuilder m_saveAndLoadToolBarItemPresenterBuilder;

        /// <summary>
        /// Presenter builder for the toolbar itself. OnBaseAppActivate registers it under
        /// SharedUIItems.ToolBar ahead of the two toolbar items.
        /// </summary>
        private ISharedUIItemPresenterBuilder m_toolBarPresenterBuilder;

        /// <summary>
        /// Two builders for the same ImportAndExportPage type, one per dialog. They differ only in
        /// ViewID context and in the name passed at creation.
        /// </summary>
        private IApplicationPageBuilder m_importAndExportReportPopupsPageBuilder;
        private IApplicationPageBuilder m_importAndExportSaveAndLoadPageBuilder;
        private IApplicationPageBuilder m_saveAndLoadConfigurationPageBuilder;
        /// <summary>
        /// Written only through SetDefaultView and read only by LoadDefaultView.
        /// </summary>
        private ViewID m_defaultView;

        #region Construction

        /// <summary>
        /// Only view IDs are made here. The builders that use them wait until OnBaseAppInitialize.
        /// Each dialog gets its own organization ID, derived from this organizer's ID and a fixed
        /// name.
        /// </summary>
        public ApplicationDirectorUILayoutOrganizer(OrganizationID organizationID,
                                                    IApplicationCoreUILayoutOrganizerServicesProvider servicesProvider,
                                                    IModuleDetailsViewAccessor moduleDetailsViewAccessor) :
            base(organizationID, servicesProvider, moduleDetailsViewAccessor)
        {
            // Create Save and Load workspace
            var saveLoadOrganizationID = ViewBuildingServices.CreateOrganizationID(OrganizationID, "Save and Load Form");
            // The tab and deck workspaces of one dialog share a ViewContext, so the workspace type
            // is all that tells their IDs apart.
            m_saveAndLoadTabWorkspaceId = new ViewID(typeof (TabWorkspace),
                                                     new ViewContext(saveLoadOrganizationID));
            m_saveAndLoadDeckWorkspaceId = new ViewID(typeof (DeckWorkspace), new ViewContext(saveLoadOrganizationID));

            // Create Generate Report workspace
            var reportGenerationOrganizationID = ViewBuildingServices.CreateOrganizationID(OrganizationID,
                                                                            "Generate Report Form");
            // The report dialog's IDs use a separate organization ID, so they never equal the save
            // and load IDs even though the workspace types are the same.
            m_reportGenerationTabWorkspaceId = new ViewID(typeof (TabWorkspace), new ViewContext(reportGenerationOrganizationID));
            m_generateReportDeckWorkspaceId = new ViewID(typeof (DeckWorkspace), new ViewContext(reportGenerationOrganizationID));
        }

        #endregion Construction

        /// <summary>
        /// Pass-through hook: nothing of its own to do in this phase.
        /// </summary>
        protected sealed override void OnBaseAppPostActivate()
        {
            OnAppPostActivate();
        }

        protected sealed override void OnBaseAppPostInitialize()
        {
            OnAppPostInitialize();
        }

        /// <summary>
        /// Only the toolbar builders are made this early. Registering them as static builders here,
        /// before OnBaseAppInitialize, makes them available before Activate adds them to the shared
        /// toolbar layout.
        /// </summary>
        protected sealed override void OnBaseAppPreInitialize()
        {
            m_toolBarPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder
                <ToolBarPresenter, IToolBarView>();
            RegisterStaticBuilder(m_toolBarPresenterBuilder);

            // The layout parameter type is ISaveAndLoadFormGetterLayoutParam, which this class
            // implements. Its icon and text properties below supply the item's appearance.
            m_saveAndLoadToolBarItemPresenterBuilder =
                SharedUIItemPresenterBuilderFactory.CreateSharedUIItemParametrizedPresenterBuilder<SaveLoadToolBarItemPresenter,
                    IStartStopModelProvider, ISaveAndLoadFormGetterLayoutParam, IToolBarItemView>();
            RegisterStaticBuilder(m_saveAndLoadToolBarItemPresenterBuilder);

            // Same pattern as the save and load item. The layout parameter is
            // IGenerateReportFormGetterLayoutParam, whose report icon, text and unit group are
            // answered further down.
            m_generateReportToolbarItemPresenterBuilder =
                SharedUIItemPresenterBuilderFactory.CreateSharedUIItemParametrizedPresenterBuilder<ReportToolBarItemPresenter,
                    IReportToolBarItemModelProvider, IGenerateReportFormGetterLayoutParam, IToolBarItemView>();
            RegisterStaticBuilder(m_generateReportToolbarItemPresenterBuilder);

            OnAppPreInitialize();
        }

        /// <summary>
        /// Reads the forms and builders made in OnBaseAppInitialize, so calling it before
        /// Initialize, or after Uninitialize, dereferences null fields. OnAppActivate runs last,
        /// after every registration is in place.
        /// </summary>
        protected sealed override void OnBaseAppActivate()
        {
            //Tool Bar
            SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.ToolBar,
                                                               m_toolBarPresenterBuilder);

            //Tool Bar Items
            SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.SaveLoadToolBarItem,
                                                               m_saveAndLoadToolBarItemPresenterBuilder);

            // The toolbar comes first, then its items. OnBaseAppDeactivate removes them in the
            // opposite order.
            SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.ReportToolBarItem,
                                                               m_generateReportToolbarItemPresenterBuilder);

            // set workspace title
            SaveAndLoadForm.TitleBarText.Text = LanguageResources.SaveAndLoad;
            // Fixed size of the save/load dialog's workspace area, in pixels: its pages (616 wide) beside the tab
            // workspace's 120-pixel tab bar.
            SaveAndLoadForm.WorkspaceViewSize = new Size(733, 374);
            // The tab workspace is added before its pages, because each page is added under
            // m_saveAndLoadTabWorkspaceId, the ID this builder was created with.
            SaveAndLoadForm.WorkspaceRoot.WorkspaceRegistration.Add(m_saveAndLoadTabWorkspaceBuilder,
                                                                    ViewBuildingServices.CreateViewInfo());
            // The last argument of CreateTabViewInfo differs for each page within one tab
            // workspace: 1 and 2 here, and 1 to 3 in the report dialog.
            SaveAndLoadForm.WorkspaceRoot.ViewRegistration.Add(
                m_saveAndLoadConfigurationPageBuilder,
                ViewBuildingServices.CreateTabViewInfo(LanguageResources.SaveSlashLoad, string.Empty, 1),
                m_saveAndLoadTabWorkspaceId);

            SaveAndLoadForm.WorkspaceRoot.ViewRegistration.Add(m_importAndExportSaveAndLoadPageBuilder,
                                                               ViewBuildingServices.CreateTabViewInfo(
                                                                   LanguageResources.ImportAndExport, string.Empty,
                                                                   2), m_saveAndLoadTabWorkspaceId);
            // Help is keyed by the page builder's ViewID. OnBaseAppDeactivate must unregister with
            // that same ID.
            IHelpPage saveAndLoadHelpPage = HelpPageFactory.CreateHelpPage(SaveAndLoadHelpID);
            SaveAndLoadForm.WorkspaceRoot.HelpRegistration.Register(m_saveAndLoadConfigurationPageBuilder.ViewID,
                                                                    saveAndLoadHelpPage);

            IHelpPage saveAnLoadImportExportHelpPage = HelpPageFactory.CreateHelpPage(SaveAndLoadImportExportHelpID);
            SaveAndLoadForm.WorkspaceRoot.HelpRegistration.Register(m_importAndExportSaveAndLoadPageBuilder.ViewID,
                                                                    saveAnLoadImportExportHelpPage);

            // set workspace title
            GenerateReportForm.TitleBarText.Text = LanguageResources.GenerateReportPopupTitle;
            // The report dialog's workspace is as wide as the save/load one, for the same import and export page,
            // and 11 pixels taller (385 against 374).
            GenerateReportForm.WorkspaceViewSize = new Size(733, 385);
            // Same order as the save and load dialog: first the workspace, then its three pages,
            // then help for each page.
            GenerateReportForm.WorkspaceRoot.WorkspaceRegistration.Add(m_reportGenerationTabWorkspaceBuilder,
                                                                       ViewBuildingServices.CreateViewInfo());
            GenerateReportForm.WorkspaceRoot.ViewRegistration.Add(
                m_reportGenerationPageBuilder,
                ViewBuildingServices.CreateTabViewInfo(LanguageResources.ConfigSlashSave, string.Empty, 1),
                m_reportGenerationTabWorkspaceId);

            GenerateReportForm.WorkspaceRoot.ViewRegistration.Add(
                m_reportOpenPageBuilder,
                ViewBuildingServices.CreateTabViewInfo(LanguageResources.Open, string.Empty, 2),
                m_reportGenerationTabWorkspaceId);

            // The report dialog's import and export tab uses the builder with the
            // "ImportAndExportReport" context, not the save and load one, so each dialog gets its
            // own page instance ID.
            GenerateReportForm.WorkspaceRoot.ViewRegistration.Add(m_importAndExportReportPopupsPageBuilder,
                                                               ViewBuildingServices.CreateTabViewInfo(
                                                                   LanguageResources.ImportAndExport, string.Empty, 3),
                                                                   m_reportGenerationTabWorkspaceId);

            IHelpPage reportConfigurationHelpPage = HelpPageFactory.CreateHelpPage(ReportConfigHelpID);
            GenerateReportForm.WorkspaceRoot.HelpRegistration.Register(m_reportGenerationPageBuilder.ViewID,
                                                                    reportConfigurationHelpPage);
            IHelpPage reportImportExportHelpPage = HelpPageFactory.CreateHelpPage(ReportImportExportHelpID);
            GenerateReportForm.WorkspaceRoot.HelpRegistration.Register(m_importAndExportReportPopupsPageBuilder.ViewID,
                                                                      reportImportExportHelpPage);
            IHelpPage reportOpenHelpPage = HelpPageFactory.CreateHelpPage(ReportOpenHelpID);
            GenerateReportForm.WorkspaceRoot.HelpRegistration.Register(m_reportOpenPageBuilder.ViewID,
                                                                       reportOpenHelpPage);

            // Subclass activation runs after the built-in registrations.
            OnAppActivate();
        }

        /// <summary>
        /// OnAppDeactivate runs first, while everything registered in OnBaseAppActivate is still
        /// present. Then help, pages, workspaces and toolbar entries are removed in roughly the
        /// reverse order of registration.
        /// </summary>
        protected sealed override void OnBaseAppDeactivate()
        {
            OnAppDeactivate();

            // Deregister help IDs
            SaveAndLoadForm.WorkspaceRoot.HelpRegistration.Unregister(m_saveAndLoadConfigurationPageBuilder.ViewID);
            // Help is unregistered before the pages go, and pages are removed before the tab
            // workspace that hosts them.
            SaveAndLoadForm.WorkspaceRoot.HelpRegistration.Unregister(m_importAndExportSaveAndLoadPageBuilder.ViewID);
            GenerateReportForm.WorkspaceRoot.HelpRegistration.Unregister(m_reportGenerationPageBuilder.ViewID);
            GenerateReportForm.WorkspaceRoot.HelpRegistration.Unregister(m_importAndExportReportPopupsPageBuilder.ViewID);
            GenerateReportForm.WorkspaceRoot.HelpRegistration.Unregister(m_reportOpenPageBuilder.ViewID);

            // Deregister Pages
            SaveAndLoadForm.WorkspaceRoot.ViewRegistration.Remove(m_saveAndLoadConfigurationPageBuilder.ViewID);
            SaveAndLoadForm.WorkspaceRoot.ViewRegistration.Remove(m_importAndExportSaveAndLoadPageBuilder.ViewID);
            SaveAndLoadForm.WorkspaceRoot.WorkspaceRegistration.Remove(
            m_saveAndLoadTabWorkspaceBuilder.ViewID);

            // Unlike help unregistration, page removal here takes the report generation, open,
            // import and export pages in their registration order.
            GenerateReportForm.WorkspaceRoot.ViewRegistration.Remove(m_reportGenerationPageBuilder.ViewID);
            GenerateReportForm.WorkspaceRoot.ViewRegistration.Remove(m_reportOpenPageBuilder.ViewID);
            GenerateReportForm.WorkspaceRoot.ViewRegistration.Remove(m_importAndExportReportPopupsPageBuilder.ViewID);
            GenerateReportForm.WorkspaceRoot.WorkspaceRegistration.Remove(
            m_reportGenerationTabWorkspaceBuilder.ViewID);

            //Tool Bar
            SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.ReportToolBarItem);
            // Items are removed before the toolbar they belong to, the reverse of
            // OnBaseAppActivate.
            SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.SaveLoadToolBarItem);
            SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.ToolBar);
        }

        /// <summary>
        /// Each call builds a new form from the builder made in OnBaseAppInitialize, so calling it
        /// before then throws on the null builder.
        /// </summary>
        protected override IApplicationForm CreateModuleDetailsForm()
        {
            return m_moduleDetailsBuilder.CreateForm();
        }

        #region Protected

        /// <summary>
        /// Builds the report dialog first, then the save and load dialog, then the module details
        /// builder. Static builders are registered as each group is built, and OnAppInitialize runs
        /// last.
        /// </summary>
        protected sealed override void OnBaseAppInitialize()
        {
            // Create deck workspace builders
            m_generateReportDeckWorkspaceBuilder = ViewBuildingServices.CreateDeckWorkspaceBuilder(m_generateReportDeckWorkspaceId,
                                                                                  false, true, null, BorderStyle.None);
            // Create Workspace builders
            m_generateReportWorspaceFormBuilder = ViewBuilderFactory.CreateApplicationWorkspaceFormBuilder<ICloseWorkspaceForm, ReportGenerationFormPresenter
                , IReportGenerationFormModelProvider, ICloseView>(m_generateReportDeckWorkspaceBuilder, this);
            // The form is created right away because the tab workspace builder below needs this
            // form's WorkspaceRoot.ZoneActivationManager. Swapping the two steps would read a null
            // form.
            GenerateReportForm = m_generateReportWorspaceFormBuilder.CreateForm();

            // Create tab workspace builders
            m_reportGenerationTabWorkspaceBuilder =
                ViewBuildingServices.CreateTabWorkspaceBuilder(m_reportGenerationTabWorkspaceId, false, false, TabBarPosition.Left,
                                                               TabBarStyle.Button, null, BorderStyle.None,
                                                               GenerateReportForm.WorkspaceRoot.ZoneActivationManager,
                                                               2);

            // The configure and open pages use plain OrganizationID contexts with different view
            // types, so their IDs stay distinct.
            var reportGenerationViewID = ViewBuildingServices.CreateViewID(typeof(IReportGenerationView),
                                                         new ViewContext(OrganizationID));
            m_reportGenerationPageBuilder =
                ViewBuilderFactory
                .CreateApplicationPageBuilder<ReportGenerationPage, ReportGenerationViewPresenter, IReportGenerationViewModelProvider, IReportGenerationView>(
                    reportGenerationViewID);

            var reportOpenViewID = ViewBuildingServices.CreateViewID(typeof(IReportOpenView),
                                                           new ViewContext(OrganizationID));
            m_reportOpenPageBuilder =
                ViewBuilderFactory
                .CreateApplicationPageBuilder<ReportOpenPage, ReportOpenPresenter, IReportOpenModelProvider, IReportOpenView>(
                    reportOpenViewID);

            // The tab workspace builders are not registered here. They reach the forms only
            // through WorkspaceRegistration.Add in OnBaseAppActivate.
            RegisterStaticBuilder(m_generateReportWorspaceFormBuilder);
            RegisterStaticBuilder(m_reportGenerationPageBuilder);
            RegisterStaticBuilder(m_reportOpenPageBuilder);
        
            // Create deck workspace builders
            m_saveAndLoadDeckWorkspaceBuilder = ViewBuildingServices.CreateDeckWorkspaceBuilder(m_saveAndLoadDeckWorkspaceId,
                                                                                  false, true, null, BorderStyle.None);
            // Create Workspace builders
            m_saveAndLoadWorkspaceFormBuilder = ViewBuilderFactory.CreateApplicationWorkspaceFormBuilder<ICloseWorkspaceForm, SaveAndLoadFormPresenter
                , ISaveAndLoadFormModelProvider, ICloseView>(m_saveAndLoadDeckWorkspaceBuilder, this);
            // As with the report dialog, the form must exist before the tab workspace builder
            // takes its zone activation manager.
            SaveAndLoadForm = m_saveAndLoadWorkspaceFormBuilder.CreateForm();

            // Create tab workspace builders
            m_saveAndLoadTabWorkspaceBuilder =
                ViewBuildingServices.CreateTabWorkspaceBuilder(m_saveAndLoadTabWorkspaceId, false, false, TabBarPosition.Left,
                                                               TabBarStyle.Button, null, BorderStyle.None,
                                                               SaveAndLoadForm.WorkspaceRoot.ZoneActivationManager,
                                                               2);

            var saveAndLoadConfigurationViewID = ViewBuildingServices.CreateViewID(typeof(ISaveAndLoadConfigurationView),
                                                         new ViewContext(OrganizationID));
            // This page builder has a layout parameter type, ISaveAndLoadLayoutParam, which this
            // class implements. The report pages have none.
            m_saveAndLoadConfigurationPageBuilder =
                ViewBuilderFactory
                .CreateApplicationPageBuilder<SaveAndLoadConfigurationPage, SaveAndLoadConfigurationPresenter, ISaveAndLoadModelProvider, ISaveAndLoadLayoutParam, ISaveAndLoadConfigurationView>(
                    saveAndLoadConfigurationViewID);

            // Both import and export pages share the view type IImportAndExportView. Appending a
            // different suffix to OrganizationID is the only thing keeping their two ViewIDs
            // apart.
            var importAndExportSaveAndLoadViewID = ViewBuildingServices.CreateViewID(typeof(IImportAndExportView),
                                                 new ViewContext(string.Concat(OrganizationID, "ImportAndExportSaveAnLoad")));
            m_importAndExportSaveAndLoadPageBuilder =
                ViewBuilderFactory
                .CreateApplicationPageBuilder<ImportAndExportPage, ImportAndExportPresenter, IImportAndExportModelProvider
                , IImportAndExportLayoutParam, IImportAndExportView>(
                    importAndExportSaveAndLoadViewID, string.Empty, "ImportAndExportSaveAnLoad");

            // The suffix here matches the name string passed to the builder on the next statement,
            // as it does for the save and load variant.
            var importAndExportReportViewID = ViewBuildingServices.CreateViewID(typeof(IImportAndExportView),
                                                new ViewContext(string.Concat(OrganizationID, "ImportAndExportReport")));
            m_importAndExportReportPopupsPageBuilder =
                ViewBuilderFactory
                .CreateApplicationPageBuilder<ImportAndExportPage, ImportAndExportPresenter, IImportAndExportModelProvider
                , IImportAndExportLayoutParam, IImportAndExportView>(
                    importAndExportReportViewID, string.Empty, "ImportAndExportReport");

           
            // The module details form builder takes no ViewID, unlike the page builders above.
            m_moduleDetailsBuilder =
                ViewBuilderFactory
                    .CreateApplicationFormBuilder<ModuleDetailsForm, ModuleDetailsPresenter, IModuleDetailsModelProvider,
                        IModuleDetailsView>();
            RegisterStaticBuilder(m_moduleDetailsBuilder);

            // Registered last, after every builder of the save and load group and the report
            // import and export page exist.
            RegisterStaticBuilder(m_saveAndLoadWorkspaceFormBuilder);
            RegisterStaticBuilder(m_saveAndLoadConfigurationPageBuilder);
            RegisterStaticBuilder(m_importAndExportSaveAndLoadPageBuilder);
            RegisterStaticBuilder(m_importAndExportReportPopupsPageBuilder);
            OnAppInitialize();
        }

        /// <summary>
        /// Pass-through hook: nothing of its own to do in this phase.
        /// </summary>
        protected sealed override void OnBaseAppPreActivate()
        {
            OnAppPreActivate();
        }

        /// <summary>
        /// OnAppUninitialize runs first, while the forms still exist. Each form is disposed before
        /// its reference is cleared. After this, Activate or Deactivate would hit null fields until
        /// OnBaseAppInitialize runs again.
        /// </summary>
        protected sealed override void OnBaseAppUninitialize()
        {
            OnAppUninitialize();

            GenerateReportForm.Dispose();
            GenerateReportForm = null;
            m_generateReportToolbarItemPresenterBuilder = null;
            m_generateReportWorspaceFormBuilder = null;
            m_reportGenerationPageBuilder = null;
            m_reportOpenPageBuilder = null;
          
            
            // Disposing and clearing here means SaveAndLoadForm reads as null to any caller after
            // uninitialization.
            SaveAndLoadForm.Dispose();
            SaveAndLoadForm = null;
            m_saveAndLoadToolBarItemPresenterBuilder = null;
            m_saveAndLoadWorkspaceFormBuilder = null;
            m_saveAndLoadConfigurationPageBuilder = null;
            m_importAndExportSaveAndLoadPageBuilder = null;
            m_importAndExportReportPopupsPageBuilder = null;

            // The shared toolbar builder is cleared last, after both dialog groups.
            m_toolBarPresenterBuilder = null;
        }

        #region App Overrides

        /// <summary>
        /// The deactivate-phase and post-uninitialize hooks only forward to the child hooks.
        /// </summary>
        [CoverageExclude]
        protected sealed override void OnBaseAppPostDeactivate()
        {
            OnAppPostDeactivate();
        }

        [CoverageExclude]
        protected sealed override void OnBaseAppPreDeactivate()
        {
            OnAppPreDeactivate();
        }

        [CoverageExclude]
        protected sealed override void OnBaseAppPostUninitialize()
        {
            OnAppPostUninitialize();
        }

        #endregion App Overrides

        #region App 2 Child Overrides

        /// <summary>
        /// Empty extension points, one per lifecycle phase. Each is called from its sealed
        /// OnBaseApp* counterpart, either before or after the built-in work as described at each
        /// call.
        /// </summary>
        [CoverageExclude]
        protected virtual void OnAppInitialize()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppPreActivate()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppUninitialize()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppPreInitialize()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppActivate()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppDeactivate()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppPostInitialize()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppPostActivate()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppPostDeactivate()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppPreDeactivate()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppPostUninitialize()
        {
        }

        #endregion App to Child Overrides

        #endregion

        #region IApplicationWorkspaceFormCreator<ICloseWorkspaceForm> Members

        /// <summary>
        /// Assigned in OnBaseAppInitialize and set back to null in OnBaseAppUninitialize. Only this
        /// class can replace it.
        /// </summary>
        public ICloseWorkspaceForm SaveAndLoadForm { get; private set; }

        /// <summary>
        /// The class passes itself to both workspace form builders in OnBaseAppInitialize. This
        /// explicit implementation wraps the given work context and workspace builder in a new
        /// CloseWorkspaceForm on each call.
        /// </summary>
        ICloseWorkspaceForm IApplicationWorkspaceFormCreator<ICloseWorkspaceForm>.CreateWorkspaceForm(
            IWorkContext workContext, WorkspaceBuilder workspaceBuilder)
        {
            return new CloseWorkspaceForm(workContext, workspaceBuilder, true);
        }

        #endregion

        #region Implementation of IApplicationDefaultScenarioManagerViewIdAccessor

        /// <summary>
        /// A write-only property: the value is kept until LoadDefaultView asks the primary
        /// workspace to load it.
        /// </summary>
        public ViewID SetDefaultView
        {
            set { m_defaultView = value; }
        }

        /// <summary>
        /// Loads whatever view ID was set last. Setting a new ID does not load anything by itself.
        /// </summary>
        public void LoadDefaultView()
        {
            PrimaryApplicationWorkspaceService.ViewActivation.LoadView(m_defaultView);
        }

        #endregion

        #region ISaveAndLoadFormGetterLayoutParam Members

        /// <summary>
        /// Read through ISaveAndLoadFormGetterLayoutParam, the layout parameter type of the save
        /// and load toolbar item presenter.
        /// </summary>
        public Image SaveAndLoadToolBarItemIcon
        {
            get { return Resources.SaveAndLoad24x24; }
        }

        public string SaveAndLoadToolBarItemText
        {
            get { return LanguageResources.SaveLoadToolBarItemDisplayText; }
        }

        #endregion 

        #region ApplicationUILayoutOrganizer Report Members

        /// <summary>
        /// Unlike SaveAndLoadForm, this has a public setter. Activate, Deactivate and Uninitialize
        /// all work on whatever form it holds at the time of the call.
        /// </summary>
        public ICloseWorkspaceForm GenerateReportForm { get; set; }

        /// <summary>
        /// Always returns the same group, Ftb1UnitPresentationGroupID.Report.
        /// </summary>
        public UnitPresentationGroupID ReportUnitPresentationGroupID
        {
            get { return Ftb1UnitPresentationGroupID.Report; }
        }

        /// <summary>
        /// This and the text below are the report toolbar item's appearance, answered through
        /// IGenerateReportFormGetterLayoutParam.
        /// </summary>
        public Image ReportToolBarItemIcon
        {
            get { return Resources.ReportIcon24x24; }
        }

        public string ReportToolBarItemText
        {
            get { return LanguageResources.ReportToolBarItemDisplayText; }
        }

        #endregion
    }
}
