/*
 * Hooks the settings application into the framework's startup lifecycle, doing all real work in
 * OnPostFrameworkInitialization. That method runs four steps in order: Initialize registers
 * services, sets the title and icon, and configures the side bar; InitializeToolbar sets the About
 * action; InitializePageFolder registers a page folder workspace, four pages with help topics, and
 * their menu entries; AdjustTitleTextWidth narrows the title label. The order matters because
 * AdjustTitleTextWidth reads the product information service that Initialize registers. Initialize
 * also stores the work context in m_workContext, which the main form's Load handler later uses to
 * activate the first zone.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Ralsanex.Cfw;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.SystemSettingsApplication.Model;
using Ralsanex.SystemSettingsApplication.Presenters;
using Ralsanex.SystemSettingsApplication.Services;
using Ralsanex.SystemSettingsApplication.Views;
using Ralsanex.SystemSettingsApplication.Properties;

namespace Ralsanex.SystemSettingsApplication
{
    public class SSApplicationInitializer : IApplicationInitialization
    {
        /// <summary>
        /// Set by Initialize and read only in MainForm_Load; it stays null until Initialize has
        /// run.
        /// </summary>
        private IWorkContext m_workContext;

        /// <summary>
        /// Left empty; all setup happens in OnPostFrameworkInitialization.
        /// </summary>
        public void OnPostApplicationExtensionsLoaded(IWorkContext workContext)
        {
        }

        /// <summary>
        /// Keep this order: Initialize must come first because it stores m_workContext and
        /// registers IProductInformationService, which AdjustTitleTextWidth looks up at the end.
        /// </summary>
        public void OnPostFrameworkInitialization(IWorkContext workContext)
        {
            Initialize(workContext);
            InitializeToolbar(workContext); 
            InitializePageFolder(workContext);
            AdjustTitleTextWidth(workContext);
        }

        public void OnPreApplicationExtensionsLoading(IWorkContext workContext)
        {
        }

        public void OnPreFrameworkInitalization(IWorkContext workContext)
        {
            // Neither object is kept, so whatever this step achieves happens inside the
            // MainApplication constructor.
            ApplicationInfo application = new ApplicationInfo();
            MainApplication mainApplication = new MainApplication(application);  
        }

        void Initialize(IWorkContext workContext)
        {
            m_workContext = workContext;
            // Subscribing here defers zone activation to the form's Load event instead of doing it
            // during initialization.
            workContext.Services.GetService<IMainFormService>().GetMainForm().Load += new EventHandler(MainForm_Load);
            // Registered under its concrete type, so lookups must ask for FTB1EC itself rather
            // than an interface.
            workContext.Services.RegisterService( new FTB1EC(), typeof(FTB1EC));
 
            // RQSH-2 registered service: bResumeStatus 
            m_workContext.Services.RegisterService(false, typeof(bool), "bResumeStatus");

            workContext.Services.RegisterService(new ManufacturerInformationService(), typeof(IManufacturerInformationService));
            // The product service gets the SPSN setting and the executable's folder; it must be
            // registered before AdjustTitleTextWidth, which reads its SoftwareProductOfficialName.
            workContext.Services.RegisterService(new ProductInformationService(Ralsanex.SystemSettingsApplication.Properties.Settings.Default.SPSN,
                                                                               Path.GetDirectoryName(Application.ExecutablePath)), typeof(IProductInformationService));

            ITitleBarService titleBar = workContext.Services.GetService<ITitleBarService>(ApplicationServices.TitleBarService);
            titleBar.TitleText = Ralsanex.SystemSettingsApplication.Properties.Resources.AL_ApplicationTitleText;
            workContext.Services.GetService<ITitleBarService>(ApplicationServices.TitleBarService).TitleImage = Ralsanex.SystemSettingsApplication.Properties.Resources.SSIcon;

            IMainFormService mainForm = workContext.Services.GetService<IMainFormService>();
            // The window caption and icon reuse the same resources as the title bar, so the two
            // stay in step.
            mainForm.GetMainForm().Text= Ralsanex.SystemSettingsApplication.Properties.Resources.AL_ApplicationTitleText;
            mainForm.GetMainForm().Icon = Ralsanex.SystemSettingsApplication.Properties.Resources.SSIcon;

            // The side bar's toolbar and page folder are switched on here; the page folder
            // workspace itself is registered later in InitializePageFolder.
            ISideBarService sideBar = workContext.Services.GetService<ISideBarService>(ApplicationServices.SideBarService);
            sideBar.EnableToolBar(1, 1, 400, 50);
            sideBar.EnablePageFolder(1, 400);
            
            sideBar.ZoneNavigationEnabled = true;
            sideBar.ZoneNavigationPriority = 0;
        }

        void MainForm_Load(object sender, EventArgs e)
        {
         
            // Runs when the main form loads, so the page views registered during
            // InitializePageFolder exist before the first zone is activated; the manager is
            // enabled before ActivateFirstZone is called.
            IPrimaryApplicationWorkspaceService service = m_workContext.Services.GetService<IPrimaryApplicationWorkspaceService>();
            service.ZoneActivationManager.Enabled = true;
            service.ZoneActivationManager.ActivateFirstZone();
        }

        void InitializeToolbar(IWorkContext workContext)
        {
            
            // About button action ...
            workContext.Services.GetService<IApplicationButtonsService>().InformationButtonAction = new AboutAction(workContext);
        }

      

        void InitializePageFolder(IWorkContext workContext)
        {
            IPrimaryApplicationWorkspaceService primaryApplicationWorkspaceService = workContext.Services.GetService<IPrimaryApplicationWorkspaceService>();

            // This ViewID (PageFolderWorkspace, 1) must match the parent ID each Initialize*View
            // method passes, or the pages would not attach to this workspace.
            ViewID pageFolderWorkspaceId = new ViewID(typeof(PageFolderWorkspace), 1);

            PageFolderWorkspaceBuilder pageFolderWorkspaceBuilder = new PageFolderWorkspaceBuilder(pageFolderWorkspaceId,
                                                                                                   1,
                                                                                                   0,
                                                                                                   Ralsanex.SystemSettingsApplication.Properties.Resources.AL_PageFolderName,
                                                                                                    true,
                                                                                                    true,
                                                                                                    null,
                                                                                                    BorderStyle.FixedSingle);

            // The workspace is registered before the four pages that name it as their parent.
            primaryApplicationWorkspaceService.WorkspaceRegistration.Add(pageFolderWorkspaceBuilder, new ViewInfo());

            // Each call registers one page and its help topic; the menu entries for them are added
            // below.
            InitializeDisplayAndSoundView(workContext);
            InitializeAutomaticLogonView(workContext);
            InitializeStartupApplicationsView(workContext);
            InitializeRemoteSessionView(workContext);

      
        // Configure the page folder builder ...
         
            IPageFolderBuilderService pageFolderBuilder =
                workContext.Services.GetService<IPageFolderBuilderService>(ApplicationServices.PageFolderBuilderService);

            pageFolderBuilder.Text = Ralsanex.SystemSettingsApplication.Properties.Resources.AL_PageFolderName;

            // Each caption resource here is the same one used for that page's PageFolderViewInfo,
            // so menu text and page title agree.
            pageFolderBuilder.Add("DisplayAndSound", Ralsanex.SystemSettingsApplication.Properties.Resources.AL_menuGroupDisplayAndSoundText, new DisplayAndSoundAction(workContext));
            pageFolderBuilder.Add("AutomaticLogon", Ralsanex.SystemSettingsApplication.Properties.Resources.AL_menuGroupAutomaticLogonText, new AutomaticLogonAction(workContext));
            pageFolderBuilder.Add("StartupApplications", Ralsanex.SystemSettingsApplication.Properties.Resources.AL_menuGroupStartupApplicationsText, new StartupApplicationsAction(workContext));
            pageFolderBuilder.Add("RemoteSession", Ralsanex.SystemSettingsApplication.Properties.Resources.AL_menuGroupRemoteSessionText, new RemoteSessionAction(workContext));

        }

        private void InitializeDisplayAndSoundView(IWorkContext workContext)
        {
            // Registers a page builder for the presenter and view pair with ViewID (view type, 1)
            // and the zone activation manager, places it under the page folder workspace with its
            // caption, then attaches help topic "1100".
            IPrimaryApplicationWorkspaceService primaryApplicationWorkspaceService = workContext.Services.GetService<IPrimaryApplicationWorkspaceService>();
     // Define and register the display and sound page ...
            primaryApplicationWorkspaceService.ViewRegistration.Add(new DisplayAndSoundPageBuilder<DisplayAndSoundPresenter, DisplayAndSoundView>(workContext,
                                                                                                new ViewID(typeof(DisplayAndSoundView), 
                                                                                                    1),
                                                                                                primaryApplicationWorkspaceService.ZoneActivationManager,
                                                                                                1),
                new PageFolderViewInfo(Ralsanex.SystemSettingsApplication.Properties.Resources.AL_menuGroupDisplayAndSoundText, string.Empty, true, 0),
                new ViewID(typeof(PageFolderWorkspace), 1));
            InitializeViewHelp(workContext, ViewIds.DisplayAndSoundView, "1100");
        }

        private void InitializeAutomaticLogonView(IWorkContext workContext)
        {
            IPrimaryApplicationWorkspaceService primaryApplicationWorkspaceService = workContext.Services.GetService<IPrimaryApplicationWorkspaceService>();
            // Same pattern as the display and sound page, using the automatic logon presenter and
            // view.
            primaryApplicationWorkspaceService.ViewRegistration.Add(new AutomaticLogonPageBuilder<AutomaticLogonPresenter, AutomaticLogonView>(workContext,
                                                                                                new ViewID(typeof(AutomaticLogonView), 
                                                                                                    1),
                                                                                                primaryApplicationWorkspaceService.ZoneActivationManager,
                                                                                                1),
                new PageFolderViewInfo(Ralsanex.SystemSettingsApplication.Properties.Resources.AL_menuGroupAutomaticLogonText, string.Empty, true, 0),
                new ViewID(typeof(PageFolderWorkspace), 1));
            InitializeViewHelp(workContext, ViewIds.AutomaticLogonView, "1100");
        }

        private void InitializeStartupApplicationsView(IWorkContext workContext)
        {
            IPrimaryApplicationWorkspaceService primaryApplicationWorkspaceService = workContext.Services.GetService<IPrimaryApplicationWorkspaceService>();
            // Same pattern as the display and sound page, using the startup applications presenter
            // and view.
            primaryApplicationWorkspaceService.ViewRegistration.Add(new StartupApplicationsPageBuilder<StartupApplicationsPresenter, StartupApplicationsView>(workContext,
                                                                                                new ViewID(typeof(StartupApplicationsView),
                                                                                                    1),
                                                                                                primaryApplicationWorkspaceService.ZoneActivationManager,
                                                                                                1),
                new PageFolderViewInfo(Ralsanex.SystemSettingsApplication.Properties.Resources.AL_menuGroupStartupApplicationsText, string.Empty, true, 0),
                new ViewID(typeof(PageFolderWorkspace), 1));
            InitializeViewHelp(workContext, ViewIds.StartupApplicationsView, "1100");
        }

        private void InitializeRemoteSessionView(IWorkContext workContext)
        {
            IPrimaryApplicationWorkspaceService primaryApplicationWorkspaceService = workContext.Services.GetService<IPrimaryApplicationWorkspaceService>();
            // Same pattern as the display and sound page, using the remote session presenter and
            // view; all four pages share help topic "1100".
            primaryApplicationWorkspaceService.ViewRegistration.Add(new RemoteSessionPageBuilder<RemoteSessionPresenter, RemoteSessionView>(workContext,
                                                                                                new ViewID(typeof(RemoteSessionView),
                                                                                                    1),
                                                                                                primaryApplicationWorkspaceService.ZoneActivationManager,
                                                                                                1),
                new PageFolderViewInfo(Ralsanex.SystemSettingsApplication.Properties.Resources.AL_menuGroupRemoteSessionText, string.Empty, true, 0),
                new ViewID(typeof(PageFolderWorkspace), 1));
            InitializeViewHelp(workContext, ViewIds.RemoteSessionView, "1100");
        }

        //RQSH-195-SD :  need to decrease the width of the title text by 10.
        //to avoid buttons hiding the title.
        private void AdjustTitleTextWidth(IWorkContext workContext)
        {
            // Looks only at direct children of the main form whose type is exactly
            // NavigableSidePanel, then two levels below them; labels nested deeper are not
            // reached, and subclasses fail the GetType equality test.
            IMainFormService mainForm = workContext.Services.GetService<IMainFormService>();

            foreach (Control control in mainForm.GetMainForm().Controls)
            {
                if (control.GetType() == typeof(NavigableSidePanel))
                {
                    foreach (Control innerControl in control.Controls)
                    {
                        foreach (Control innerInnerControl in innerControl.Controls)
                        {
                            if (innerInnerControl.GetType() == typeof(System.Windows.Forms.Label))
                            {
                                Label lblTitle = (Label)innerInnerControl;
                                // Only a label whose text equals the product's official name is
                                // changed; for example a width of 200 becomes 190. Each call
                                // narrows it again, so this must run just once.
                                if (lblTitle.Text == workContext.Services.GetService<IProductInformationService>().SoftwareProductOfficialName)
                                {
                                    lblTitle.Width = lblTitle.Width - 10;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Initialize view help
        /// </summary>
        /// <param name="workContext">Work context</param>
        /// <param name="viewID">View id</param>
        /// <param name="topicID">Topic id</param>
        void InitializeViewHelp(IWorkContext workContext, ViewID viewID,string topicID)
        {
            // A null or empty topic becomes an empty string, so CreateHelpPage never receives
            // null; every caller in this class passes "1100".
            if (topicID == null || topicID.Equals(string.Empty))
                topicID = "";
            IHelpService helpService = workContext.Services.GetService<IHelpService>();
            // The help page is built from the topic ID and then registered against the view ID,
            // linking that page to this view.
            IHelpPage helpPage = helpService.GetHelpPageFactory().CreateHelpPage(topicID);
            IHelpRegistrationService helpRegistrationService = workContext.Services.GetService<IHelpRegistrationService>();
            helpRegistrationService.Register(viewID, helpPage);
        }
    }
}
