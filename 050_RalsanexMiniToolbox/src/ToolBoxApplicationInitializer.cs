/*
 * Sets up the toolbox once the framework has finished initializing. It stores the work context,
 * then sets the title, menu, status strip and tabbed workspace in that order. It also hooks the
 * main form's Load and Shown events so zone activation starts on load and module detection starts
 * once the form is shown. The window title is read from the first application key found under the
 * installed-products area of the local machine registry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Cfw;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;

using Ralsanex.MiniToolbox.Presenter;
using Ralsanex.MiniToolbox.Views;
using Ralsanex.MiniToolbox.Properties;

using Microsoft.Win32;

namespace Ralsanex.MiniToolbox
{
    /// <summary>
    /// Only the post-framework callback does any work; the other three lifecycle callbacks are
    /// empty.
    /// </summary>
    public class ToolBoxApplicationInitializer : IApplicationInitialization
    {
        /// <summary>
        /// Work Context object.
        /// </summary>
        private IWorkContext m_workContext;

        #region Members of IApplicationInitialization

        /// <summary> 
        /// Callback executor called after application extensions are         
        /// loaded. 
        /// </summary> 
        /// <param name="workContext">Reference to work context object.</param> 
        /// <remarks>Generally there no need to implement this function.</remarks> 
        public void OnPostApplicationExtensionsLoaded(IWorkContext workContext)
        {
        }

        /// <summary> 
        /// Callback executor called after all the initialization is done. 
        /// </summary> 
        /// <param name="workContext">Reference to work context object </param> 
        public void OnPostFrameworkInitialization(IWorkContext workContext)
        {
            // Initialize must run first because it saves m_workContext, which the Load and Shown
            // handlers wired there read later; InitializeToolBoxView registers ModulesPage, which
            // the Shown handler fetches.
            Initialize(workContext);
            InitializeMenu(workContext);
            InitializeStatusStrip(workContext);
            InitializeToolBoxView(workContext);
        }

        /// <summary> 
        /// Callback executor before application extensions are loading. 
        /// </summary> 
        /// <param name="workContext">Reference to work context object.</param> 
        /// <remarks>Generally there no need to implement this function.</remarks> 
        public void OnPreApplicationExtensionsLoading(IWorkContext workContext)
        {
        }

        /// <summary> 
        /// Callback executor called before framework initialization. 
        /// </summary>
        /// <param name="workContext">Reference to work context object.</param>
        /// <remarks>Generally there no need to implement this function.</remarks> 
        public void OnPreFrameworkInitalization(IWorkContext workContext)
        {
        }
        #endregion Members of IApplicationInitialization

        /// <summary> 
        /// Performs initialization of the ToolBox application. 
        /// </summary> 
        /// <param name="workContext">Reference to work context object.</param>
        private void Initialize(IWorkContext workContext)
        {
            // Save work context for future reference.
            this.m_workContext = workContext;

            // Read once and used for both the title bar service and the form's own Text, so an
            // empty registry result leaves both blank.
            string appTitle = GetAppTitle();

            // Wire up event handlers.
            workContext.Services.GetService<IMainFormService>().GetMainForm().Load +=
                                            new EventHandler(MainForm_Load);
            // The Shown handler fetches ModulesPage by ViewIds.ModulesView, starts detection and
            // then the background thread; it runs after Load, when the title bar is visible.
            workContext.Services.GetService<IMainFormService>().GetMainForm().Shown +=
                                            new EventHandler(MainForm_Shown);

            // initiate the dialog params
            workContext.Services.GetService<ITitleBarService>(ApplicationServices.TitleBarService).TitleText = appTitle;
            // Title bar text and icon are set here and not on the form itself; OnFormClosing in
            // ToolBoxApplication later reads this TitleText as its message box caption.
            workContext.Services.GetService<ITitleBarService>(ApplicationServices.TitleBarService).TitleImage = Resources.ToolboxMainIcon;

            IMainFormService service = workContext.Services.GetService<IMainFormService>();
            service.GetMainForm().Text = appTitle;

            ISideBarService service1 = workContext.Services.GetService<ISideBarService>(ApplicationServices.SideBarService);
            // The side bar gets its menu bar with the arguments 0 and 400 and takes part in zone
            // navigation with priority 0.
            service1.EnableMenuBar(0, 400);
            service1.ZoneNavigationEnabled = true;
            service1.ZoneNavigationPriority = 0;
        }

        /// <summary> 
        /// Called when Form1 loads. 
        /// </summary> 
        /// <param name="sender">Event source.</param> 
        /// <param name="e">Event arguments.</param> 
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Runs on the main form's Load event, using the context saved by Initialize.
            IPrimaryApplicationWorkspaceService mPrimaryAppWorkspaceSvc =
                    m_workContext.Services.GetService<IPrimaryApplicationWorkspaceService>();

            // Enable the acivation manager.
            mPrimaryAppWorkspaceSvc.ZoneActivationManager.Enabled = true;
            // The manager is enabled before the first zone is activated, so keyboard zone
            // navigation starts out on the first zone.
            mPrimaryAppWorkspaceSvc.ZoneActivationManager.ActivateFirstZone();
        }

        /// <summary> 
        /// Called when Form1 loaded and has been activated 
        /// </summary> 
        /// <param name="sender">Event source.</param> 
        /// <param name="e">Event arguments.</param> 
        private void MainForm_Shown(object sender, EventArgs e)
        {
            //From this point, the title bar is visible

            //get the module page and call the start detection method
            ModulesPage mModulesPage = WorkspaceView.GetView<ModulesPage>(
                        ViewIds.ModulesView, m_workContext);

            //start module detection
            mModulesPage.StartDetection();
            //start background thread
            mModulesPage.StartBackgroundThread();
        }

        /// <summary> 
        /// Initializes Menu. 
        /// </summary> 
        /// <param name="workContext">Reference to work context object.</param>
        private void InitializeMenu(IWorkContext workContext)
        {
            IMenuBuilderService service = workContext.Services.GetService<IMenuBuilderService>(ApplicationServices.MenuBuilderService);

            // Each Add returns an id that is kept in a static MenuIds field so other code can
            // reach that menu item later; every action gets the same work context.
            MenuIds.MenuItemFiberScopeId = service.Add("MenuItemFiberScope", Resources.MainFormButtonFiberScopeText, new FiberScopeAction(workContext));
            MenuIds.MenuItemFileManagerId = service.Add("MenuItemFileManager", Resources.MainFormButtonFileManagerText, new FileManagerAction(workContext));
            MenuIds.MenuItemSetupId = service.Add("MenuItemSetup", Resources.MainFormButtonControlPanelText, new SetupAction(workContext));
            MenuIds.MenuItemSystemSettingsId = service.Add("MenuItemSystemSettings", Resources.SystemSettings, new SystemSettingsAction(workContext));
            // The system info item is registered under the key "MenuGroupFileItemPrint"; its id
            // still goes to MenuItemSystemInfoId, and the same SystemInfoAction type is also bound
            // to the information button in InitializeToolBoxView.
            MenuIds.MenuItemSystemInfoId = service.Add("MenuGroupFileItemPrint", Resources.MainFormButtonSystemInfoText, new SystemInfoAction(workContext));
        }

        /// <summary> 
        /// Initializes StatusStrip. 
        /// </summary> 
        /// <param name="workContext">Reference to work context object.</param> 
        private void InitializeStatusStrip(IWorkContext workContext)
        {
            IStatusStripService service = workContext.Services.GetService<IStatusStripService>(ApplicationServices.StatusStripService);
            // Removes the strip's first existing item, so the strip must already hold at least one
            // item or RemoveAt throws.
            service.MainFormStatusStrip.Items.RemoveAt(0);

            StatusStripDateTimeItem item = null;
            // Uppercasing makes the check case-insensitive: for platform "ftb500" no clock item is
            // added, and for any other name a time-only date/time item is appended after all
            // existing items.
            if (Settings.Default.UserPlatform.ToUpper() != "FTB500")
            {
                item = new StatusStripDateTimeItem(EDisplayDateTime.DisplayNothing);
                item.DisplayDateTime = EDisplayDateTime.DisplayTime;
                item.BackColor = Color.Transparent;
                item.Padding = new Padding(5, 0, 0, 0);
                service.MainFormStatusStrip.Items.Add(item);
            }

            // One font instance is shared by the time/date and test-name labels.
            Font font = new Font(FrameworkControlsDefautAttributes.FrameworkControlsDefaultFontName,
                                       FrameworkControlsDefautAttributes.BatteryIndicatorDefaultFontSize,
                                       FontStyle.Regular);

            //mTimeDate

            ToolStripStatusLabel time_date = new ToolStripStatusLabel();
            // Starts empty; the label only reserves the leftmost slot.
            time_date.Text = string.Empty;
            time_date.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            time_date.Font = font;
            time_date.BackColor = SystemColors.MenuBar;
            time_date.ForeColor = SystemColors.WindowText;

            // Add the time/date display to the MainForm.
            service.MainFormStatusStrip.Items.Insert(0, time_date);

            // Adding CurrentTestName label on the statusstrip
            ToolStripStatusLabel testName = new ToolStripStatusLabel();
            testName.Text = string.Empty;
            testName.TextAlign = ContentAlignment.MiddleLeft;
            testName.Font = font;
            testName.BackColor = SystemColors.MenuBar;
            testName.ForeColor = SystemColors.WindowText;
            // Spring lets this label take up whatever width the strip has left, which pushes the
            // status icons after it to the right.
            testName.Spring = true;
            // The inserts at 0, 1, 2 and 3 give the order time/date, test name, Bluetooth, Wi-Fi,
            // followed by the remaining original items and, when added, the clock.
            service.MainFormStatusStrip.Items.Insert(1, testName);

            //bluetooth status indicator
            ToolStripStatusLabel mIndicator1 = new ToolStripStatusLabel();
            mIndicator1.Margin = new Padding(0, 0, 5, 0);
            mIndicator1.ImageAlign = ContentAlignment.MiddleLeft;
            mIndicator1.Image = Resources.BlueToothOFF1;
            // Bluetooth starts disabled with its OFF image, while Wi-Fi below starts enabled at
            // level 0.
            mIndicator1.Enabled = false;
            mIndicator1.BackColor = Color.Transparent;
            service.MainFormStatusStrip.Items.Insert(2, mIndicator1);

            //wifi status
            ToolStripStatusLabel mIndicator2 = new ToolStripStatusLabel();
            mIndicator2.Margin = new Padding(0, 0, 5, 0);
            mIndicator2.ImageAlign = ContentAlignment.MiddleRight;
            mIndicator2.Image = Resources.WiFi_Level_0;
            mIndicator2.Enabled = true;
            mIndicator2.BackColor = Color.Transparent;
            service.MainFormStatusStrip.Items.Insert(3, mIndicator2);
        }

        /// <summary> 
        /// Initializes ToolBoxView. 
        /// </summary> 
        /// <param name="workContext">Reference to work context object.</param> 
        private void InitializeToolBoxView(IWorkContext workContext)
        {
            // Register the workspace's view builders.
            IPrimaryApplicationWorkspaceService primaryAppWorkspaceSvc =
                    workContext.Services.GetService<IPrimaryApplicationWorkspaceService>();

            // Tabbed workspace with the tab bar on top in OneNote style, a single fixed border,
            // and zone navigation through the primary zone activation manager.
            TabWorkspaceBuilder ToolBoxTabViewBuilder = new TabWorkspaceBuilder(
                                                        ViewIds.ToolBoxTabView,
                                                        true,
                                                        true,
                                                        TabBarPosition.Top,
                                                        TabBarStyle.OneNote,
                                                        null,
                                                        BorderStyle.FixedSingle,
                                                        primaryAppWorkspaceSvc.ZoneActivationManager,
                                                        1);

            // The tab workspace is registered before the pages that name ViewIds.ToolBoxTabView as
            // their parent.
            primaryAppWorkspaceSvc.WorkspaceRegistration.Add(ToolBoxTabViewBuilder,
                                                            new ViewInfo());

            // Register the views.
            primaryAppWorkspaceSvc.ViewRegistration.Add(
                                    new NavigableZonePageBuilder<ModulesPage>(workContext,
                                            ViewIds.ModulesView, primaryAppWorkspaceSvc.ZoneActivationManager, 2, true),
                                            new TabViewInfo(Resources.MainFormPanelModulesText,
                                            string.Empty, 0),
                                            ViewIds.ToolBoxTabView);

            // Each page builder shares the zone activation manager with the same arguments 2 and
            // true; the TabViewInfo indices 0, 1 and 2 order the tabs Modules, Programs, Test
            // Tools.
            primaryAppWorkspaceSvc.ViewRegistration.Add(
                                    new NavigableZonePageBuilder<ProgramsPage>(workContext,
                                            ViewIds.ProgramsView, primaryAppWorkspaceSvc.ZoneActivationManager, 2, true),
                                            new TabViewInfo(Resources.MainFormPanelProgramsText,
                                            string.Empty, 1),
                                            ViewIds.ToolBoxTabView);

            primaryAppWorkspaceSvc.ViewRegistration.Add(
                                    new NavigableZonePageBuilder<TestToolsPage>(
                                    workContext, ViewIds.TestToolsView,
                                    primaryAppWorkspaceSvc.ZoneActivationManager, 2, true),
                                    new TabViewInfo(Resources.MainFormPanelTestToolsText,
                                    string.Empty, 2),
                                    ViewIds.ToolBoxTabView);

            IMainFormService service = workContext.Services.GetService<IMainFormService>();
            // Centers the main form on screen; this is set during initialization, before the Load
            // and Shown events fire.
            service.GetMainForm().StartPosition = FormStartPosition.CenterScreen;

            //System Info
            workContext.Services.GetService<IApplicationButtonsService>().InformationButtonAction = new SystemInfoAction(workContext);
        }

        /// <summary>
        /// Get application title
        /// </summary>
        /// <returns></returns>
        private string GetAppTitle()
        {
            // From registry get label for the set 
            // of dependent options.

            using (RegistryKey installedProductsKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Ralsanex\Installed Products"))
            {
                // A missing installed-products key falls through to the empty-string return.
                if (installedProductsKey != null)
                {
                    // Walks product key, then any subkey, then its SHELL key, then each
                    // application key, in the order GetSubKeyNames returns them.
                    foreach (var productKeyName in installedProductsKey.GetSubKeyNames())
                    {
                        using (RegistryKey productKey = installedProductsKey.OpenSubKey(productKeyName))
                        {
                            if (productKey != null)
                            {
                                foreach (var messagingProductKeyName in productKey.GetSubKeyNames())
                                {
                                    using (RegistryKey messagingProductKey = productKey.OpenSubKey(messagingProductKeyName))
                                    {
                                        if (messagingProductKey != null)
                                        {
                                            using (RegistryKey shellKey = messagingProductKey.OpenSubKey(@"SHELL"))
                                            {
                                                if (shellKey != null)
                                                {
                                                    foreach (string appKeyName in shellKey.GetSubKeyNames())
                                                    {
                                                        using (RegistryKey appKey = shellKey.OpenSubKey(appKeyName))
                                                        {
                                                            // Returns from inside the innermost loop, so only
                                                            // the first application key under the first SHELL
                                                            // key that has subkeys counts; a missing AppTitle
                                                            // value gives an empty string.
                                                            return appKey.GetValue("AppTitle", string.Empty).ToString();
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // No SHELL key with subkeys was found anywhere, so the title stays empty.
            return string.Empty;
        }
    }
}
