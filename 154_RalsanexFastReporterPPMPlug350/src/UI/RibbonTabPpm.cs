/*
 * Builds a ribbon tab of measurement tools that the host gets through GetRibbonTab, which first
 * refreshes the buttons' enabled states from the current measurement selection and loads icons
 * sized for the platform. Button handlers check basic-mode permission before they open dialogs for
 * project properties, create or view configuration files, or merge the selected measurements
 * through a plug service. The fiber mode check box saves its state to application settings. It
 * then shows a modal progress window whose Shown handler refreshes the selected measurements and
 * closes it. On a non-physical PC the configuration bar is removed at construction and smaller
 * icons are used.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.PPMPlug350.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.PPMPlug;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.HostApplication;

namespace Ralsanex.FastReporter.PPMPlug350.UI
{
    internal class RibbonTabPpm : UserControl
    {
        private IContainer components;
        private RibbonControl ribbonPMD;
        public RibbonPanel ribbonPanel1;
        private RibbonBar ribbonPanelPPMSettings;
        private RibbonBar ribbonPanelFiberMode;
        private ItemContainer itemContainer5;
        private ItemContainer itemContainerFiberMode;
        private ButtonItem btnPPMSettings;
        private RibbonTabItem ppmRibbonTab;
        private RibbonBar ribbonBarCreate;
        private ButtonItem btnCreateNewConfig;
        private ButtonItem btnViewConfig;
        private ItemContainer configurationItemContainer;
        private SuperTooltip superTooltip1;
        private RibbonBar ribbonBarTools;
        private ItemContainer ribbonItemContainerOPMMergeMeasurements;
        private ButtonItem ribbonButtonItemOPMMergeMeasurements;
        /// <summary>
        /// Public so the host can read it; its Checked state mirrors the OpmMfFiberMode setting,
        /// loaded in the constructor and saved by chkBoxFiberMode_CheckBoxCheckChanged.
        /// </summary>
        public CheckBoxItem chkBoxFiberMode;
        public ButtonItem ribbonButtonFiberModeOpm;
        private ItemContainer ribbonButtonFiberModeItemContainer;

        internal RibbonTabPpm()
        {
            // Must run first: every control field stays null until InitializeComponent creates it,
            // so the lines below depend on it.
            InitializeComponent();
            chkBoxFiberMode.Checked = global::Ralsanex.FastReporter.PPMPlug350.Properties.Settings.Default.OpmMfFiberMode;

            // Removing ribbonBarCreate hides both the create and view configuration buttons; their
            // click handlers also check OnPhysicalPc themselves.
            if (!PlatformDetectionService.GetInstance().OnPhysicalPc)
            {
                //We must not run test configurations on Ocean20
                ribbonPanel1.Controls.Remove(ribbonBarCreate);
            }
        }

        private void btnPPMSettings_Click(object sender, EventArgs e)
        {
            if (!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController, true))
            {
                //Access Restricted in Basic Mode.
                return;
            }

            // Shown modally; Dispose afterwards is needed because a form closed after ShowDialog
            // is hidden, not disposed.
            var ppmProjectProperties = new OpmPpmProjectProperties();
            ppmProjectProperties.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
            ppmProjectProperties.Dispose();
        }
        
        private void ribbonButtonItemOPMMergeMeasurements_Click(object sender, EventArgs e)
        {
            if (!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController, true))
            {
                //Access Restricted in Basic Mode.
                return;
            }

            var selected = ServiceRepository.MeasurementWindowService.SelectedMeasurements;

            // Prefers a PlugServices instance registered with the host and falls back to the
            // primary plug service of the first selected measurement's test file. That fallback
            // reads selected[0], so it expects a non-empty selection, which ShouldEnableMergeTool
            // requires before it enables this button.
            IPlugService plugService = ServiceRepository.FastReporterHaService.GetService<PlugServices>() ??
                                       selected[0].TestFile.PrimaryPlugService;
            if (plugService == null)
            {
                // There is no supporting Plug Service.
                return;
            }
            
            plugService.FileServices.MergeMeasurements(selected);
        }

        /// <summary>
        /// Recomputes enabled states and icons on every call, then returns the tab item whose Panel
        /// is ribbonPanel1.
        /// </summary>
        public RibbonTabItem GetRibbonTab()
        {
            ShowHideOptions();
            SetIcons();
            return ppmRibbonTab;
        }

        /// <summary>
        /// Uses 32x32 icons on a physical PC and 24x24 otherwise, loading each button's image by
        /// file name through IconManager.
        /// </summary>
        private void SetIcons()
        {
            IconManager.IconSize iconSize = IconManager.IconSize.SIZE32x32;

            if (!PlatformDetectionService.GetInstance().OnPhysicalPc)
            {
                //We must not use Large Icons if we're not on a physical PC.
                iconSize = IconManager.IconSize.SIZE24x24;
            }

            IconManager.UpdateImages(btnCreateNewConfig, "Create.png", iconSize);
            IconManager.UpdateImages(btnViewConfig, "View-Edit.png", iconSize);
            IconManager.UpdateImages(ribbonButtonItemOPMMergeMeasurements, "Merge Measurements Tool.png", iconSize);
            IconManager.UpdateImages(btnPPMSettings, "Settings.png", iconSize);
            IconManager.UpdateImages(ribbonButtonFiberModeOpm, "Create 24 fiber files.png", iconSize);
        }

        /// <summary>
        /// Enabled states are only as current as the last call to this method; nothing here reacts
        /// to selection changes by itself.
        /// </summary>
        internal void ShowHideOptions()
        {
            ribbonButtonItemOPMMergeMeasurements.Enabled = ShouldEnableMergeTool();
            ribbonButtonFiberModeOpm.Enabled = ShouldEnable24FiberCreation();
        }

        /// <summary>
        /// True only when every selected measurement is of type Power_MF and there are at least two
        /// of them. Once All has passed, the Count equals the total selection size. Examples: three
        /// Power_MF gives true; two Power_MF plus one other fails All and gives false; an empty
        /// selection passes All but counts 0, so it gives false.
        /// </summary>
        private bool ShouldEnable24FiberCreation()
        {
            var allSelected = ServiceRepository.MeasurementWindowService.SelectedMeasurements;
            if (allSelected.All(m => m.MeasurementType.Equals(Resources.Power_MF)))
            {
                int selectedMeasurements = allSelected.Count(m => m.MeasurementType.Equals(Resources.Power_MF));
                if (selectedMeasurements > 1)
                {
                    // Select more than one measurement
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Needs at least two selected measurements, a selection type of "OPM" and every
        /// measurement reporting CanBeMerged. Example: three OPM measurements where one cannot be
        /// merged gives false.
        /// </summary>
        private bool ShouldEnableMergeTool()
        {
            var selected = ServiceRepository.MeasurementWindowService.SelectedMeasurements;

            if (selected.Count <= 1 || OpmPpmFileProcessing.GetSelectedMeasurementsType() != "OPM")
            {
                // There are less than two measurements selected.
                return false;
            }

            foreach (var measurement in selected)
            {
                if (!measurement.CanBeMerged)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Calling Validate on the main form raises validation on the control that had focus, so a
        /// click on the ribbon background ends pending input the same way as leaving that control.
        /// The two handlers below do the same.
        /// </summary>
        private void ribbonPanel1_Click(object sender, EventArgs e)
        {
            ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MainForm.Validate();
        }

        private void ribbonPanelPPMSettings_Click(object sender, EventArgs e)
        {
            ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MainForm.Validate();
        }

        private void ribbonBarTools_Click(object sender, EventArgs e)
        {
            ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MainForm.Validate();
        }

        /// <summary>
        /// Does nothing at all off a physical PC, matching the removal of ribbonBarCreate in the
        /// constructor.
        /// </summary>
        private void btnCreateNewConfig_Click(object sender, EventArgs e)
        {
            if (PlatformDetectionService.GetInstance().OnPhysicalPc)
            {
                if (!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController, true))
                {
                    //Access Restricted in Basic Mode.
                    return;
                }

                var ppmConfiguration = new PpmConfiguration();
                ppmConfiguration.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                ppmConfiguration.Dispose();

                // Persists any settings changed while the configuration dialog was open.
                Properties.Settings.Default.Save();
            }
        }

        private void btnViewConfig_Click(object sender, EventArgs e)
        {
            if (PlatformDetectionService.GetInstance().OnPhysicalPc)
            {
                if (!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController, true))
                {
                    //Access Restricted in Basic Mode.
                    return;
                }

                // The dialog is disposed by the using block even on the early returns.
                using (var openFileDialog = new OpenFileDialog())
                {
                    openFileDialog.Title = Resource.PPMConfigOpenFileDialogTitle;
                    openFileDialog.Multiselect = false;

                    // Falls back to the user's personal documents folder when no previous folder
                    // is stored; the stored value is only saved later, after a file opens
                    // successfully.
                    if (string.IsNullOrEmpty(Properties.Settings.Default.PPM350DConfigDefaultPathOpen))
                    {
                        Properties.Settings.Default.PPM350DConfigDefaultPathOpen = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    }

                    openFileDialog.InitialDirectory =
                        Properties.Settings.Default.PPM350DConfigDefaultPathOpen;

                    openFileDialog.Filter = Resource.PPM350DConfigurationFilter;

                    if (openFileDialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    // Only files with the .ppmc extension, compared case-insensitively, are
                    // opened; any other name shows the not-supported error with just the file
                    // name.
                    if (!string.IsNullOrEmpty(openFileDialog.FileName) && 
                        (System.IO.Path.GetExtension(openFileDialog.FileName).Equals(".ppmc", StringComparison.OrdinalIgnoreCase)))
                    {
                        var viewConfig = new PpmConfiguration(openFileDialog.FileName);
                        // A file the configuration form reports as invalid is dropped silently,
                        // and the remembered folder is left unchanged.
                        if (!viewConfig.IsValidFile)
                        {
                            viewConfig.Dispose();
                            return;
                        }

                        viewConfig.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                        viewConfig.Dispose();

                        // Remembers the folder of the file just viewed so the next open dialog
                        // starts there.
                        Properties.Settings.Default.PPM350DConfigDefaultPathOpen =
                            System.IO.Path.GetDirectoryName(openFileDialog.FileName);
                        Properties.Settings.Default.Save();
                    }
                    else
                    {
                        MessageBox.Show(String.Format(Resource.Message_PPM350DNotSupported,
                                System.IO.Path.GetFileName(openFileDialog.FileName)), Application.ProductName,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Wired to the check box's Click event in InitializeComponent; the setting is saved right
        /// away, before the refresh runs.
        /// </summary>
        private void chkBoxFiberMode_CheckBoxCheckChanged(object sender, EventArgs e)
        {
            global::Ralsanex.FastReporter.PPMPlug350.Properties.Settings.Default.OpmMfFiberMode = chkBoxFiberMode.Checked;
            global::Ralsanex.FastReporter.PPMPlug350.Properties.Settings.Default.Save();

            DisplayActivityBar();
        }

        /// <summary>
        /// The work runs in the Shown handler, so the progress window is visible while the refresh
        /// blocks; ShowDialog returns once that handler closes the window, and the window is then
        /// disposed.
        /// </summary>
        private void DisplayActivityBar()
        {
            var activityBarProject = new ActivityBar("Progress")
            {
                Owner = ServiceRepository.MainFormService
            };

            activityBarProject.Shown += activityBarProject_Shown;
            activityBarProject.ProgressBarStyle = Ralsanex.FastReporter.Contracts.BaseProgressBarStyle.Continuous;
            activityBarProject.IsCancelSupported = false;
            activityBarProject.TopMost = false;
            activityBarProject.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
            activityBarProject.Dispose();
        }

        private void activityBarProject_Shown(object sender, EventArgs e)
        {
            // DoEvents, Update and Refresh let the progress window paint before the synchronous
            // refresh holds the UI thread.
            Application.DoEvents();
            ((ActivityBar)sender).Update();
            ((ActivityBar)sender).Refresh();
            // The refresh is passed the whole selection, not only the Power_MF measurements that
            // triggered it.
            if (ServiceRepository.MeasurementWindowService.SelectedMeasurements.Where(m => m.MeasurementType.Equals(Resources.Power_MF))?.Count() > 0)
            // Only updates when one or more OPM measurements are selected
            {
                ServiceRepository.HaViewControllerService.Refresh(ServiceRepository.MeasurementWindowService.SelectedMeasurements);
            }
            (((ActivityBar)sender)).Close();
        }

        /// <summary>
        /// All checks and file creation happen in OpmMfUnidirCreator; this button is enabled only
        /// by ShouldEnable24FiberCreation.
        /// </summary>
        private void ribbonButtonFiberModeOpm_Click(object sender, EventArgs e)
        {
            OpmMfUnidirCreator.Check24FiberFilesCreation();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the ribbon control tree: the tab holds ribbonPanel1, which contains four bars
        /// with their item containers and buttons. Texts, layout and images come from the class's
        /// resource file, and it wires each click handler defined above. The fiber mode button
        /// starts disabled until ShowHideOptions runs.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(RibbonTabPpm));
            SuperTooltipInfo superTooltipInfo2 = new DevComponents.DotNetBar.SuperTooltipInfo();
            SuperTooltipInfo superTooltipInfo3 = new DevComponents.DotNetBar.SuperTooltipInfo();
            SuperTooltipInfo superTooltipInfo7 = new DevComponents.DotNetBar.SuperTooltipInfo();
            SuperTooltipInfo superTooltipInfo9 = new DevComponents.DotNetBar.SuperTooltipInfo();
            SuperTooltipInfo superTooltipInfo14 = new DevComponents.DotNetBar.SuperTooltipInfo();
            this.ribbonPMD = new DevComponents.DotNetBar.RibbonControl();
            this.ribbonPanel1 = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonPanelFiberMode = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainerFiberMode = new DevComponents.DotNetBar.ItemContainer();
            this.chkBoxFiberMode = new DevComponents.DotNetBar.CheckBoxItem();
            this.ribbonPanelPPMSettings = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer5 = new DevComponents.DotNetBar.ItemContainer();
            this.btnPPMSettings = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBarTools = new DevComponents.DotNetBar.RibbonBar();
            this.ribbonItemContainerOPMMergeMeasurements = new DevComponents.DotNetBar.ItemContainer();
            this.ribbonButtonItemOPMMergeMeasurements = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonButtonFiberModeItemContainer = new DevComponents.DotNetBar.ItemContainer();
            this.ribbonButtonFiberModeOpm = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBarCreate = new DevComponents.DotNetBar.RibbonBar();
            this.configurationItemContainer = new DevComponents.DotNetBar.ItemContainer();
            this.btnCreateNewConfig = new DevComponents.DotNetBar.ButtonItem();
            this.btnViewConfig = new DevComponents.DotNetBar.ButtonItem();
            this.ppmRibbonTab = new DevComponents.DotNetBar.RibbonTabItem();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.ribbonPMD.SuspendLayout();
            this.ribbonPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbonPMD
            // 
            this.ribbonPMD.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            // 
            // 
            // 
            this.ribbonPMD.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPMD.Controls.Add(this.ribbonPanel1);
            resources.ApplyResources(this.ribbonPMD, "ribbonPMD");
            this.ribbonPMD.ForeColor = System.Drawing.Color.Black;
            this.ribbonPMD.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ppmRibbonTab});
            this.ribbonPMD.KeyTipsFont = new System.Drawing.Font("Tahoma", 7F);
            this.ribbonPMD.Name = "ribbonPMD";
            this.ribbonPMD.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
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
            this.ribbonPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonPanel1.Controls.Add(this.ribbonPanelFiberMode);
            this.ribbonPanel1.Controls.Add(this.ribbonPanelPPMSettings);
            this.ribbonPanel1.Controls.Add(this.ribbonBarTools);
            this.ribbonPanel1.Controls.Add(this.ribbonBarCreate);
            resources.ApplyResources(this.ribbonPanel1, "ribbonPanel1");
            this.ribbonPanel1.Name = "ribbonPanel1";
            // 
            // 
            // 
            this.ribbonPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.Click += new System.EventHandler(this.ribbonPanel1_Click);
            // 
            // ribbonPanelFiberMode
            // 
            this.ribbonPanelFiberMode.AutoOverflowEnabled = true;
            this.ribbonPanelFiberMode.AutoSizeIncludesTitle = true;
            // 
            // 
            // 
            this.ribbonPanelFiberMode.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonPanelFiberMode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelFiberMode.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonPanelFiberMode, "ribbonPanelFiberMode");
            this.ribbonPanelFiberMode.DragDropSupport = true;
            this.ribbonPanelFiberMode.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonPanelFiberMode.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainerFiberMode});
            this.ribbonPanelFiberMode.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.ribbonPanelFiberMode.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonPanelFiberMode.Name = "ribbonPanelFiberMode";
            this.ribbonPanelFiberMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // 
            // 
            this.ribbonPanelFiberMode.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonPanelFiberMode.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelFiberMode.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Top;
            // 
            // itemContainerFiberMode
            // 
            // 
            // 
            // 
            this.itemContainerFiberMode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainerFiberMode.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainerFiberMode.ItemSpacing = 5;
            this.itemContainerFiberMode.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainerFiberMode.Name = "itemContainerFiberMode";
            this.itemContainerFiberMode.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.chkBoxFiberMode});
            // 
            // 
            // 
            this.itemContainerFiberMode.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainerFiberMode.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // chkBoxFiberMode
            // 
            this.chkBoxFiberMode.CanCustomize = false;
            this.chkBoxFiberMode.Name = "chkBoxFiberMode";
            resources.ApplyResources(this.chkBoxFiberMode, "chkBoxFiberMode");
            this.chkBoxFiberMode.Click += chkBoxFiberMode_CheckBoxCheckChanged;
            // 
            // ribbonPanelPPMSettings
            // 
            this.ribbonPanelPPMSettings.AutoOverflowEnabled = true;
            this.ribbonPanelPPMSettings.AutoSizeIncludesTitle = true;
            // 
            // 
            // 
            this.ribbonPanelPPMSettings.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonPanelPPMSettings.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelPPMSettings.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonPanelPPMSettings, "ribbonPanelPPMSettings");
            this.ribbonPanelPPMSettings.DragDropSupport = true;
            this.ribbonPanelPPMSettings.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonPanelPPMSettings.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer5});
            this.ribbonPanelPPMSettings.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.ribbonPanelPPMSettings.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonPanelPPMSettings.Name = "ribbonPanelPPMSettings";
            this.ribbonPanelPPMSettings.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // 
            // 
            this.ribbonPanelPPMSettings.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonPanelPPMSettings.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanelPPMSettings.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Top;
            this.ribbonPanelPPMSettings.Click += new System.EventHandler(this.ribbonPanelPPMSettings_Click);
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
            this.btnPPMSettings});
            // 
            // 
            // 
            this.itemContainer5.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer5.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // btnPPMSettings
            // 
            resources.ApplyResources(this.btnPPMSettings, "btnPPMSettings");
            this.btnPPMSettings.Image = ((System.Drawing.Image)(resources.GetObject("btnPPMSettings.Image")));
            this.btnPPMSettings.Name = "btnPPMSettings";
            this.btnPPMSettings.SubItemsExpandWidth = 14;
            resources.ApplyResources(superTooltipInfo2, "superTooltipInfo2");
            this.superTooltip1.SetSuperTooltip(this.btnPPMSettings, superTooltipInfo2);
            this.btnPPMSettings.Click += new System.EventHandler(this.btnPPMSettings_Click);
            // 
            // ribbonBarTools
            // 
            this.ribbonBarTools.AutoOverflowEnabled = true;
            this.ribbonBarTools.AutoSizeIncludesTitle = true;
            // 
            // 
            // 
            this.ribbonBarTools.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBarTools.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBarTools.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBarTools, "ribbonBarTools");
            this.ribbonBarTools.DragDropSupport = true;
            this.ribbonBarTools.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonBarTools.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonItemContainerOPMMergeMeasurements,
            this.ribbonButtonFiberModeItemContainer});
            this.ribbonBarTools.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBarTools.Name = "ribbonBarTools";
            this.ribbonBarTools.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // 
            // 
            this.ribbonBarTools.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBarTools.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBarTools.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Top;
            this.ribbonBarTools.Click += new System.EventHandler(this.ribbonBarTools_Click);
            // 
            // ribbonItemContainerOPMMergeMeasurements
            // 
            // 
            // 
            // 
            this.ribbonItemContainerOPMMergeMeasurements.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonItemContainerOPMMergeMeasurements.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonItemContainerOPMMergeMeasurements.ItemSpacing = 5;
            this.ribbonItemContainerOPMMergeMeasurements.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.ribbonItemContainerOPMMergeMeasurements.Name = "ribbonItemContainerOPMMergeMeasurements";
            this.ribbonItemContainerOPMMergeMeasurements.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonButtonItemOPMMergeMeasurements});
            // 
            // 
            // 
            this.ribbonItemContainerOPMMergeMeasurements.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonItemContainerOPMMergeMeasurements.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // ribbonButtonItemOPMMergeMeasurements
            // 
            resources.ApplyResources(this.ribbonButtonItemOPMMergeMeasurements, "ribbonButtonItemOPMMergeMeasurements");
            this.ribbonButtonItemOPMMergeMeasurements.Name = "ribbonButtonItemOPMMergeMeasurements";
            this.ribbonButtonItemOPMMergeMeasurements.SubItemsExpandWidth = 14;
            resources.ApplyResources(superTooltipInfo3, "superTooltipInfo3");
            this.superTooltip1.SetSuperTooltip(this.ribbonButtonItemOPMMergeMeasurements, superTooltipInfo3);
            this.ribbonButtonItemOPMMergeMeasurements.Click += new System.EventHandler(this.ribbonButtonItemOPMMergeMeasurements_Click);
            // 
            // ribbonButtonFiberModeItemContainer
            // 
            // 
            // 
            // 
            this.ribbonButtonFiberModeItemContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonButtonFiberModeItemContainer.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonButtonFiberModeItemContainer.ItemSpacing = 5;
            this.ribbonButtonFiberModeItemContainer.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.ribbonButtonFiberModeItemContainer.Name = "ribbonButtonFiberModeItemContainer";
            this.ribbonButtonFiberModeItemContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonButtonFiberModeOpm});
            // 
            // 
            // 
            this.ribbonButtonFiberModeItemContainer.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonButtonFiberModeItemContainer.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // ribbonButtonFiberModeOpm
            // 
            this.ribbonButtonFiberModeOpm.Enabled = false;
            this.ribbonButtonFiberModeOpm.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButtonFiberModeOpm.Image")));
            this.ribbonButtonFiberModeOpm.Name = "ribbonButtonFiberModeOpm";
            this.ribbonButtonFiberModeOpm.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.ribbonButtonFiberModeOpm, "ribbonButtonFiberModeOpm");
            resources.ApplyResources(superTooltipInfo9, "superTooltip24FiberMode");
            this.superTooltip1.SetSuperTooltip(this.ribbonButtonFiberModeOpm, superTooltipInfo9);
            this.ribbonButtonFiberModeOpm.Click += new System.EventHandler(this.ribbonButtonFiberModeOpm_Click);
            this.ribbonButtonFiberModeOpm.CanCustomize = true;
            // 
            // ribbonBarCreate
            // 
            this.ribbonBarCreate.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.ribbonBarCreate.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBarCreate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBarCreate.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBarCreate, "ribbonBarCreate");
            this.ribbonBarCreate.DragDropSupport = true;
            this.ribbonBarCreate.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonBarCreate.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.configurationItemContainer});
            this.ribbonBarCreate.ItemSpacing = 5;
            this.ribbonBarCreate.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBarCreate.Name = "ribbonBarCreate";
            this.ribbonBarCreate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // 
            // 
            this.ribbonBarCreate.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBarCreate.TitleStyle.UseMnemonic = true;
            // 
            // 
            // 
            this.ribbonBarCreate.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBarCreate.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Top;
            // 
            // configurationItemContainer
            // 
            // 
            // 
            // 
            this.configurationItemContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.configurationItemContainer.BackgroundStyle.MarginLeft = 10;
            this.configurationItemContainer.BackgroundStyle.MarginRight = 10;
            this.configurationItemContainer.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.configurationItemContainer.ItemSpacing = 10;
            this.configurationItemContainer.Name = "configurationItemContainer";
            this.configurationItemContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnCreateNewConfig,
            this.btnViewConfig});
            // 
            // 
            // 
            this.configurationItemContainer.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.configurationItemContainer.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // btnCreateNewConfig
            // 
            resources.ApplyResources(this.btnCreateNewConfig, "btnCreateNewConfig");
            this.btnCreateNewConfig.Image = ((System.Drawing.Image)(resources.GetObject("btnCreateNewConfig.Image")));
            this.btnCreateNewConfig.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnCreateNewConfig.Name = "btnCreateNewConfig";
            this.btnCreateNewConfig.SubItemsExpandWidth = 14;
            this.btnCreateNewConfig.Click += new System.EventHandler(this.btnCreateNewConfig_Click);
            // 
            // btnViewConfig
            // 
            resources.ApplyResources(this.btnViewConfig, "btnViewConfig");
            this.btnViewConfig.Image = ((System.Drawing.Image)(resources.GetObject("btnViewConfig.Image")));
            this.btnViewConfig.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnViewConfig.Name = "btnViewConfig";
            this.btnViewConfig.SubItemsExpandWidth = 14;
            this.btnViewConfig.Click += new System.EventHandler(this.btnViewConfig_Click);
            // 
            // ppmRibbonTab
            // 
            this.ppmRibbonTab.Checked = true;
            this.ppmRibbonTab.Name = "ppmRibbonTab";
            this.ppmRibbonTab.Panel = this.ribbonPanel1;
            resources.ApplyResources(this.ppmRibbonTab, "ppmRibbonTab");
            // 
            // superTooltip1
            // 
            // 
            // 
            // 
            this.superTooltip1.DefaultTooltipSettings = superTooltipInfo14;
            this.superTooltip1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ribbonPMD);
            this.Name = "RibbonTabPpm";
            this.ribbonPMD.ResumeLayout(false);
            this.ribbonPMD.PerformLayout();
            this.ribbonPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
