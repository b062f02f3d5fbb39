namespace Ralsanex.Platform.UpdateManager
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Kernos.UI.Framework.Controls;
    using Ralsanex.Platform.UpdateManager.Properties;
    using Ralsanex.Platform.UpdateManager.RemotingWrappers;
    using Ralsanex.Platform.UpdateManager.Services;

    /// <summary>
    /// This class has the following responsiblities :
    /// 1) Create Toolbar buttons
    /// 2) Register callbacks for this buttons
    /// 3) Methods that the application can use to enable/disable toolbutton 
    /// </summary>
    public class UpdateManagerInitializer
    {
        /// <summary>
        /// Toolbar item list
        /// </summary>
        private static List<ToolBarItemID> m_ItemIDs = null;

        /// <summary>
        /// The work context.
        /// </summary>
        private IWorkContext workContext;

        /// <summary>
        /// Zone workspace view id
        /// </summary>
        private ViewID zoneWorkspace;

        /// <summary>
        /// View 100 id.
        /// </summary>
        private ViewID testView100;

        /// <summary>
        /// instance attribute to store the object instance.
        /// </summary>
        private static UpdateManagerInitializer instance;

        /// <summary>
        /// AppGlobalSettingService attribute to store the corresponding service.
        /// </summary>
        private IAppGlobalSettingService appGlobalSettingService;

        /// <summary>
        /// Prevents a default instance of the <see cref="UpdateManagerInitializer" /> class from being created.
        /// </summary>
        /// <param name="context">Context application</param>
        private UpdateManagerInitializer(IWorkContext context)
        {
            // This must be set before Initialize runs, because Initialize reads every service from
            // this context.
            this.workContext = context;

            // The list is static but is refilled each time an instance is built. The null check in
            // GetInstance lets that happen only once.
            m_ItemIDs = new List<ToolBarItemID>();

            this.Initialize();
        }

        /// <summary>
        /// Gets the instance passing the parameters.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>Instance of the initializer.</returns>
        public static UpdateManagerInitializer GetInstance(IWorkContext context)
        {
            // Only the first call builds the instance. A context passed on any later call is
            // ignored.
            if (instance == null)
            {
                instance = new UpdateManagerInitializer(context);
            }

            return instance;
        }

        /// <summary>
        /// Gets the instance but needs the initialization to be used.
        /// </summary>
        /// <returns>Instance of the initializer.</returns>
        public static UpdateManagerInitializer GetInstance()
        {
            // This throws until the overload that takes a context has built the instance.
            if (instance == null || instance.workContext == null)
            {
                throw new ArgumentException(
                    "Please use the other overload of GetInstance to initialize this class");
            }

            return instance;
        }

        /// <summary>
        /// Enables or disables the update product wizard toolbutton
        /// </summary>
        /// <param name="isEnable">If true enables else disables.</param>
        public void EnableUpdateProductWizard(bool isEnable)
        {
            // Index 0 is the Update button. The indexes follow the Insert order in
            // CreateToolBarButtons.
            if (this.workContext != null)
            {
                (this.workContext.Services.GetService<IToolBarItemService>().GetItem(m_ItemIDs[0]) as IToolBarItem).Enabled = isEnable;
            }
        }

        /// <summary>
        /// Enables or disables the add product wizard toolbutton
        /// </summary>
        /// <param name="isEnable">If true enables else disables.</param>
        public void EnableAddProductWizard(bool isEnable)
        {
            // Index 1 is the Add Products button.
            if (this.workContext != null)
            {
                (this.workContext.Services.GetService<IToolBarItemService>().GetItem(m_ItemIDs[1]) as IToolBarItem).Enabled = isEnable;
            }
        }

        /// <summary>
        /// Enables / Disables remove product toolbutton
        /// </summary>
        /// <param name="isEnable">Enables if true else Disables</param>
        public void EnableRemoveProductWizard(bool isEnable)
        {
            // Index 2 is the Remove Products button.
            if (this.workContext != null)
            {
                (this.workContext.Services.GetService<IToolBarItemService>().GetItem(m_ItemIDs[2]) as IToolBarItem).Enabled = isEnable;
            }
        }

        /// <summary>
        /// Intialization of the sidebar
        /// </summary>
        private void Initialize()
        {
            m_ItemIDs = new List<ToolBarItemID>();

            this.zoneWorkspace = new ViewID(typeof(ZoneWorkspace), 1);

            // zone1 covers 0 to 55, and zone2 starts at 55 with a height of 45, so together they
            // span 0 to 100 without overlap. Change both rectangles together.
            ZoneWorkspaceBuilder zoneWorkspaceBuilder = new ZoneWorkspaceBuilder(this.zoneWorkspace, false, new ResizableFreeFormZoneLayout());

            (zoneWorkspaceBuilder.GetLayout<ResizableFreeFormZoneLayout>() as ZoneLayout).AddZone("zone1", new Rectangle(0, 0, 100, 55));
            (zoneWorkspaceBuilder.GetLayout<ResizableFreeFormZoneLayout>() as ZoneLayout).AddZone("zone2", new Rectangle(0, 55, 100, 45));

            ViewInfo zoneWorkspaceViewInfo = new ViewInfo("Zone Workspace", string.Empty);

            this.workContext.Services.GetService<IWorkspaceRegistrationService>().Add(zoneWorkspaceBuilder, zoneWorkspaceViewInfo);

            // view 100
            this.testView100 = new ViewID(typeof(MainView), 100);
            // testView100 is the one ID used to register the page, to load it on form Load and to
            // bind F1 help, so all three must keep using this field.
            IViewBuilder builder = new PageBuilder<MainView>(this.workContext, this.testView100, false);

            ViewInfo view100Info = new ViewInfo("View 100", string.Empty);

            this.workContext.Services.GetService<IViewRegistrationService>().Add(builder, view100Info);

            this.workContext.Services.GetService<ITitleBarService>().TitleText = Resources.ProgressionView_DORLEREXUpdateManager;

            // The view is opened from the form's Load event, which comes after the registration
            // above.
            this.workContext.Services.GetService<IMainFormService>().GetMainForm().Load += new EventHandler(this.MainForm_Load);

            //// For Help.
            this.workContext.Services.GetService<IMainFormService>().GetMainForm().KeyPreview = true;
            // KeyPreview, set just above, lets the form receive F1 before the focused control
            // does.
            this.workContext.Services.GetService<IMainFormService>().GetMainForm().KeyDown += new KeyEventHandler(this.UpdateManagerInitializer_KeyDown);

            // This fills m_ItemIDs, which the Enable methods read by position.
            this.CreateToolBarButtons(this.workContext);

            this.appGlobalSettingService = new AppGlobalSettingService(SettingsWrapper.GetInstance());
            // The service is registered under the name from ServiceNames as well as under the
            // interface type.
            this.workContext.Services.RegisterService(
                this.appGlobalSettingService,
                typeof(IAppGlobalSettingService),
                UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService);
            this.workContext.Services.IsRegistered<IAppGlobalSettingService>();
            this.workContext.Services.IsRegistered<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService);

            ////To open HTML Help using the "F1" Key.

            IHelpPage helpPageView = this.workContext.Services.GetService<IHelpService>(ApplicationServices.HelpService).GetHelpPageFactory().CreateHelpPage(1000);
            // This binds the help page to the same view ID that MainForm_Load opens.
            this.workContext.Services.GetService<IHelpRegistrationService>(ApplicationServices.HelpRegistrationService).Register(this.testView100, helpPageView);
        }

        /// <summary>
        /// Keys the down.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void UpdateManagerInitializer_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 does nothing while no help activation service is registered.
            if ((e.KeyCode == Keys.F1) && (this.workContext.Services.IsRegistered<IHelpActivationService>()))
            {
                this.workContext.Services.GetService<IHelpActivationService>(ApplicationServices.HelpActivationService).ShowHelpPage();
            }
        }

        #region Create Toolbar Buttons

        /// <summary>
        /// Creates the tool bar buttons.
        /// </summary>
        /// <param name="context">The work context.</param>
        private void CreateToolBarButtons(IWorkContext context)
        {
            // Get the services
            ISideBarService workListService = context.Services.GetService<ISideBarService>();
            IApplicationButtonsService applicationButtonsService = context.Services.GetService<IApplicationButtonsService>();
            // The information button runs AboutAction.
            applicationButtonsService.InformationButtonAction = new AboutAction(this.workContext);

            // Add the toolbar
            workListService.EnableToolBar(4, 1, 26, 500);

            // Set the viewport grid size
            IToolBarLayoutConfigurationService toolBarLayoutConfigurationService = context.Services.GetService<IToolBarLayoutConfigurationService>();
            // Every toolbar cell is 125 by 48. Each button below takes a GridPosition from 1 to 5,
            // with 0 as its second value.
            toolBarLayoutConfigurationService.GridCellSize = new Size(125, 48);

            // Updates the currently selected products.
            IToolBarBuilderService toolBarBuilderService = context.Services.GetService<IToolBarBuilderService>();
            IToolBarItemService toolBarItemService = context.Services.GetService<IToolBarItemService>();
            // The item key is "ToolBarButton." plus the localized caption, so the key changes when
            // the resource text changes.
            ToolBarItemID updateProductBtnID = toolBarBuilderService.Add(
                 "ToolBarButton." + Resources.Button_Update,
                    Resources.Button_Update,
                    new GridPosition(1, 0),
                    Resources.ToolBarButton_Normal,
                    Resources.ToolBarButton_Pressed,
                    Resources.ToolBarButton_Disabled,
                    Resources.ToolBarButton_Hover,
                    new UpdateProductWizardAction(this.workContext));
            // The inserts must run in this order. Inserting at index k needs k items already in
            // the list, or ArgumentOutOfRangeException is thrown.
            m_ItemIDs.Insert(0, updateProductBtnID);
            (toolBarItemService.GetItem(updateProductBtnID) as IToolBarItem).ImageTextRelation = ImageAndTextRelation.ImageAboveText;

            // Allow the user to choose which products to update.
            ToolBarItemID addProductsBtnID = toolBarBuilderService.Add(
                 "ToolBarButton." + Resources.Button_AddProducts,
                    Resources.Button_AddProducts,
                    new GridPosition(2, 0),
                    Resources.ToolBarButton_Normal,
                    Resources.ToolBarButton_Pressed,
                    Resources.ToolBarButton_Disabled,
                    Resources.ToolBarButton_Hover,
                    new AddProductWizardAction(this.workContext));
            m_ItemIDs.Insert(1, addProductsBtnID);

            (toolBarItemService.GetItem(addProductsBtnID) as IToolBarItem).ImageTextRelation = ImageAndTextRelation.ImageAboveText;

            // Allow the user to choose which products to remove.
            ToolBarItemID removeProductsBtnID = toolBarBuilderService.Add(
                 "ToolBarButton." + Resources.Button_RemoveProducts,
                    Resources.Button_RemoveProducts,
                    new GridPosition(3, 0),
                    Resources.ToolBarButton_Normal,
                    Resources.ToolBarButton_Pressed,
                    Resources.ToolBarButton_Disabled,
                    Resources.ToolBarButton_Hover,
                    new RemoveProductWizardAction(this.workContext));
            m_ItemIDs.Insert(2, removeProductsBtnID);
            (toolBarItemService.GetItem(removeProductsBtnID) as IToolBarItem).ImageTextRelation = ImageAndTextRelation.ImageAboveText;

            // Allow the user to choose settings like automatic check for updates or manual check for updates. Also gives
            // option to choose the manual or automatic update if a patch is available online without asking the user.
            ToolBarItemID settingsBtnID = toolBarBuilderService.Add(
                    "ToolBarButton." + Resources.SelectionView_Settings,
                    Resources.SelectionView_Settings,
                    new GridPosition(4, 0),
                    Resources.ToolBarButton_Normal,
                    Resources.ToolBarButton_Pressed,
                    Resources.ToolBarButton_Disabled,
                    Resources.ToolBarButton_Hover,
                    new SettingsWizardAction(this.workContext));
            m_ItemIDs.Insert(3, settingsBtnID);
            (toolBarItemService.GetItem(settingsBtnID) as IToolBarItem).ImageTextRelation = ImageAndTextRelation.ImageAboveText;

            // Export Products list to a file like HTML or .xml.
            ToolBarItemID exportBtnID = toolBarBuilderService.Add(
                    "ToolBarButton." + Resources.ExportProducts,
                     Resources.Button_Maintenance,
                    new GridPosition(5, 0),
                    Resources.ToolBarButton_Normal,
                    Resources.ToolBarButton_Pressed,
                    Resources.ToolBarButton_Disabled,
                    Resources.ToolBarButton_Hover,
                    new ExportProductsWizardAction(this.workContext));
            // This button's key uses ExportProducts, while its caption uses Button_Maintenance.
            m_ItemIDs.Insert(4, exportBtnID);
            (toolBarItemService.GetItem(exportBtnID) as IToolBarItem).ImageTextRelation = ImageAndTextRelation.ImageAboveText;

            // The export products wizard (a package file of the chosen products) and the manage
            // configuration wizard (load, create, edit, export and import configurations).
            ToolBarItemID exportProductsBtnID = toolBarBuilderService.Add(
                    "ToolBarButton." + Resources.ExportProducts + ".Wizard",
                    Resources.ExportProducts,
                    new GridPosition(6, 0),
                    Resources.ToolBarButton_Normal,
                    Resources.ToolBarButton_Pressed,
                    Resources.ToolBarButton_Disabled,
                    Resources.ToolBarButton_Hover,
                    new CallbackAction<EventArgs>(this.ShowExportProductsWizard, EventArgs.Empty));
            (toolBarItemService.GetItem(exportProductsBtnID) as IToolBarItem).ImageTextRelation = ImageAndTextRelation.ImageAboveText;
            ToolBarItemID manageConfigBtnID = toolBarBuilderService.Add(
                    "ToolBarButton." + Resources.ManageConfiguration,
                    Resources.ManageConfiguration,
                    new GridPosition(7, 0),
                    Resources.ToolBarButton_Normal,
                    Resources.ToolBarButton_Pressed,
                    Resources.ToolBarButton_Disabled,
                    Resources.ToolBarButton_Hover,
                    new ManageConfigWizardAction(this.workContext));
            (toolBarItemService.GetItem(manageConfigBtnID) as IToolBarItem).ImageTextRelation = ImageAndTextRelation.ImageAboveText;
        }

        /// <summary>
        /// Opens the export products wizard as a modal dialog, a fresh one each time.
        /// </summary>
        private void ShowExportProductsWizard(EventArgs e)
        {
            using (ExportProductsWorkSpace exportProducts = new ExportProductsWorkSpace(this.workContext,
                new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), new ViewContext("Popup")), false, false)))
            {
                exportProducts.ShowDialog();
            }
        }

        #endregion

        /// <summary>
        /// Main Form Initialization
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">event parameters</param>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // This opens the main view once the form has loaded; the view was registered in
            // Initialize.
            this.workContext.Services.GetService<IViewActivationService>().LoadView(this.testView100);
        }
    }
}
