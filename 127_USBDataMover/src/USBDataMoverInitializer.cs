using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Threading;
using System.Windows.Forms;


using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using USBDataMover.Properties;
using USBDataMover.Service;

namespace USBDataMover
{
    /// <summary>
    /// Initializes a "USBDataMover" application instance, working in sync with the 
    /// Kernos application. Typically an instance of this type will be declared by 
    /// the application integrator in the initialization file for the Kernos application, 
    /// and there will only be one instance at any given time.
    /// </summary>
    internal class USBDataMoverInitializer
    {
        #region constants

        /// <summary>
        /// Top and height of the menu bar, passed to ISideBarService.EnableMenuBar.
        /// </summary>
        private const int MENUBAR_TOP = 0;
        private const int MENUBAR_HEIGHT = 285;
        #endregion
        

        #region data memebers
     
        /// <summary>
        /// USBDataMover form.
        /// </summary>
        private Form m_mainForm;

        /// <summary>
        /// View ID of the USBDataMover page.
        /// </summary>
        private ViewID m_USBDataMoverPageViewID;

        /// <summary>
        /// Object of Service to store User Preferences
        /// </summary>
        private IApplicationService m_applicationServices;

        /// <summary>
        /// Single shared instance, created on the first call to GetInstance.
        /// </summary>
        static USBDataMoverInitializer m_initializer;

        IWorkContext m_workContext;

        #region list of buttons

        /// <summary>
        /// The static Enable...Wizard methods read entries 0, 1 and 2 of this list. Initialize
        /// replaces it with an empty list.
        /// </summary>
        static List<ToolBarItemID> m_itemIDs;

        /// <summary>
        /// Entry 0 is the Copy item and entry 1 the User Preferences item, in the order
        /// InitializeMenu inserts them. EnableCopyMoveButton reads entry 0.
        /// </summary>
        static List<MenuItemID> m_menuIDs;

        /// <summary>
        /// Static copy of the work context so the static methods can reach services. While it is
        /// null they do nothing.
        /// </summary>
        static IWorkContext m_wContext;

        ViewID m_zoneWorkspace;

        #endregion

        #endregion

        #region constructor

        /// <summary>
        /// Private so that instances come only from GetInstance.
        /// </summary>
        private USBDataMoverInitializer()
        {
            m_itemIDs = new List<ToolBarItemID>();
        }


        #endregion

        #region read only properties

     
        #endregion
        
        #region static methods 

        /// <summary>
        /// Called by the application frame work to get instance of GetInstance
        /// only one instance per application on client machine
        /// </summary>
        /// <returns>object of USBDataMoverInitializer</returns>
        public static USBDataMoverInitializer GetInstance()
        {
            if (m_initializer == null)
            {
                m_initializer = new USBDataMoverInitializer();
            }
            return m_initializer;
        }

        /// <summary>
        /// static method : update wizard toolbar button enable/disable
        /// </summary>
        /// <param name="isEnable"></param>
        public static void EnableUpdateProductWizard(bool isEnable)
        {
            if (m_wContext != null)
            {
                IToolBarItemService toolBarItemService = m_wContext.Services.GetService<IToolBarItemService>();
                // Throws ArgumentOutOfRangeException if m_itemIDs has no entry 0, and
                // NullReferenceException if the item is not an IToolBarItem.
                IToolBarItem toolBarItem = toolBarItemService.GetItem(m_itemIDs[0]) as IToolBarItem;
                toolBarItem.Enabled = isEnable;
            }            
        }


        /// <summary>
        /// static method : update wizard toolbar button enable/disable
        /// </summary>
        /// <param name="isEnable"></param>
        public static void EnableAddProductWizard(bool isEnable)
        {
            if (m_wContext != null)
            {
                IToolBarItemService toolBarItemService = m_wContext.Services.GetService<IToolBarItemService>();
                IToolBarItem toolBarItem = toolBarItemService.GetItem(m_itemIDs[1]) as IToolBarItem;
                toolBarItem.Enabled = isEnable;
            }
        }

        /// <summary>
        /// static method : update wizard toolbar button enable/disable
        /// </summary>
        /// <param name="isEnable"></param>
        public static void EnableRemoveProductWizard(bool isEnable)
        {
            if (m_wContext != null)
            {
                IToolBarItemService toolBarItemService = m_wContext.Services.GetService<IToolBarItemService>();
                IToolBarItem toolBarItem = toolBarItemService.GetItem(m_itemIDs[2]) as IToolBarItem;
                toolBarItem.Enabled = isEnable;
            }            
        }

        #endregion

        #region methods

        /// <summary>
        /// USBDataMover initializes into the Kernos page collection with assemblies.
        /// </summary>
        /// <param name="wContext">Kernos WorkContext object.</param>
        public void Initialize(IWorkContext wContext)
        {
            // The static fields are set first because the static Enable methods and the later
            // steps in this method read them.
            m_wContext = wContext;
            m_itemIDs = new List<ToolBarItemID>();
            m_menuIDs = new List<MenuItemID>();
            m_workContext = m_wContext;

            // Reads ApplicationInfoServices.CurrentSupportedPlatform, which only
            // GetApplicationScreenSize or the property setter assign. Until then it holds the
            // enum's default value.
            FormResizingForAllPlatforms();

            InitializeZoneWorkspace();
            InitializeSingelView();
            InitializeSideBar();
            InitializeMenu();
            InitializeAboutButton();

            //initialize view for forms 
            InitializeTabWorkspace();

            // Must run before the thread below is created, because the thread's start delegate
            // binds to m_applicationServices.
            RegisterUserServices();

            //Create a thread and start the folder watch in background
            var thread = new Thread(m_applicationServices.FolderWatch);
            // The thread is left in the foreground, so the process does not end while FolderWatch
            // is still running.
            thread.Start();
            
            //register the help page for the option ALT+F1
            var helpPage = m_workContext.Services.GetService<IHelpService>(ApplicationServices.HelpService).GetHelpPageFactory().CreateHelpPage(string.Empty);
            // Needs m_USBDataMoverPageViewID, which InitializeSingelView sets earlier in this
            // method.
            m_workContext.Services.GetService<IHelpRegistrationService>(ApplicationServices.HelpRegistrationService).Register(m_USBDataMoverPageViewID, helpPage);
        }

        private void RegisterUserServices()
        {
            m_applicationServices = new ApplicationService();
            m_workContext.Services.RegisterService(m_applicationServices, typeof(IApplicationService), USBDataMoverConstants.ServiceNames.ApplicationServiceName);
        }

        private void InitializeTabWorkspace()
        {
            
            // The page is loaded only when the main form raises Load, after the views have been
            // registered by this method.
            m_workContext.Services.GetService<IMainFormService>().GetMainForm().Load += new EventHandler(USBDataMover_Load);
            // Lets the main form's KeyDown see F1 even when a child control has focus.
            m_workContext.Services.GetService<IMainFormService>().GetMainForm().KeyPreview = true;
            m_workContext.Services.GetService<IMainFormService>().GetMainForm().KeyDown += new KeyEventHandler(USBDataMoverInitializer_KeyDown);
        }

        /// <summary>
        /// Intitializes single view for USBDataMover page
        /// </summary>
        private void InitializeSingelView()
        {
            // The number 100 matches the "View 100" registration name below.
            m_USBDataMoverPageViewID = new ViewID(typeof(USBDataMover), 100);
            IPrimaryApplicationWorkspaceService primaryWorkspaceService = m_workContext.Services.GetService<IPrimaryApplicationWorkspaceService>();
            PageBuilder<USBDataMover> page = new NavigableZonePageBuilder<USBDataMover>(m_workContext, m_USBDataMoverPageViewID,
                                                                                 primaryWorkspaceService.ZoneActivationManager, 3);
            primaryWorkspaceService.ViewRegistration.Add(page, new ViewInfo("View 100", string.Empty));
        }

        /// <summary>
        /// Registers a zone workspace.
        /// It is an abstract visual element that puts tasks spatialy into the app view. 
        /// Tasks are presented as cards, which may be activated or deactivated and which can be positioned as required.
        /// Card is a logical entity that holds data (similar to a View/page).
        /// </summary>
        private void InitializeZoneWorkspace()
        {
            m_zoneWorkspace = new ViewID(typeof(ZoneWorkspace), 1);

            ZoneWorkspaceBuilder workspaceBuilder = new ZoneWorkspaceBuilder(m_zoneWorkspace, false,
                                                                             new ResizableFreeFormZoneLayout());
            workspaceBuilder.GetLayout<ResizableFreeFormZoneLayout>().AddZone("zone1",
                                                                              new Rectangle(0, 0, 100, 55));
            ViewInfo info = new ViewInfo("Zone Workspace", string.Empty);
            m_workContext.Services.GetService<IWorkspaceRegistrationService>().Add(workspaceBuilder, info);
        }


        /// <summary>
        /// Initialize the Information (about) button in application
        /// </summary>
        private void InitializeAboutButton()
        {
            IApplicationButtonsService applicationButtonService = m_workContext.Services.GetService<IApplicationButtonsService>();
            applicationButtonService.InformationButtonAction = new About.AboutAction(m_workContext);
        }



        /// <summary>
        /// initialize form requirements : Added for resizable screen for Cobra platform
        /// </summary>
        private void FormResizingForAllPlatforms()
        {
            
            m_mainForm = m_workContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm();

            //The background color should be same for FTB200V2 as well as FTBCobra UI resolutions
           m_mainForm.BackColor = System.Drawing.Color.FromArgb(16, 55, 124);
   
            // The state is reset to Normal before sizing. FTB200V2 and FTBCobra maximize after
            // their size is set so the form restores to it. FTB500 stays Normal at a manual
            // position, and any other platform keeps the form's current size.
            m_mainForm.WindowState = FormWindowState.Normal;
       
            if (ApplicationInfoServices.CurrentSupportedPlatform == SupportedUIPlatform.FTB200V2)
            {
                m_mainForm.Size = new Size(USBDataMoverConstants.FTB200v2ClientWidth, USBDataMoverConstants.MainFormClientHieght);
                m_mainForm.FormBorderStyle = FormBorderStyle.None;
                m_mainForm.ControlBox = false;
                m_mainForm.MinimizeBox = false;
                m_mainForm.MaximizeBox = false;

                m_mainForm.WindowState = FormWindowState.Maximized;
            }
            else if (ApplicationInfoServices.CurrentSupportedPlatform == SupportedUIPlatform.FTBCobra)
            {
                m_mainForm.Size = new Size(USBDataMoverConstants.MainFormCobraClientWidth, USBDataMoverConstants.MainFormClientHieght);
                m_mainForm.FormBorderStyle = FormBorderStyle.None;
                m_mainForm.ControlBox = false;
                m_mainForm.MinimizeBox = false;
                m_mainForm.MaximizeBox = false;
                
                m_mainForm.WindowState = FormWindowState.Maximized;
            }
            else if (ApplicationInfoServices.CurrentSupportedPlatform == SupportedUIPlatform.FTB500)
            {
                // FTB500 uses the FTB200v2 width, as does the screen-width fallback in
                // ApplicationInfoServices.
                m_mainForm.Size = new Size(USBDataMoverConstants.FTB200v2ClientWidth, USBDataMoverConstants.MainFormClientHieght);
                m_mainForm.FormBorderStyle = FormBorderStyle.Sizable;
                m_mainForm.ControlBox = true;
                m_mainForm.MinimizeBox = true;
                m_mainForm.MaximizeBox = true ;
                m_mainForm.WindowState=FormWindowState.Normal;
                m_mainForm.StartPosition = FormStartPosition.Manual;
            }

            // Applies to every platform, so the resizable FTB500 window cannot shrink below 265 by
            // 437.
            m_mainForm.MinimumSize = new Size(265, 437);


        }

        /// <summary>
        /// Method to initlaize sidebar
        /// </summary>
        private void InitializeSideBar()
        {
            ISideBarService sidebarService = m_workContext.Services.GetService<ISideBarService>(ApplicationServices.SideBarService);
            sidebarService.EnableMenuBar(MENUBAR_TOP, MENUBAR_HEIGHT);
            InitializeTitleBar();
            sidebarService.ZoneNavigationEnabled = true;
            sidebarService.ZoneNavigationPriority = 0;
        }


        /// <summary>
        /// Method to initlaize titlebar
        /// </summary>
        private void InitializeTitleBar()
        {
            
            m_workContext.Services.GetService<ITitleBarService>().TitleTextFont = new System.Drawing.Font("Tahoma", 9.75F);
            m_workContext.Services.GetService<ITitleBarService>().TitleText = Resources.USBDataMover;
        }

        /// <summary>
        /// Initializes Kernos menu bar task buttons for USBDataMover.
        /// </summary>
        private void InitializeMenu()
        {
            IMenuBuilderService menuService = m_workContext.Services.GetService<IMenuBuilderService>(ApplicationServices.MenuBuilderService);


            MenuItemID menuItemCopy = menuService.Add("MenuItemCopy", Resources.Button_Copy, new Copy.CopyAction(m_workContext));
            // Inserting at 0 and then at 1 into the empty list built in Initialize gives the same
            // order as Add. Insert(1) needs one entry already present.
            m_menuIDs.Insert(0, menuItemCopy);

            MenuItemID menuItemUserPreferences = menuService.Add("MenuItemUserPreference", Resources.UserPreferences, new UserPreference.UserPreferencesAction(m_workContext));
            m_menuIDs.Insert(1, menuItemUserPreferences);

            // Nothing else starts the move; its item follows the Copy item's enabled state.
            m_menuIDs.Insert(2, menuService.Add("MenuItemMove", Resources.Button_Move, new Move.MoveAction(m_workContext)));
        }

        #endregion

        #region event handling methods

        private void USBDataMoverInitializer_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyCode excludes modifier keys, so both F1 and Alt+F1 reach this branch. The
            // IsRegistered check skips the request when no help activation service exists.
            if (e.KeyCode == Keys.F1 && m_workContext.Services.IsRegistered<IHelpActivationService>())
            {
                m_workContext.Services.GetService<IHelpActivationService>(ApplicationServices.HelpActivationService).ShowHelpPage();
            }
        }

        /// <summary>
        /// Intializes the zone, zone collections
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void USBDataMover_Load(object sender, EventArgs e)
        {
            
            // The page must be loaded before zone activation is enabled and the first zone
            // activated.
            m_workContext.Services.GetService<IViewActivationService>().LoadView(m_USBDataMoverPageViewID);
            IPrimaryApplicationWorkspaceService primaryWorkspaceService = m_workContext.Services.GetService<IPrimaryApplicationWorkspaceService>();
            primaryWorkspaceService.ZoneActivationManager.Enabled = true;
            primaryWorkspaceService.ZoneActivationManager.ActivateFirstZone();
            
        }

        /// <summary>
        /// Enables or disables the Copy menu item, entry 0 of m_menuIDs. Does nothing before
        /// Initialize. The cast throws InvalidCastException if the item is not an IMenuItem.
        /// </summary>
        public void EnableCopyMoveButton(bool bEnable)
        {            
            if (m_workContext != null)
            {
                IMenuItemService menuItemService = m_workContext.Services.GetService<IMenuItemService>();
                IMenuItem menuItem = (IMenuItem)menuItemService.GetMenuItem(m_menuIDs[0]);
                menuItem.Enabled = bEnable;
                ((IMenuItem)menuItemService.GetMenuItem(m_menuIDs[2])).Enabled = bEnable;
            }        
        }

        #endregion
    }
}
