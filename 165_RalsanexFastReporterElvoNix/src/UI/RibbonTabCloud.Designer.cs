using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Ralsanex.FastReporter.ElvoNix.Classes;

namespace Ralsanex.FastReporter.ElvoNix.UI
{
    /// <summary>
    /// Class RibbonTabCloud
    /// </summary>
    [SuppressMessage("ReSharper", "CheckNamespace")]
    public partial class RibbonTabCloud
    {
        /// <summary>
        ///     Empty constructor for Designer support
        /// </summary>
        public RibbonTabCloud()
        {
            InitializeComponent();
            RibbonButtonTFSLogin.Category = Common.Properties.Resources.Category_CloudTabTestFlow;
            btnSwitchAccount.Category = Common.Properties.Resources.Category_CloudTabTestFlow;
            btnUploadResults.Category = Common.Properties.Resources.Category_CloudTabDorlerexExchange;
            RibbonButtonTFSBrowser.Category = Common.Properties.Resources.Category_CloudTabTestFlow;
            btnChangeWorkSpace.Category = Common.Properties.Resources.Category_CloudTabDorlerexExchange;
            if (!HostApplication.PlatformDetectionService.GetInstance().OnPhysicalPc)
            {
                iconSize = Common.UI.Controls.IconManager.IconSize.SIZE16x16;
            }
        }

        /// <summary>
        ///     Sets the controls state.
        /// </summary>
        /// <param name="ecOperationsFormat">The ec operations format.</param>
        /// <param name="value">if set to <c>true</c> [value].</param>
        public void SetControlsState(ContractLayer.Enums.ECOperationsFormat ecOperationsFormat, bool value)
        {
            switch (ecOperationsFormat)
            {
                case ContractLayer.Enums.ECOperationsFormat.CheckIn:
                    RibbonButtonCheckIn.Enabled = value;
                    break;
                case ContractLayer.Enums.ECOperationsFormat.CheckOut:
                    RibbonButtonCheckout.Enabled = value;
                    break;
                case ContractLayer.Enums.ECOperationsFormat.DiscardCheckOut:
                    RibbonButtonDiscardCheckout.Enabled = value;
                    break;
                case ContractLayer.Enums.ECOperationsFormat.View:
                    RibbonButtonView.Enabled = value;
                    break;
                case ContractLayer.Enums.ECOperationsFormat.Export:
                    RibbonButtonExport.Enabled = value;
                    break;
                case ContractLayer.Enums.ECOperationsFormat.Upload:
                    RibbonButtonUploadFiles.Enabled = value;
                    break;
            }
        }

        /// <summary>
        ///     Shows the hide tab.
        /// </summary>
        /// <param name="show">if set to <c>true</c> [show].</param>
        public void ShowHideTab(bool show)
        {
            ribbonPanelElvoNix.Visible = show;
            RibbonButtonLogin.CanCustomize = show;
            RibbonButtonCheckIn.CanCustomize = show;
            RibbonButtonCheckout.CanCustomize = show;
            RibbonButtonDiscardCheckout.CanCustomize = show;
            RibbonButtonExport.CanCustomize = show;
            RibbonButtonSettings.CanCustomize = show;
            RibbonButtonView.CanCustomize = show;
            RibbonButtonUploadFiles.CanCustomize = show;
        }

        /// <summary>
        ///     Gets the ribbon tab.
        /// </summary>
        /// <returns>RibbonTabItem.</returns>
        public DevComponents.DotNetBar.RibbonTabItem GetRibbonTab()
        {
            SetIcons();
            return cloudRibbonTab;
        }

        private void SetIcons()
        {
            Common.UI.Controls.IconManager.UpdateImages(RibbonButtonCheckIn, "Check In.png", iconSize);
            Common.UI.Controls.IconManager.UpdateImages(RibbonButtonCheckout, "Check Out and Edit.png", iconSize);
            Common.UI.Controls.IconManager.UpdateImages(RibbonButtonDiscardCheckout, "Discard Checkout.png", iconSize);
            Common.UI.Controls.IconManager.UpdateImages(RibbonButtonExport, "Export.png", iconSize);
            Common.UI.Controls.IconManager.UpdateImages(RibbonButtonLogin, "Login.png", iconSize);
            Common.UI.Controls.IconManager.UpdateImages(RibbonButtonView, "View (Read Only).png", iconSize);
            Common.UI.Controls.IconManager.UpdateImages(RibbonButtonSettings, "Settings.png", iconSize);
            Common.UI.Controls.IconManager.UpdateImages(RibbonButtonTFSBrowser, "Open Browser.png", iconSize);
            Common.UI.Controls.IconManager.UpdateImages(RibbonButtonTFSLogin, "Login.png", iconSize);
            Common.UI.Controls.IconManager.UpdateImages(RibbonButtonUploadFiles, "PPM_Settings.png", iconSize);
        }

        /// <summary>
        ///     Changes the ec controls text icon and state.
        /// </summary>
        /// <param name="loginStatus">if set to <c>true</c> [login status].</param>
        public void ChangeEcControlsTextIconAndState(bool loginStatus)
        {
            UpdateButtonLookNFeel(loginStatus, RibbonButtonLogin);
        }

        private void RibbonButtonView_Click(object sender, EventArgs e)
        {
            ECServiceRepository.FastReporterHaService
                .GetService<ContractLayer.Interfaces.IElvoNixServices>().DownloadFiles();
        }

        private void RibbonButtonDiscardCheckout_Click(object sender, EventArgs e)
        {
            ECServiceRepository.FastReporterHaService
                .GetService<ContractLayer.Interfaces.IElvoNixServices>().DiscardCheckOutFiles();
        }

        private void RibbonButtonExport_Click(object sender, EventArgs e)
        {
            ECServiceRepository.FastReporterHaService
                .GetService<ContractLayer.Interfaces.IElvoNixServices>().ExportFiles();
        }

        private void RibbonButtonCheckout_Click(object sender, EventArgs e)
        {
            ECServiceRepository.FastReporterHaService
                .GetService<ContractLayer.Interfaces.IElvoNixServices>().CheckOutFiles();
        }

        private void RibbonButtonCheckIn_Click(object sender, EventArgs e)
        {
            ECServiceRepository.FastReporterHaService
                .GetService<ContractLayer.Interfaces.IElvoNixServices>().CheckInToECBrowser(true);
        }

        private void RibbonButtonUploadFiles_Click(object sender, EventArgs e)
        {
            ECServiceRepository.FastReporterHaService.GetService<ContractLayer.Interfaces.IElvoNixServices>()
                .UploadFiles();
        }

        /// <summary>
        ///     Changes the test flow controls text icon and state.
        /// </summary>
        /// <param name="loginStatus">if set to <c>true</c> [login status].</param>
        public void ChangeTestFlowControlsTextIconAndState(bool loginStatus)
        {
            UpdateButtonLookNFeel(loginStatus, RibbonButtonTFSLogin);
        }

        private void UpdateButtonLookNFeel(bool loginStatus, DevComponents.DotNetBar.ButtonItem button)
        {
            if (loginStatus)
            {
                button.Text = ElvoNix.Properties.Resources.TestFlow_LogOutButton;
                button.Tooltip = ElvoNix.Properties.Resources.TestFlow_LogOutButton;
                Common.UI.Controls.IconManager.UpdateImages(button, "Logout.png", iconSize);
            }
            else
            {
                button.Text = ElvoNix.Properties.Resources.TestFlow_LoginButton;
                button.Tooltip = ElvoNix.Properties.Resources.TestFlow_LoginButton;
                Common.UI.Controls.IconManager.UpdateImages(button, "Login.png", iconSize);
            }
            ECServiceRepository.FastReporterHaService
                .GetService<ContractLayer.IHaViewControllerServices>().UpdateQatButtonImage(button);
        }

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RibbonTabCloud));
            this.ribbonCloudMenu = new DevComponents.DotNetBar.RibbonControl();
            this.ribbonPanelCloudMenu = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonPanelElvoNix = new DevComponents.DotNetBar.RibbonBar();
            this.RibbonButtonLogin = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.RibbonButtonCheckIn = new DevComponents.DotNetBar.ButtonItem();
            this.RibbonButtonView = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.RibbonButtonDiscardCheckout = new DevComponents.DotNetBar.ButtonItem();
            this.RibbonButtonCheckout = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer3 = new DevComponents.DotNetBar.ItemContainer();
            this.RibbonButtonUploadFiles = new DevComponents.DotNetBar.ButtonItem();
            this.RibbonButtonExport = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer6 = new DevComponents.DotNetBar.ItemContainer();
            this.RibbonButtonSettings = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBarTestFlowExchange = new DevComponents.DotNetBar.RibbonBar();
            this.RibbonButtonTFSLogin = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainerTestFlowExchange = new DevComponents.DotNetBar.ItemContainer();
            this.RibbonButtonTFSBrowser = new DevComponents.DotNetBar.ButtonItem();
            this.btnSwitchAccount = new DevComponents.DotNetBar.ButtonItem();
            this.btnUploadResults = new DevComponents.DotNetBar.ButtonItem();
            this.btnChangeWorkSpace = new DevComponents.DotNetBar.ButtonItem();
            this.cloudRibbonTab = new DevComponents.DotNetBar.RibbonTabItem();
            this.qatCustomizeItem1 = new DevComponents.DotNetBar.QatCustomizeItem();
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.ribbonCloudMenu.SuspendLayout();
            this.ribbonPanelCloudMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbonCloudMenu
            // 
            this.ribbonCloudMenu.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.ribbonCloudMenu.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonCloudMenu.CaptionVisible = true;
            this.ribbonCloudMenu.Controls.Add(this.ribbonPanelCloudMenu);
            resources.ApplyResources(this.ribbonCloudMenu, "ribbonCloudMenu");
            this.ribbonCloudMenu.ForeColor = System.Drawing.Color.Black;
            this.ribbonCloudMenu.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cloudRibbonTab});
            this.ribbonCloudMenu.KeyTipsFont = new System.Drawing.Font("Tahoma", 7F);
            this.ribbonCloudMenu.Name = "ribbonCloudMenu";
            this.ribbonCloudMenu.QuickToolbarItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.qatCustomizeItem1});
            this.ribbonCloudMenu.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonCloudMenu.SystemText.MaximizeRibbonText = resources.GetString("ribbonCloudMenu.SystemText.MaximizeRibbonText");
            this.ribbonCloudMenu.SystemText.MinimizeRibbonText = resources.GetString("ribbonCloudMenu.SystemText.MinimizeRibbonText");
            this.ribbonCloudMenu.SystemText.QatAddItemText = resources.GetString("ribbonCloudMenu.SystemText.QatAddItemText");
            this.ribbonCloudMenu.SystemText.QatCustomizeMenuLabel = resources.GetString("ribbonCloudMenu.SystemText.QatCustomizeMenuLabel");
            this.ribbonCloudMenu.SystemText.QatCustomizeText = resources.GetString("ribbonCloudMenu.SystemText.QatCustomizeText");
            this.ribbonCloudMenu.SystemText.QatDialogAddButton = resources.GetString("ribbonCloudMenu.SystemText.QatDialogAddButton");
            this.ribbonCloudMenu.SystemText.QatDialogCancelButton = resources.GetString("ribbonCloudMenu.SystemText.QatDialogCancelButton");
            this.ribbonCloudMenu.SystemText.QatDialogCaption = resources.GetString("ribbonCloudMenu.SystemText.QatDialogCaption");
            this.ribbonCloudMenu.SystemText.QatDialogCategoriesLabel = resources.GetString("ribbonCloudMenu.SystemText.QatDialogCategoriesLabel");
            this.ribbonCloudMenu.SystemText.QatDialogOkButton = resources.GetString("ribbonCloudMenu.SystemText.QatDialogOkButton");
            this.ribbonCloudMenu.SystemText.QatDialogPlacementCheckbox = resources.GetString("ribbonCloudMenu.SystemText.QatDialogPlacementCheckbox");
            this.ribbonCloudMenu.SystemText.QatDialogRemoveButton = resources.GetString("ribbonCloudMenu.SystemText.QatDialogRemoveButton");
            this.ribbonCloudMenu.SystemText.QatPlaceAboveRibbonText = resources.GetString("ribbonCloudMenu.SystemText.QatPlaceAboveRibbonText");
            this.ribbonCloudMenu.SystemText.QatPlaceBelowRibbonText = resources.GetString("ribbonCloudMenu.SystemText.QatPlaceBelowRibbonText");
            this.ribbonCloudMenu.SystemText.QatRemoveItemText = resources.GetString("ribbonCloudMenu.SystemText.QatRemoveItemText");
            this.ribbonCloudMenu.TabGroupHeight = 14;
            // 
            // ribbonPanelCloudMenu
            // 
            this.ribbonPanelCloudMenu.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonPanelCloudMenu.Controls.Add(this.ribbonPanelElvoNix);
            this.ribbonPanelCloudMenu.Controls.Add(this.ribbonBarTestFlowExchange);
            resources.ApplyResources(this.ribbonPanelCloudMenu, "ribbonPanelCloudMenu");
            this.ribbonPanelCloudMenu.Name = "ribbonPanelCloudMenu";
            this.ribbonPanelCloudMenu.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelCloudMenu.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelCloudMenu.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonPanelElvoNix
            // 
            this.ribbonPanelElvoNix.AutoOverflowEnabled = true;
            this.ribbonPanelElvoNix.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelElvoNix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelElvoNix.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonPanelElvoNix, "ribbonPanelElvoNix");
            this.ribbonPanelElvoNix.DragDropSupport = true;
            this.ribbonPanelElvoNix.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.RibbonButtonLogin,
            this.itemContainer1,
            this.itemContainer2,
            this.itemContainer3,
            this.itemContainer6});
            this.ribbonPanelElvoNix.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.ribbonPanelElvoNix.Name = "ribbonPanelElvoNix";
            this.ribbonPanelElvoNix.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonPanelElvoNix.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelElvoNix.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelElvoNix.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // RibbonButtonLogin
            // 
            this.RibbonButtonLogin.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.RibbonButtonLogin.Image = ElvoNix.Properties.Resources.login1;
            this.RibbonButtonLogin.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.RibbonButtonLogin.Name = "RibbonButtonLogin";
            this.RibbonButtonLogin.SubItemsExpandWidth = 14;
            this.RibbonButtonLogin.CanCustomize = true;
            this.RibbonButtonLogin.Category = resources.GetString("Category_CloudTabElvoNix");
            resources.ApplyResources(this.RibbonButtonLogin, "RibbonButtonLogin");
            // 
            // itemContainer1
            // 
            this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer1.ItemSpacing = 0;
            this.itemContainer1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.RibbonButtonCheckIn,
            this.RibbonButtonView});
            this.itemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // RibbonButtonCheckIn
            // 
            this.RibbonButtonCheckIn.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.RibbonButtonCheckIn.Enabled = false;
            this.RibbonButtonCheckIn.Image = ((System.Drawing.Image)(resources.GetObject("RibbonButtonCheckIn.Image")));
            this.RibbonButtonCheckIn.Name = "RibbonButtonCheckIn";
            this.RibbonButtonCheckIn.SubItemsExpandWidth = 14;
            this.RibbonButtonCheckIn.CanCustomize = true;
            this.RibbonButtonCheckIn.Category = resources.GetString("Category_CloudTabElvoNix");
            resources.ApplyResources(this.RibbonButtonCheckIn, "RibbonButtonCheckIn");
            this.RibbonButtonCheckIn.Click += new System.EventHandler(this.RibbonButtonCheckIn_Click);
            // 
            // RibbonButtonView
            // 
            this.RibbonButtonView.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.RibbonButtonView.Enabled = false;
            this.RibbonButtonView.Image = ((System.Drawing.Image)(resources.GetObject("RibbonButtonView.Image")));
            this.RibbonButtonView.Name = "RibbonButtonView";
            this.RibbonButtonView.SubItemsExpandWidth = 14;
            this.RibbonButtonView.CanCustomize = true;
            this.RibbonButtonView.Category = resources.GetString("Category_CloudTabElvoNix");
            resources.ApplyResources(this.RibbonButtonView, "RibbonButtonView");
            this.RibbonButtonView.Click += new System.EventHandler(this.RibbonButtonView_Click);
            // 
            // itemContainer2
            // 
            this.itemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer2.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer2.ItemSpacing = 0;
            this.itemContainer2.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer2.Name = "itemContainer2";
            this.itemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.RibbonButtonDiscardCheckout,
            this.RibbonButtonCheckout});
            this.itemContainer2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer2.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // RibbonButtonDiscardCheckout
            // 
            this.RibbonButtonDiscardCheckout.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.RibbonButtonDiscardCheckout.Enabled = false;
            this.RibbonButtonDiscardCheckout.Image = ((System.Drawing.Image)(resources.GetObject("RibbonButtonDiscardCheckout.Image")));
            this.RibbonButtonDiscardCheckout.Name = "RibbonButtonDiscardCheckout";
            this.RibbonButtonDiscardCheckout.SubItemsExpandWidth = 14;
            this.RibbonButtonDiscardCheckout.CanCustomize = true;
            this.RibbonButtonDiscardCheckout.Category = resources.GetString("Category_CloudTabElvoNix");
            resources.ApplyResources(this.RibbonButtonDiscardCheckout, "RibbonButtonDiscardCheckout");
            this.RibbonButtonDiscardCheckout.Click += new System.EventHandler(this.RibbonButtonDiscardCheckout_Click);
            // 
            // RibbonButtonCheckout
            // 
            this.RibbonButtonCheckout.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.RibbonButtonCheckout.Enabled = false;
            this.RibbonButtonCheckout.Image = ((System.Drawing.Image)(resources.GetObject("RibbonButtonCheckout.Image")));
            this.RibbonButtonCheckout.Name = "RibbonButtonCheckout";
            this.RibbonButtonCheckout.CanCustomize = true;
            this.RibbonButtonCheckout.Category = resources.GetString("Category_CloudTabElvoNix");
            resources.ApplyResources(this.RibbonButtonCheckout, "RibbonButtonCheckout");
            this.RibbonButtonCheckout.Click += new System.EventHandler(this.RibbonButtonCheckout_Click);
            // 
            // itemContainer3
            // 
            this.itemContainer3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer3.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer3.ItemSpacing = 0;
            this.itemContainer3.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer3.Name = "itemContainer3";
            this.itemContainer3.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.RibbonButtonUploadFiles,
            this.RibbonButtonExport});
            this.itemContainer3.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer3.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // RibbonButtonUploadFiles
            // 
            this.RibbonButtonUploadFiles.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.RibbonButtonUploadFiles.Enabled = false;
            this.RibbonButtonUploadFiles.Image = ((System.Drawing.Image)(resources.GetObject("RibbonButtonUploadFiles.Image")));
            this.RibbonButtonUploadFiles.Name = "RibbonButtonUploadFiles";
            this.RibbonButtonUploadFiles.SubItemsExpandWidth = 14;
            this.RibbonButtonUploadFiles.CanCustomize = true;
            this.RibbonButtonUploadFiles.Category = resources.GetString("Category_CloudTabElvoNix");
            resources.ApplyResources(this.RibbonButtonUploadFiles, "RibbonButtonUploadFiles");
            this.RibbonButtonUploadFiles.Click += new System.EventHandler(this.RibbonButtonUploadFiles_Click);
            // 
            // RibbonButtonExport
            // 
            this.RibbonButtonExport.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.RibbonButtonExport.Enabled = false;
            this.RibbonButtonExport.Image = ((System.Drawing.Image)(resources.GetObject("RibbonButtonExport.Image")));
            this.RibbonButtonExport.Name = "RibbonButtonExport";
            this.RibbonButtonExport.CanCustomize = true;
            this.RibbonButtonExport.Category = resources.GetString("Category_CloudTabElvoNix");
            resources.ApplyResources(this.RibbonButtonExport, "RibbonButtonExport");
            this.RibbonButtonExport.Click += new System.EventHandler(this.RibbonButtonExport_Click);
            // 
            // itemContainer6
            // 
            this.itemContainer6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer6.BackgroundStyle.MarginRight = 20;
            this.itemContainer6.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer6.ItemSpacing = 0;
            this.itemContainer6.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer6.Name = "itemContainer6";
            this.itemContainer6.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.RibbonButtonSettings});
            this.itemContainer6.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer6.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // RibbonButtonSettings
            // 
            this.RibbonButtonSettings.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.RibbonButtonSettings.Image = ((System.Drawing.Image)(resources.GetObject("RibbonButtonSettings.Image")));
            this.RibbonButtonSettings.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.RibbonButtonSettings.Name = "RibbonButtonSettings";
            this.RibbonButtonSettings.SubItemsExpandWidth = 14;
            this.RibbonButtonSettings.CanCustomize = true;
            this.RibbonButtonSettings.Category = resources.GetString("Category_CloudTabElvoNix");
            this.superTooltip1.SetSuperTooltip(this.RibbonButtonSettings, new DevComponents.DotNetBar.SuperTooltipInfo(
                resources.GetString("RibbonButtonSettings.SuperTooltip"),
                resources.GetString("RibbonButtonSettings.SuperTooltip1"),
                resources.GetString("RibbonButtonSettings.SuperTooltip2"),
                ((System.Drawing.Image)(resources.GetObject("RibbonButtonSettings.SuperTooltip3"))),
                ((System.Drawing.Image)(resources.GetObject("RibbonButtonSettings.SuperTooltip4"))),
                ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("RibbonButtonSettings.SuperTooltip5")))));
            resources.ApplyResources(this.RibbonButtonSettings, "RibbonButtonSettings");
            // 
            // ribbonBarTestFlowExchange
            // 
            this.ribbonBarTestFlowExchange.AutoOverflowEnabled = true;
            this.ribbonBarTestFlowExchange.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBarTestFlowExchange.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBarTestFlowExchange.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBarTestFlowExchange, "ribbonBarTestFlowExchange");
            this.ribbonBarTestFlowExchange.DragDropSupport = true;
            this.ribbonBarTestFlowExchange.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.RibbonButtonTFSLogin,
            this.itemContainerTestFlowExchange});
            this.ribbonBarTestFlowExchange.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.ribbonBarTestFlowExchange.Name = "ribbonBarTestFlowExchange";
            this.ribbonBarTestFlowExchange.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonBarTestFlowExchange.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBarTestFlowExchange.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBarTestFlowExchange.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            this.ribbonBarTestFlowExchange.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonBarTestFlowExchange.AutoSizeIncludesTitle = true;
            // 
            // RibbonButtonTFSLogin
            // 
            this.RibbonButtonTFSLogin.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.RibbonButtonTFSLogin.Image = ((System.Drawing.Image)(resources.GetObject("RibbonButtonTFSLogin.Image")));
            this.RibbonButtonTFSLogin.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.RibbonButtonTFSLogin.Name = "RibbonButtonTFSLogin";
            this.RibbonButtonTFSLogin.SubItemsExpandWidth = 14;
            this.RibbonButtonTFSLogin.CanCustomize = true;
            resources.ApplyResources(this.RibbonButtonTFSLogin, "RibbonButtonTFSLogin");
            // 
            // itemContainerTestFlowExchange
            // 
            this.itemContainerTestFlowExchange.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainerTestFlowExchange.BackgroundStyle.MarginRight = 10;
            this.itemContainerTestFlowExchange.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainerTestFlowExchange.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainerTestFlowExchange.Name = "itemContainerTestFlowExchange";
            this.itemContainerTestFlowExchange.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.RibbonButtonTFSBrowser,
            this.btnSwitchAccount,
            this.btnUploadResults,
            this.btnChangeWorkSpace});
            this.itemContainerTestFlowExchange.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainerTestFlowExchange.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // RibbonButtonTFSBrowser
            // 
            this.RibbonButtonTFSBrowser.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.RibbonButtonTFSBrowser.Image = ((System.Drawing.Image)(resources.GetObject("RibbonButtonTFSBrowser.Image")));
            this.RibbonButtonTFSBrowser.Name = "RibbonButtonTFSBrowser";
            this.RibbonButtonTFSBrowser.SubItemsExpandWidth = 14;
            this.RibbonButtonTFSBrowser.CanCustomize = true;
            resources.ApplyResources(this.RibbonButtonTFSBrowser, "RibbonButtonTFSBrowser");
            // 
            // btnSwitchAccount
            // 
            this.btnSwitchAccount.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnSwitchAccount.Image = ((System.Drawing.Image)(resources.GetObject("btnSwitchAccount.Image")));
            this.btnSwitchAccount.Name = "btnSwitchAccount";
            this.btnSwitchAccount.SubItemsExpandWidth = 14;
            this.btnSwitchAccount.CanCustomize = true;
            resources.ApplyResources(this.btnSwitchAccount, "btnSwitchAccount");
            // 
            // btnUploadResults
            // 
            this.btnUploadResults.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnUploadResults.Image = ((System.Drawing.Image)(resources.GetObject("btnUploadResults.Image")));
            this.btnUploadResults.Name = "btnUploadResults";
            this.btnUploadResults.SubItemsExpandWidth = 14;
            this.btnUploadResults.CanCustomize = true;
            resources.ApplyResources(this.btnUploadResults, "btnUploadResults");
            // 
            // btnChangeWorkSpace
            // 
            this.btnChangeWorkSpace.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnChangeWorkSpace.Image = ((System.Drawing.Image)(resources.GetObject("btnChangeWorkSpace.Image")));
            this.btnChangeWorkSpace.Name = "btnChangeWorkSpace";
            this.btnChangeWorkSpace.Visible = false;
            this.btnChangeWorkSpace.SubItemsExpandWidth = 14;
            this.btnChangeWorkSpace.CanCustomize = true;
            resources.ApplyResources(this.btnChangeWorkSpace, "btnChangeWorkSpace");
            // 
            // cloudRibbonTab
            // 
            this.cloudRibbonTab.Checked = true;
            this.cloudRibbonTab.Name = "cloudRibbonTab";
            this.cloudRibbonTab.Panel = this.ribbonPanelCloudMenu;
            resources.ApplyResources(this.cloudRibbonTab, "cloudRibbonTab");
            // 
            // qatCustomizeItem1
            // 
            this.qatCustomizeItem1.Name = "qatCustomizeItem1";
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2016;
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.FromArgb(255, 255, 255), System.Drawing.Color.FromArgb(1, 115, 199));
            // 
            // superTooltip1
            // 
            resources.ApplyResources(this.superTooltip1, "superTooltip1");
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // RibbonTabCloud
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ribbonCloudMenu);
            this.Name = "RibbonTabCloud";
            this.ribbonCloudMenu.ResumeLayout(false);
            this.ribbonCloudMenu.PerformLayout();
            this.ribbonPanelCloudMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.RibbonControl ribbonCloudMenu;
        public DevComponents.DotNetBar.RibbonBar ribbonBarTestFlowExchange;
        private DevComponents.DotNetBar.RibbonTabItem cloudRibbonTab;
        private DevComponents.DotNetBar.QatCustomizeItem qatCustomizeItem1;
        private DevComponents.DotNetBar.StyleManager styleManager1;
        public DevComponents.DotNetBar.ItemContainer itemContainerTestFlowExchange;
        private DevComponents.DotNetBar.RibbonBar ribbonPanelElvoNix;
        private DevComponents.DotNetBar.ItemContainer itemContainer1;
        private DevComponents.DotNetBar.ButtonItem RibbonButtonCheckIn;
        private DevComponents.DotNetBar.ButtonItem RibbonButtonView;
        private DevComponents.DotNetBar.ButtonItem RibbonButtonCheckout;
        private DevComponents.DotNetBar.ItemContainer itemContainer2;
        private DevComponents.DotNetBar.ButtonItem RibbonButtonDiscardCheckout;
        private DevComponents.DotNetBar.ButtonItem RibbonButtonUploadFiles;
        private DevComponents.DotNetBar.ButtonItem RibbonButtonExport;
        private DevComponents.DotNetBar.ItemContainer itemContainer3;
        public DevComponents.DotNetBar.ButtonItem RibbonButtonLogin;
        public DevComponents.DotNetBar.ButtonItem RibbonButtonSettings;
        public DevComponents.DotNetBar.RibbonPanel ribbonPanelCloudMenu;
        private DevComponents.DotNetBar.ItemContainer itemContainer6;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        public DevComponents.DotNetBar.ButtonItem RibbonButtonTFSLogin;
        public DevComponents.DotNetBar.ButtonItem RibbonButtonTFSBrowser;
        public DevComponents.DotNetBar.ButtonItem btnSwitchAccount;
        public DevComponents.DotNetBar.ButtonItem btnUploadResults;
        public DevComponents.DotNetBar.ButtonItem btnChangeWorkSpace;
    }
}
