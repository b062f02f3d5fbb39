namespace Ralsanex.FastReporter.HostApplication.UI
{
    partial class RibbonTabReportMenu
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        // ReSharper disable once FunctionComplexityOverflow
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RibbonTabReportMenu));
            this.ribbonReportControl = new DevComponents.DotNetBar.RibbonControl();
            this.ribbonReportMenuControl = new DevComponents.DotNetBar.RibbonControl();
            this.ribbonPanel1 = new DevComponents.DotNetBar.RibbonPanel();
            this.individualReportPanel = new DevComponents.DotNetBar.RibbonBar();
            this.btnIndividualReport = new DevComponents.DotNetBar.ButtonItem();
            this.onlineReport = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainerForOnlineReport1 = new DevComponents.DotNetBar.ItemContainer();
            this.reportManagementPanel = new DevComponents.DotNetBar.RibbonBar();
            this.importExportItemContainer = new DevComponents.DotNetBar.ItemContainer();
            this.ribBtnImportReport = new DevComponents.DotNetBar.ButtonItem();
            this.ribBtnExportReport = new DevComponents.DotNetBar.ButtonItem();
            this.reportSetupPanel = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer3 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer5 = new DevComponents.DotNetBar.ItemContainer();
            this.ribChkBoxStartReportViewer = new DevComponents.DotNetBar.CheckBoxItem();
            this.checkBoxGenerateIndividualReport = new DevComponents.DotNetBar.CheckBoxItem();
            this.lblSetFileNameBy = new DevComponents.DotNetBar.LabelItem();
            this.checkBoxItem3 = new DevComponents.DotNetBar.CheckBoxItem();
            this.checkBoxItem4 = new DevComponents.DotNetBar.CheckBoxItem();
            this.ribChkBoxGenerateIndividualReport = new DevComponents.DotNetBar.CheckBoxItem();
            this.itemContainer12 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer8 = new DevComponents.DotNetBar.ItemContainer();
            this.cboSetFileNameBy = new DevComponents.DotNetBar.ComboBoxItem();
            this.cboIdentifiers = new DevComponents.Editors.ComboItem();
            this.cboOriginalFilename = new DevComponents.Editors.ComboItem();
            this.outputFormatPanel = new DevComponents.DotNetBar.RibbonBar();
            this.outputFormatItemContainer = new DevComponents.DotNetBar.ItemContainer();
            this.ribRadBtnExcelType = new DevComponents.DotNetBar.ButtonItem();
            this.ribRadBtnPDFType = new DevComponents.DotNetBar.ButtonItem();
            this.reportTypePanel = new DevComponents.DotNetBar.RibbonBar();
            this.reportTemplateItemContainer = new DevComponents.DotNetBar.ItemContainer();
            this.ribBtnGenerateReport = new DevComponents.DotNetBar.ButtonItem();
            this.recentTemplatesItemContainer = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.recentTemplate1 = new DevComponents.DotNetBar.ButtonItem();
            this.recentTemplate3 = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer4 = new DevComponents.DotNetBar.ItemContainer();
            this.recentTemplate2 = new DevComponents.DotNetBar.ButtonItem();
            this.recentTemplate4 = new DevComponents.DotNetBar.ButtonItem();
            this.reportRibbonTab = new DevComponents.DotNetBar.RibbonTabItem();
            this.labelItem3 = new DevComponents.DotNetBar.LabelItem();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.recentTemplateLabel = new DevComponents.DotNetBar.LabelItem();
            this.ribbonReportMenuControl.SuspendLayout();
            this.ribbonPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbonReportControl
            // 
            this.ribbonReportControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.ribbonReportControl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonReportControl.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.ribbonReportControl, "ribbonReportControl");
            this.ribbonReportControl.Name = "ribbonReportControl";
            this.ribbonReportControl.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // 
            // 
            this.ribbonReportControl.SystemText.MaximizeRibbonText = resources.GetString("ribbonReportControl.SystemText.MaximizeRibbonText");
            this.ribbonReportControl.SystemText.MinimizeRibbonText = resources.GetString("ribbonReportControl.SystemText.MinimizeRibbonText");
            this.ribbonReportControl.SystemText.QatAddItemText = resources.GetString("ribbonReportControl.SystemText.QatAddItemText");
            this.ribbonReportControl.SystemText.QatCustomizeMenuLabel = resources.GetString("ribbonReportControl.SystemText.QatCustomizeMenuLabel");
            this.ribbonReportControl.SystemText.QatCustomizeText = resources.GetString("ribbonReportControl.SystemText.QatCustomizeText");
            this.ribbonReportControl.SystemText.QatDialogAddButton = resources.GetString("ribbonReportControl.SystemText.QatDialogAddButton");
            this.ribbonReportControl.SystemText.QatDialogCancelButton = resources.GetString("ribbonReportControl.SystemText.QatDialogCancelButton");
            this.ribbonReportControl.SystemText.QatDialogCaption = resources.GetString("ribbonReportControl.SystemText.QatDialogCaption");
            this.ribbonReportControl.SystemText.QatDialogCategoriesLabel = resources.GetString("ribbonReportControl.SystemText.QatDialogCategoriesLabel");
            this.ribbonReportControl.SystemText.QatDialogOkButton = resources.GetString("ribbonReportControl.SystemText.QatDialogOkButton");
            this.ribbonReportControl.SystemText.QatDialogPlacementCheckbox = resources.GetString("ribbonReportControl.SystemText.QatDialogPlacementCheckbox");
            this.ribbonReportControl.SystemText.QatDialogRemoveButton = resources.GetString("ribbonReportControl.SystemText.QatDialogRemoveButton");
            this.ribbonReportControl.SystemText.QatPlaceAboveRibbonText = resources.GetString("ribbonReportControl.SystemText.QatPlaceAboveRibbonText");
            this.ribbonReportControl.SystemText.QatPlaceBelowRibbonText = resources.GetString("ribbonReportControl.SystemText.QatPlaceBelowRibbonText");
            this.ribbonReportControl.SystemText.QatRemoveItemText = resources.GetString("ribbonReportControl.SystemText.QatRemoveItemText");
            this.ribbonReportControl.TabGroupHeight = 14;
            // 
            // ribbonReportMenuControl
            // 
            this.ribbonReportMenuControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.ribbonReportMenuControl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonReportMenuControl.Controls.Add(this.ribbonPanel1);
            resources.ApplyResources(this.ribbonReportMenuControl, "ribbonReportMenuControl");
            this.ribbonReportMenuControl.ForeColor = System.Drawing.Color.Black;
            this.ribbonReportMenuControl.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.reportRibbonTab});
            this.ribbonReportMenuControl.KeyTipsFont = new System.Drawing.Font("Tahoma", 7F);
            this.ribbonReportMenuControl.Name = "ribbonReportMenuControl";
            this.ribbonReportMenuControl.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // 
            // 
            this.ribbonReportMenuControl.SystemText.MaximizeRibbonText = resources.GetString("ribbonReportMenuControl.SystemText.MaximizeRibbonText");
            this.ribbonReportMenuControl.SystemText.MinimizeRibbonText = resources.GetString("ribbonReportMenuControl.SystemText.MinimizeRibbonText");
            this.ribbonReportMenuControl.SystemText.QatAddItemText = resources.GetString("ribbonReportMenuControl.SystemText.QatAddItemText");
            this.ribbonReportMenuControl.SystemText.QatCustomizeMenuLabel = resources.GetString("ribbonReportMenuControl.SystemText.QatCustomizeMenuLabel");
            this.ribbonReportMenuControl.SystemText.QatCustomizeText = resources.GetString("ribbonReportMenuControl.SystemText.QatCustomizeText");
            this.ribbonReportMenuControl.SystemText.QatDialogAddButton = resources.GetString("ribbonReportMenuControl.SystemText.QatDialogAddButton");
            this.ribbonReportMenuControl.SystemText.QatDialogCancelButton = resources.GetString("ribbonReportMenuControl.SystemText.QatDialogCancelButton");
            this.ribbonReportMenuControl.SystemText.QatDialogCaption = resources.GetString("ribbonReportMenuControl.SystemText.QatDialogCaption");
            this.ribbonReportMenuControl.SystemText.QatDialogCategoriesLabel = resources.GetString("ribbonReportMenuControl.SystemText.QatDialogCategoriesLabel");
            this.ribbonReportMenuControl.SystemText.QatDialogOkButton = resources.GetString("ribbonReportMenuControl.SystemText.QatDialogOkButton");
            this.ribbonReportMenuControl.SystemText.QatDialogPlacementCheckbox = resources.GetString("ribbonReportMenuControl.SystemText.QatDialogPlacementCheckbox");
            this.ribbonReportMenuControl.SystemText.QatDialogRemoveButton = resources.GetString("ribbonReportMenuControl.SystemText.QatDialogRemoveButton");
            this.ribbonReportMenuControl.SystemText.QatPlaceAboveRibbonText = resources.GetString("ribbonReportMenuControl.SystemText.QatPlaceAboveRibbonText");
            this.ribbonReportMenuControl.SystemText.QatPlaceBelowRibbonText = resources.GetString("ribbonReportMenuControl.SystemText.QatPlaceBelowRibbonText");
            this.ribbonReportMenuControl.SystemText.QatRemoveItemText = resources.GetString("ribbonReportMenuControl.SystemText.QatRemoveItemText");
            this.ribbonReportMenuControl.TabGroupHeight = 14;
            // 
            // ribbonPanel1
            // 
            this.ribbonPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbonPanel1.Controls.Add(this.individualReportPanel);
            this.ribbonPanel1.Controls.Add(this.onlineReport);
            this.ribbonPanel1.Controls.Add(this.reportManagementPanel);
            this.ribbonPanel1.Controls.Add(this.reportSetupPanel);
            this.ribbonPanel1.Controls.Add(this.outputFormatPanel);
            this.ribbonPanel1.Controls.Add(this.reportTypePanel);
            resources.ApplyResources(this.ribbonPanel1, "ribbonPanel1");
            this.ribbonPanel1.Name = "ribbonPanel1";
            this.ribbonPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.Click += new System.EventHandler(this.ribbonPanel1_Click);
            // 
            // recentTemplateLabel
            // 
            this.recentTemplateLabel.Name = "recentTemplateLabel";
            this.recentTemplateLabel.Size = new System.Drawing.Size(140, 17);
            this.recentTemplateLabel.TextAlignment = System.Drawing.StringAlignment.Center;
            this.recentTemplateLabel.CanCustomize = false;
            resources.ApplyResources(this.recentTemplateLabel, "recentTemplateLabel");
            // 
            // individualReportPanel
            // 
            this.individualReportPanel.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.individualReportPanel.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.individualReportPanel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.individualReportPanel.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.individualReportPanel, "individualReportPanel");
            this.individualReportPanel.DragDropSupport = true;
            this.individualReportPanel.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.individualReportPanel.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnIndividualReport});
            this.individualReportPanel.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.individualReportPanel.Name = "individualReportPanel";
            this.individualReportPanel.ResizeItemsToFit = false;
            this.individualReportPanel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // 
            // 
            this.individualReportPanel.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.individualReportPanel.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.individualReportPanel.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // btnIndividualReport
            // 
            this.btnIndividualReport.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnIndividualReport.CanCustomize = false;
            this.btnIndividualReport.Image = global::Ralsanex.FastReporter.HostApplication.Properties.Resources.pdf_48x48;
            this.btnIndividualReport.ImagePaddingHorizontal = 40;
            this.btnIndividualReport.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnIndividualReport.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnIndividualReport.Name = "btnIndividualReport";
            resources.ApplyResources(this.btnIndividualReport, "btnIndividualReport");
            this.btnIndividualReport.Click += new System.EventHandler(this.btnIndividualReport_Click);
            // 
            // onlineReport
            // 
            this.onlineReport.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.onlineReport.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.onlineReport.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.onlineReport.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.onlineReport, "onlineReport");
            this.onlineReport.DragDropSupport = true;
            this.onlineReport.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainerForOnlineReport1});
            this.onlineReport.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.onlineReport.Name = "onlineReport";
            this.onlineReport.ResizeItemsToFit = false;
            this.onlineReport.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // 
            // 
            this.onlineReport.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.onlineReport.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.onlineReport.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // itemContainerForOnlineReport1
            // 
            // 
            // 
            // 
            this.itemContainerForOnlineReport1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainerForOnlineReport1.BackgroundStyle.MarginLeft = 30;
            this.itemContainerForOnlineReport1.BackgroundStyle.MarginRight = 30;
            this.itemContainerForOnlineReport1.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainerForOnlineReport1.Name = "itemContainerForOnlineReport1";
            // 
            // 
            // 
            this.itemContainerForOnlineReport1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainerForOnlineReport1.TitleStyle.PaddingLeft = 60;
            this.itemContainerForOnlineReport1.TitleStyle.PaddingRight = 60;
            this.itemContainerForOnlineReport1.TitleStyle.TextTrimming = DevComponents.DotNetBar.eStyleTextTrimming.EllipsisCharacter;
            this.itemContainerForOnlineReport1.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // reportManagementPanel
            // 
            this.reportManagementPanel.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.reportManagementPanel.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.reportManagementPanel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.reportManagementPanel.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.reportManagementPanel, "reportManagementPanel");
            this.reportManagementPanel.DragDropSupport = true;
            this.reportManagementPanel.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.reportManagementPanel.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.importExportItemContainer});
            this.reportManagementPanel.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.reportManagementPanel.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.reportManagementPanel.Name = "reportManagementPanel";
            this.reportManagementPanel.ResizeItemsToFit = false;
            this.reportManagementPanel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // 
            // 
            this.reportManagementPanel.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.reportManagementPanel.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.reportManagementPanel.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            this.reportManagementPanel.EnabledChanged += new System.EventHandler(this.RibbonBar_EnabledChanged);
            this.reportManagementPanel.Click += new System.EventHandler(this.reportManagementPanel_Click);
            // 
            // importExportItemContainer
            // 
            // 
            // 
            // 
            this.importExportItemContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.importExportItemContainer.BackgroundStyle.PaddingLeft = 20;
            this.importExportItemContainer.BackgroundStyle.PaddingRight = 20;
            this.importExportItemContainer.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
            this.importExportItemContainer.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.importExportItemContainer.Name = "importExportItemContainer";
            this.importExportItemContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribBtnImportReport,
            this.ribBtnExportReport});
            // 
            // 
            // 
            this.importExportItemContainer.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribBtnImportReport
            // 
            this.ribBtnImportReport.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribBtnImportReport.Image = global::Ralsanex.FastReporter.HostApplication.Properties.Resources.Ribbon_Import_32___Small;
            this.ribBtnImportReport.Name = "ribBtnImportReport";
            this.ribBtnImportReport.SubItemsExpandWidth = 14;
            this.ribBtnImportReport.CanCustomize = true;
            this.ribBtnImportReport.Category = global::Ralsanex.FastReporter.Common.Properties.Resources.Category_ReportTab;
            this.superTooltip1.SetSuperTooltip(this.ribBtnImportReport, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnImportReport.SuperTooltip"), resources.GetString("ribBtnImportReport.SuperTooltip1"), resources.GetString("ribBtnImportReport.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnImportReport.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnImportReport.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnImportReport.SuperTooltip5")))));
            resources.ApplyResources(this.ribBtnImportReport, "ribBtnImportReport");
            this.ribBtnImportReport.Click += new System.EventHandler(this.ribBtnImportReport_Click);
            // 
            // ribBtnExportReport
            // 
            this.ribBtnExportReport.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribBtnExportReport.Image = global::Ralsanex.FastReporter.HostApplication.Properties.Resources.Ribbon_Export_32___Small;
            this.ribBtnExportReport.Name = "ribBtnExportReport";
            this.ribBtnExportReport.SubItemsExpandWidth = 14;
            this.ribBtnExportReport.CanCustomize = true;
            this.ribBtnExportReport.Category = global::Ralsanex.FastReporter.Common.Properties.Resources.Category_ReportTab;
            this.superTooltip1.SetSuperTooltip(this.ribBtnExportReport, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribBtnExportReport.SuperTooltip"), resources.GetString("ribBtnExportReport.SuperTooltip1"), resources.GetString("ribBtnExportReport.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribBtnExportReport.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribBtnExportReport.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribBtnExportReport.SuperTooltip5")))));
            resources.ApplyResources(this.ribBtnExportReport, "ribBtnExportReport");
            this.ribBtnExportReport.Click += new System.EventHandler(this.ribBtnExportReport_Click);
            // 
            // reportSetupPanel
            // 
            this.reportSetupPanel.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.reportSetupPanel.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.reportSetupPanel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.reportSetupPanel.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.reportSetupPanel, "reportSetupPanel");
            this.reportSetupPanel.DragDropSupport = true;
            this.reportSetupPanel.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.reportSetupPanel.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer3});
            this.reportSetupPanel.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.reportSetupPanel.Name = "reportSetupPanel";
            this.reportSetupPanel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // 
            // 
            this.reportSetupPanel.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.reportSetupPanel.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.reportSetupPanel.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            this.reportSetupPanel.Click += new System.EventHandler(this.reportSetupPanel_Click);
            // 
            // itemContainer3
            // 
            // 
            // 
            // 
            this.itemContainer3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer3.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer3.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer3.Name = "itemContainer3";
            this.itemContainer3.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer5,
            this.itemContainer12});
            // 
            // 
            // 
            this.itemContainer3.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer3.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // itemContainer5
            // 
            // 
            // 
            // 
            this.itemContainer5.BackgroundStyle.BorderBottomWidth = 1;
            this.itemContainer5.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.itemContainer5.BackgroundStyle.BorderLeftWidth = 1;
            this.itemContainer5.BackgroundStyle.BorderRightWidth = 1;
            this.itemContainer5.BackgroundStyle.BorderTopWidth = 1;
            this.itemContainer5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer5.BackgroundStyle.MarginTop = 10;
            this.itemContainer5.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer5.Name = "itemContainer5";
            this.itemContainer5.ResizeItemsToFit = false;
            this.itemContainer5.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribChkBoxStartReportViewer,
            this.ribChkBoxGenerateIndividualReport});
            // 
            // 
            // 
            this.itemContainer5.TitleStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemContainer5.TitleStyle.BorderBottomWidth = 1;
            this.itemContainer5.TitleStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.itemContainer5.TitleStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemContainer5.TitleStyle.BorderLeftWidth = 1;
            this.itemContainer5.TitleStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemContainer5.TitleStyle.BorderRightWidth = 1;
            this.itemContainer5.TitleStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemContainer5.TitleStyle.BorderTopWidth = 1;
            this.itemContainer5.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribChkBoxStartReportViewer
            // 
            this.ribChkBoxStartReportViewer.CanCustomize = false;
            this.ribChkBoxStartReportViewer.Name = "ribChkBoxStartReportViewer";
            this.ribChkBoxStartReportViewer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.checkBoxGenerateIndividualReport,
            this.lblSetFileNameBy,
            this.checkBoxItem3,
            this.checkBoxItem4});
            resources.ApplyResources(this.ribChkBoxStartReportViewer, "ribChkBoxStartReportViewer");
            this.ribChkBoxStartReportViewer.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.ribChkBoxStartReportViewer_CheckedChanged);
            this.ribChkBoxStartReportViewer.EnabledChanged += new System.EventHandler(this.ribChkBoxStartReportViewer_EnabledChanged);
            // 
            // checkBoxGenerateIndividualReport
            // 
            this.checkBoxGenerateIndividualReport.CanCustomize = false;
            this.checkBoxGenerateIndividualReport.Name = "checkBoxGenerateIndividualReport";
            resources.ApplyResources(this.checkBoxGenerateIndividualReport, "checkBoxGenerateIndividualReport");
            // 
            // lblSetFileNameBy
            // 
            this.lblSetFileNameBy.CanCustomize = false;
            this.lblSetFileNameBy.Height = 40;
            this.lblSetFileNameBy.Name = "lblSetFileNameBy";
            resources.ApplyResources(this.lblSetFileNameBy, "lblSetFileNameBy");
            this.lblSetFileNameBy.Width = 50;
            this.lblSetFileNameBy.WordWrap = true;
            // 
            // checkBoxItem3
            // 
            this.checkBoxItem3.CanCustomize = false;
            this.checkBoxItem3.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxItem3.Name = "checkBoxItem3";
            resources.ApplyResources(this.checkBoxItem3, "checkBoxItem3");
            // 
            // checkBoxItem4
            // 
            this.checkBoxItem4.CanCustomize = false;
            this.checkBoxItem4.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxItem4.Name = "checkBoxItem4";
            resources.ApplyResources(this.checkBoxItem4, "checkBoxItem4");
            // 
            // ribChkBoxGenerateIndividualReport
            // 
            this.ribChkBoxGenerateIndividualReport.CanCustomize = false;
            this.ribChkBoxGenerateIndividualReport.Name = "ribChkBoxGenerateIndividualReport";
            resources.ApplyResources(this.ribChkBoxGenerateIndividualReport, "ribChkBoxGenerateIndividualReport");
            this.ribChkBoxGenerateIndividualReport.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.ribChkBoxGenerateIndividualReport_CheckedChanged);
            // 
            // itemContainer12
            // 
            // 
            // 
            // 
            this.itemContainer12.BackgroundStyle.BorderBottomWidth = 1;
            this.itemContainer12.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.itemContainer12.BackgroundStyle.BorderLeftWidth = 1;
            this.itemContainer12.BackgroundStyle.BorderRightWidth = 1;
            this.itemContainer12.BackgroundStyle.BorderTopWidth = 1;
            this.itemContainer12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer12.BackgroundStyle.MarginTop = 10;
            this.itemContainer12.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer12.Name = "itemContainer12";
            this.itemContainer12.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer8});
            this.itemContainer12.TitlePosition = DevComponents.DotNetBar.eTitlePosition.Bottom;
            // 
            // 
            // 
            this.itemContainer12.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer12.TitleStyle.MarginBottom = 1;
            this.itemContainer12.TitleStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            // 
            // itemContainer8
            // 
            // 
            // 
            // 
            this.itemContainer8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer8.Name = "itemContainer8";
            this.itemContainer8.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cboSetFileNameBy});
            // 
            // 
            // 
            this.itemContainer8.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cboSetFileNameBy
            // 
            this.cboSetFileNameBy.AlwaysShowCaption = true;
            this.cboSetFileNameBy.CanCustomize = false;
            resources.ApplyResources(this.cboSetFileNameBy, "cboSetFileNameBy");
            this.cboSetFileNameBy.ComboWidth = 180;
            this.cboSetFileNameBy.DropDownHeight = 106;
            this.cboSetFileNameBy.Items.AddRange(new object[] {
            this.cboIdentifiers,
            this.cboOriginalFilename});
            this.cboSetFileNameBy.Name = "cboSetFileNameBy";
            this.cboSetFileNameBy.SelectedIndexChanged += new System.EventHandler(this.comboBoxItem1_SelectedIndexChanged);
            // 
            // cboIdentifiers
            // 
            resources.ApplyResources(this.cboIdentifiers, "cboIdentifiers");
            // 
            // cboOriginalFilename
            // 
            resources.ApplyResources(this.cboOriginalFilename, "cboOriginalFilename");
            // 
            // outputFormatPanel
            // 
            this.outputFormatPanel.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.outputFormatPanel.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.outputFormatPanel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.outputFormatPanel.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.outputFormatPanel, "outputFormatPanel");
            this.outputFormatPanel.DragDropSupport = true;
            this.outputFormatPanel.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.outputFormatPanel.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.outputFormatItemContainer});
            this.outputFormatPanel.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.outputFormatPanel.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.outputFormatPanel.Name = "outputFormatPanel";
            this.outputFormatPanel.ResizeItemsToFit = false;
            this.outputFormatPanel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // 
            // 
            this.outputFormatPanel.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.outputFormatPanel.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.outputFormatPanel.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            this.outputFormatPanel.EnabledChanged += new System.EventHandler(this.RibbonBar_EnabledChanged);
            this.outputFormatPanel.Click += new System.EventHandler(this.outputFormatPanel_Click);
            // 
            // outputFormatItemContainer
            // 
            // 
            // 
            // 
            this.outputFormatItemContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.outputFormatItemContainer.BackgroundStyle.PaddingLeft = 20;
            this.outputFormatItemContainer.BackgroundStyle.PaddingRight = 20;
            this.outputFormatItemContainer.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
            this.outputFormatItemContainer.Name = "outputFormatItemContainer";
            this.outputFormatItemContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribRadBtnExcelType,
            this.ribRadBtnPDFType});
            // 
            // 
            // 
            this.outputFormatItemContainer.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribRadBtnExcelType
            // 
            this.ribRadBtnExcelType.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribRadBtnExcelType.Image = global::Ralsanex.FastReporter.HostApplication.Properties.Resources.excel_48x48;
            this.ribRadBtnExcelType.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribRadBtnExcelType.Name = "ribRadBtnExcelType";
            this.ribRadBtnExcelType.CanCustomize = true;
            this.ribRadBtnExcelType.Category = global::Ralsanex.FastReporter.Common.Properties.Resources.Category_ReportTab;
            resources.ApplyResources(this.ribRadBtnExcelType, "ribRadBtnExcelType");
            this.ribRadBtnExcelType.Click += new System.EventHandler(this.ribRadBtnExcelType_Click);
            // 
            // ribRadBtnPDFType
            // 
            this.ribRadBtnPDFType.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribRadBtnPDFType.Image = global::Ralsanex.FastReporter.HostApplication.Properties.Resources.pdf_48x48;
            this.ribRadBtnPDFType.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribRadBtnPDFType.Name = "ribRadBtnPDFType";
            this.ribRadBtnPDFType.CanCustomize = true;
            this.ribRadBtnPDFType.Category = global::Ralsanex.FastReporter.Common.Properties.Resources.Category_ReportTab;
            resources.ApplyResources(this.ribRadBtnPDFType, "ribRadBtnPDFType");
            this.ribRadBtnPDFType.Click += new System.EventHandler(this.ribRadBtnPDFType_Click);
            // 
            // reportTypePanel
            // 
            this.reportTypePanel.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.reportTypePanel.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.reportTypePanel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.reportTypePanel.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.reportTypePanel, "reportTypePanel");
            this.reportTypePanel.DragDropSupport = true;
            this.reportTypePanel.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.reportTypePanel.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribBtnGenerateReport,
            this.reportTemplateItemContainer});
            this.reportTypePanel.ItemSpacing = 5;
            this.reportTypePanel.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.reportTypePanel.Name = "reportTypePanel";
            this.reportTypePanel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // 
            // 
            this.reportTypePanel.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.reportTypePanel.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.reportTypePanel.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            this.reportTypePanel.EnabledChanged += new System.EventHandler(this.RibbonBar_EnabledChanged);
            this.reportTypePanel.Click += new System.EventHandler(this.reportTypePanel_Click);
            // 
            // reportTemplateItemContainer
            // 
            // 
            // 
            // 
            this.reportTemplateItemContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.reportTemplateItemContainer.BackgroundStyle.PaddingRight = 5;
            this.reportTemplateItemContainer.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.reportTemplateItemContainer.ItemSpacing = 5;
            this.reportTemplateItemContainer.Name = "reportTemplateItemContainer";
            this.reportTemplateItemContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.recentTemplatesItemContainer,
            this.recentTemplateLabel});
            this.reportTemplateItemContainer.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            // 
            // 
            // 
            this.reportTemplateItemContainer.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.reportTemplateItemContainer.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // ribBtnGenerateReport
            // 
            this.ribBtnGenerateReport.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribBtnGenerateReport.Image = ((System.Drawing.Image)(resources.GetObject("ribBtnSelectReport.Image")));
            this.ribBtnGenerateReport.ImagePaddingHorizontal = 20;
            this.ribBtnGenerateReport.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribBtnGenerateReport.Name = "ribBtnGenerateReport";
            this.ribBtnGenerateReport.CanCustomize = true;
            this.ribBtnGenerateReport.Category = global::Ralsanex.FastReporter.Common.Properties.Resources.Category_ReportTab;
            resources.ApplyResources(this.ribBtnGenerateReport, "ribBtnGenerateReport");
            this.ribBtnGenerateReport.SubItemsExpandWidth = 14;
            this.ribBtnGenerateReport.Click += new System.EventHandler(this.ribBtnGenerateReport_Click);
            // 
            // recentTemplatesItemContainer
            // 
            this.recentTemplatesItemContainer.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.recentTemplatesItemContainer.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.recentTemplatesItemContainer.BackgroundStyle.BorderBottomWidth = 1;
            this.recentTemplatesItemContainer.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.recentTemplatesItemContainer.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.recentTemplatesItemContainer.BackgroundStyle.BorderLeftWidth = 1;
            this.recentTemplatesItemContainer.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.recentTemplatesItemContainer.BackgroundStyle.BorderRightWidth = 1;
            this.recentTemplatesItemContainer.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.recentTemplatesItemContainer.BackgroundStyle.BorderTopWidth = 1;
            this.recentTemplatesItemContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.recentTemplatesItemContainer.Name = "recentTemplatesItemContainer";
            this.recentTemplatesItemContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer1});
            this.recentTemplatesItemContainer.TitlePosition = DevComponents.DotNetBar.eTitlePosition.Bottom;
            // 
            // 
            // 
            this.recentTemplatesItemContainer.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.recentTemplatesItemContainer.TitleStyle.MarginBottom = 1;
            this.recentTemplatesItemContainer.TitleStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            // 
            // itemContainer1
            // 
            // 
            // 
            // 
            this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer2,
            this.itemContainer4});
            // 
            // 
            // 
            this.itemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer2
            // 
            // 
            // 
            // 
            this.itemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer2.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer2.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer2.Name = "itemContainer2";
            this.itemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.recentTemplate1,
            this.recentTemplate3});
            // 
            // 
            // 
            this.itemContainer2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer2.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // recentTemplate1
            // 
            this.recentTemplate1.AutoDisposeImages = true;
            this.recentTemplate1.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.recentTemplate1.CanCustomize = false;
            this.recentTemplate1.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.recentTemplate1.Enabled = false;
            this.recentTemplate1.FixedSize = new System.Drawing.Size(180, 25);
            this.recentTemplate1.Image = ((System.Drawing.Image)(resources.GetObject("recentTemplate1.Image")));
            this.recentTemplate1.Name = "recentTemplate1";
            this.recentTemplate1.CanCustomize = false;
            resources.ApplyResources(this.recentTemplate1, "recentTemplate1");
            this.recentTemplate1.Click += new System.EventHandler(this.recentTemplate_Click);
            // 
            // recentTemplate3
            // 
            this.recentTemplate3.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.recentTemplate3.CanCustomize = false;
            this.recentTemplate3.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.recentTemplate3.Enabled = false;
            this.recentTemplate3.FixedSize = new System.Drawing.Size(180, 25);
            this.recentTemplate3.Image = ((System.Drawing.Image)(resources.GetObject("recentTemplate3.Image")));
            this.recentTemplate3.Name = "recentTemplate3";
            resources.ApplyResources(this.recentTemplate3, "recentTemplate3");
            this.recentTemplate3.Click += new System.EventHandler(this.recentTemplate_Click);
            // 
            // itemContainer4
            // 
            // 
            // 
            // 
            this.itemContainer4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer4.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer4.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer4.Name = "itemContainer4";
            this.itemContainer4.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.recentTemplate2,
            this.recentTemplate4});
            // 
            // 
            // 
            this.itemContainer4.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer4.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // recentTemplate2
            // 
            this.recentTemplate2.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.recentTemplate2.CanCustomize = false;
            this.recentTemplate2.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.recentTemplate2.Enabled = false;
            this.recentTemplate2.FixedSize = new System.Drawing.Size(180, 25);
            this.recentTemplate2.Image = ((System.Drawing.Image)(resources.GetObject("recentTemplate2.Image")));
            this.recentTemplate2.Name = "recentTemplate2";
            resources.ApplyResources(this.recentTemplate2, "recentTemplate2");
            this.recentTemplate2.Click += new System.EventHandler(this.recentTemplate_Click);
            // 
            // recentTemplate4
            // 
            this.recentTemplate4.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.recentTemplate4.CanCustomize = false;
            this.recentTemplate4.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.recentTemplate4.Enabled = false;
            this.recentTemplate4.FixedSize = new System.Drawing.Size(180, 25);
            this.recentTemplate4.Image = ((System.Drawing.Image)(resources.GetObject("recentTemplate4.Image")));
            this.recentTemplate4.Name = "recentTemplate4";
            resources.ApplyResources(this.recentTemplate4, "recentTemplate4");
            this.recentTemplate4.Click += new System.EventHandler(this.recentTemplate_Click);
            // 
            // reportRibbonTab
            // 
            this.reportRibbonTab.Checked = true;
            this.reportRibbonTab.Name = "reportRibbonTab";
            this.reportRibbonTab.Panel = this.ribbonPanel1;
            resources.ApplyResources(this.reportRibbonTab, "reportRibbonTab");
            // 
            // labelItem3
            // 
            this.labelItem3.Height = 40;
            this.labelItem3.Name = "labelItem3";
            resources.ApplyResources(this.labelItem3, "labelItem3");
            this.labelItem3.Width = 50;
            this.labelItem3.WordWrap = true;
            // 
            // superTooltip1
            // 
            resources.ApplyResources(this.superTooltip1, "superTooltip1");
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // RibbonTabReportMenu
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ribbonReportMenuControl);
            this.Name = "RibbonTabReportMenu";
            this.ribbonReportMenuControl.ResumeLayout(false);
            this.ribbonReportMenuControl.PerformLayout();
            this.ribbonPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.RibbonControl ribbonReportControl;
        private DevComponents.DotNetBar.RibbonControl ribbonReportMenuControl;
        public DevComponents.DotNetBar.RibbonPanel ribbonPanel1;
        private DevComponents.DotNetBar.RibbonTabItem reportRibbonTab;
        private DevComponents.DotNetBar.ButtonItem ribBtnImportReport;
        private DevComponents.DotNetBar.ButtonItem ribBtnExportReport;
        private DevComponents.DotNetBar.ButtonItem ribBtnGenerateReport;
        private DevComponents.DotNetBar.RibbonBar reportManagementPanel;
        private DevComponents.DotNetBar.RibbonBar reportSetupPanel;
        private DevComponents.DotNetBar.RibbonBar reportTypePanel;
        private DevComponents.DotNetBar.CheckBoxItem ribChkBoxStartReportViewer;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxGenerateIndividualReport;
        private DevComponents.DotNetBar.LabelItem lblSetFileNameBy;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItem3;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItem4;
        private DevComponents.DotNetBar.CheckBoxItem ribChkBoxGenerateIndividualReport;
        private DevComponents.DotNetBar.LabelItem labelItem3;
        private DevComponents.DotNetBar.ItemContainer importExportItemContainer;
        private DevComponents.DotNetBar.ItemContainer itemContainer5;
        private DevComponents.DotNetBar.ItemContainer reportTemplateItemContainer;
        private DevComponents.DotNetBar.ItemContainer itemContainer3;
        private DevComponents.DotNetBar.ItemContainer itemContainer12;
        private DevComponents.DotNetBar.RibbonBar outputFormatPanel;
        private DevComponents.DotNetBar.ItemContainer outputFormatItemContainer;
        private DevComponents.DotNetBar.ButtonItem ribRadBtnPDFType;
        private DevComponents.DotNetBar.ButtonItem ribRadBtnExcelType;
        private DevComponents.DotNetBar.ItemContainer itemContainer8;
        private DevComponents.DotNetBar.ComboBoxItem cboSetFileNameBy;
        private DevComponents.Editors.ComboItem cboIdentifiers;
        private DevComponents.Editors.ComboItem cboOriginalFilename;
        private DevComponents.DotNetBar.ItemContainer recentTemplatesItemContainer;
        private DevComponents.DotNetBar.ItemContainer itemContainer1;
        private DevComponents.DotNetBar.ItemContainer itemContainer2;
        private DevComponents.DotNetBar.ButtonItem recentTemplate1;
        private DevComponents.DotNetBar.ButtonItem recentTemplate3;
        private DevComponents.DotNetBar.ItemContainer itemContainer4;
        private DevComponents.DotNetBar.ButtonItem recentTemplate2;
        private DevComponents.DotNetBar.ButtonItem recentTemplate4;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private DevComponents.DotNetBar.RibbonBar onlineReport;
        private DevComponents.DotNetBar.ItemContainer itemContainerForOnlineReport1;
        private DevComponents.DotNetBar.ButtonItem btnIndividualReport;
        public DevComponents.DotNetBar.RibbonBar individualReportPanel;
        private DevComponents.DotNetBar.LabelItem recentTemplateLabel;
    }
}
