/*
 * Builds the FIP ribbon tab as a user control and keeps its controls in step with the plug's
 * stored settings and the host's current selection. The constructor loads checkbox states from
 * ProbePlugSetting and listens to ManageContextMenuAndColumns.ZoneVisibilityChanged, so toggles
 * made in the context menu show up on the ribbon. The checkbox handlers work the other way: each
 * writes its setting, saves it and calls ManageZoneInformation with the same key names. The two
 * view buttons switch DisplayType between the cable and MPO connector menus, then SaveChanges
 * redraws the graph and saves. GetRibbonTab, ShowHideOptions, CheckBoxUpdates and
 * FerruleCheckBoxUpdates re-derive which checks and panels are enabled from the current
 * measurements.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;

using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.HostApplication;
using Ralsanex.FastReporter.ProbePlug.Classes;
using Ralsanex.FastReporter.ProbePlug.UI.Dialogs;
using Ralsanex.FastReporter.ProbePlug.UI.Pages;
using static Ralsanex.FastReporter.ProbePlug.Classes.ProbeFileProcessing;

namespace Ralsanex.FastReporter.ProbePlug.UI
{
    /// <summary>
    /// This user control contains the RibbonTabFip.
    /// </summary>
    internal sealed class RibbonTabFip : UserControl
    {                                                                                                 
        /// <summary>
        /// InitializeComponent must run first because it creates every item that the lines below
        /// read or set. The ferrule checkbox is not loaded here; FerruleCheckBoxUpdates loads it
        /// from ProbePlugSetting.ShowZoneFerrule.
        /// </summary>
        public RibbonTabFip()
        {
            InitializeComponent();
            SetView();

            fipRibbonTab.Text = "FIP";
            ribbonButtonImageFile.Text = Properties.Resources.ImportMenuItemText;
            ribbonCheckBoxShowOverlay.Checked = ProbePlugSetting.ShowOverlay;
            ribbonCheckBoxShowZoneStatus.Checked = ProbePlugSetting.ShowZoneStatus;
            ribbonCheckBoxZoneA.Checked = ProbePlugSetting.ShowZoneA;
            ribbonCheckBoxZoneB.Checked = ProbePlugSetting.ShowZoneB;
            ribbonCheckBoxZoneC.Checked = ProbePlugSetting.ShowZoneC;
            ribbonCheckBoxZoneD.Checked = ProbePlugSetting.ShowZoneD;
            // Menu toggles made elsewhere are mirrored onto this tab's checkboxes; the handler
            // matches them by the menu item's Name.
            ManageContextMenuAndColumns.ZoneVisibilityChanged += new EventHandler(ZoneVisibilityChanged);
        }
        /// <summary>
        /// Only ToolStripMenuItem senders are handled, and the item's Name chooses the checkbox;
        /// any other name is ignored. These names are the keys this tab passes to
        /// ManageZoneInformation. For example, unchecking a menu item named "ShowZoneB" sets
        /// ribbonCheckBoxZoneB.Checked to false.
        /// </summary>
        private void ZoneVisibilityChanged(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem toolStripMenuItem)
            {
                switch (toolStripMenuItem.Name)
                {
                    case "ShowZoneStatus":
                        ribbonCheckBoxShowZoneStatus.Checked = toolStripMenuItem.Checked;
                        break;

                    case "ShowZoneA":
                        ribbonCheckBoxZoneA.Checked = toolStripMenuItem.Checked;
                        break;

                    case "ShowZoneB":
                        ribbonCheckBoxZoneB.Checked = toolStripMenuItem.Checked;
                        break;

                    case "ShowZoneC":
                        ribbonCheckBoxZoneC.Checked = toolStripMenuItem.Checked;
                        break;

                    case "ShowZoneD":
                        ribbonCheckBoxZoneD.Checked = toolStripMenuItem.Checked;
                        break;
                    case "ShowZoneFerrule":
                        ribbonCheckBoxZoneFerrule.Checked = toolStripMenuItem.Checked;
                        break;
                }
            }
        }
        /// <summary>
        /// SaveChanges redraws the graph and saves the Default settings after the overlay flag is
        /// stored.
        /// </summary>
        private void ribbonCheckBoxShowOverlay_CheckBoxCheckChanged(object sender, CheckBoxChangeEventArgs e)
        {
            ProbePlugSetting.ShowOverlay = ribbonCheckBoxShowOverlay.Checked;
            SaveChanges();
        }

        /// <summary>
        /// The Cable button acts as a toggle. If DisplayType is already "CABLECONNECTOR_MENU", a
        /// click switches to "MPOCONNECTOR_MENU"; any other value switches to cable.
        /// </summary>
        private void ribbonButtonCableView_Click(object sender, EventArgs e)
        {
            if (Ralsanex.FastReporter.ProbePlug.Properties.ProbePlugSetting.Default.DisplayType == "CABLECONNECTOR_MENU")
                this.SetMpoView();
            else
            {
                this.SetCableView();
            }
        }

        /// <summary>
        /// The stored value and both buttons' check states are changed together, so the setting and
        /// the ribbon agree before SaveChanges redraws.
        /// </summary>
        private void SetMpoView()
        {
            Ralsanex.FastReporter.ProbePlug.Properties.ProbePlugSetting.Default.DisplayType = "MPOCONNECTOR_MENU";
            ribbonButtonMultifiberView.Checked = true;
            ribbonButtonCableView.Checked = false;

            SaveChanges();
        }
        private void SetCableView()
        {
            Ralsanex.FastReporter.ProbePlug.Properties.ProbePlugSetting.Default.DisplayType = "CABLECONNECTOR_MENU";
            ribbonButtonMultifiberView.Checked = false;
            ribbonButtonCableView.Checked = true;

            SaveChanges();
        }

        /// <summary>
        /// This mirrors the Cable button. When already in MPO mode a click goes back to cable;
        /// otherwise it selects MPO.
        /// </summary>
        private void ribbonButtonMultiFiberView_Click(object sender, EventArgs e)
        {
            if (Ralsanex.FastReporter.ProbePlug.Properties.ProbePlugSetting.Default.DisplayType == "MPOCONNECTOR_MENU")
                this.SetCableView();
            else
            {
                this.SetMpoView();
            }
        }

        /// <summary>
        /// The reset check runs before Checked is read, so a click that would leave no zone shown
        /// is turned back on, and the corrected value is the one that gets stored and sent to
        /// ManageZoneInformation.
        /// </summary>
        private void ribbonCheckBoxZoneA_CheckBoxCheckChanged(object sender, CheckBoxChangeEventArgs e)
        {
            CheckAndResetCheckStateIfRequired(ribbonCheckBoxZoneA);
            ProbePlugSetting.ShowZoneA = ribbonCheckBoxZoneA.Checked;
            ProbePlugSetting.Save();
            ManageContextMenuAndColumns.ManageZoneInformation("ShowZoneA", ribbonCheckBoxZoneA.Checked);
        }
        /// <summary>
        /// This follows the same sequence as zone A: enforce at least one zone, store, save,
        /// notify.
        /// </summary>
        private void ribbonCheckBoxZoneB_CheckBoxCheckChanged(object sender, CheckBoxChangeEventArgs e)
        {
            CheckAndResetCheckStateIfRequired(ribbonCheckBoxZoneB);
            ProbePlugSetting.ShowZoneB = ribbonCheckBoxZoneB.Checked;
            ProbePlugSetting.Save();
            ManageContextMenuAndColumns.ManageZoneInformation("ShowZoneB", ribbonCheckBoxZoneB.Checked);
        }
        /// <summary>
        /// This follows the same sequence as zone A: enforce at least one zone, store, save,
        /// notify.
        /// </summary>
        private void ribbonCheckBoxZoneC_CheckBoxCheckChanged(object sender, CheckBoxChangeEventArgs e)
        {
            CheckAndResetCheckStateIfRequired(ribbonCheckBoxZoneC);
            ProbePlugSetting.ShowZoneC = ribbonCheckBoxZoneC.Checked;
            ProbePlugSetting.Save();
            ManageContextMenuAndColumns.ManageZoneInformation("ShowZoneC", ribbonCheckBoxZoneC.Checked);
        }
        /// <summary>
        /// This follows the same sequence as zone A. In multifiber mode D is disabled and does not
        /// count toward the at-least-one-zone rule.
        /// </summary>
        private void ribbonCheckBoxZoneD_CheckBoxCheckChanged(object sender, CheckBoxChangeEventArgs e)
        {
            CheckAndResetCheckStateIfRequired(ribbonCheckBoxZoneD);
            ProbePlugSetting.ShowZoneD = ribbonCheckBoxZoneD.Checked;
            ProbePlugSetting.Save();
            ManageContextMenuAndColumns.ManageZoneInformation("ShowZoneD", ribbonCheckBoxZoneD.Checked);
        }

        /// <summary>
        /// Zone status is outside the at-least-one-zone rule, so it is saved exactly as clicked.
        /// </summary>
        private void ribbonCheckBoxShowZoneStatus_CheckBoxCheckChanged(object sender, CheckBoxChangeEventArgs e)
        {
            ProbePlugSetting.ShowZoneStatus = ribbonCheckBoxShowZoneStatus.Checked;
            ProbePlugSetting.Save();
            ManageContextMenuAndColumns.ManageZoneInformation("ShowZoneStatus", ribbonCheckBoxShowZoneStatus.Checked);
        }
        /// <summary>
        /// Ferrule only counts toward the at-least-one-zone rule when ManageContextMenuAndColumns
        /// reports both multifiber mode and an active ferrule.
        /// </summary>
        private void RibbonCheckBoxZoneFerrule_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            CheckAndResetCheckStateIfRequired(ribbonCheckBoxZoneFerrule);
            ProbePlugSetting.ShowZoneFerrule = ribbonCheckBoxZoneFerrule.Checked;
            ProbePlugSetting.Save();
            ManageContextMenuAndColumns.ManageZoneInformation("ShowZoneFerrule", ribbonCheckBoxZoneFerrule.Checked);
        }
        private void ribbonButtonAppReport_Click(object sender, EventArgs e)
        {
            StandardReport.GenerateReport();
        }

        /// <summary>
        /// First the basic-mode gate runs, receiving whether more than one measurement is selected;
        /// if it refuses, the click does nothing further here. A files selection typed "MF FIP"
        /// gets an information message instead of the dialog. Otherwise the dialog is shown
        /// modally, owned by the main form, and disposed when it closes.
        /// </summary>
        private void ribbonButtonApplyConfig_Click(object sender, EventArgs e)
        {
            if (!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController,
                ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1))
            {
                return;
            }
            if (ServiceRepository.FilesWindowServices.SelectedType == "MF FIP")
            {
                MessageBox.Show(Properties.Resources.ApplyConfigMsgForOnlyMPOFiles, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;    
            }
            using (ApplyConfiguration ac = new ApplyConfiguration())
            {
                ac.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
            }
        }

        /// <summary>
        /// Import is handed to the PlugServices instance obtained from the host service.
        /// </summary>
        private void ribbonButtonImageFile_Click(object sender, EventArgs e)
        {
            PlugServices service = ServiceRepository.FastReporterHaService.GetService<PlugServices>();
            service.Import();
        }

        /// <summary>
        /// This is wired to the Tools and View bars. Their items start disabled in the designer, so
        /// enabling a bar must push Enabled down to every item and, through
        /// SetEnableDisableSubItems, to every nested sub-item.
        /// </summary>
        private void RibbonBar_EnabledChanged(object sender, EventArgs e)
        {
            var ribbonBar = (RibbonBar)sender;
            bool enabled = ribbonBar.Enabled;
            foreach (BaseItem ribbonBarItem in ribbonBar.Items)
            {
                ribbonBarItem.Enabled = enabled;
                SetEnableDisableSubItems(ribbonBarItem, enabled);
            }
        }

        /// <summary>
        /// Each view button is checked only when DisplayType equals its own value; any other value
        /// leaves both unchecked.
        /// </summary>
        private void SetView()
        {
            ribbonButtonCableView.Checked = Ralsanex.FastReporter.ProbePlug.Properties.ProbePlugSetting.Default.DisplayType == "CABLECONNECTOR_MENU" ? true : false;
            ribbonButtonMultifiberView.Checked = Ralsanex.FastReporter.ProbePlug.Properties.ProbePlugSetting.Default.DisplayType == "MPOCONNECTOR_MENU" ? true : false;
        }

        /// <summary>
        /// Store recently changed settings.
        /// </summary>
        private static void SaveChanges()
        {
            // RetainActiveTab is true only for the duration of the redraw. ShowHideOptions reads
            // this flag: while it is true, the tab's Checked state is kept as it is instead of
            // being forced on for FIP-only selections. When no view controller exists, the redraw
            // is skipped but focus and saving still happen.
            if (ServiceRepository.HaViewControllerService != null)
            {
                ServiceRepository.HaViewControllerService.RetainActiveTab = true;
                ServiceRepository.HaViewControllerService.UpdateGraph(false);
                ServiceRepository.HaViewControllerService.RetainActiveTab = false;
            }
            CableConnectorView.GetInstance().Focus();
            Ralsanex.FastReporter.ProbePlug.Properties.ProbePlugSetting.Default.Save();
        }

        /// <summary>
        /// View buttons, panel enablement and icons are refreshed on every call, so the returned
        /// tab item reflects the current settings and selection.
        /// </summary>
        public RibbonTabItem GetRibbonTab()
        {
            SetView();
            ShowHideOptions();
            SetIcons();
            return fipRibbonTab;
        }

        /// <summary>
        /// 24x24 icons are used on a physical PC and 16x16 everywhere else.
        /// </summary>
        private void SetIcons()
        {
            IconManager.IconSize iconSize = IconManager.IconSize.SIZE24x24;
            if (!PlatformDetectionService.GetInstance().OnPhysicalPc)
                iconSize = IconManager.IconSize.SIZE16x16;

            IconManager.UpdateImages(ribbonButtonApplyConfigFip, @"Apply Configuration File.png", iconSize);
            IconManager.UpdateImages(ribbonButtonAppReport, @"Generate FIP Application Report.png", iconSize);
            IconManager.UpdateImages(ribbonButtonImageFile, @"Import File.png", iconSize);
            IconManager.UpdateImages(ribbonButtonCableView, @"FIP Cable view.png", iconSize);
            IconManager.UpdateImages(ribbonButtonMultifiberView, @"Fibers view.png", iconSize);
        }

        /// <summary>
        /// Returns true when the FIP panels should be disabled. With no selected measurements it
        /// returns true. Otherwise it returns true if any selected measurement is not of type
        /// "FIP". For example, one FIP and one other measurement give true, while two FIP
        /// measurements give false.
        /// </summary>
        private static bool ShowOrHideRibbonMenus()
        {
            if (ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>().SelectedMeasurements.Count > 0) 
                return ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>().SelectedMeasurements.Any(measurement =>
                    measurement.MeasurementType != "FIP");

            return true;
        }

        internal void ChangeView() => this.SetView();

        /// <summary>
        /// This pulls the stored overlay flag into the checkbox, so changes made outside the ribbon
        /// appear here.
        /// </summary>
        internal void ChangeOverlayState()
        {
            this.ribbonCheckBoxShowOverlay.Checked = ProbePlugSetting.ShowOverlay;
        }
        /// <summary>
        /// At least one zone checkbox must stay checked, and which checkboxes count depends on the
        /// mode. In multifiber mode with ferrule active they are A, B, C and Ferrule; in multifiber
        /// mode without ferrule they are A, B and C; otherwise they are A, B, C and D. If all of
        /// them are clear, the checkbox just clicked is re-checked. For example, outside multifiber
        /// mode with only A checked, unchecking A leaves all four clear, so A is checked again.
        /// </summary>
        private void CheckAndResetCheckStateIfRequired(CheckBoxItem ribbonCheckBox)
        {
            if (ManageContextMenuAndColumns.IsFip500MultiFiber)
            {
                if (ManageContextMenuAndColumns.IsFerruleActive)
                {
                    if (!ribbonCheckBoxZoneA.Checked && !ribbonCheckBoxZoneB.Checked && !ribbonCheckBoxZoneC.Checked
                        && !ribbonCheckBoxZoneFerrule.Checked)
                    {
                        ribbonCheckBox.Checked = true;
                    }
                }
                else if (!ribbonCheckBoxZoneA.Checked && !ribbonCheckBoxZoneB.Checked && !ribbonCheckBoxZoneC.Checked)
                {
                    ribbonCheckBox.Checked = true;
                }
            }
            else if (!ribbonCheckBoxZoneA.Checked && !ribbonCheckBoxZoneB.Checked && !ribbonCheckBoxZoneC.Checked
                    && !ribbonCheckBoxZoneD.Checked)
            {
                ribbonCheckBox.Checked = true;
            }
        }
        /// <summary>
        /// The tab is auto-selected for FIP-only file selections unless RetainActiveTab is set, and
        /// it is never unselected here. The chained assignment enables the three bars only when
        /// ShowOrHideRibbonMenus is false. The Apply Configuration line must come after it:
        /// changing the Tools bar's Enabled raises RibbonBar_EnabledChanged, which sets every
        /// item's Enabled and would otherwise overwrite this button. The button is disabled
        /// whenever any selected measurement is a Fip500Measurement.
        /// </summary>
        internal void ShowHideOptions()
        {
            this.fipRibbonTab.Checked = (!ServiceRepository.HaViewControllerService.RetainActiveTab && this.containsOnlyFIPMeasurements()) || this.fipRibbonTab.Checked;
            bool showOrHideRibbonMenus = RibbonTabFip.ShowOrHideRibbonMenus();
            this.ribbonPanelFIPResultsOptions.Enabled = this.ribbonPanelTools.Enabled = this.ribbonPanelView.Enabled = !showOrHideRibbonMenus;
            this.ribbonButtonApplyConfigFip.Enabled = !ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>().SelectedMeasurements.Any(m => m is Fip500Measurement);
            ServiceRepository.GetService<PlugServices>().UpdateOnlineReportButtonStatus(this.ribbonPanelTools.Enabled);
        }

        /// <summary>
        /// An empty selection returns false. Otherwise the result is true only if every file's type
        /// is "FIP" or ".cmax2", and the loop stops at the first other type.
        /// </summary>
        private bool containsOnlyFIPMeasurements()
        {
            bool onlyFipMeasurements = ServiceRepository.FilesWindowServices.SelectedFiles.Count > 0;
            foreach (ITestFile selectedFile in ServiceRepository.FilesWindowServices.SelectedFiles)
            {
                if (!(selectedFile.FileType == "FIP") && !(selectedFile.FileType == ".cmax2"))
                {
                    onlyFipMeasurements = false;
                    break;
                }
            }
            return onlyFipMeasurements;
        }

        /// <summary>
        /// The tree is walked depth-first, setting each sub-item before descending into its own
        /// sub-items.
        /// </summary>
        private void SetEnableDisableSubItems(BaseItem item, bool enabled)
        {
            foreach (BaseItem subItem in item.SubItems)
            {
                subItem.Enabled = enabled;
                SetEnableDisableSubItems(subItem, enabled);
            }
        }

        /// <summary>
        /// Validate on the main form raises Validating and Validated for the control losing focus.
        /// The other four panel click handlers do the same.
        /// </summary>
        private void ribbonPanel1_Click(object sender, EventArgs e)
        {
            // Capture the click in case it is clicked randomly.
            // The FIP Options should persist with the view
            ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MainForm.Validate();
        }

        private void ribbonPanelView_Click(object sender, EventArgs e)
        {
            // Capture the click in case it is clicked randomly.
            // The FIP Options should persist with the view
            ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MainForm.Validate();
        }

        private void ribbonPanelFIPResultsOptions_Click(object sender, EventArgs e)
        {
            // Capture the click in case it is clicked randomly.
            // The FIP Options should persist with the view
            ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MainForm.Validate();
        }

        private void ribbonPanelTools_Click(object sender, EventArgs e)
        {
            // Capture the click in case it is clicked randomly.
            // The FIP Options should persist with the view
            ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MainForm.Validate();
        }

        private void ribbonPanelImport_Click(object sender, EventArgs e)
        {
            // Capture the click in case it is clicked randomly.
            // The FIP Options should persist with the view
            ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MainForm.Validate();
        }

        /// <summary>
        /// Zone D is disabled in multifiber mode. In that mode, with the ferrule inactive and none
        /// of A, B or C checked, all three are checked. Outside that case, with the ferrule
        /// inactive and none of A to D checked, all four are checked. When the ferrule is active
        /// nothing changes here, and FerruleCheckBoxUpdates applies its own rule.
        /// </summary>
        public void CheckBoxUpdates()
        {
            ribbonCheckBoxZoneD.Enabled = !ManageContextMenuAndColumns.IsFip500MultiFiber;
            if (ManageContextMenuAndColumns.IsFip500MultiFiber && !ribbonCheckBoxZoneA.Checked && !ribbonCheckBoxZoneB.Checked &&
                !ribbonCheckBoxZoneC.Checked && !ManageContextMenuAndColumns.IsFerruleActive)
            {
                ribbonCheckBoxZoneA.Checked = ManageContextMenuAndColumns.IsFip500MultiFiber;
                ribbonCheckBoxZoneB.Checked = ManageContextMenuAndColumns.IsFip500MultiFiber;
                ribbonCheckBoxZoneC.Checked = ManageContextMenuAndColumns.IsFip500MultiFiber;
            }
            else if (!ManageContextMenuAndColumns.IsFerruleActive && !ribbonCheckBoxZoneA.Checked && !ribbonCheckBoxZoneB.Checked &&
                !ribbonCheckBoxZoneC.Checked && !ribbonCheckBoxZoneD.Checked)
            {
                ribbonCheckBoxZoneA.Checked = true;
                ribbonCheckBoxZoneB.Checked = true;
                ribbonCheckBoxZoneC.Checked = true;
                ribbonCheckBoxZoneD.Checked = true;
            }
        }

        /// <summary>
        /// The checkbox is enabled from the argument and its state is loaded from the stored
        /// setting. If the ferrule is active and A, B, C and Ferrule are all clear, all four are
        /// checked so that at least one zone remains shown.
        /// </summary>
        public void FerruleCheckBoxUpdates(bool displayFerrule)
        {
            ribbonCheckBoxZoneFerrule.Enabled = displayFerrule;
            ribbonCheckBoxZoneFerrule.Checked = ProbePlugSetting.ShowZoneFerrule;
            if(ManageContextMenuAndColumns.IsFerruleActive && !ribbonCheckBoxZoneA.Checked && !ribbonCheckBoxZoneB.Checked &&
                !ribbonCheckBoxZoneC.Checked && !ribbonCheckBoxZoneFerrule.Checked)
            {
                ribbonCheckBoxZoneA.Checked = ManageContextMenuAndColumns.IsFerruleActive;
                ribbonCheckBoxZoneB.Checked = ManageContextMenuAndColumns.IsFerruleActive;
                ribbonCheckBoxZoneC.Checked = ManageContextMenuAndColumns.IsFerruleActive;
                ribbonCheckBoxZoneFerrule.Checked = ManageContextMenuAndColumns.IsFerruleActive;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only created by the designer when needed, so it can be null here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout. Every event handler is wired here. The view, Apply Configuration and
        /// report buttons start disabled until the enablement cascade from RibbonBar_EnabledChanged
        /// turns them on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RibbonTabFip));
            this.ribbonCheckBoxShowOverlay = new DevComponents.DotNetBar.CheckBoxItem();
            this.ribbonButtonImageFile = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonButtonApplyConfigFip = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonButtonAppReport = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonCheckBoxShowZoneStatus = new DevComponents.DotNetBar.CheckBoxItem();
            this.ribbonCheckBoxZoneA = new DevComponents.DotNetBar.CheckBoxItem();
            this.ribbonCheckBoxZoneB = new DevComponents.DotNetBar.CheckBoxItem();
            this.ribbonCheckBoxZoneC = new DevComponents.DotNetBar.CheckBoxItem();
            this.ribbonCheckBoxZoneD = new DevComponents.DotNetBar.CheckBoxItem();
            this.ribbonCheckBoxZoneFerrule = new DevComponents.DotNetBar.CheckBoxItem();
            this.ribbonPanel1 = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonPanelImport = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer7 = new DevComponents.DotNetBar.ItemContainer();
            this.ribbonPanelTools = new DevComponents.DotNetBar.RibbonBar();
            this.toolsItemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.toolsItemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.ribbonPanelFIPResultsOptions = new DevComponents.DotNetBar.RibbonBar();
            this.showHideZonesitemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.showHideZonesitemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.showHideZonesitemContainer3 = new DevComponents.DotNetBar.ItemContainer();
            this.ribbonPanelView = new DevComponents.DotNetBar.RibbonBar();
            this.fipViewItemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.ribbonButtonCableView = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonButtonMultifiberView = new DevComponents.DotNetBar.ButtonItem();
            this.fipViewItemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.ribbon1 = new DevComponents.DotNetBar.RibbonControl();
            this.fipRibbonTab = new DevComponents.DotNetBar.RibbonTabItem();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.ribbonPanel1.SuspendLayout();
            this.ribbon1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbonCheckBoxShowOverlay
            // 
            this.ribbonCheckBoxShowOverlay.CanCustomize = false;
            this.ribbonCheckBoxShowOverlay.Checked = true;
            this.ribbonCheckBoxShowOverlay.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ribbonCheckBoxShowOverlay.Name = "ribbonCheckBoxShowOverlay";
            resources.ApplyResources(this.ribbonCheckBoxShowOverlay, "ribbonCheckBoxShowOverlay");
            this.ribbonCheckBoxShowOverlay.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.ribbonCheckBoxShowOverlay_CheckBoxCheckChanged);
            // 
            // ribbonButtonImageFile
            // 
            this.ribbonButtonImageFile.Name = "ribbonButtonImageFile";
            this.ribbonButtonImageFile.SubItemsExpandWidth = 14;
            this.ribbonButtonImageFile.CanCustomize = true;
            this.ribbonButtonImageFile.Category = resources.GetString("Category_FIPTab");
            this.superTooltip1.SetSuperTooltip(this.ribbonButtonImageFile, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonButtonImageFile.SuperTooltip"), resources.GetString("ribbonButtonImageFile.SuperTooltip1"), resources.GetString("ribbonButtonImageFile.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribbonButtonImageFile.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribbonButtonImageFile.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonButtonImageFile.SuperTooltip5")))));
            resources.ApplyResources(this.ribbonButtonImageFile, "ribbonButtonImageFile");
            this.ribbonButtonImageFile.Click += new System.EventHandler(this.ribbonButtonImageFile_Click);
            // 
            // ribbonButtonApplyConfigFip
            // 
            this.ribbonButtonApplyConfigFip.Name = "ribbonButtonApplyConfigFip";
            this.ribbonButtonApplyConfigFip.SubItemsExpandWidth = 14;
            this.ribbonButtonApplyConfigFip.CanCustomize = true;
            this.ribbonButtonApplyConfigFip.Category = resources.GetString("Category_FIPTab");
            this.ribbonButtonApplyConfigFip.Enabled = false;
            this.superTooltip1.SetSuperTooltip(this.ribbonButtonApplyConfigFip, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonButtonApplyConfigFip.SuperTooltip"), resources.GetString("ribbonButtonApplyConfigFip.SuperTooltip1"), resources.GetString("ribbonButtonApplyConfigFip.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribbonButtonApplyConfigFip.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribbonButtonApplyConfigFip.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonButtonApplyConfigFip.SuperTooltip5")))));
            resources.ApplyResources(this.ribbonButtonApplyConfigFip, "ribbonButtonApplyConfigFip");
            this.ribbonButtonApplyConfigFip.Click += new System.EventHandler(this.ribbonButtonApplyConfig_Click);
            // 
            // ribbonButtonAppReport
            // 
            this.ribbonButtonAppReport.Name = "ribbonButtonAppReport";
            this.ribbonButtonAppReport.SubItemsExpandWidth = 14;
            this.ribbonButtonAppReport.CanCustomize = true;
            this.ribbonButtonAppReport.Category = resources.GetString("Category_FIPTab");
            this.ribbonButtonAppReport.Enabled = false;
            this.superTooltip1.SetSuperTooltip(this.ribbonButtonAppReport, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonButtonAppReport.SuperTooltip"), resources.GetString("ribbonButtonAppReport.SuperTooltip1"), resources.GetString("ribbonButtonAppReport.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("ribbonButtonAppReport.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("ribbonButtonAppReport.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonButtonAppReport.SuperTooltip5")))));
            resources.ApplyResources(this.ribbonButtonAppReport, "ribbonButtonAppReport");
            this.ribbonButtonAppReport.Click += new System.EventHandler(this.ribbonButtonAppReport_Click);
            // 
            // ribbonCheckBoxShowZoneStatus
            // 
            this.ribbonCheckBoxShowZoneStatus.CanCustomize = false;
            this.ribbonCheckBoxShowZoneStatus.Name = "ribbonCheckBoxShowZoneStatus";
            resources.ApplyResources(this.ribbonCheckBoxShowZoneStatus, "ribbonCheckBoxShowZoneStatus");
            this.ribbonCheckBoxShowZoneStatus.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.ribbonCheckBoxShowZoneStatus_CheckBoxCheckChanged);
            // 
            // ribbonCheckBoxZoneFerrule
            // 
            this.ribbonCheckBoxZoneFerrule.CanCustomize = false;
            this.ribbonCheckBoxZoneFerrule.Name = "ribbonCheckBoxZoneFerrule";
            this.ribbonCheckBoxZoneFerrule.Text = global::Ralsanex.FastReporter.Common.Properties.Resources.Ferrule;
            this.ribbonCheckBoxZoneFerrule.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.RibbonCheckBoxZoneFerrule_CheckedChanged);
            // 
            // ribbonCheckBoxZoneA
            // 
            this.ribbonCheckBoxZoneA.CanCustomize = false;
            this.ribbonCheckBoxZoneA.Name = "ribbonCheckBoxZoneA";
            resources.ApplyResources(this.ribbonCheckBoxZoneA, "ribbonCheckBoxZoneA");
            this.ribbonCheckBoxZoneA.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.ribbonCheckBoxZoneA_CheckBoxCheckChanged);
            // 
            // ribbonCheckBoxZoneB
            // 
            this.ribbonCheckBoxZoneB.CanCustomize = false;
            this.ribbonCheckBoxZoneB.Name = "ribbonCheckBoxZoneB";
            resources.ApplyResources(this.ribbonCheckBoxZoneB, "ribbonCheckBoxZoneB");
            this.ribbonCheckBoxZoneB.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.ribbonCheckBoxZoneB_CheckBoxCheckChanged);
            // 
            // ribbonCheckBoxZoneC
            // 
            this.ribbonCheckBoxZoneC.CanCustomize = false;
            this.ribbonCheckBoxZoneC.Name = "ribbonCheckBoxZoneC";
            resources.ApplyResources(this.ribbonCheckBoxZoneC, "ribbonCheckBoxZoneC");
            this.ribbonCheckBoxZoneC.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.ribbonCheckBoxZoneC_CheckBoxCheckChanged);
            // 
            // ribbonCheckBoxZoneD
            // 
            this.ribbonCheckBoxZoneD.CanCustomize = false;
            this.ribbonCheckBoxZoneD.Name = "ribbonCheckBoxZoneD";
            resources.ApplyResources(this.ribbonCheckBoxZoneD, "ribbonCheckBoxZoneD");
            this.ribbonCheckBoxZoneD.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.ribbonCheckBoxZoneD_CheckBoxCheckChanged);
            // 
            // ribbonPanel1
            // 
            this.ribbonPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonPanel1.Controls.Add(this.ribbonPanelImport);
            this.ribbonPanel1.Controls.Add(this.ribbonPanelTools);
            this.ribbonPanel1.Controls.Add(this.ribbonPanelFIPResultsOptions);
            this.ribbonPanel1.Controls.Add(this.ribbonPanelView);
            resources.ApplyResources(this.ribbonPanel1, "ribbonPanel1");
            this.ribbonPanel1.Name = "ribbonPanel1";
            this.ribbonPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.Click += new System.EventHandler(this.ribbonPanel1_Click);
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
            this.ribbonPanelImport.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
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
            this.ribbonButtonImageFile});
            this.itemContainer7.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer7.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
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
            this.toolsItemContainer1,
            this.toolsItemContainer2});
            this.ribbonPanelTools.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonPanelTools.Name = "ribbonPanelTools";
            this.ribbonPanelTools.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonPanelTools.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelTools.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelTools.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            this.ribbonPanelTools.EnabledChanged += new System.EventHandler(this.RibbonBar_EnabledChanged);
            this.ribbonPanelTools.Click += new System.EventHandler(this.ribbonPanelTools_Click);
            // 
            // toolsItemContainer1
            // 
            this.toolsItemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.toolsItemContainer1.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.toolsItemContainer1.ItemSpacing = 5;
            this.toolsItemContainer1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.toolsItemContainer1.Name = "toolsItemContainer1";
            this.toolsItemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonButtonApplyConfigFip});
            this.toolsItemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.toolsItemContainer1.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // toolsItemContainer2
            // 
            this.toolsItemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.toolsItemContainer2.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.toolsItemContainer2.ItemSpacing = 5;
            this.toolsItemContainer2.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.toolsItemContainer2.Name = "toolsItemContainer2";
            this.toolsItemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonButtonAppReport});
            this.toolsItemContainer2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.toolsItemContainer2.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // ribbonPanelFIPResultsOptions
            // 
            this.ribbonPanelFIPResultsOptions.AutoOverflowEnabled = true;
            this.ribbonPanelFIPResultsOptions.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelFIPResultsOptions.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelFIPResultsOptions.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonPanelFIPResultsOptions, "ribbonPanelFIPResultsOptions");
            this.ribbonPanelFIPResultsOptions.DragDropSupport = true;
            this.ribbonPanelFIPResultsOptions.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonPanelFIPResultsOptions.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.showHideZonesitemContainer1,
            this.showHideZonesitemContainer2,
            this.showHideZonesitemContainer3});
            this.ribbonPanelFIPResultsOptions.ItemSpacing = 10;
            this.ribbonPanelFIPResultsOptions.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonPanelFIPResultsOptions.Name = "ribbonPanelFIPResultsOptions";
            this.ribbonPanelFIPResultsOptions.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonPanelFIPResultsOptions.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelFIPResultsOptions.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelFIPResultsOptions.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            this.ribbonPanelFIPResultsOptions.Click += new System.EventHandler(this.ribbonPanelFIPResultsOptions_Click);
            // 
            // showHideZonesitemContainer1
            // 
            this.showHideZonesitemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.showHideZonesitemContainer1.BackgroundStyle.MarginBottom = 20;
            this.showHideZonesitemContainer1.BackgroundStyle.MarginTop = 12;
            this.showHideZonesitemContainer1.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.showHideZonesitemContainer1.ItemSpacing = 5;
            this.showHideZonesitemContainer1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.showHideZonesitemContainer1.Name = "showHideZonesitemContainer1";
            this.showHideZonesitemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonCheckBoxZoneA,
            this.ribbonCheckBoxZoneD});
            this.showHideZonesitemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.showHideZonesitemContainer1.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // showHideZonesitemContainer2
            // 
            this.showHideZonesitemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.showHideZonesitemContainer2.BackgroundStyle.MarginBottom = 20;
            this.showHideZonesitemContainer2.BackgroundStyle.MarginTop = 12;
            this.showHideZonesitemContainer2.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.showHideZonesitemContainer2.ItemSpacing = 5;
            this.showHideZonesitemContainer2.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.showHideZonesitemContainer2.Name = "showHideZonesitemContainer2";
            this.showHideZonesitemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonCheckBoxZoneB,
            this.ribbonCheckBoxZoneFerrule});
            this.showHideZonesitemContainer2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.showHideZonesitemContainer2.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // showHideZonesitemContainer3
            // 
            this.showHideZonesitemContainer3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.showHideZonesitemContainer3.BackgroundStyle.MarginBottom = 20;
            this.showHideZonesitemContainer3.BackgroundStyle.MarginTop = 13;
            this.showHideZonesitemContainer3.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.showHideZonesitemContainer3.ItemSpacing = 5;
            this.showHideZonesitemContainer3.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.showHideZonesitemContainer3.Name = "showHideZonesitemContainer3";
            this.showHideZonesitemContainer3.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonCheckBoxZoneC,
            this.ribbonCheckBoxShowZoneStatus});
            this.showHideZonesitemContainer3.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.showHideZonesitemContainer3.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // ribbonPanelView
            // 
            this.ribbonPanelView.AutoOverflowEnabled = true;
            this.ribbonPanelView.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelView.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelView.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonPanelView, "ribbonPanelView");
            this.ribbonPanelView.DragDropSupport = true;
            this.ribbonPanelView.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonPanelView.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.fipViewItemContainer1,
            this.fipViewItemContainer2});
            this.ribbonPanelView.ItemSpacing = 5;
            this.ribbonPanelView.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonPanelView.Name = "ribbonPanelView";
            this.ribbonPanelView.ResizeItemsToFit = false;
            this.ribbonPanelView.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonPanelView.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelView.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelView.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            this.ribbonPanelView.EnabledChanged += new System.EventHandler(this.RibbonBar_EnabledChanged);
            this.ribbonPanelView.Click += new System.EventHandler(this.ribbonPanelView_Click);
            // 
            // fipViewItemContainer1
            // 
            this.fipViewItemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.fipViewItemContainer1.BackgroundStyle.MarginBottom = 20;
            this.fipViewItemContainer1.BackgroundStyle.MarginTop = 20;
            this.fipViewItemContainer1.ItemSpacing = 3;
            this.fipViewItemContainer1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.fipViewItemContainer1.Name = "fipViewItemContainer1";
            this.fipViewItemContainer1.ResizeItemsToFit = false;
            this.fipViewItemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonButtonCableView,
            this.ribbonButtonMultifiberView});
            this.fipViewItemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonButtonCableView
            // 
            this.ribbonButtonCableView.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.ribbonButtonCableView.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonButtonCableView.FixedSize = new System.Drawing.Size(115, 30);
            this.ribbonButtonCableView.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonCableView.Image")));
            this.ribbonButtonCableView.Name = "ribbonButtonCableView";
            this.ribbonButtonCableView.OptionGroup = "orientation";
            this.ribbonButtonCableView.CanCustomize = true;
            this.ribbonButtonCableView.Category = resources.GetString("Category_FIPTab");
            this.ribbonButtonCableView.Enabled = false;
            resources.ApplyResources(this.ribbonButtonCableView, "ribbonButtonCableView");
            this.ribbonButtonCableView.Click += new System.EventHandler(this.ribbonButtonCableView_Click);
            // 
            // ribbonButtonMultifiberView
            // 
            this.ribbonButtonMultifiberView.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.ribbonButtonMultifiberView.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonButtonMultifiberView.FixedSize = new System.Drawing.Size(115, 30);
            this.ribbonButtonMultifiberView.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonMultifiberView.Image")));
            this.ribbonButtonMultifiberView.Name = "ribbonButtonMultifiberView";
            this.ribbonButtonMultifiberView.OptionGroup = "orientation";
            this.ribbonButtonMultifiberView.CanCustomize = true;
            this.ribbonButtonMultifiberView.Category = resources.GetString("Category_FIPTab");
            this.ribbonButtonMultifiberView.Enabled = false;
            resources.ApplyResources(this.ribbonButtonMultifiberView, "ribbonButtonMultifiberView");
            this.ribbonButtonMultifiberView.Click += new System.EventHandler(this.ribbonButtonMultiFiberView_Click);
            // 
            // fipViewItemContainer2
            // 
            this.fipViewItemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.fipViewItemContainer2.BackgroundStyle.MarginBottom = 20;
            this.fipViewItemContainer2.BackgroundStyle.MarginLeft = 10;
            this.fipViewItemContainer2.BackgroundStyle.MarginRight = 10;
            this.fipViewItemContainer2.BackgroundStyle.MarginTop = 25;
            this.fipViewItemContainer2.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.fipViewItemContainer2.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.fipViewItemContainer2.Name = "fipViewItemContainer2";
            this.fipViewItemContainer2.ResizeItemsToFit = false;
            this.fipViewItemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonCheckBoxShowOverlay});
            this.fipViewItemContainer2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.fipViewItemContainer2.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // ribbon1
            // 
            this.ribbon1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.ribbon1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbon1.Controls.Add(this.ribbonPanel1);
            resources.ApplyResources(this.ribbon1, "ribbon1");
            this.ribbon1.ForeColor = System.Drawing.Color.Black;
            this.ribbon1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.fipRibbonTab});
            this.ribbon1.KeyTipsFont = new System.Drawing.Font("Tahoma", 7F);
            this.ribbon1.Name = "ribbon1";
            this.ribbon1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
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
            // fipRibbonTab
            // 
            this.fipRibbonTab.Checked = true;
            this.fipRibbonTab.Name = "fipRibbonTab";
            this.fipRibbonTab.Panel = this.ribbonPanel1;
            resources.ApplyResources(this.fipRibbonTab, "fipRibbonTab");
            // 
            // superTooltip1
            // 
            resources.ApplyResources(this.superTooltip1, "superTooltip1");
            this.superTooltip1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            // 
            // RibbonTabFip
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ribbon1);
            this.Name = "RibbonTabFip";
            this.ribbonPanel1.ResumeLayout(false);
            this.ribbon1.ResumeLayout(false);
            this.ribbon1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.CheckBoxItem ribbonCheckBoxShowOverlay;
        private DevComponents.DotNetBar.ButtonItem ribbonButtonMultifiberView;
        private DevComponents.DotNetBar.ButtonItem ribbonButtonCableView;
        private DevComponents.DotNetBar.ButtonItem ribbonButtonImageFile;
        private DevComponents.DotNetBar.ButtonItem ribbonButtonApplyConfigFip;
        private DevComponents.DotNetBar.ButtonItem ribbonButtonAppReport;
        private DevComponents.DotNetBar.CheckBoxItem ribbonCheckBoxShowZoneStatus;
        private DevComponents.DotNetBar.CheckBoxItem ribbonCheckBoxZoneA;
        private DevComponents.DotNetBar.CheckBoxItem ribbonCheckBoxZoneB;
        private DevComponents.DotNetBar.CheckBoxItem ribbonCheckBoxZoneC;
        /// <summary>
        /// In multifiber mode this checkbox is disabled by CheckBoxUpdates and is not counted by
        /// CheckAndResetCheckStateIfRequired.
        /// </summary>
        private DevComponents.DotNetBar.CheckBoxItem ribbonCheckBoxZoneD;
        public DevComponents.DotNetBar.RibbonPanel ribbonPanel1;
        private DevComponents.DotNetBar.RibbonBar ribbonPanelImport;
        private DevComponents.DotNetBar.ItemContainer itemContainer7;
        private DevComponents.DotNetBar.RibbonBar ribbonPanelTools;
        private DevComponents.DotNetBar.ItemContainer toolsItemContainer1;
        private DevComponents.DotNetBar.RibbonBar ribbonPanelFIPResultsOptions;
        private DevComponents.DotNetBar.ItemContainer showHideZonesitemContainer1;
        private DevComponents.DotNetBar.ItemContainer showHideZonesitemContainer2;
        private DevComponents.DotNetBar.RibbonBar ribbonPanelView;
        private DevComponents.DotNetBar.ItemContainer fipViewItemContainer1;
        private DevComponents.DotNetBar.RibbonControl ribbon1;
        /// <summary>
        /// This is the item that GetRibbonTab returns; its Panel is ribbonPanel1, which holds all
        /// four bars.
        /// </summary>
        private DevComponents.DotNetBar.RibbonTabItem fipRibbonTab;
        private DevComponents.DotNetBar.ItemContainer fipViewItemContainer2;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private DevComponents.DotNetBar.ItemContainer toolsItemContainer2;
        private DevComponents.DotNetBar.ItemContainer showHideZonesitemContainer3;
        /// <summary>
        /// Unlike the other zone checkboxes, its text comes from the shared Common resources rather
        /// than this control's resource file.
        /// </summary>
        private DevComponents.DotNetBar.CheckBoxItem ribbonCheckBoxZoneFerrule;
    }
}
