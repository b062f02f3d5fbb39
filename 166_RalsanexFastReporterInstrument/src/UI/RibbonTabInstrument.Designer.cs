namespace Ralsanex.FastReporter.Instrument.UI
{
    using System.ComponentModel;

    partial class RibbonTabInstrument
    {
        private IContainer components = null;

        private DevComponents.DotNetBar.RibbonControl ribbon1;
        public DevComponents.DotNetBar.RibbonPanel ribbonPanel1;
        private DevComponents.DotNetBar.RibbonTabItem instrumentRibbonTab;
        private DevComponents.DotNetBar.RibbonBar ribbonPanelManage;
        private DevComponents.DotNetBar.ItemContainer itemContainerManage;
        public DevComponents.DotNetBar.ButtonItem btnSynchronize;
        public DevComponents.DotNetBar.ButtonItem btnSupportPackage;
        public DevComponents.DotNetBar.ButtonItem btnPushJob;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        public DevComponents.DotNetBar.ButtonItem btnUpdate;
        public DevComponents.DotNetBar.ButtonItem btnPassFailCriteria;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RibbonTabInstrument));
            this.ribbon1 = new DevComponents.DotNetBar.RibbonControl();
            this.ribbonPanel1 = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonPanelManage = new DevComponents.DotNetBar.RibbonBar();
            this.instrumentRibbonTab = new DevComponents.DotNetBar.RibbonTabItem();
            this.itemContainerManage = new DevComponents.DotNetBar.ItemContainer();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.btnSynchronize = new DevComponents.DotNetBar.ButtonItem();
            this.btnSupportPackage = new DevComponents.DotNetBar.ButtonItem();
            this.btnPushJob = new DevComponents.DotNetBar.ButtonItem();
            this.btnUpdate = new DevComponents.DotNetBar.ButtonItem();
            this.btnPassFailCriteria = new DevComponents.DotNetBar.ButtonItem();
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
            this.instrumentRibbonTab});
            this.ribbon1.KeyTipsFont = new System.Drawing.Font("Tahoma", 7F);
            this.ribbon1.Name = "ribbon1";
            this.ribbon1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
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
            this.ribbonPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.ribbonPanel1.Controls.Add(this.ribbonPanelManage);
            resources.ApplyResources(this.ribbonPanel1, "ribbonPanel1");
            this.ribbonPanel1.Name = "ribbonPanel1";
            this.ribbonPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonPanelManage
            // 
            this.ribbonPanelManage.AutoOverflowEnabled = true;
            this.ribbonPanelManage.AutoSizeIncludesTitle = true;
            this.ribbonPanelManage.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelManage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelManage.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonPanelManage, "ribbonPanelManage");
            this.ribbonPanelManage.DragDropSupport = true;
            this.ribbonPanelManage.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonPanelManage.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainerManage});
            this.ribbonPanelManage.ItemSpacing = 2;
            this.ribbonPanelManage.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonPanelManage.Name = "ribbonPanelManage";
            this.ribbonPanelManage.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.ribbonPanelManage.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelManage.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelManage.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // itemContainerManage
            // 
            this.itemContainerManage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainerManage.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainerManage.Name = "itemContainerManage";
            this.itemContainerManage.ItemSpacing = 10;
            this.itemContainerManage.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnSynchronize,
            this.btnUpdate,
            this.btnPassFailCriteria,
            this.btnSupportPackage,
            this.btnPushJob});
            this.itemContainerManage.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainerManage.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // btnSynchronize
            // 
            resources.ApplyResources(this.btnSynchronize, "btnSynchronize");
            this.btnSynchronize.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnSynchronize.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnSynchronize.Size = new System.Drawing.Size(400, 100);
            this.btnSynchronize.Name = "btnSynchronize";
            this.btnSynchronize.CanCustomize = true;
            this.btnSynchronize.Category = resources.GetString("Category_InstrumentTab");
            this.superTooltip1.SetSuperTooltip(this.btnSynchronize, new DevComponents.DotNetBar.SuperTooltipInfo((resources.GetString("btnSynchronize.SuperTooltip")), (resources.GetString("btnSynchronize.SuperTooltip1")), (resources.GetString("btnSynchronize.SuperTooltip2")), ((System.Drawing.Image)(resources.GetObject("btnSynchronize.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnSynchronize.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnSynchronize.SuperTooltip5")))));
            // 
            // btnUpdate
            // 
            resources.ApplyResources(this.btnUpdate, "btnUpdate");
            this.btnUpdate.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnUpdate.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnUpdate.Size = new System.Drawing.Size(400, 100);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.CanCustomize = true;
            this.btnUpdate.Category = resources.GetString("Category_InstrumentTab");
            this.superTooltip1.SetSuperTooltip(this.btnUpdate, new DevComponents.DotNetBar.SuperTooltipInfo((resources.GetString("btnUpdate.SuperTooltip")), (resources.GetString("btnUpdate.SuperTooltip1")), (resources.GetString("btnUpdate.SuperTooltip2")), ((System.Drawing.Image)(resources.GetObject("btnUpdate.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnUpdate.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnUpdate.SuperTooltip5")))));
            // 
            // btnPassFailCriteria
            // 
            resources.ApplyResources(this.btnPassFailCriteria, "btnPassFailCriteria");
            this.btnPassFailCriteria.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnPassFailCriteria.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnPassFailCriteria.Size = new System.Drawing.Size(100, 100);
            this.btnPassFailCriteria.FixedSize = new System.Drawing.Size(100, 75);
            this.btnPassFailCriteria.Name = "btnPassFailCriteria";
            this.btnPassFailCriteria.CanCustomize = true;
            this.btnPassFailCriteria.Category = resources.GetString("Category_InstrumentTab");
            this.superTooltip1.SetSuperTooltip(this.btnPassFailCriteria, new DevComponents.DotNetBar.SuperTooltipInfo((resources.GetString("btnPassFailCriteria.SuperTooltip")), (resources.GetString("btnPassFailCriteria.SuperTooltip1")), (resources.GetString("btnPassFailCriteria.SuperTooltip2")), ((System.Drawing.Image)(resources.GetObject("btnPassFailCriteria.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnPassFailCriteria.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnPassFailCriteria.SuperTooltip5")))));
            // 
            // btnSupportPackage
            // 
            this.btnSupportPackage.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnSupportPackage.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnSupportPackage.Size = new System.Drawing.Size(500, 100);
            this.btnSupportPackage.FixedSize = new System.Drawing.Size(100, 75);
            this.btnSupportPackage.Name = "btnSupportPackage";
            this.btnSupportPackage.Text = Properties.Resources.ShareWithDorlerex;
            this.btnSupportPackage.CanCustomize = true;
            this.btnSupportPackage.Category = resources.GetString("Category_InstrumentTab");
            this.superTooltip1.SetSuperTooltip(this.btnSupportPackage, new DevComponents.DotNetBar.SuperTooltipInfo((resources.GetString("btnSupportPackage.SuperTooltip")), (resources.GetString("btnSupportPackage.SuperTooltip1")), (resources.GetString("btnSupportPackage.SuperTooltip2")), ((System.Drawing.Image)(resources.GetObject("btnSupportPackage.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnSupportPackage.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnSupportPackage.SuperTooltip5")))));
            // 
            // btnPushJob
            // 
            this.btnPushJob.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnPushJob.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnPushJob.Size = new System.Drawing.Size(100, 100);
            this.btnPushJob.FixedSize = new System.Drawing.Size(100, 75);
            this.btnPushJob.Name = "btnPushJob";
            this.btnPushJob.Text = Properties.Resources.PushJob;
            this.btnPushJob.CanCustomize = true;
            this.btnPushJob.Category = resources.GetString("Category_InstrumentTab");
            this.superTooltip1.SetSuperTooltip(this.btnPushJob, new DevComponents.DotNetBar.SuperTooltipInfo((resources.GetString("btnPushJob.SuperTooltip")), (resources.GetString("btnPushJob.SuperTooltip1")), (resources.GetString("btnPushJob.SuperTooltip2")), ((System.Drawing.Image)(resources.GetObject("btnPushJob.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnPushJob.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnPushJob.SuperTooltip5")))));
            // 
            // instrumentRibbonTab
            // 
            resources.ApplyResources(this.instrumentRibbonTab, "instrumentRibbonTab");
            this.instrumentRibbonTab.Name = "instrumentRibbonTab";
            this.instrumentRibbonTab.Panel = this.ribbonPanel1;
            // 
            // RibbonTabInstrument
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ribbon1);
            this.Name = "RibbonTabInstrument";
            this.ribbon1.ResumeLayout(false);
            this.ribbon1.PerformLayout();
            this.ribbonPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
