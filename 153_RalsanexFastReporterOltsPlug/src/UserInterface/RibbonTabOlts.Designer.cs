namespace Ralsanex.FastReporter.OltsPlug.UserInterface
{
    partial class RibbonTabOlts
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RibbonTabOlts));
            DevComponents.DotNetBar.SuperTooltipInfo superTooltipInfo2 = new DevComponents.DotNetBar.SuperTooltipInfo();
            DevComponents.DotNetBar.SuperTooltipInfo superTooltipInfo3 = new DevComponents.DotNetBar.SuperTooltipInfo();
            DevComponents.DotNetBar.SuperTooltipInfo superTooltipInfo4 = new DevComponents.DotNetBar.SuperTooltipInfo();
            DevComponents.DotNetBar.SuperTooltipInfo superTooltipInfo5 = new DevComponents.DotNetBar.SuperTooltipInfo();
            DevComponents.DotNetBar.SuperTooltipInfo superTooltipInfo1 = new DevComponents.DotNetBar.SuperTooltipInfo();
            DevComponents.DotNetBar.SuperTooltipInfo superTooltipInfo6 = new DevComponents.DotNetBar.SuperTooltipInfo();
            this.ribbon1 = new DevComponents.DotNetBar.RibbonControl();
            this.ribbonPanel1 = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonPanelFiberMode = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainerFiberMode = new DevComponents.DotNetBar.ItemContainer();
            this.chkBoxVirtualBdr = new DevComponents.DotNetBar.CheckBoxItem();
            this.chkBoxFiberModeOlts = new DevComponents.DotNetBar.CheckBoxItem();
            this.chkBoxNetworkApplicationSummary = new DevComponents.DotNetBar.CheckBoxItem();
            this.ribbonPanelImport = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer7 = new DevComponents.DotNetBar.ItemContainer();
            this.ribbonButtonSettings = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonPanelTools = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer5 = new DevComponents.DotNetBar.ItemContainer();
            this.ribbonButtonApplyConfig = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer6 = new DevComponents.DotNetBar.ItemContainer();
            this.ribbonButtonApplicationReport = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonItemContainerOLTSMergeMeasurements = new DevComponents.DotNetBar.ItemContainer();
            this.ribbonButtonItemOLTSMergeMeasurements = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonButtonFiberModeOltsItemContainer = new DevComponents.DotNetBar.ItemContainer();
            this.ribbonButtonFiberModeOlts = new DevComponents.DotNetBar.ButtonItem();
            this.oltsRibbonTab = new DevComponents.DotNetBar.RibbonTabItem();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.ribbon1.SuspendLayout();
            this.ribbonPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbon1
            // 
            this.ribbon1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ribbon1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbon1.Controls.Add(this.ribbonPanel1);
            resources.ApplyResources(this.ribbon1, "ribbon1");
            this.ribbon1.ForeColor = System.Drawing.Color.Black;
            this.ribbon1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.oltsRibbonTab});
            this.ribbon1.KeyTipsFont = new System.Drawing.Font("Tahoma", 7F);
            this.ribbon1.Name = "ribbon1";
            this.ribbon1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbon1.SystemText.MaximizeRibbonText = resources.GetString("ribbon1.SystemText.MaximizeRibbonText");
            this.ribbon1.SystemText.MinimizeRibbonText = resources.GetString("ribbon1.SystemText.MinimizeRibbonText");
            this.ribbon1.SystemText.QatAddItemText = resources.GetString("ribbon1.SystemText.QatAddItemText");
            this.ribbon1.SystemText.QatCustomizeMenuLabel = resources.GetString("ribbon1.SystemText.QatCustomizeMenuLabel");
            this.ribbon1.SystemText.QatCustomizeText = resources.GetString("ribbon1.SystemText.QatCustomizeText");
            this.ribbon1.SystemText.QatDialogAddButton = resources.GetString("ribbon1.SystemText.QatDialogAddButton");
            this.ribbon1.SystemText.QatDialogCancelButton = resources.GetString("ribbon1.SystemText.QatDialogCancelButton");
            this.ribbon1.SystemText.QatDialogCaption = resources.GetString("ribbon1.SystemText.QatDialogCaption");
            this.ribbon1.SystemText.QatDialogCategoriesLabel = resources.GetString("ribbon1.SystemText.QatDialogCategoriesLabel");
            this.ribbon1.SystemText.QatDialogOkButton = resources.GetString("ribbon1.SystemText.QatDialogOkButton");
            this.ribbon1.SystemText.QatDialogPlacementCheckbox = resources.GetString("ribbon1.SystemText.QatDialogPlacementCheckbox");
            this.ribbon1.SystemText.QatDialogRemoveButton = resources.GetString("ribbon1.SystemText.QatDialogRemoveButton");
            this.ribbon1.SystemText.QatPlaceAboveRibbonText = resources.GetString("ribbon1.SystemText.QatPlaceAboveRibbonText");
            this.ribbon1.SystemText.QatPlaceBelowRibbonText = resources.GetString("ribbon1.SystemText.QatPlaceBelowRibbonText");
            this.ribbon1.SystemText.QatRemoveItemText = resources.GetString("ribbon1.SystemText.QatRemoveItemText");
            this.ribbon1.TabGroupHeight = 14;
            // 
            // ribbonPanel1
            // 
            this.ribbonPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbonPanel1.Controls.Add(this.ribbonPanelFiberMode);
            this.ribbonPanel1.Controls.Add(this.ribbonPanelImport);
            this.ribbonPanel1.Controls.Add(this.ribbonPanelTools);
            resources.ApplyResources(this.ribbonPanel1, "ribbonPanel1");
            this.ribbonPanel1.Name = "ribbonPanel1";
            this.ribbonPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.Click += new System.EventHandler(this.ribbonPanel1_Click);
            // 
            // ribbonPanelFiberMode
            // 
            this.ribbonPanelFiberMode.AutoOverflowEnabled = true;
            this.ribbonPanelFiberMode.AutoSizeIncludesTitle = true;
            this.ribbonPanelFiberMode.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelFiberMode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelFiberMode.ContainerControlProcessDialogKey = true;
            this.ribbonPanelFiberMode.DragDropSupport = true;
            this.ribbonPanelFiberMode.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonPanelFiberMode.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainerFiberMode});
            this.ribbonPanelFiberMode.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.ribbonPanelFiberMode.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(this.ribbonPanelFiberMode, "ribbonPanelFiberMode");
            this.ribbonPanelFiberMode.Name = "ribbonPanelFiberMode";
            this.ribbonPanelFiberMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbonPanelFiberMode.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelFiberMode.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelFiberMode.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // itemContainerFiberMode
            // 
            this.itemContainerFiberMode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainerFiberMode.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainerFiberMode.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainerFiberMode.Name = "itemContainerFiberMode";
            this.itemContainerFiberMode.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.chkBoxFiberModeOlts,
            this.chkBoxVirtualBdr,
            this.chkBoxNetworkApplicationSummary});
            this.itemContainerFiberMode.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainerFiberMode.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // chkBoxVirtualBdr
            // 
            this.chkBoxVirtualBdr.CanCustomize = false;
            this.chkBoxVirtualBdr.Name = "chkBoxVirtualBdr";
            resources.ApplyResources(this.chkBoxVirtualBdr, "chkBoxVirtualBdr");
            this.chkBoxVirtualBdr.Click += new System.EventHandler(this.chkBoxVirtualBdr_CheckBoxCheckChanged);
            // 
            // chkBoxFiberModeOlts
            // 
            this.chkBoxFiberModeOlts.CanCustomize = false;
            this.chkBoxFiberModeOlts.Name = "chkBoxFiberModeOlts";
            resources.ApplyResources(this.chkBoxFiberModeOlts, "chkBoxFiberModeOlts");
            this.chkBoxFiberModeOlts.Click += new System.EventHandler(this.chkBoxFiberMode_CheckBoxCheckChanged);
            // 
            // chkBoxNetworkApplicationSummary
            // 
            this.chkBoxNetworkApplicationSummary.CanCustomize = false;
            this.chkBoxNetworkApplicationSummary.Name = "chkBoxNetworkApplicationSummary";
            resources.ApplyResources(this.chkBoxNetworkApplicationSummary, "chkBoxNetworkApplicationSummary");
            this.chkBoxNetworkApplicationSummary.Click += new System.EventHandler(this.chkBoxNetworkApplicationSummary_CheckBoxCheckChanged);
            // 
            // ribbonPanelImport
            // 
            this.ribbonPanelImport.AutoOverflowEnabled = true;
            this.ribbonPanelImport.AutoSizeIncludesTitle = true;
            this.ribbonPanelImport.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelImport.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelImport.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonPanelImport, "ribbonPanelImport");
            this.ribbonPanelImport.DragDropSupport = true;
            this.ribbonPanelImport.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonPanelImport.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer7});
            this.ribbonPanelImport.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.ribbonPanelImport.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonPanelImport.Name = "ribbonPanelImport";
            this.ribbonPanelImport.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbonPanelImport.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelImport.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelImport.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            this.ribbonPanelImport.Click += new System.EventHandler(this.ribbonPanelImport_Click);
            // 
            // itemContainer7
            // 
            this.itemContainer7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer7.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer7.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer7.Name = "itemContainer7";
            this.itemContainer7.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonButtonSettings});
            this.itemContainer7.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer7.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // ribbonButtonSettings
            // 
            resources.ApplyResources(this.ribbonButtonSettings, "ribbonButtonSettings");
            this.ribbonButtonSettings.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonSettings.Image")));
            this.ribbonButtonSettings.Name = "ribbonButtonSettings";
            this.ribbonButtonSettings.SubItemsExpandWidth = 14;
            resources.ApplyResources(superTooltipInfo2, "superTooltipInfo2");
            this.superTooltip1.SetSuperTooltip(this.ribbonButtonSettings, superTooltipInfo2);
            this.ribbonButtonSettings.Click += new System.EventHandler(this.ribbonButtonSettings_Click);
            // 
            // ribbonPanelTools
            // 
            this.ribbonPanelTools.AutoOverflowEnabled = true;
            this.ribbonPanelTools.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelTools.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelTools.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonPanelTools, "ribbonPanelTools");
            this.ribbonPanelTools.DragDropSupport = true;
            this.ribbonPanelTools.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonPanelTools.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer5,
            this.itemContainer6,
            this.ribbonItemContainerOLTSMergeMeasurements,
            this.ribbonButtonFiberModeOltsItemContainer});
            this.ribbonPanelTools.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonPanelTools.Name = "ribbonPanelTools";
            this.ribbonPanelTools.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbonPanelTools.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelTools.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelTools.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            this.ribbonPanelTools.Click += new System.EventHandler(this.ribbonPanelTools_Click);
            // 
            // itemContainer5
            // 
            this.itemContainer5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer5.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer5.ItemSpacing = 5;
            this.itemContainer5.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer5.Name = "itemContainer5";
            this.itemContainer5.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonButtonApplyConfig});
            this.itemContainer5.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer5.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // ribbonButtonApplyConfig
            // 
            resources.ApplyResources(this.ribbonButtonApplyConfig, "ribbonButtonApplyConfig");
            this.ribbonButtonApplyConfig.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonApplyConfig.Image")));
            this.ribbonButtonApplyConfig.Name = "ribbonButtonApplyConfig";
            this.ribbonButtonApplyConfig.SubItemsExpandWidth = 14;
            resources.ApplyResources(superTooltipInfo3, "superTooltipInfo3");
            this.superTooltip1.SetSuperTooltip(this.ribbonButtonApplyConfig, superTooltipInfo3);
            this.ribbonButtonApplyConfig.Click += new System.EventHandler(this.ribbonButtonApplyConfig_Click);
            // 
            // itemContainer6
            // 
            this.itemContainer6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer6.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer6.ItemSpacing = 5;
            this.itemContainer6.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer6.Name = "itemContainer6";
            this.itemContainer6.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonButtonApplicationReport});
            this.itemContainer6.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer6.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // ribbonButtonApplicationReport
            // 
            resources.ApplyResources(this.ribbonButtonApplicationReport, "ribbonButtonApplicationReport");
            this.ribbonButtonApplicationReport.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonApplicationReport.Image")));
            this.ribbonButtonApplicationReport.Name = "ribbonButtonApplicationReport";
            this.ribbonButtonApplicationReport.SubItemsExpandWidth = 14;
            resources.ApplyResources(superTooltipInfo4, "superTooltipInfo4");
            this.superTooltip1.SetSuperTooltip(this.ribbonButtonApplicationReport, superTooltipInfo4);
            this.ribbonButtonApplicationReport.Click += new System.EventHandler(this.ribbonButtonApplicationReport_Click);
            // 
            // ribbonItemContainerOLTSMergeMeasurements
            // 
            this.ribbonItemContainerOLTSMergeMeasurements.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonItemContainerOLTSMergeMeasurements.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonItemContainerOLTSMergeMeasurements.ItemSpacing = 5;
            this.ribbonItemContainerOLTSMergeMeasurements.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.ribbonItemContainerOLTSMergeMeasurements.Name = "ribbonItemContainerOLTSMergeMeasurements";
            this.ribbonItemContainerOLTSMergeMeasurements.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonButtonItemOLTSMergeMeasurements});
            this.ribbonItemContainerOLTSMergeMeasurements.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonItemContainerOLTSMergeMeasurements.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // ribbonButtonItemOLTSMergeMeasurements
            // 
            resources.ApplyResources(this.ribbonButtonItemOLTSMergeMeasurements, "ribbonButtonItemOLTSMergeMeasurements");
            this.ribbonButtonItemOLTSMergeMeasurements.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonItemOLTSMergeMeasurements.Image")));
            this.ribbonButtonItemOLTSMergeMeasurements.Name = "ribbonButtonItemOLTSMergeMeasurements";
            this.ribbonButtonItemOLTSMergeMeasurements.SubItemsExpandWidth = 14;
            resources.ApplyResources(superTooltipInfo5, "superTooltipInfo5");
            this.superTooltip1.SetSuperTooltip(this.ribbonButtonItemOLTSMergeMeasurements, superTooltipInfo5);
            this.ribbonButtonItemOLTSMergeMeasurements.Click += new System.EventHandler(this.ribbonButtonItemOLTSMergeMeasurements_Click);
            // 
            // ribbonButtonFiberModeOltsItemContainer
            // 
            this.ribbonButtonFiberModeOltsItemContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonButtonFiberModeOltsItemContainer.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonButtonFiberModeOltsItemContainer.ItemSpacing = 5;
            this.ribbonButtonFiberModeOltsItemContainer.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.ribbonButtonFiberModeOltsItemContainer.Name = "ribbonButtonFiberModeOltsItemContainer";
            this.ribbonButtonFiberModeOltsItemContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonButtonFiberModeOlts});
            this.ribbonButtonFiberModeOltsItemContainer.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonButtonFiberModeOltsItemContainer.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // ribbonButtonFiberModeOlts
            // 
            this.ribbonButtonFiberModeOlts.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonFiberMode.Image")));
            this.ribbonButtonFiberModeOlts.Name = "ribbonButtonFiberModeOlts";
            this.ribbonButtonFiberModeOlts.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.ribbonButtonFiberModeOlts, "ribbonButtonFiberModeOlts");
            resources.ApplyResources(superTooltipInfo6, "superTooltip24FiberMode");
            this.superTooltip1.SetSuperTooltip(this.ribbonButtonFiberModeOlts, superTooltipInfo6);
            this.ribbonButtonFiberModeOlts.Click += new System.EventHandler(this.ribbonButtonFiberMode_Click);
            this.ribbonButtonFiberModeOlts.Enabled = false;
            this.ribbonButtonFiberModeOlts.CanCustomize = true;
            // 
            // oltsRibbonTab
            // 
            this.oltsRibbonTab.Checked = true;
            this.oltsRibbonTab.Name = "oltsRibbonTab";
            this.oltsRibbonTab.Panel = this.ribbonPanel1;
            resources.ApplyResources(this.oltsRibbonTab, "oltsRibbonTab");
            // 
            // superTooltip1
            // 
            this.superTooltip1.DefaultTooltipSettings = superTooltipInfo1;
            this.superTooltip1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            // 
            // RibbonTabOlts
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ribbon1);
            this.Name = "RibbonTabOlts";
            this.ribbon1.ResumeLayout(false);
            this.ribbon1.PerformLayout();
            this.ribbonPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.RibbonControl ribbon1;
        private DevComponents.DotNetBar.RibbonBar ribbonPanelTools;
        private DevComponents.DotNetBar.ItemContainer itemContainer5;
        private DevComponents.DotNetBar.ButtonItem ribbonButtonApplyConfig;
        private DevComponents.DotNetBar.ButtonItem ribbonButtonApplicationReport;
        private DevComponents.DotNetBar.RibbonTabItem oltsRibbonTab;
        private DevComponents.DotNetBar.RibbonBar ribbonPanelImport;
        private DevComponents.DotNetBar.ItemContainer itemContainer7;
        private DevComponents.DotNetBar.ButtonItem ribbonButtonSettings;
        public DevComponents.DotNetBar.RibbonPanel ribbonPanel1;
        private DevComponents.DotNetBar.ItemContainer itemContainer6;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private DevComponents.DotNetBar.ButtonItem ribbonButtonItemOLTSMergeMeasurements;
        private DevComponents.DotNetBar.ItemContainer ribbonItemContainerOLTSMergeMeasurements;
        private DevComponents.DotNetBar.RibbonBar ribbonPanelFiberMode;
        private DevComponents.DotNetBar.ItemContainer itemContainerFiberMode;
        public DevComponents.DotNetBar.CheckBoxItem chkBoxVirtualBdr;
        public DevComponents.DotNetBar.CheckBoxItem chkBoxFiberModeOlts;
        public DevComponents.DotNetBar.CheckBoxItem chkBoxNetworkApplicationSummary;
        public DevComponents.DotNetBar.ButtonItem ribbonButtonFiberModeOlts;
        private DevComponents.DotNetBar.ItemContainer ribbonButtonFiberModeOltsItemContainer;
    }
}
