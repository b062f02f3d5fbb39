/*
 * Builds the OLM main window through the service container held by the work context. It loads the
 * data models, sets up the side bar, start button, tool bar and menu, creates a zone workspace
 * holding two tab workspaces with their views, and then registers helper services and help.
 * BuildApplication runs these steps in a fixed order. The UI steps read the preference model, and
 * later steps use the root view ID that registerViews records. The stored menu, tool bar and
 * workspace IDs and the listViewIDs dictionary let later calls enable, rebuild or remove items,
 * and let ReleaseApplication tear the views down.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Plugin;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Olm.Cuif.ApplicationLayer.View;
using Ralsanex.Olm.Cuif.ApplicationLayer.Presenter;
using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;

namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    /// <summary>
    /// This class builds the main OLM application and its different parts which includes Side Bar,Menu, Tool bar, Work spaces and different views.
    /// </summary>
    internal sealed class BaseApplicationBuilder : IApplicationBuilder
    {
        #region Constants
        /// <summary>
        /// Keys into listViewIDs, not view IDs themselves. ROOT, LINK, TEST_PARAMETERS and ELEMENT
        /// are always filled by registerViews. POWER_METER is filled only when a power meter plug
        /// exists. MEASUREMENT_INFO comes and goes with the file preference and enableDisableTabs,
        /// so callers must check it with ContainsKey before reading it.
        /// </summary>
        private const string ROOT_VIEW_ID = "RootViewID";
        private const string POWER_METER_VIEW_ID = "PowerMeterViewID";
        private const string LINK_VIEW_ID = "LinkViewID";
        private const string TEST_PARAMETERS_VIEW_ID = "TestPatametersViewID";
        private const string ELEMENT_VIEW_ID = "ElementViewID";
        private const string MEASUREMENT_INFO_VIEW_ID = "MeasurementInfoViewID";
        /// <summary>
        /// Names passed to the menu builder when File, Open, Save, Save As, Report, Preferences,
        /// Test Config, Select, Manage and Export entries are created. initializeMenu and
        /// enableDisableFileMenu use the same names, so a rebuilt File menu reuses the names of the
        /// first build.
        /// </summary>
        private const string FILE_MENU_ITEM = "MenuItemFile";
        private const string OPEN_MENU_ITEM = "MenuItemOpen";
        private const string SAVE_MENU_ITEM = "MenuItemSave";
        private const string SAVE_AS_MENU_ITEM = "MenuItemSaveAs";
        private const string REPORT_MENU_ITEM = "MenuItemReport";
        private const string PREFERENCES_MENU_ITEM = "MenuItemPreferences";
        private const string TEST_CONFIG_MENU_ITEM = "MenuItemTestConfig";
        private const string SELECT_MENU_ITEM = "MenuItemSelect";
        private const string MANAGE_MENU_ITEM = "MenuItemManage";
        /// <summary>
        /// Names of the three tool bar buttons. initializeToolbar and
        /// enableDisableFileToolBarButtons both pass these when they add the buttons.
        /// </summary>
        private const string OPEN_TOOLBAR_ID = "btnOpen";
        private const string SAVE_TOOLBAR_ID = "btnSave";
        private const string CONFIG_TOOLBAR_ID = "btnFavorites";
        private const string EXPORT_MENU_ITEM = "MenuItemExport";
        #endregion

        /// <summary>
        /// Work context of the application.
        /// </summary>
        private readonly IWorkContext workContext;
        /// <summary>
        /// Workspace controller for the upper workspace.
        /// </summary>
        private IWorkspaceController upperWorkspaceController;
        /// <summary>
        /// Workspace controller for the lower workspace.
        /// </summary>
        private IWorkspaceController lowerWorkspaceController;
        /// <summary>
        /// ID of the save menu item.
        /// </summary>
        private MenuItemID saveMenuItemID = null;
        /// <summary>
        /// ID of the save as menu item.
        /// </summary>
        private MenuItemID saveAsMenuItemID = null;
        /// <summary>
        /// ID of the report menu item.
        /// </summary>
        private MenuItemID reportMenuItemID = null;
        /// <summary>
        /// ID of the file menu.
        /// </summary>
        private MenuItemID fileMenuItemId = null;
        /// <summary>
        /// ID of the open menu item.
        /// </summary>
        private MenuItemID openMenuItemID = null;
        /// <summary>
        /// ID of the open tool bar button.
        /// </summary>
        private ToolBarItemID openToolBarItemID = null;
        /// <summary>
        /// ID of the save tool bar button.
        /// </summary>
        private ToolBarItemID saveToolBarItemID = null;
        /// <summary>
        /// ID of the config Tool bar button.
        /// </summary>
        private ToolBarItemID configToolBarID = null;
        /// <summary>
        /// Measurement info view builder object.
        /// </summary>
        private IViewBuilder measurementInfoViewBuilder;
        /// <summary>
        /// Element view builder object.
        /// </summary>
        private IViewBuilder elementAndSectionViewBuilder;
        /// <summary>
        /// ID for Export menu item.
        /// </summary>
        private MenuItemID exportMenuItemID;
        /// <summary>
        /// Measurement info view builder.
        /// </summary>
        public IViewBuilder MeasurementInfoViewBuilder
        {
            // Null until registerViews runs with the file preference on, or until
            // enableDisableTabs adds the measurement info tab. That method replaces the builder
            // each time it re-adds the tab.
            get { return this.measurementInfoViewBuilder; }
            set { measurementInfoViewBuilder = value; }
        }
        /// <summary>
        /// Element view builder.
        /// </summary>
        public IViewBuilder ElementViewBuilder
        {
            // Set by registerViews when the element tab is registered in the lower workspace. It
            // stays null before BuildApplication.
            get { return this.elementAndSectionViewBuilder; }
            set { elementAndSectionViewBuilder = value; }
        }
        /// <summary>
        /// Dictionary for view IDs.
        /// </summary>
        private Dictionary<string, ViewID> listViewIDs = new Dictionary<string, ViewID>();

        #region Constructors
        /// <summary>
        /// Constructor for BaseApplicationBuilder
        /// </summary>
        /// <param name="workContext">work context</param>
        public BaseApplicationBuilder(IWorkContext workContext)
        {
            // The work context is kept because every other method gets its services from
            // workContext.Services.
            this.workContext = workContext;
            // Only one IApplicationBuilder may be registered. An earlier builder is unregistered
            // by its service name first, so building a new instance replaces the old one rather
            // than clashing with it.
            if (workContext.Services.IsRegistered<IApplicationBuilder>())
            {
                workContext.Services.UnregisterService(OlmApplicationServices.ApplicationBuilderService);
            }
            workContext.Services.RegisterService(this, typeof(IApplicationBuilder), OlmApplicationServices.ApplicationBuilderService);
        } 
        #endregion

        #region Initialize UI.
        /// <summary>
        /// Initializes the Title Bar.
        /// </summary>
        private void initializeTitleBar()
        {
            // The title comes from the resource string. initializeSideBar calls this after the
            // side bar's tool bar and menu bar are enabled.
            ITitleBarService titleBarService = workContext.Services.GetService<ITitleBarService>();
            titleBarService.TitleText = Properties.Resources.MAINFORM_TITLE;
        }
        /// <summary>
        /// Initializes the Side bar.
        /// </summary>
        private void initializeSideBar()
        {
            // Fixed pixel sizes for the side bar. x, y, menuBarHeight and buttonHeight go to
            // EnableToolBar, and startButtonHeight and startButtonWidth go to EnableMenuBar.
            int menuBarHeight = 76;
            int buttonHeight = 58;
            int x = 1;
            int y = 3;
            int startButtonHeight = 136;
            int startButtonWidth = 285;
            ISideBarService sideBarService = workContext.Services.GetService<ISideBarService>(ApplicationServices.SideBarService);
            sideBarService.EnableToolBar(x, y, menuBarHeight, buttonHeight);
            sideBarService.EnableMenuBar(startButtonHeight, startButtonWidth);
            initializeTitleBar();
            // Zone navigation is turned on here. The zones it moves between are created later, in
            // registerViews.
            sideBarService.ZoneNavigationEnabled = true;
            sideBarService.ZoneNavigationPriority = 0;
        }

        /// <summary>
        /// Method to initialize Start button.
        /// </summary>
        private void initializeStartButton()
        {
            int startButtonHeight = -2;
            ISideBarService sideBarService = workContext.Services.GetService<ISideBarService>(ApplicationServices.SideBarService);
            // Uses the side bar service fetched by the SideBarService name, like
            // initializeSideBar. The start button is configured as a large, single-style button
            // with manual transition.
            sideBarService.EnableStartButton(startButtonHeight, StartButtonSize.Large, StartButtonStyle.Single, StartButtonTransitionMode.ManualTansition);
        }

        /// <summary>
        /// Initialize tool bar button images based on file preference.
        /// </summary>
        private void initializeToolbar()
        {
            IToolBarBuilderService toolBarBuilderService = workContext.Services.GetService<IToolBarBuilderService>(ApplicationServices.ToolBarBuilderService);
            // count becomes the grid column of the config button. With the file preference on,
            // Open is at (0,0), Save at (0,1) and config at (0,2). With it off, only config is
            // added, at (0,1), and column 0 stays empty. The disable branch of
            // enableDisableFileToolBarButtons uses the same layout.
            int count = 0;
            if (workContext.Services.GetService<IAppPreferenceModel>().EnableFile)
            {
                openToolBarItemID = toolBarBuilderService.Add(OPEN_TOOLBAR_ID, Properties.Resources.TOOL_OPEN, new GridPosition(0, 0),
                                                               Properties.Resources.Open, new ShowOpenFileDialogActions(workContext));
                saveToolBarItemID = toolBarBuilderService.Add(SAVE_TOOLBAR_ID, Properties.Resources.TOOL_SAVE, new GridPosition(0, 1),
                                                               Properties.Resources.Save, new ShowSaveFileDialogActions(workContext));
                // Save starts disabled because nothing has been measured yet.
                // EnableDisableSaveToolBarItem turns it on later.
                IToolBarItemService toolbarItemService = (IToolBarItemService)workContext.Services.GetService<IToolBarItemService>();
                IToolBarItem saveButton = (IToolBarItem)toolbarItemService.GetItem(saveToolBarItemID);
                saveButton.Enabled = false;
                count = 2;
            }
            else
            {
                count = 1;
            }
            configToolBarID = toolBarBuilderService.Add(CONFIG_TOOLBAR_ID, Properties.Resources.TOOL_CONFIG, new GridPosition(0, count),
                                                               Properties.Resources.Favorites, new ShowTestConfigSelectAction(workContext));           
        }

        /// <summary>
        /// Initialize menu based on file preference.
        /// </summary>
        private void initializeMenu()
        {
            // The file preference read here comes from the preference model registered in
            // registerEssentialServices. BuildApplication must therefore call that method before
            // this one.
            IMenuBuilderService menuBuilderService = workContext.Services.GetService<IMenuBuilderService>(ApplicationServices.MenuBuilderService);
            if (workContext.Services.GetService<IAppPreferenceModel>().EnableFile)
            {
                IMenuItemService menuService = workContext.Services.GetService<IMenuItemService>();
                // All file entries are children of the File menu. Only Open starts enabled; Save,
                // Save As, Export and Report are switched on by EnableDisableSaveMenu once there
                // is data to save.
                this.fileMenuItemId = menuBuilderService.Add(FILE_MENU_ITEM, Properties.Resources.MENU_FILE);
                this.openMenuItemID = menuBuilderService.Add(OPEN_MENU_ITEM, Properties.Resources.MENU_OPEN + "...", this.fileMenuItemId, new ShowOpenFileDialogActions(workContext));
                this.saveMenuItemID = menuBuilderService.Add(SAVE_MENU_ITEM, Properties.Resources.MENU_SAVE, this.fileMenuItemId, new ShowSaveFileDialogActions(workContext));
                this.saveAsMenuItemID = menuBuilderService.Add(SAVE_AS_MENU_ITEM, Properties.Resources.MENU_SAVE_AS + "...", this.fileMenuItemId, new ShowSaveAsFileDialogActions(workContext));
                this.exportMenuItemID = menuBuilderService.Add(EXPORT_MENU_ITEM, Properties.Resources.TC_EXPORT + "...", this.fileMenuItemId, new ShowExportDialogActions(workContext));
                this.reportMenuItemID = menuBuilderService.Add(REPORT_MENU_ITEM, Properties.Resources.MENU_REPORT + "...", this.fileMenuItemId, new SaveReportAction(workContext));
                IMenuItem saveItem = (IMenuItem)menuService.GetMenuItem(this.saveMenuItemID);                
                IMenuItem saveAsItem = (IMenuItem)menuService.GetMenuItem(this.saveAsMenuItemID);
                IMenuItem rptItem = (IMenuItem)menuService.GetMenuItem(this.reportMenuItemID);
                IMenuItem exportItem = (IMenuItem)menuService.GetMenuItem(this.exportMenuItemID);
                saveItem.Enabled = false;
                saveAsItem.Enabled = false;
                rptItem.Enabled = false;  
                exportItem.Enabled = false;  
            }
            // Preferences and the Test Config submenu with Select and Manage are added whatever
            // the file preference. Their IDs are not stored, so the enable and disable methods
            // never touch them.
            menuBuilderService.Add(PREFERENCES_MENU_ITEM, Properties.Resources.MENU_PREFERENCES + "...", new ShowPreferencesActions(workContext));
            MenuItemID testConfigMenuItem = menuBuilderService.Add(TEST_CONFIG_MENU_ITEM, Properties.Resources.MENU_TEST_CONFIG);
            menuBuilderService.Add(SELECT_MENU_ITEM, Properties.Resources.TC_SELECT + "...", testConfigMenuItem, new ShowTestConfigSelectAction(workContext));
            menuBuilderService.Add(MANAGE_MENU_ITEM, Properties.Resources.TC_MANAGE + "...", testConfigMenuItem, new ShowTestConfigManageAction(workContext));          
        }
        /// <summary>
        /// Register application's key events.
        /// </summary>
        private void registerFunctionKeys()
        {
            // The key manager is registered as IKeyManagerService before its key events are
            // hooked, so it is available through the container once RegisterFunctionKeyEvents
            // runs.
            KeyManager keyManager = new KeyManager(workContext);
            workContext.Services.RegisterService(keyManager, typeof(IKeyManagerService), "KeyManager");
            keyManager.RegisterFunctionKeyEvents();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Enables or disables the menu item based on the conditions.
        /// The condition checked is whether result normalized data is present or not.
        /// </summary>
        /// <param name="enable">Enable or disable the menu.</param>
        public void EnableDisableSaveMenu(bool enable)
        {
            // Each item is checked with Contains before it is fetched. When the file preference
            // was off, or enableDisableFileMenu removed the File menu, the item no longer exists
            // and is skipped instead of being looked up. All four file actions share the single
            // enable flag.
            IMenuItemService menuService = workContext.Services.GetService<IMenuItemService>();
            if (menuService.Contains(saveMenuItemID))
            {
                IMenuItem saveItem = (IMenuItem)menuService.GetMenuItem(this.saveMenuItemID);
                saveItem.Enabled = enable;
            }
            if (menuService.Contains(saveAsMenuItemID))
            {
                IMenuItem saveAsItem = (IMenuItem)menuService.GetMenuItem(this.saveAsMenuItemID);
                saveAsItem.Enabled = enable;
            }
            if (menuService.Contains(reportMenuItemID))
            {
                IMenuItem saveReportItem = (IMenuItem)menuService.GetMenuItem(this.reportMenuItemID);
                saveReportItem.Enabled = enable;
            }
            if (menuService.Contains(exportMenuItemID))
            {
                IMenuItem exportItem = (IMenuItem)menuService.GetMenuItem(this.exportMenuItemID);
                exportItem.Enabled = enable;
            }
        }

        /// <summary>
        /// Enables or disables the Tool bar item based on the conditions.
        /// The condition checked is whether result normalized data is present or not.
        /// </summary>
        /// <param name="enable">Enable or disable the tool bar item.</param>
        public void EnableDisableSaveToolBarItem(bool enable)
        {
            // Works like EnableDisableSaveMenu but only for the Save button. If
            // enableDisableFileToolBarButtons removed the button, Contains fails and nothing
            // changes.
            IToolBarItemService toolbarItemService = (IToolBarItemService)workContext.Services.GetService<IToolBarItemService>();
            if (toolbarItemService.Contains(saveToolBarItemID))
            {
                IToolBarItem saveButton = (IToolBarItem)toolbarItemService.GetItem(saveToolBarItemID);
                saveButton.Enabled = enable;
            }
        }        
        #endregion

        #region Register Views
        /// <summary>
        /// Register all the views required by the application. All UI elements in the workspaces are also defined here.
        /// </summary>
        private void registerViews()
        {
            // Fixed layout for two zones stacked on top of each other. zone1 starts at y 0 and is
            // 264 high, and zone2 starts at y 264 and is 194 high, so together they fill 458
            // pixels. On the SCREEN platform both are 673 wide; on any other platform both are 512
            // wide.
            string leftZoneName = "zone1";
            string rightZoneName = "zone2";
            int upperLeftWorkspaceRegionXPosition = 0;
            int upperLeftWorkspaceRegionYPosition = 0;
            int scrollScreenWidth = 512;
            int upperLeftWorkspaceRegionWidth = 673;
            int upperLeftWorkspaceRegionHeight = 264;
            int lowerLeftWorkspaceRegionXPosition = 0;
            int lowerLeftWorkspaceRegionYPosition = 264;
            int lowerLeftWorkspaceRegionScrollWidth = 512;
            int lowerLeftWorkspaceRegionWidth = 673;
            int lowerLeftWorkspaceRegionHeight = 194;
            IWorkspaceRegistrationService registrationService = workContext.Services.GetService<IWorkspaceRegistrationService>();
            IViewRegistrationService viewRegistrationService = workContext.Services.GetService<IViewRegistrationService>();
            ApplicationInfoServices applicationInfoServices = workContext.Services.GetService<ApplicationInfoServices>();
            IPrimaryApplicationWorkspaceService primaryAppWorkspace = workContext.Services.GetService<IPrimaryApplicationWorkspaceService>();
            // The root zone workspace is the parent of both tab workspaces. Its ID is recorded so
            // that BuildApplication can load it, initializeHelp can bind help to it and
            // ReleaseApplication can remove it.
            ViewID rootViewId = new ViewID(typeof(ZoneWorkspace), 1);
            ZoneWorkspaceBuilder builder = new ZoneWorkspaceBuilder(rootViewId);
            this.listViewIDs.Add(ROOT_VIEW_ID, rootViewId);
            if (applicationInfoServices.CurrentSupportedPlatform == UIConstants.SCREEN)
            {
                builder.GetLayout<FixedSizeFreeFormZoneLayout>().AddZone(leftZoneName,
                                                                     new System.Drawing.Rectangle(upperLeftWorkspaceRegionXPosition, upperLeftWorkspaceRegionYPosition,
                                                                     upperLeftWorkspaceRegionWidth, upperLeftWorkspaceRegionHeight));
                builder.GetLayout<FixedSizeFreeFormZoneLayout>().AddZone(rightZoneName,
                                                                         new System.Drawing.Rectangle(lowerLeftWorkspaceRegionXPosition, lowerLeftWorkspaceRegionYPosition,
                                                                         lowerLeftWorkspaceRegionWidth, lowerLeftWorkspaceRegionHeight));
            }
            else
            {
                builder.GetLayout<FixedSizeFreeFormZoneLayout>().AddZone(leftZoneName,
                                                new System.Drawing.Rectangle(upperLeftWorkspaceRegionXPosition, upperLeftWorkspaceRegionYPosition,
                                                scrollScreenWidth, upperLeftWorkspaceRegionHeight));
                builder.GetLayout<FixedSizeFreeFormZoneLayout>().AddZone(rightZoneName,
                                                                    new System.Drawing.Rectangle(lowerLeftWorkspaceRegionXPosition, lowerLeftWorkspaceRegionYPosition,
                                                                    lowerLeftWorkspaceRegionScrollWidth, lowerLeftWorkspaceRegionHeight));
            }
            // The root workspace is registered with the main window help text. Zone activation is
            // then tied to the main form, enabled and pointed at the first zone. The same
            // ZoneActivationManager is passed to both tab workspace builders below.
            ViewInfo viewInfo = new ViewInfo(Properties.Resources.HELP_MAIN_APPLICATION_WINDOW, string.Empty);
            registrationService.Add(builder, viewInfo);
            primaryAppWorkspace.ZoneActivationManager.ParentForm = workContext.Services.GetService<IMainFormService>().GetMainForm();
            primaryAppWorkspace.ZoneActivationManager.Enabled = true;
            primaryAppWorkspace.ZoneActivationManager.ActivateFirstZone();
            // The upper tab workspace lives in zone1 under the root view. Its controller is kept
            // so that ReleaseApplication can tell which tab is selected.
            ViewID upperWorkspaceId = new ViewID(typeof(TabWorkspace), 1);
            TabWorkspaceBuilder tabWorkspaceBuilder = new TabWorkspaceBuilder(upperWorkspaceId, false, false, 0, Kernos.UI.Framework.Controls.TabBarStyle.Normal,
                                                                               null, BorderStyle.FixedSingle, primaryAppWorkspace.ZoneActivationManager, 1);
            ZoneViewInfo upperWorkspaceViewInfo = new ZoneViewInfo(leftZoneName);
            tabWorkspaceBuilder.BorderStyle = BorderStyle.None;
            registrationService.Add(tabWorkspaceBuilder, upperWorkspaceViewInfo, rootViewId);
            upperWorkspaceController = tabWorkspaceBuilder.Controller;
            // The link view is the first tab of the upper workspace. FocusTabs and
            // ReleaseApplication look up its ID under LINK_VIEW_ID.
            ViewID linkViewID = new ViewID(typeof(LinkViewPage), 1);
            IViewBuilder linkViewBuilder = new PresenterAndPageBuilder<LinkViewMvpPresenter, LinkViewPage>(workContext, linkViewID, true);
            TabViewInfo linkViewTabInfo = new TabViewInfo(Properties.Resources.TC_LINK_VIEW, string.Empty, 2);
            viewRegistrationService.Add(linkViewBuilder, linkViewTabInfo, upperWorkspaceId);
            this.listViewIDs.Add(LINK_VIEW_ID, linkViewID);
            IPlugManagerService pluginManagerService = workContext.Services.GetService<IPlugManagerService>();
            IPlugService presentPowerPlug = pluginManagerService.PowerMeterPlug;
            // The power meter tab is added only when a power meter plug is present.
            // ReleaseApplication checks for POWER_METER_VIEW_ID in listViewIDs before reading it.
            if (presentPowerPlug != null)
            {
                // The notification manager's quick save and identifier flags follow the file
                // preference. The plug's power meter tab is registered in the upper workspace, its
                // ID is recorded, and the tab is loaded at once. The plug then receives the
                // manager's identifier and flags.
                PlugNotificationManager plugNotificationManager = PlugNotificationManager.CreateInstance(workContext);
                plugNotificationManager.DisplayQuickSaveButton = workContext.Services.GetService<IAppPreferenceModel>().EnableFile;
                plugNotificationManager.DisplayIdentifierInformation = workContext.Services.GetService<IAppPreferenceModel>().EnableFile;
                TabViewObject powerMeterView = presentPowerPlug.GetPowerMeterTabPage();
                viewRegistrationService.Add(powerMeterView.ViewBuilder, powerMeterView.TabViewInfo, upperWorkspaceId);
                this.listViewIDs.Add(POWER_METER_VIEW_ID, powerMeterView.PageViewID);
                workContext.Services.GetService<IViewActivationService>().LoadView(powerMeterView.PageViewID);
                presentPowerPlug.SetIdentifier(plugNotificationManager.Identifier);
                presentPowerPlug.DisplayQuickPowerSaveButton(plugNotificationManager.DisplayQuickSaveButton);
                presentPowerPlug.DisplayIdentifier(plugNotificationManager.DisplayIdentifierInformation);
            }
            // The lower tab workspace lives in zone2. Its controller is used by ReleaseApplication
            // and gives enableDisableTabs the workspace ID for re-adding the measurement info tab.
            ViewID lowerWorkspaceId = new ViewID(typeof(TabWorkspace), 2);
            TabWorkspaceBuilder lowerTabWorkspaceBuilder = new TabWorkspaceBuilder(lowerWorkspaceId, false, false, 0, Kernos.UI.Framework.Controls.TabBarStyle.Normal,
                                                                                   null, BorderStyle.FixedSingle, primaryAppWorkspace.ZoneActivationManager, 3);
            ZoneViewInfo rightWorkspaceViewInfo = new ZoneViewInfo(rightZoneName);
            lowerTabWorkspaceBuilder.BorderStyle = BorderStyle.None;
            registrationService.Add(lowerTabWorkspaceBuilder, rightWorkspaceViewInfo, rootViewId);
            lowerWorkspaceController = lowerTabWorkspaceBuilder.Controller;
            // Test parameters and element tabs are always registered in the lower workspace. The
            // element builder is kept in a field so ElementViewBuilder can return it.
            ViewID testParametersViewID = new ViewID(typeof(TestParameters), 1);
            IViewBuilder testParametersViewBuilder = new PresenterAndPageBuilder<TestParametersMvpPresenter, TestParameters>(workContext, testParametersViewID, true);
            TabViewInfo testParametersTabInfo = new TabViewInfo(Properties.Resources.TC_TEST_PARAMETERS, string.Empty, 1);
            viewRegistrationService.Add(testParametersViewBuilder, testParametersTabInfo, lowerWorkspaceId);
            this.listViewIDs.Add(TEST_PARAMETERS_VIEW_ID, testParametersViewID);
            ViewID elementViewID = new ViewID(typeof(ElementView), 1);
            this.elementAndSectionViewBuilder = new PresenterAndPageBuilder<ElementMvpPresenter, ElementView>(workContext, elementViewID, false);
            TabViewInfo elementTabViewInfo = new TabViewInfo(Properties.Resources.TC_ELEMENT, string.Empty, 2);
            viewRegistrationService.Add(this.elementAndSectionViewBuilder, elementTabViewInfo, lowerWorkspaceId);
            this.listViewIDs.Add(ELEMENT_VIEW_ID, elementViewID);
            if (workContext.Services.GetService<IAppPreferenceModel>().EnableFile)
            {
                // The ViewID here, MeasurementInfoView with index 2, matches the one
                // enableDisableTabs builds. Because of that, a tab added either way is found under
                // the same key and removed the same way.
                ViewID measurementInfoViewID = new ViewID(typeof(MeasurementInfoView), 2);
                measurementInfoViewBuilder = new PresenterAndPageBuilder<MeasurementInfoMvpPresenter, MeasurementInfoView>(workContext, measurementInfoViewID, false);
                TabViewInfo measurementInfoTabViewInfo = new TabViewInfo(Properties.Resources.TC_MEASUREMENT_INFO, string.Empty, 3);
                viewRegistrationService.Add(measurementInfoViewBuilder, measurementInfoTabViewInfo, lowerWorkspaceId);
                this.listViewIDs.Add(MEASUREMENT_INFO_VIEW_ID, measurementInfoViewID);
            }
        }

        /// <summary>
        /// Helper method to remove View.
        /// </summary>
        /// <param name="viewRegistrationService">View registration service.</param>
        /// <param name="selectedView">Selected view.</param>
        /// <param name="viewToRemove">View to be removed.</param>
        private static void removeView(IViewRegistrationService viewRegistrationService, ViewID selectedView, ViewID viewToRemove)
        {
            // The tab currently selected in a workspace is not removed, and neither is anything
            // when the service is null. A KeyNotFoundException or ArgumentException from Remove is
            // swallowed, so one missing view does not stop the rest of the release.
            if ((viewRegistrationService != null) && (selectedView != viewToRemove))
            {
                try
                {
                    viewRegistrationService.Remove(viewToRemove);
                }
                catch (KeyNotFoundException)
                { }
                catch (ArgumentException)
                { }
            }
        }
        #endregion

        #region Register Core Services
        /// <summary>
        /// Register all the services required by the application before building UI.
        /// </summary>
        private void registerEssentialServices()
        {
            // The setup file path is the setup folder, a backslash, the selected file name and
            // ".iolmcfg". For example, a selected file "Lab1" gives "<setup path>\Lab1.iolmcfg".
            OLMAppModel appModelService = new OLMAppModel(workContext);
            string setupFileName = string.Format("{0}\\{1}{2}", appModelService.GetSetupPath(), Properties.Settings.Default.SelectedFile, ".iolmcfg");
            // A missing file or any load exception falls back to the default OLM data.
            // SelectedFile is then reset to "DefaultSetup", and registerOtherServices later shows
            // that name in the status strip.
            if (File.Exists(setupFileName))
            {
                try
                {
                    appModelService.OlmData = OlmStorage.Load(setupFileName);
                }
                catch (Exception)
                {
                    appModelService.OlmData = appModelService.DefaultOlmData;
                    Properties.Settings.Default.SelectedFile = "DefaultSetup";
                }
            }
            else
            {
                appModelService.OlmData = appModelService.DefaultOlmData;
                Properties.Settings.Default.SelectedFile = "DefaultSetup";
            }
            // The app model is registered before the preference model and test parameters are
            // created, and registerOtherServices reads it back through IAppModel.
            workContext.Services.RegisterService(appModelService, typeof(IAppModel), OlmApplicationServices.AppModelService);
            OlmAppPreferenceModel appPreferenceModelService = new OlmAppPreferenceModel(workContext);
            appPreferenceModelService.SetData();
            workContext.Services.RegisterService(appPreferenceModelService, typeof(IAppPreferenceModel), OlmApplicationServices.AppPreferenceModelService);
            OLMMeasureModel measureModelService = new OLMMeasureModel(workContext);
            OLMTestParameters testParametersModelService = new OLMTestParameters(workContext);
            // The test parameter file name is the test parameters path followed directly by the
            // module serial number and ".xml". No separator is inserted, so any separator must
            // come from the returned path.
            string testParametersFile = string.Format("{0}{1}.xml", testParametersModelService.GetTestParametersPath(),
                                                       workContext.Services.GetService<IInstrumentManager>().ModuleSerialNumber);
            // As with the setup file, a missing or unreadable test parameter file leaves the model
            // on its default values rather than failing the build.
            if (File.Exists(testParametersFile))
            {
                try
                {
                    testParametersModelService.LoadTestParameters(testParametersFile);
                }
                catch (Exception)
                {
                    testParametersModelService.SetDefaultValues();
                }
            }
            else
            {
                testParametersModelService.SetDefaultValues();
            }
            workContext.Services.RegisterService(testParametersModelService, typeof(ITestParameters), OlmApplicationServices.AppModelService);
            if (workContext.Services.GetService<IPlugManagerService>().PowerMeterPlug != null)
            {
                PlugNotificationManager.CreateInstance(workContext);
            }
        }

        /// <summary>
        /// To validate threshold groups.
        /// </summary>
        /// <param name="basicPMThresholdGroup">Basic pm threshold group.</param>
        private static void validatePowerMeterThresholdGroup(BasicPMThresholdGroup basicPMThresholdGroup)
        {
            // A Fail value is kept only if it lies in the closed range from minimumThresholdValue
            // to 1. A MinimumPower.Fail outside it becomes 3.16227766016838e-08, and a
            // MaximumPower.Fail outside it becomes 0.03162277660168379. For example, a
            // MaximumPower.Fail of 2.0 is above 1 and is replaced, while 0.001 is kept. Null
            // elements are skipped.
            double minimumThresholdValue = 1.0023052380779025e-13;
            double maximumThresholdValue = 1d;
            foreach (BasicPMThreshold pmThreshold in basicPMThresholdGroup.Elements)
            {
                if (pmThreshold != null)
                {
                    if ((pmThreshold.MinimumPower.Fail < minimumThresholdValue) || (pmThreshold.MinimumPower.Fail > maximumThresholdValue))
                    {
                        pmThreshold.MinimumPower.Fail = 3.16227766016838e-08;
                    }
                    if ((pmThreshold.MaximumPower.Fail < minimumThresholdValue) || (pmThreshold.MaximumPower.Fail > maximumThresholdValue))
                    {
                        pmThreshold.MaximumPower.Fail = 0.03162277660168379;
                    }
                }  
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Builds the main OLM application.
        /// </summary>
        public void BuildApplication()
        {
            // The order matters. The models come first because the tool bar, menu and views read
            // the file preference. registerViews must come before loading the root view and before
            // initializeHelp, since both read listViewIDs[ROOT_VIEW_ID] and would throw
            // KeyNotFoundException without it.
            registerEssentialServices();
            initializeSideBar();
            initializeStartButton();
            initializeToolbar();
            initializeMenu();
            this.registerViews();
            workContext.Services.GetService<IViewActivationService>().LoadView(listViewIDs[ROOT_VIEW_ID]);
            this.registerFunctionKeys();
            registerOtherServices();
            initializeHelp();
        }
        
        /// <summary>
        /// Initialize help and the binds with the root view.
        /// </summary>
        private void initializeHelp()
        {
            IHelpService helpService = workContext.Services.GetService<IHelpService>(ApplicationServices.HelpService);
            // Binds the help page created from the factory for the "10000" key to the root view
            // registered by registerViews.
            IHelpPage mainDesktopHelpPage = helpService.GetHelpPageFactory().CreateHelpPage("10000");
            IHelpRegistrationService  hpRegistration = workContext.Services.GetService<IHelpRegistrationService>(ApplicationServices.HelpRegistrationService);
            hpRegistration.Register(listViewIDs[ROOT_VIEW_ID], mainDesktopHelpPage);
        }
        /// <summary>
        ///  Register other different services.
        /// </summary>
        private void registerOtherServices()
        {
            // These two objects are only constructed here, and no reference to them is kept in
            // this class.
            new FileManager(workContext);
            HelpBuilderManager helpBuilderService = new HelpBuilderManager(workContext);
            workContext.Services.RegisterService(helpBuilderService, typeof(IHelpBuilderService), OlmApplicationServices.HelpBuilderService);
            IAppModel appModel = workContext.Services.GetService<IAppModel>();
            new TestConfigValidations(workContext, appModel);
            // With a power meter plug present, the first PMMeasures entry's thresholds are
            // validated and handed to the plug service when that entry exists and has thresholds.
            // Otherwise the default data's first thresholds are passed without validation. The
            // default data must therefore hold at least one PMMeasures entry.
            if (workContext.Services.GetService<IPlugManagerService>().PowerMeterPlug != null)
            {
                if (appModel.OlmData.PMMeasures != null && appModel.OlmData.PMMeasures.Count > 0 && appModel.OlmData.PMMeasures[0].Thresholds != null)
                {
                    validatePowerMeterThresholdGroup(appModel.OlmData.PMMeasures[0].Thresholds);
                    workContext.Services.GetService<IPluginManagerService>().SupportedPlugService.SetPowerMeterThresholdGroup(appModel.OlmData.PMMeasures[0].Thresholds);
                }
                else
                {
                    workContext.Services.GetService<IPluginManagerService>().SupportedPlugService.
                    SetPowerMeterThresholdGroup(appModel.DefaultOlmData.PMMeasures[0].Thresholds);
                }   
            }
            // The status strip starts by showing the selected setup name, which is "DefaultSetup"
            // if registerEssentialServices fell back to the defaults.
            StatusStripMessageManager statusMessage = new StatusStripMessageManager(workContext);
            workContext.Services.RegisterService(statusMessage, typeof(IStatusStripMessageService), OlmApplicationServices.StatusStripMessage);
            statusMessage.MessageText = Properties.Settings.Default.SelectedFile;
            SoundNotificationManager soundNotification = new SoundNotificationManager(workContext);
            workContext.Services.RegisterService(soundNotification, typeof(ISoundNotification), OlmApplicationServices.SoundNotification);
            OtdrBellcoreOperation otdrBellcoreOperation = new OtdrBellcoreOperation(workContext);
            workContext.Services.RegisterService(otdrBellcoreOperation, typeof(IOtdrBellcoreOperation), OlmApplicationServices.OtdrBellcoreOperationService);
        }

        /// <summary>
        /// Releases the main OLM application.
        /// </summary>
        /// <returns>Returns a value indicating whether the application has been released.</returns>
        public bool ReleaseApplication()
        {
            // Views are removed before the root workspace. Each workspace's selected tab is
            // skipped by removeView. Setting a controller to null makes a later call skip that
            // workspace's views, but the root removal still runs on every call, and the method
            // returns true in every case.
            IViewRegistrationService viewRegistrationService = workContext.Services.GetService<IViewRegistrationService>();
            if (upperWorkspaceController != null)
            {
                if (listViewIDs.ContainsKey(POWER_METER_VIEW_ID))
                {
                    // The power meter key is present only when the plug existed at build time,
                    // so the key itself is checked here.
                    removeView(viewRegistrationService, upperWorkspaceController.SelectedView, listViewIDs[POWER_METER_VIEW_ID]);
                }
                removeView(viewRegistrationService, upperWorkspaceController.SelectedView, listViewIDs[LINK_VIEW_ID]);
                upperWorkspaceController = null;
            }
            if (lowerWorkspaceController != null)
            {
                // TEST_PARAMETERS and ELEMENT are always present after registerViews, so they are
                // read without a key check. MEASUREMENT_INFO is checked because the file
                // preference and enableDisableTabs may have left it out.
                removeView(viewRegistrationService, lowerWorkspaceController.SelectedView, listViewIDs[TEST_PARAMETERS_VIEW_ID]);
                removeView(viewRegistrationService, lowerWorkspaceController.SelectedView, listViewIDs[ELEMENT_VIEW_ID]);
                if (listViewIDs.ContainsKey(MEASUREMENT_INFO_VIEW_ID))
                {
                    removeView(viewRegistrationService, lowerWorkspaceController.SelectedView, listViewIDs[MEASUREMENT_INFO_VIEW_ID]);
                }
                lowerWorkspaceController = null;
            }
            IWorkspaceRegistrationService workspaceRegistrationService = workContext.Services.GetService<IWorkspaceRegistrationService>();
            workspaceRegistrationService.Remove(listViewIDs[ROOT_VIEW_ID]);
            return true;
        }

        /// <summary>
        /// Focus the tabs.
        /// </summary>
        public void FocusTabs()
        {
            // Loads the link tab in the upper workspace and the element tab in the lower one. This
            // needs BuildApplication to have run, or the dictionary lookups throw.
            IViewActivationService viewActivationService = workContext.Services.GetService<IViewActivationService>();
            viewActivationService.LoadView(listViewIDs[LINK_VIEW_ID]);
            viewActivationService.LoadView(listViewIDs[ELEMENT_VIEW_ID]);
        }

        /// <summary>
        /// Enables or disables file functionality.
        /// </summary>
        /// <param name="enable">Enable or disable file functionality.</param>
        public void EnableDisableFileFunctionality(bool enable)
        {
            // Rebuilds the File menu, the tool bar, the measurement info tab and the power meter
            // plug's quick save and identifier display together, so all of them follow the same
            // file setting.
            enableDisableFileMenu(enable);
            enableDisableFileToolBarButtons(enable);
            enableDisableTabs(enable);
            enableDisablePowerMeterControls(enable);
        } 
        #endregion

        #region Private methods

        /// <summary>
        /// Enables or disables power meter controls.
        /// </summary>
        /// <param name="enable">Specifies a value indicating wheather to enable or disable controls.</param>
        private void enableDisablePowerMeterControls(bool enable)
        {
            // Skipped entirely when no IPluginManagerService is registered. Otherwise both plug
            // display options take the enable flag.
            if (workContext.Services.IsRegistered<IPluginManagerService>())
            {
                workContext.Services.GetService<IPluginManagerService>().SupportedPlugService.DisplayQuickPowerSaveButton(enable);
                workContext.Services.GetService<IPluginManagerService>().SupportedPlugService.DisplayIdentifier(enable);
            }
        }
        
        /// <summary>
        /// Enables/disables Tabs based on value.
        /// </summary>
        /// <param name="enable">enable flag</param>
        private void enableDisableTabs(bool enable)
        {
            if (enable)
            {
                IViewRegistrationService viewRegistrationService = workContext.Services.GetService<IViewRegistrationService>();
                // The tab is re-added only when its key is missing, so enabling twice adds it
                // once. It goes into the lower workspace through the stored controller, so
                // lowerWorkspaceController must not be null, which means ReleaseApplication must
                // not have run yet.
                ViewID measureInfoViewID = new ViewID(typeof(MeasurementInfoView), 2);
                if (!listViewIDs.ContainsKey(MEASUREMENT_INFO_VIEW_ID))
                {
                    measurementInfoViewBuilder = new PresenterAndPageBuilder<MeasurementInfoMvpPresenter, MeasurementInfoView>(workContext, measureInfoViewID, true);
                    TabViewInfo measurementInfoTabViewInfo = new TabViewInfo(Properties.Resources.TC_MEASUREMENT_INFO, string.Empty, 3);
                    viewRegistrationService.Add(this.measurementInfoViewBuilder, measurementInfoTabViewInfo, this.lowerWorkspaceController.WorkspaceID);
                    listViewIDs.Add(MEASUREMENT_INFO_VIEW_ID, measureInfoViewID);
                }
            }
            else
            {
                // Removing the key as well as the view lets a later enable add the tab again. It
                // also makes ReleaseApplication skip this tab.
                if (listViewIDs.ContainsKey(MEASUREMENT_INFO_VIEW_ID))
                {
                    workContext.Services.GetService<IViewRegistrationService>().Remove(listViewIDs[MEASUREMENT_INFO_VIEW_ID]);
                    listViewIDs.Remove(MEASUREMENT_INFO_VIEW_ID);
                }
            }
        }
        /// <summary>
        /// Enables/disables File Functionality.
        /// </summary>
        /// <param name="enable">enable flag</param>
        private void enableDisableFileToolBarButtons(bool enable)
        {
            IToolBarBuilderService toolBarBuilderService = workContext.Services.GetService<IToolBarBuilderService>();
            IToolBarItemService toolBarItemService = workContext.Services.GetService<IToolBarItemService>();
            if (enable)
            {
                // All three buttons are removed and rebuilt on both paths, so the grid positions
                // always come out the same. Enabling gives Open at column 0, Save at 1 and config
                // at 2, and Save is enabled only when the measure model holds an OLM measurement.
                // Disabling leaves only config, at column 1.
                removeToolbarItems(toolBarBuilderService, toolBarItemService);
                openToolBarItemID = toolBarBuilderService.Add(OPEN_TOOLBAR_ID, Properties.Resources.TOOL_OPEN, new GridPosition(0, 0),
                                                                Properties.Resources.Open, new ShowOpenFileDialogActions(workContext));
                saveToolBarItemID = toolBarBuilderService.Add(SAVE_TOOLBAR_ID, Properties.Resources.TOOL_SAVE, new GridPosition(0, 1),
                                                                Properties.Resources.Save, new ShowSaveFileDialogActions(workContext));
                if (workContext.Services.GetService<MeasureModel>().OLMMeasurement != null)
                {
                    IToolBarItem saveButton = (IToolBarItem)toolBarItemService.GetItem(saveToolBarItemID);
                    saveButton.Enabled = true;
                }
                else
                {
                    IToolBarItem saveButton = (IToolBarItem)toolBarItemService.GetItem(saveToolBarItemID);
                    saveButton.Enabled = false;
                }
                configToolBarID = toolBarBuilderService.Add(CONFIG_TOOLBAR_ID, Properties.Resources.TOOL_CONFIG, new GridPosition(0, 2),
                                                               Properties.Resources.Favorites, new ShowTestConfigSelectAction(workContext));
            }
            else
            {
                removeToolbarItems(toolBarBuilderService, toolBarItemService);
                configToolBarID = toolBarBuilderService.Add(CONFIG_TOOLBAR_ID, Properties.Resources.TOOL_CONFIG, new GridPosition(0, 1),
                                                               Properties.Resources.Favorites, new ShowTestConfigSelectAction(workContext));
            }
        }

        /// <summary>
        /// Remove Toolbar Items
        /// </summary>
        /// <param name="builderService">Builder Service</param>
        /// <param name="itemService">Item service</param>
        private void removeToolbarItems(IToolBarBuilderService builderService, IToolBarItemService itemService)
        {
            // The fields keep the IDs of removed buttons. The null check and Contains keep a
            // second removal, or a removal of a button that was never added, from reaching the
            // builder.
            if (openToolBarItemID != null && itemService.Contains(openToolBarItemID))
            {
                builderService.Remove(openToolBarItemID);
            }
            if (saveToolBarItemID != null && itemService.Contains(saveToolBarItemID))
            {
                builderService.Remove(saveToolBarItemID);
            }
            if (configToolBarID != null && itemService.Contains(configToolBarID))
            {
                builderService.Remove(configToolBarID);
            }
        }

        /// <summary>
        /// Enables/disables File functionality.
        /// </summary>
        /// <param name="enable">enable flag</param>
        private void enableDisableFileMenu(bool enable)
        {
            IMenuBuilderService builderService = workContext.Services.GetService<IMenuBuilderService>();
            IMenuItemService menuItemService = workContext.Services.GetService<IMenuItemService>();
            if (enable)
            {
                // The File menu is rebuilt only when it is absent, so enabling while it already
                // exists leaves the items and their enabled states as they are. It is added with
                // Insert at index 0, whereas initializeMenu used Add for the first build.
                if (this.fileMenuItemId == null || !menuItemService.Contains(this.fileMenuItemId))
                {
                    fileMenuItemId = builderService.Insert(FILE_MENU_ITEM, 0, Properties.Resources.MENU_FILE, null);
                    this.openMenuItemID = builderService.Add(OPEN_MENU_ITEM, Properties.Resources.MENU_OPEN + Properties.Resources.SYMBOL_THREE_DOTS, fileMenuItemId,  
                                                                                    new ShowOpenFileDialogActions(workContext));
                    this.saveMenuItemID = builderService.Add(SAVE_MENU_ITEM, Properties.Resources.MENU_SAVE, fileMenuItemId, 
                                                                                    new ShowSaveFileDialogActions(workContext));
                    this.saveAsMenuItemID = builderService.Add(SAVE_AS_MENU_ITEM, Properties.Resources.MENU_SAVE_AS + Properties.Resources.SYMBOL_THREE_DOTS, 
                                                                    fileMenuItemId, new ShowSaveAsFileDialogActions(workContext));
                    this.exportMenuItemID = builderService.Add(EXPORT_MENU_ITEM, Properties.Resources.MENU_EXPORT + Properties.Resources.SYMBOL_THREE_DOTS, fileMenuItemId, new ShowExportDialogActions(workContext));
                    this.reportMenuItemID = builderService.Add(REPORT_MENU_ITEM, Properties.Resources.MENU_REPORT + Properties.Resources.SYMBOL_THREE_DOTS, 
                                                                                    fileMenuItemId, new SaveReportAction(workContext));
                    // Unlike the first build, the rebuilt Save, Save As, Report and Export start
                    // enabled if the measure model already holds an OLM measurement.
                    if (workContext.Services.GetService<MeasureModel>().OLMMeasurement != null)
                    {
                        IMenuItem saveItem = (IMenuItem)menuItemService.GetMenuItem(this.saveMenuItemID);
                        IMenuItem saveAsItem = (IMenuItem)menuItemService.GetMenuItem(this.saveAsMenuItemID);
                        IMenuItem rptItem = (IMenuItem)menuItemService.GetMenuItem(this.reportMenuItemID);
                        IMenuItem exportItem = (IMenuItem)menuItemService.GetMenuItem(this.exportMenuItemID);
                        saveItem.Enabled = true;
                        saveAsItem.Enabled = true;
                        rptItem.Enabled = true;
                        exportItem.Enabled = true;
                    }
                    else
                    {
                        IMenuItem saveItem = (IMenuItem)menuItemService.GetMenuItem(this.saveMenuItemID);
                        IMenuItem saveAsItem = (IMenuItem)menuItemService.GetMenuItem(this.saveAsMenuItemID);
                        IMenuItem rptItem = (IMenuItem)menuItemService.GetMenuItem(this.reportMenuItemID);
                        IMenuItem exportItem = (IMenuItem)menuItemService.GetMenuItem(this.exportMenuItemID);
                        saveItem.Enabled = false;
                        saveAsItem.Enabled = false;
                        rptItem.Enabled = false;
                        exportItem.Enabled = false;
                    }
                }
            }
            else
            {
                // The child items are removed before the File menu itself. Each ID is resolved
                // through GetMenuItem, so every stored child ID must still exist whenever the File
                // menu exists.
                if (this.fileMenuItemId != null && menuItemService.Contains(this.fileMenuItemId))
                {
                    builderService.Remove(menuItemService.GetMenuItem(this.openMenuItemID).ID);
                    builderService.Remove(menuItemService.GetMenuItem(this.saveMenuItemID).ID);
                    builderService.Remove(menuItemService.GetMenuItem(this.saveAsMenuItemID).ID);
                    builderService.Remove(menuItemService.GetMenuItem(this.reportMenuItemID).ID);
                    builderService.Remove(menuItemService.GetMenuItem(this.exportMenuItemID).ID);
                    builderService.Remove(menuItemService.GetMenuItem(this.fileMenuItemId).ID);
                }
            }
        }
        #endregion
    }
}
