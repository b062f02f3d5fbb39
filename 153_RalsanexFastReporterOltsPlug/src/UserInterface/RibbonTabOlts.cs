/*
 * Hosts the plug's ribbon tab and keeps its buttons and check boxes in step with the host's
 * current measurement selection. The host gets the tab through GetRibbonTab, which first
 * recomputes which buttons are enabled and picks icon sizes; ShowHideOptions can be called again
 * whenever the selection changes. Button handlers check basic-mode permission through
 * BasicModeSettings, then open dialogs or call plug services against the selected measurements.
 * The three check boxes write straight into the persisted plug settings. Two of them then show a
 * modal activity bar whose Shown handler redraws the affected measurements; the third refreshes
 * the summary tab page.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OltsPlug.Classes;
using Ralsanex.FastReporter.OltsPlug.UserInterface.Pages;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.HostApplication;
using OLTSPlugProperties = Ralsanex.FastReporter.OltsPlug.Properties.OLTSPlugSettings;
using Ralsanex.FastReporter.Common.Properties;

namespace Ralsanex.FastReporter.OltsPlug.UserInterface
{
    /// <summary>
    /// Ribbon tab to launch the OLTS plug specific functions
    /// </summary>
    internal partial class RibbonTabOlts : UserControl
    {
        /// <summary>
        /// Creation of the OLTS specific options
        /// </summary>
        internal RibbonTabOlts()
        {
            // The designer controls must exist before the check boxes can be loaded from the saved
            // plug settings.
            InitializeComponent();
            chkBoxFiberModeOlts.Checked = OLTSPlugProperties.Default.OpmMfFiberMode;
            chkBoxVirtualBdr.Checked = OLTSPlugProperties.Default.OpmMfVirtualBidirMode;
            chkBoxNetworkApplicationSummary.Checked = OLTSPlugProperties.Default.NetworkApplicationSummary;
        }

        /// <summary>
        /// Click event for the apply configuration button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribbonButtonApplyConfig_Click(object sender, EventArgs e)
        {
            // The second argument tells the basic-mode check whether more than one measurement is
            // selected; if the operation is refused, no dialog opens.
            if (!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController,
                                                               ServiceRepository.MeasurementWindowService.SelectedMeasurements.Count > 1))
                return;
            // The dialog is modal and owned by the host main form, so the ribbon is blocked until
            // it closes.
            var applyConfig = new ApplyConfiguration(ServiceRepository.FastReporterHaService);
            applyConfig.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
        }

        /// <summary>
        /// Click event for the OLTS merge measurements button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribbonButtonItemOLTSMergeMeasurements_Click(object sender, EventArgs e)
        {
            // The merge always reports multiple measurements to the basic-mode check. A merge is
            // only reached if that check allows it.
            if (!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController, true))
                return;
            // If the host has no PlugServices registered, the null-conditional skips the merge
            // silently.
            ServiceRepository.FastReporterHaService.GetService<PlugServices>()?.FileServices.MergeMeasurements
                (ServiceRepository.MeasurementWindowService.SelectedMeasurements);
        }

        /// <summary>
        /// Click event for the OLTS Application Report button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribbonButtonApplicationReport_Click(object sender, EventArgs e)
        {
            StandardReport.GenerateReport();
        }

        /// <summary>
        /// Click event for the OLTS Execution Options button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ribbonButtonSettings_Click(object sender, EventArgs e)
        {
            if (!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController, true))
                return;
            var settings = new OltsProjectProperties();
            settings.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
        }


        /// <summary>
        /// Returns the OLTS ribbon options
        /// </summary>
        /// <returns></returns>
        internal DevComponents.DotNetBar.RibbonTabItem GetRibbonTab()
        {
            // Enabled states and icons are refreshed on each request, so the returned tab reflects
            // the selection at that moment.
            ShowHideOptions();
            SetIcons();
            return oltsRibbonTab;
        }

        /// <summary>
        /// Set the image for the buttons
        /// </summary>
        private void SetIcons()
        {
            // Large icons are used on a physical PC and 16x16 icons elsewhere.
            IconManager.IconSize size = IconManager.IconSize.SIZE32x32;
            if (!PlatformDetectionService.GetInstance().OnPhysicalPc)
                size = IconManager.IconSize.SIZE16x16;

            IconManager.UpdateImages(ribbonButtonApplyConfig, "Apply Configuration File.png", size);
            IconManager.UpdateImages(ribbonButtonApplicationReport, "iOLTS Application Report.png", size);
            IconManager.UpdateImages(ribbonButtonItemOLTSMergeMeasurements, "Merge Measurements Tool.png", size);
            IconManager.UpdateImages(ribbonButtonFiberModeOlts, "Create 24 fiber files.png", size);
            IconManager.UpdateImages(ribbonButtonSettings, "Settings.png", size);
        }

        /// <summary>
        /// Check whether all the selected measurements are OLTSX files
        /// </summary>
        /// <returns> true if all the selected measurements are OLTSX files, false if not</returns>
        private static bool IsBaseOltsxFile()
        {
            // Stays true for an empty selection, since the loop then never runs.
            var result = true;
            foreach (var measurement in ServiceRepository.MeasurementWindowService.SelectedMeasurements)
                if (!(measurement is OltsxMeasurement))
                {
                    result = false;
                    break;
                }
            return result;
        }

        /// <summary>
        /// Show or hide the OLTS menu
        /// </summary>
        /// <returns></returns>
        private static bool ShowOrHideRibbonMenus()
        {
            // Returns true when nothing is selected or when at least one selection is not an
            // OltsxMeasurement; the caller reads true as "disable the OLTS actions".
            var result = false;
            var measurements = ServiceRepository.MeasurementWindowService.SelectedMeasurements;
            if (measurements.Count > 0)
            {
                foreach (var measurement in measurements)
                    if (!(measurement is OltsxMeasurement))
                    {
                        result = true;
                        break;
                    }
            }
            else
                result = true;
            return result;
        }


        /// <summary>
        /// Show or hide the OLTS options on the ribbon
        /// </summary>
        internal void ShowHideOptions()
        {
            // This branch runs only when the selection is non-empty and every item is an
            // OltsxMeasurement.
            if (!ShowOrHideRibbonMenus())
            {
                // If the host does not retain the active tab, the OLTS tab becomes the selected
                // tab. Otherwise its current checked state is kept.
                oltsRibbonTab.Checked = !ServiceRepository.HaViewControllerService.RetainActiveTab || oltsRibbonTab.Checked;
                var files = IsBaseOltsxFile();

                ribbonButtonApplicationReport.Enabled = files;
                ribbonButtonApplyConfig.Enabled = files;
            }
            else
            {
                ribbonButtonApplicationReport.Enabled = false;
                ribbonButtonApplyConfig.Enabled = false;
            }
            // The plug's online report button follows the state just given to the application
            // report button.
            ServiceRepository.FastReporterHaService.GetService<PlugServices>().
                UpdateOnlineReportButtonStatus(ribbonButtonApplicationReport.Enabled);
            ribbonButtonItemOLTSMergeMeasurements.Enabled = ShouldEnableMergeTool();
            ribbonButtonFiberModeOlts.Enabled = ShouldEnable24FiberCreation();
        }

        /// <summary>
        /// Returns true if the merge tool should be enable
        /// </summary>
        private bool ShouldEnableMergeTool()
        {
            var selectedMeasurements = ServiceRepository.MeasurementWindowService.SelectedMeasurements;

            // At least two measurements are required, and a selected-type string containing a
            // comma disables merging.
            if (selectedMeasurements.Count <= 1 || ServiceRepository.MeasurementWindowService.SelectedType.Contains(","))
                return false;
            var selectedMeasurementsType = OltsFileProcessing.GetSelectedMeasurementsType(selectedMeasurements);
            // For example, three OLTS measurements that all report CanBeMerged enable the tool; if
            // any one of them cannot be merged, it stays disabled.
            if (selectedMeasurementsType == SelectedMeasurementsType.OLTS || selectedMeasurementsType == SelectedMeasurementsType.iOLTS)
                return selectedMeasurements.All(measurement => measurement.CanBeMerged);
            else
                return false;
        }

        /// <summary>
        /// Returns true if the 24 fibers creation should be enabled
        /// </summary>
        private bool ShouldEnable24FiberCreation()
        {
            // Every selected measurement must be of the Loss_MF type, and there must be more than
            // one. Two Loss_MF files give true and a single one gives false. An empty selection
            // passes All but has a count of zero, so it gives false.
            if (ServiceRepository.MeasurementWindowService.SelectedMeasurements.All(m => m.MeasurementType.Equals(Resources.Loss_MF)))
                // disable the button if only one bidir measurement is selected
                if (ServiceRepository.MeasurementWindowService.SelectedMeasurements.Count(m => m.MeasurementType.Equals(Resources.Loss_MF)) >
                    1)
                    return true;
            return false;
        }

        /// <summary>
        /// Enable or disable all the tools
        /// </summary>
        /// <param name="enabled">enable or disable</param>
        private void EnableDisableAllTools(bool enabled)
        {
            // The items set here are the top-level containers of the tools bar, so each enabled
            // state cascades to the button inside it.
            foreach (var item in ribbonPanelTools.Items)
                ((DevComponents.DotNetBar.BaseItem)item).Enabled = enabled;
        }

        /// <summary>
        /// The three panel click handlers do the same thing. Each one asks the host main form to
        /// validate, so a pending edit in the active control is validated when the user clicks on
        /// the ribbon.
        /// </summary>
        private void ribbonPanel1_Click(object sender, EventArgs e)
        {
            ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MainForm.Validate();
        }

        private void ribbonPanelTools_Click(object sender, EventArgs e)
        {
            ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MainForm.Validate();
        }

        private void ribbonPanelImport_Click(object sender, EventArgs e)
        {
            ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MainForm.Validate();
        }

        /// <summary>
        /// Attached to Click in the designer. The new state is saved at once, then the modal
        /// activity bar redraws the selected measurements under that mode.
        /// </summary>
        private void chkBoxVirtualBdr_CheckBoxCheckChanged(object sender, EventArgs e)
        {
            OLTSPlugProperties.Default.OpmMfVirtualBidirMode = chkBoxVirtualBdr.Checked;
            OLTSPlugProperties.Default.Save();
            DisplayActivityBar();
        }

        /// <summary>
        /// Same sequence as the virtual bidirectional box: store the setting, save it, then show
        /// the activity bar to redraw the measurements.
        /// </summary>
        private void chkBoxFiberMode_CheckBoxCheckChanged(object sender, EventArgs e)
        {
            OLTSPlugProperties.Default.OpmMfFiberMode = chkBoxFiberModeOlts.Checked;
            OLTSPlugProperties.Default.Save();
            DisplayActivityBar();
        }

        /// <summary>
        /// Displays an activity bar
        /// </summary>
        private void DisplayActivityBar()
        {
            // ShowDialog blocks until the Shown handler closes the bar. Only then is the bar
            // disposed.
            var activityBarProject = new ActivityBar("Progress")
            {
                Owner = ServiceRepository.MainFormService
            };

            // The refresh work is attached to Shown so that it runs only after the marquee bar is
            // visible.
            activityBarProject.Shown += activityBarProject_Shown;
            activityBarProject.ProgressBarStyle = Contracts.BaseProgressBarStyle.Marquee;
            activityBarProject.IsCancelSupported = false;
            activityBarProject.TopMost = false;
            activityBarProject.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
            activityBarProject.Dispose();
        }

        /// <summary>
        /// Runs inside ShowDialog. It pumps pending messages and forces a repaint first, so the bar
        /// is drawn before the refresh blocks the UI thread.
        /// </summary>
        private void activityBarProject_Shown(object sender, EventArgs e)
        {
            Application.DoEvents();
            ((ActivityBar)sender).Update();
            ((ActivityBar)sender).Refresh();

            // The host view is refreshed only if at least one selected measurement is of the
            // Loss_MF type. The bar is closed in either case.
            if (ServiceRepository.MeasurementWindowService.SelectedMeasurements.Where(
                m => m.MeasurementType.Equals(Resources.Loss_MF))?.Count() > 0)
                ServiceRepository.HaViewControllerService.Refresh(ServiceRepository.MeasurementWindowService
                                                                                   .SelectedMeasurements);
            ((ActivityBar)sender).Close();
        }

        private void ribbonButtonFiberMode_Click(object sender, EventArgs e)
        {
            // The enabled state of this button comes from ShouldEnable24FiberCreation, which
            // requires at least two Loss_MF measurements.
            OpmMfUnidirCreator.Check24FiberFilesCreation();
        }

        /// <summary>
        /// Saves the summary option and then refreshes the summary page that displays it.
        /// </summary>
        private void chkBoxNetworkApplicationSummary_CheckBoxCheckChanged(object sender, EventArgs e)
        {
            OLTSPlugProperties.Default.NetworkApplicationSummary = chkBoxNetworkApplicationSummary.Checked;
            OLTSPlugProperties.Default.Save();
            RefreshSummaryTabPage();
        }

        /// <summary>
        /// Refreshes the OpmMfSummaryTabPage if it's active
        /// </summary>
        private static void RefreshSummaryTabPage()
        {
            // Nothing is refreshed unless exactly one measurement is selected.
            if (ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>().SelectedMeasurements
                .Count != 1)
                return;

            var resultWindowService = ServiceRepository.FastReporterHaService.GetService<IResultWindowServices>();
            // The page is looked up by its key in the result window. If it is not present, the
            // method returns without doing anything.
            var summaryTabPage = (OpmMfSummaryTabPage)resultWindowService.GetTabPage("OpmMfSummaryTabpage");

            if (summaryTabPage is null)
                return;
            // A visible summary page is updated at once. A hidden one is only flagged with
            // IsUpdateRequired, so it knows its content no longer matches the setting.
            if (resultWindowService.SelectedTabPage is OpmMfSummaryTabPage)
                summaryTabPage.UpdateTabPage(ServiceRepository.FastReporterHaService
                                                              .GetService<IMeasurementWindowServices>().SelectedMeasurements);
            else
                summaryTabPage.IsUpdateRequired = true;
        }
    }
}
