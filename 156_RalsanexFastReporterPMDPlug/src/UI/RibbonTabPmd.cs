/*
 * Builds a ribbon tab with one settings button and hands it to the host through GetRibbonTab. Each
 * call to GetRibbonTab first runs ShowHideOptions and then chooses the button icon size, depending
 * on whether the program runs on a physical PC. Clicking the button opens the PmdProperties dialog
 * modally over the host's main form, unless basic mode forbids the operation. Clicks on either
 * ribbon panel run the main form's validation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;

using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Common.Framework.Settings;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.HostApplication;

using Ralsanex.FastReporter.PMDPlug;


namespace Ralsanex.FastReporter.PMDPlug.UI
{

    /// <summary>
    /// Ribbonbar implementation for Plug-ins
    /// </summary>
    public class RibbonTabPmd : UserControl
    {
        private IContainer components;
        private RibbonControl ribbonPMD;
        public RibbonPanel ribbonPanel1;
        private RibbonBar ribbonPanelPMDSettings;
        private ItemContainer itemContainer5;
        private ButtonItem btnPMDSettings;
        private RibbonTabItem pmdRibbonTab;
        private SuperTooltip superTooltip1;

        public RibbonTabPmd()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the tab item, not this control, and re-applies options and icons on every call.
        /// </summary>
        public RibbonTabItem GetRibbonTab()
        {
            ShowHideOptions();

            SetIcons();

            return this.pmdRibbonTab;
        }

        private void SetIcons()
        {
            // Uses 32x32 on a physical PC and 16x16 otherwise.
            IconManager.IconSize iconSize = IconManager.IconSize.SIZE32x32;

			if (!PlatformDetectionService.GetInstance().OnPhysicalPc)
			{
				iconSize = IconManager.IconSize.SIZE16x16;
			}


            IconManager.UpdateImages(this.btnPMDSettings, "Settings.png", iconSize);
        }

        private void btnPMDSettings_Click(object sender, EventArgs e)
        {
            // Returns without opening the dialog when the feature controller does not allow this
            // operation in basic mode.
            if (!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController, true))
                return;

            PmdProperties pmdPropFrm;
            pmdPropFrm = new PmdProperties();
            // ShowDialog blocks until the dialog closes. A form shown this way is not disposed on
            // close, so the next line releases it.
            pmdPropFrm.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
            pmdPropFrm.Dispose();
        }

        internal void ShowHideOptions()
        {
        }

        private bool containsOnlyPMDMeasurements()
        {
            IMeasurementWindowServices imeasurementWindowServices = ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>();
            IMeasurementSelectionService measurementSelectionService = imeasurementWindowServices;
            // Starts as true only when something is selected, so an empty selection yields false.
            // For example, selecting PMD, PMD, OTDR gives false as soon as OTDR is reached.
            bool containsOnlyPME = measurementSelectionService.SelectedMeasurements.Count > 0;

            foreach (IMeasurement measurement in measurementSelectionService.SelectedMeasurements)
            {
                if (measurement.MeasurementType != "PMD")
                {
                    containsOnlyPME = false;
                    break;
                }
            }

            return containsOnlyPME;
        }

        private void ribbonPanel1_Click(object sender, EventArgs e)
        {
            IHaViewControllerServices viewController = ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>();
            // Runs validation on the host's main form when this panel is clicked.
            viewController.MainForm.Validate();
        }

        private void ribbonPanelPMDSettings_Click(object sender, EventArgs e)
        {
            IHaViewControllerServices viewController = ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>();
            viewController.MainForm.Validate();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RibbonTabPmd));
            this.ribbonPMD = new DevComponents.DotNetBar.RibbonControl();
            this.ribbonPanel1 = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonPanelPMDSettings = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer5 = new DevComponents.DotNetBar.ItemContainer();
            this.btnPMDSettings = new DevComponents.DotNetBar.ButtonItem();
            this.pmdRibbonTab = new DevComponents.DotNetBar.RibbonTabItem();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.ribbonPMD.SuspendLayout();
            this.ribbonPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbonPMD
            // 
            this.ribbonPMD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.ribbonPMD.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPMD.Controls.Add(this.ribbonPanel1);
            resources.ApplyResources(this.ribbonPMD, "ribbonPMD");
            this.ribbonPMD.ForeColor = System.Drawing.Color.Black;
            this.ribbonPMD.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.pmdRibbonTab});
            this.ribbonPMD.KeyTipsFont = new System.Drawing.Font("Tahoma", 7F);
            this.ribbonPMD.Name = "ribbonPMD";
            this.ribbonPMD.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // 
            // 
            this.ribbonPMD.SystemText.MaximizeRibbonText = resources.GetString("ribbonPMD.SystemText.MaximizeRibbonText");
            this.ribbonPMD.SystemText.MinimizeRibbonText = resources.GetString("ribbonPMD.SystemText.MinimizeRibbonText");
            this.ribbonPMD.SystemText.QatAddItemText = resources.GetString("ribbonPMD.SystemText.QatAddItemText");
            this.ribbonPMD.SystemText.QatCustomizeMenuLabel = resources.GetString("ribbonPMD.SystemText.QatCustomizeMenuLabel");
            this.ribbonPMD.SystemText.QatCustomizeText = resources.GetString("ribbonPMD.SystemText.QatCustomizeText");
            this.ribbonPMD.SystemText.QatDialogAddButton = resources.GetString("ribbonPMD.SystemText.QatDialogAddButton");
            this.ribbonPMD.SystemText.QatDialogCancelButton = resources.GetString("ribbonPMD.SystemText.QatDialogCancelButton");
            this.ribbonPMD.SystemText.QatDialogCaption = resources.GetString("ribbonPMD.SystemText.QatDialogCaption");
            this.ribbonPMD.SystemText.QatDialogCategoriesLabel = resources.GetString("ribbonPMD.SystemText.QatDialogCategoriesLabel");
            this.ribbonPMD.SystemText.QatDialogOkButton = resources.GetString("ribbonPMD.SystemText.QatDialogOkButton");
            this.ribbonPMD.SystemText.QatDialogPlacementCheckbox = resources.GetString("ribbonPMD.SystemText.QatDialogPlacementCheckbox");
            this.ribbonPMD.SystemText.QatDialogRemoveButton = resources.GetString("ribbonPMD.SystemText.QatDialogRemoveButton");
            this.ribbonPMD.SystemText.QatPlaceAboveRibbonText = resources.GetString("ribbonPMD.SystemText.QatPlaceAboveRibbonText");
            this.ribbonPMD.SystemText.QatPlaceBelowRibbonText = resources.GetString("ribbonPMD.SystemText.QatPlaceBelowRibbonText");
            this.ribbonPMD.SystemText.QatRemoveItemText = resources.GetString("ribbonPMD.SystemText.QatRemoveItemText");
            this.ribbonPMD.TabGroupHeight = 14;
            // 
            // ribbonPanel1
            // 
            this.ribbonPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbonPanel1.Controls.Add(this.ribbonPanelPMDSettings);
            resources.ApplyResources(this.ribbonPanel1, "ribbonPanel1");
            this.ribbonPanel1.Name = "ribbonPanel1";
            // 
            // 
            // 
            this.ribbonPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.Click += new System.EventHandler(this.ribbonPanel1_Click);
            // 
            // ribbonPanelPMDSettings
            // 
            // 
            // 
            // 
            this.ribbonPanelPMDSettings.AutoOverflowEnabled = true;
            this.ribbonPanelPMDSettings.AutoSizeIncludesTitle = true;
            // 
            // 
            // 
            this.ribbonPanelPMDSettings.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonPanelPMDSettings.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelPMDSettings.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonPanelPMDSettings, "ribbonPanelPMDSettings");
            this.ribbonPanelPMDSettings.DragDropSupport = true;
            this.ribbonPanelPMDSettings.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonPanelPMDSettings.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer5});
            this.ribbonPanelPMDSettings.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.ribbonPanelPMDSettings.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.ribbonPanelPMDSettings.Name = "ribbonPanelPMDSettings";
            this.ribbonPanelPMDSettings.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // 
            // 
            this.ribbonPanelPMDSettings.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonPanelPMDSettings.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelPMDSettings.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            this.ribbonPanelPMDSettings.Click += new System.EventHandler(this.ribbonPanelPMDSettings_Click);
            // 
            // itemContainer5
            // 
            // 
            // 
            // 
            this.itemContainer5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer5.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer5.ItemSpacing = 5;
            this.itemContainer5.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer5.Name = "itemContainer5";
            this.itemContainer5.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnPMDSettings});
            // 
            // 
            // 
            this.itemContainer5.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer5.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // btnPMDSettings
            // 
            this.btnPMDSettings.Image = ((System.Drawing.Image)(resources.GetObject("btnPMDSettings.Image")));
            this.btnPMDSettings.Name = "btnPMDSettings";
            this.btnPMDSettings.SubItemsExpandWidth = 14;
            this.btnPMDSettings.CanCustomize = true;
            this.btnPMDSettings.Category = resources.GetString("Category_PMDTab");
            this.btnPMDSettings.Text = resources.GetString("btnPMDSettings.Text");
            this.superTooltip1.SetSuperTooltip(this.btnPMDSettings, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnPMDSettings.SuperTooltip"), resources.GetString("btnPMDSettings.SuperTooltip1"), resources.GetString("btnPMDSettings.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnPMDSettings.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnPMDSettings.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnPMDSettings.SuperTooltip5")))));
            this.btnPMDSettings.Click += new System.EventHandler(this.btnPMDSettings_Click);
            // 
            // pmdRibbonTab
            // 
            this.pmdRibbonTab.Checked = true;
            this.pmdRibbonTab.Name = "pmdRibbonTab";
            this.pmdRibbonTab.Panel = this.ribbonPanel1;
            resources.ApplyResources(this.pmdRibbonTab, "pmdRibbonTab");
            // 
            // superTooltip1
            // 
            resources.ApplyResources(this.superTooltip1, "superTooltip1");
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // RibbonTabPmd
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ribbonPMD);
            this.Name = "RibbonTabPmd";
            this.ribbonPMD.ResumeLayout(false);
            this.ribbonPMD.PerformLayout();
            this.ribbonPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
