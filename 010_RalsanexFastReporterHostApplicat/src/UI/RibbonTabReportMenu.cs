/*
 * A ribbon tab for report generation: it loads saved settings into its controls, shows up to four
 * recent-template buttons, and passes button clicks to the view controller's export methods. The
 * fields isExcelReportType, isIdentifiers, isStartReportViewer and isGenerateIndividual mirror the
 * state of the controls, are passed to every export call, and are mostly written back to
 * Settings.Default by the event handlers. The constructor wires services first, then the designer
 * controls, then loads options and recent templates, because both loads write into
 * designer-created items. The individual-report path checks the selected files, asks for an output
 * folder and then acts on the kind of starter report the first file's plug service returns.
 * RibbonBar_EnabledChanged pushes a bar's enabled state down through every nested item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.Editors;

using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.FastReporter.HostApplication.ReportingServices.UI;
using Ralsanex.FastReporter.HostApplication.UIConroller;

using Application = System.Windows.Forms.Application;

namespace Ralsanex.FastReporter.HostApplication.UI
{
    internal partial class RibbonTabReportMenu : UserControl
    {
        /// <summary>
        /// Service locator used throughout to resolve MainForm, ViewController, the measurement and
        /// file window services, settings and telemetry.
        /// </summary>
        private readonly FastReporterHaServices fastReporterHaService;
        private readonly ImportExportReportsOperation importExportReportsOperation;
        /// <summary>
        /// Only its ExtendSupportedTemplates filter is touched, in StartReportImportOperation.
        /// </summary>
        private readonly SpecializedSelectFile uCtlSpecializedSelectFile;

        /// <summary>
        /// The report-type flag is refreshed from the Excel button before each generate or
        /// recent-template export. The Export button uses whatever value was last stored.
        /// </summary>
        private bool isExcelReportType;
        /// <summary>
        /// Only the checkbox CheckedChanged and EnabledChanged handlers write these two flags, so
        /// they hold whatever those events last set.
        /// </summary>
        private bool isIdentifiers;
        private bool isStartReportViewer;
        private bool isGenerateIndividual;
        /// <summary>
        /// Template paths in most-recently-used order; entry i drives the button
        /// recentTemplate(i+1). GetRecentTemplate rebuilds it.
        /// </summary>
        private List<string> recentTemplateList;

        internal RibbonTabReportMenu()
        {
            fastReporterHaService = FastReporterHaServices.CreateInstance();
            importExportReportsOperation = new ImportExportReportsOperation();
            uCtlSpecializedSelectFile = new ReportingServices.UI.SpecializedSelectFile();

            InitializeComponent();

            // These calls must follow InitializeComponent because each one reads or writes
            // designer-created controls.
            EnableDisableOptions();
            GetRecentTemplate();
            SetIcons();
            SetSetFileNameComboDropDownWidth();

            // On a physical PC the setup panel keeps its designer size; otherwise it is capped at
            // 100 by 125 pixels.
            if (PlatformDetectionService.GetInstance().OnPhysicalPc)
                return;

            reportSetupPanel.MaximumSize = new Size(100, 125);
        }

        /// <summary>
        /// Silently ignores anything that is not a ButtonItem, and does nothing if the
        /// online-report bar does not exist.
        /// </summary>
        internal void AddGenerateOnlineReportButton(object button)
        {
            if (button == null || !(button is ButtonItem) || onlineReport == null)
                return;

            ButtonItem itemToAdd = button as ButtonItem;
            if (itemContainerForOnlineReport1 != null)
            {
                itemContainerForOnlineReport1.SubItems.Add(itemToAdd);

                // The designer starts the container with 30-pixel side margins. A second button
                // narrows them to 7 and a third removes them, so three buttons fit. With one
                // button, or four or more, the margins are left as they are.
                switch (itemContainerForOnlineReport1.SubItems.Count)
                {
                    case 2:
                        itemContainerForOnlineReport1.BackgroundStyle.MarginLeft = 7;
                        itemContainerForOnlineReport1.BackgroundStyle.MarginRight = 7;
                        break;
                    case 3:
                        itemContainerForOnlineReport1.BackgroundStyle.MarginLeft = 0;
                        itemContainerForOnlineReport1.BackgroundStyle.MarginRight = 0;
                        break;
                }
            }

            // The online-report bar is shown only once at least one button has been added.
            onlineReport.Visible = true;
        }

        /// <summary>
        /// Widens the file-name combo's dropdown so the original-filename entry plus 10 pixels
        /// fits; it never narrows it. Example: DropDownWidth 150 and text measuring 172 gives 182.
        /// </summary>
        private void SetSetFileNameComboDropDownWidth()
        {
            int maxWidth = cboSetFileNameBy.DropDownWidth;
            int emptyStringWidth = TextRenderer.MeasureText(cboOriginalFilename.Text, Font).Width + 10;

            if (emptyStringWidth > maxWidth)
                maxWidth = emptyStringWidth;

            cboSetFileNameBy.DropDownWidth = maxWidth;
        }

        private void SetIcons()
        {
            // The reduced size applies only to the import and export buttons; the other icons have
            // fixed sizes.
            var iconSize = IconManager.IconSize.SIZE32x32;
            if (!PlatformDetectionService.GetInstance().OnPhysicalPc)
                iconSize = IconManager.IconSize.SIZE16x16;

            IconManager.UpdateImages(ribBtnGenerateReport, @"Select-template.png", IconManager.IconSize.SIZE32x32);
            IconManager.UpdateImages(recentTemplate1, @"Excel.png", IconManager.IconSize.SIZE16x16);
            IconManager.UpdateImages(recentTemplate2, @"Excel.png", IconManager.IconSize.SIZE16x16);
            IconManager.UpdateImages(recentTemplate3, @"Excel.png", IconManager.IconSize.SIZE16x16);
            IconManager.UpdateImages(recentTemplate4, @"Excel.png", IconManager.IconSize.SIZE16x16);
            IconManager.UpdateImages(ribRadBtnExcelType, @"Excel.png", IconManager.IconSize.SIZE32x32);
            IconManager.UpdateImages(ribRadBtnPDFType, @"Logout-pdf.png", IconManager.IconSize.SIZE32x32);
            IconManager.UpdateImages(ribBtnImportReport, @"Import-template.png", iconSize);
            IconManager.UpdateImages(ribBtnExportReport, @"Export-template.png", iconSize);
        }

        /// <summary>
        /// Indexes beyond 3 fall through the switch, so list entries past the fourth have no button
        /// to toggle.
        /// </summary>
        internal void UpdateRecentTemplateGroup(bool isRecentTemplateButtonEnable)
        {
            for (int i = 0; i < recentTemplateList.Count; i++)
                EnableDisableRecentTemplateButton(i, isRecentTemplateButtonEnable);
        }

        private void EnableDisableRecentTemplateButton(int i, bool isRecentTemplateButtonEnable)
        {
            switch (i)
            {
                case 0:
                    recentTemplate1.Enabled = isRecentTemplateButtonEnable;
                    break;
                case 1:
                    recentTemplate2.Enabled = isRecentTemplateButtonEnable;
                    break;
                case 2:
                    recentTemplate3.Enabled = isRecentTemplateButtonEnable;
                    break;
                case 3:
                    recentTemplate4.Enabled = isRecentTemplateButtonEnable;
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the list from the saved MRU setting. When that setting is null or empty, four
        /// default English template paths under ReportTemplatePath are stored first; Save is not
        /// called here.
        /// </summary>
        private void GetRecentTemplate()
        {
            recentTemplateList = new List<string>();

            if (Settings.Default.MRURecentReportList == null || Settings.Default.MRURecentReportList.Count == 0)
            {
                string defaultPath = fastReporterHaService.GetService<IApplicationSetting>().ReportTemplatePath;
                
                if (PlatformDetectionService.GetInstance().OnPhysicalPc)
                {
                    Settings.Default.MRURecentReportList =
                        new ArrayList
                        {
                           Path.Combine(defaultPath, @"English\FIP\FIP Multi-Measurements.xls"),
                           Path.Combine(defaultPath, @"English\iOLM\iOLM.xls"), 
                           Path.Combine(defaultPath, @"English\OLTS\FasTest.xls"),
                           Path.Combine(defaultPath, @"English\OTDR\OTDR.xls")
                        };
                }
                else
                {
                    Settings.Default.MRURecentReportList = new ArrayList { 
                            Path.Combine(defaultPath, @"English\FIP\FIP Multi-Measurements.xls"),
                            Path.Combine(defaultPath, @"English\iOLM\iOLM.xls"), 
                            Path.Combine(defaultPath, @"English\OLTS\FasTest.xls"),
                            Path.Combine(defaultPath, @"English\OTDR\OTDR.xls")};
                }
            }

            // Every saved entry goes into the list, but only the first four get a button, because
            // GenerateTemplateButtons ignores higher indexes.
            for (int i = 0; i < Settings.Default.MRURecentReportList.Count; i++)
            {
                recentTemplateList.Add(Settings.Default.MRURecentReportList[i].ToString());
                GenerateTemplateButtons(i);
            }
        }

        /// <summary>
        /// Drops five characters at a time from the end until the text measures 240 pixels or less,
        /// then appends "...". The ellipsis is not measured, so the result can run slightly past
        /// 240. Example: a name measuring 262 pixels loses five characters per pass until it fits.
        /// </summary>
        private string GetProperSizeString(string text)
        {
            while (TextRenderer.MeasureText(text, Font).Width > 240)
            {
                text = text.Remove(text.Length - 5);
            }
            return text + @"...";
        }

        private void GenerateTemplateButtons(int index)
        {
            // A recent-template button is enabled only when the measurement window service exists
            // and has at least one selected measurement.
            bool buttonEnable = (fastReporterHaService.GetService<IMeasurementWindowServices>() != null) &&
                                fastReporterHaService.GetService<IMeasurementWindowServices>().SelectedMeasurements
                                                     .Count > 0;

            // The button shows the name without extension, possibly shortened, while the tooltip
            // keeps the full file name; recentTemplate_Click matches on either one.
            string recentFileName = Path.GetFileNameWithoutExtension(recentTemplateList[index]);
            if (TextRenderer.MeasureText(recentFileName, Font).Width > 240)
           {
               recentFileName = GetProperSizeString(recentFileName);
           }
            switch (index)
            {
                case 0:
                    recentTemplate1.Enabled = buttonEnable;
                    recentTemplate1.Text = recentFileName;
                    recentTemplate1.Tooltip = Path.GetFileName(recentTemplateList[index]);
                    break;
                case 1:
                    recentTemplate2.Enabled = buttonEnable;
                    recentTemplate2.Text = recentFileName;
                    recentTemplate2.Tooltip = Path.GetFileName(recentTemplateList[index]);
                    break;
                case 2:
                    recentTemplate3.Enabled = buttonEnable;
                    recentTemplate3.Text = recentFileName;
                    recentTemplate3.Tooltip = Path.GetFileName(recentTemplateList[index]);
                    break;
                case 3:
                    recentTemplate4.Enabled = buttonEnable;
                    recentTemplate4.Text = recentFileName;
                    recentTemplate4.Tooltip = Path.GetFileName(recentTemplateList[index]);
                    break;
            }
        }

        internal RibbonTabItem GetRibbonTab()
        {
            return reportRibbonTab;
        }

        /// <summary>
        /// Copies saved settings into the controls. An ExportFilterIndex of 1 selects PDF and any
        /// other value selects Excel. Combo index 0 means name files by identifiers and index 1
        /// means original file name.
        /// </summary>
        private void EnableDisableOptions()
        {
            ribChkBoxGenerateIndividualReport.Checked = Settings.Default.AllowSeparateReportGeneration;
            ribChkBoxStartReportViewer.Checked = Settings.Default.ChkViewerState;

            isIdentifiers = Settings.Default.checkByIdentifiers;
            cboSetFileNameBy.SelectedIndex = isIdentifiers ? 0 : 1;

            if (Settings.Default.ExportFilterIndex == 1)
            {
                ribRadBtnExcelType.Checked = false;
                ribRadBtnPDFType.Checked = true;
            }
            else
            {
                ribRadBtnExcelType.Checked = true;
                ribRadBtnPDFType.Checked = false;
            }

            isExcelReportType = ribRadBtnExcelType.Checked;

            // Individual generation and the report viewer exclude each other, so the viewer option
            // is disabled whenever individual generation is on.
            ribChkBoxStartReportViewer.Enabled = !ribChkBoxGenerateIndividualReport.Checked;
        }

        private void ribBtnImportReport_Click(object sender, EventArgs e)
        {
            StartReportImportOperation();
        }

        private void ribChkBoxStartReportViewer_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            isStartReportViewer = ribChkBoxStartReportViewer.Checked;
            // The viewer preference is saved as true only when the box is both checked and
            // enabled.
            Settings.Default.ChkViewerState = ribChkBoxStartReportViewer.Checked && ribChkBoxStartReportViewer.Enabled;
        }

        private void ribChkBoxGenerateIndividualReport_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            // Enable / Disable the StartReport option.
            Settings.Default.AllowSeparateReportGeneration = ribChkBoxGenerateIndividualReport.Checked;
            isGenerateIndividual = ribChkBoxGenerateIndividualReport.Checked;

            // Turning individual generation on disables the viewer option and clears its check;
            // turning it off only re-enables it.
            ribChkBoxStartReportViewer.Enabled = !ribChkBoxGenerateIndividualReport.Checked;

            if (ribChkBoxGenerateIndividualReport.Checked)
            {
                ribChkBoxStartReportViewer.Checked = false;
            }
        }

        private void ribBtnGenerateReport_Click(object sender, EventArgs e)
        {
            // Validating the main form commits any pending edits before the selected measurements
            // are read.
            fastReporterHaService.GetService<MainForm>().ValidateChildren();
            isExcelReportType = ribRadBtnExcelType.Checked;

            // The fifth argument is false here and true for the Export button; otherwise both
            // buttons pass the same flags. The tab is refreshed only when the export reports
            // success.
            if (fastReporterHaService.GetService<ViewController>().ExportReport(
                fastReporterHaService.GetService<IMeasurementWindowServices>().SelectedMeasurements,
                isExcelReportType, isGenerateIndividual, isStartReportViewer, false, isIdentifiers))
            {
                UpdateReportTab();
            }
        }

        /// <summary>
        /// Reloads options and the recent-template buttons from Settings, then redraws the
        /// container that holds the buttons.
        /// </summary>
        internal void UpdateReportTab()
        {
            EnableDisableOptions();
            GetRecentTemplate();
            itemContainer1.Refresh();
        }

        private void ribBtnExportReport_Click(object sender, EventArgs e)
        {
            fastReporterHaService.GetService<ViewController>().ExportReport(
                fastReporterHaService.GetService<IMeasurementWindowServices>().SelectedMeasurements,
                isExcelReportType, isGenerateIndividual, isStartReportViewer, true, isIdentifiers);
        }

        /// <summary>
        /// Index 0 selects naming by identifiers, and any other index selects the original file
        /// name. The setting is changed in memory but not saved here.
        /// </summary>
        private void comboBoxItem1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboSetFileNameBy.SelectedIndex == 0)
            {
                isIdentifiers = true;
                Settings.Default.checkByIdentifiers = true;
            }
            else
            {
                isIdentifiers = false;
                Settings.Default.checkByIdentifiers = false;
            }
        }

        /// <summary>
        /// Affects only the individual-report bar.
        /// </summary>
        internal void SetStarterPanelEnable(bool enabled)
        {
            individualReportPanel.Enabled = enabled;
        }

        /// <summary>
        /// Works inverted: passing true disables the five report bars and false enables them.
        /// SetReportPanelEnableState uses direct logic.
        /// </summary>
        internal void SetReportPanelVisible(bool visible)
        {
            reportTypePanel.Enabled = !visible;
            outputFormatPanel.Enabled = !visible;
            reportSetupPanel.Enabled = !visible;
            reportManagementPanel.Enabled = !visible;
            onlineReport.Enabled = !visible;
        }

        internal void SetReportPanelEnableState(bool status)
        {
            reportTypePanel.Enabled = status;
            outputFormatPanel.Enabled = status;
            reportSetupPanel.Enabled = status;
            reportManagementPanel.Enabled = status;
            onlineReport.Enabled = status;
        }

        /// <summary>
        /// The Excel and PDF buttons behave as a manual radio pair: each click sets one, clears the
        /// other and saves the filter index at once (0 for Excel, 1 for PDF).
        /// </summary>
        private void ribRadBtnExcelType_Click(object sender, EventArgs e)
        {
            isExcelReportType = true;
            ribRadBtnExcelType.Checked = true;
            ribRadBtnPDFType.Checked = false;
            Settings.Default.ExportFilterIndex = 0;
            Settings.Default.Save();
        }

        private void ribRadBtnPDFType_Click(object sender, EventArgs e)
        {
            isExcelReportType = false;
            ribRadBtnPDFType.Checked = true;
            ribRadBtnExcelType.Checked = false;
            Settings.Default.ExportFilterIndex = 1;
            Settings.Default.Save();
        }

        /// <summary>
        /// Clicking any report bar validates the main form, which commits the value of the control
        /// that had focus.
        /// </summary>
        private void ribbonPanel1_Click(object sender, EventArgs e)
        {
            fastReporterHaService.GetService<MainForm>().Validate();
        }

        private void reportTypePanel_Click(object sender, EventArgs e)
        {
            fastReporterHaService.GetService<MainForm>().Validate();
        }

        private void outputFormatPanel_Click(object sender, EventArgs e)
        {
            fastReporterHaService.GetService<MainForm>().Validate();
        }

        private void reportSetupPanel_Click(object sender, EventArgs e)
        {
            fastReporterHaService.GetService<MainForm>().Validate();
        }

        private void reportManagementPanel_Click(object sender, EventArgs e)
        {
            fastReporterHaService.GetService<MainForm>().Validate();
        }

        private void GenerateReportPanel_Click(object sender, EventArgs e)
        {
            fastReporterHaService.GetService<MainForm>().Validate();
        }

        /// <summary>
        /// Validates the selection before asking for a folder. All files must match the first
        /// file's FileType and runtime type, and job files are refused with a warning. An empty
        /// selection skips the type check.
        /// </summary>
        private void btnIndividualReport_Click(object sender, EventArgs e)
        {
            fastReporterHaService.GetService<MainForm>().Validate();

            var selectedFiles =
                    fastReporterHaService.GetService<IFileWindowServices>().SelectedFiles;

            if (selectedFiles.Count > 0)
            {
                string fileType = selectedFiles.FirstOrDefault()?.FileType;

                var type = selectedFiles.FirstOrDefault()?.GetType();

                // Example: two files with the same FileType but different classes fail this test
                // and show the same-type warning.
                if (!selectedFiles.All(
                    testFile => testFile.FileType == fileType && type == testFile.GetType()))
                {
                    MessageBox.Show(this, Resources.Message_IndividualReportForSameType, Application.ProductName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            if (selectedFiles.Any(t => t is BaseJobFile))
            {
                MessageBox.Show(this, Resources.Message_TestFLowJobFiles, Application.ProductName,
                                  MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The folder dialog opens at the last folder used for reports, or at the user's
            // Personal folder if none is saved.
            var fd = new FolderBrowserDialog
            {
                SelectedPath =
                    (!string.IsNullOrEmpty(Settings.Default.ApplicationReportPath)
                         ? Settings.Default.ApplicationReportPath
                         : Environment.GetFolderPath(Environment.SpecialFolder.Personal)),
                ShowNewFolderButton = true
            };

            if (fd.ShowDialog(fastReporterHaService.GetService<MainForm>()) != DialogResult.OK)
                return;

            GenerateIndividualReport(selectedFiles, fd.SelectedPath);
        }

        /// <summary>
        /// Asks the first file's plug service for a starter report, passing the list by ref so the
        /// service may replace it. A null result ends the operation without any message.
        /// </summary>
        private void GenerateIndividualReport(List<ITestFile> selectedFiles, string filePath)
        {
            IApplicationSetting applicationSetting = fastReporterHaService.GetService<IApplicationSetting>();
            var report =
                ((IUiPlugService)selectedFiles[0].PrimaryPlugService).ReportingServices.GetStarterReport(ref selectedFiles, filePath);

            if (report == null)
                return;

            switch (report.ReportType)
            {
                case StarterReportType.CancelOperation:
                    return;
                case StarterReportType.PdfReportGenerated:
                    {
                        // The PDF is opened only if the file really exists. Only then are the
                        // folder remembered and telemetry sent.
                        if (!File.Exists(report.FilePath))
                            return;
                        Process.Start(report.FilePath);
                        Settings.Default.ApplicationReportPath = filePath;
                        OnlineApplicationReportTelemetryOperations();
                        break;
                    }
                // For several PDFs, the message shows the folder of the returned path instead of
                // opening a file.
                case StarterReportType.MultiplePdfReportGenerated:
                    MessageBox.Show(fastReporterHaService.GetService<MainForm>(),
                                    Resources.MultipleStarterReportGenerated + " " +
                                    Path.GetDirectoryName(report.FilePath), Application.ProductName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information,
                                    MessageBoxDefaultButton.Button1);
                    OnlineApplicationReportTelemetryOperations();
                    break;
                // Both of these report types go through the Excel template export. Any type not
                // listed falls to the default branch and shows the generic warning.
                case StarterReportType.KnownReportFromSystem:
                case StarterReportType.ExcelReportGeneration:
                    GenerateExcelReport(selectedFiles, applicationSetting, report, filePath);
                    OnlineApplicationReportTelemetryOperations();
                    break;
                default:
                    ShowMessage();
                    break;

            }
        }

        /// <summary>
        /// Counts are taken from the currently selected measurements, not from the files passed in,
        /// and are sent as the "Individual Report" event.
        /// </summary>
        void OnlineApplicationReportTelemetryOperations()
        {
            Dictionary<string, double> measurementCounts;
            Ralsanex.FastReporter.Common.Utilities.GetMeasurementCounts(fastReporterHaService.GetService<IMeasurementWindowServices>().SelectedMeasurements, out measurementCounts);
            fastReporterHaService.GetService<ITelemetryClient>().TrackEventByMeasurement("Individual Report", measurementCounts);
        }

        private void ShowMessage()
        {
            MessageBox.Show(this, Resources.Message_IndividualReportDefault, Application.ProductName,
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// The template path is built by plain concatenation with no separator added. For example,
        /// a root of C:\Templates and a FilePath of \English\OTDR\OTDR.xls gives
        /// C:\Templates\English\OTDR\OTDR.xls; when the template file does not exist, the generic
        /// warning is shown.
        /// </summary>
        private void GenerateExcelReport(List<ITestFile> selectedFiles, IApplicationSetting applicationSetting,
                                         StarterReportDetails report, string exportPath)
        {
            string templatePath = applicationSetting.ReportTemplatePath + report.FilePath;
            var measurements = fastReporterHaService.GetService<IMeasurementWindowServices>().SelectedMeasurements;
            if (File.Exists(templatePath))
            {
                // With more than one file, the fourth argument is true and the fifth false; with a
                // single file they are reversed.
                var isMultipleFile = selectedFiles.Count > 1;

                List<string> reportPath =
                    fastReporterHaService.GetService<ViewController>().ExportReportFromRecentTemplate(
                                                                    measurements,
                                                                    templatePath,
                                                                    false,
                                                                    isMultipleFile,
                                                                    !isMultipleFile,
                                                                    false, true, exportPath);
                // The virtual-files flag is reset after every export from this path.
                fastReporterHaService.GetService<ViewController>().IsVirtualFilesReport = false;
                Settings.Default.ApplicationReportPath = exportPath;

                // More than one output path shows a message naming the export folder, exactly one
                // is opened directly, and none does nothing.
                if (reportPath.Count > 1)
                {
                    MessageBox.Show(fastReporterHaService.GetService<MainForm>(),
                                    Resources.MultipleStarterReportGenerated + " " + exportPath,
                                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information,
                                    MessageBoxDefaultButton.Button1);
                }
                else if (reportPath.Count > 0)
                {
                    Process.Start(reportPath[0]);
                }
            }
            else
            {
                ShowMessage();
            }
        }

        /// <summary>
        /// Together with the CheckedChanged handler, this keeps the viewer flag true only while the
        /// box is both enabled and checked, so disabling the box clears the flag.
        /// </summary>
        private void ribChkBoxStartReportViewer_EnabledChanged(object sender, EventArgs e)
        {
            isStartReportViewer = ribChkBoxStartReportViewer.Enabled && ribChkBoxStartReportViewer.Checked;
        }

        /// <summary>
        /// Finds the clicked button's template by its displayed name or, failing that, by its
        /// tooltip file name. Example: Text "OTDR" or Tooltip "OTDR.xls" matches
        /// ...\English\OTDR\OTDR.xls. The tooltip match is what finds names that were shortened
        /// with "...".
        /// </summary>
        private void recentTemplate_Click(object sender, EventArgs e)
        {
            fastReporterHaService.GetService<MainForm>().Validate();
            isExcelReportType = ribRadBtnExcelType.Checked;
            int i = recentTemplateList.IndexOf(recentTemplateList.FirstOrDefault(
                x => Path.GetFileNameWithoutExtension(x.ToString()) == (sender as ButtonItem)?.Text ||
                     Path.GetFileName(x.ToString()) == (sender as ButtonItem)?.Tooltip));

            fastReporterHaService.GetService<ViewController>().ExportReportFromRecentTemplate(
                fastReporterHaService.GetService<IMeasurementWindowServices>().SelectedMeasurements,
                recentTemplateList[i], isExcelReportType, isGenerateIndividual, isStartReportViewer,
                isIdentifiers);

            // The buttons are rebuilt from Settings after every export from a recent template.
            GetRecentTemplate();
            itemContainer1.Refresh();
        }

        private void StartReportImportOperation()
        {
            // The import starts from the report template root. The template filter is set only
            // after StartImportReportOperation returns: "*.xls" when Excel is registered,
            // otherwise "*.rpt".
            importExportReportsOperation.SelectedReportPath =
                fastReporterHaService.GetService<IApplicationSetting>().ReportTemplatePath;
            importExportReportsOperation.StartImportReportOperation(false);
            uCtlSpecializedSelectFile.ExtendSupportedTemplates =
                CheckExcelInstalled() ? "*.xls" : "*.rpt";
        }

        /// <summary>
        /// Looks up the Excel.Application COM ProgID; GetTypeFromProgID returns null when it is not
        /// registered. Excel itself is not started.
        /// </summary>
        private static bool CheckExcelInstalled()
        {
            bool isExcelInstalled = true;
            if (Type.GetTypeFromProgID("Excel.Application") == null)
            {
                isExcelInstalled = false;
            }

            return isExcelInstalled;
        }

        /// <summary>
        /// Wired to the report-type, output-format and management bars. It copies the bar's new
        /// enabled state onto every item and, recursively, onto their sub-items.
        /// </summary>
        private void RibbonBar_EnabledChanged(object sender, EventArgs e)
        {
            bool enabled = ((RibbonBar)sender).Enabled;

            foreach (BaseItem item in ((RibbonBar)sender).Items)
            {
                item.Enabled = enabled;
                SetEnableDisableSubItems(item, enabled);
            }
        }

        /// <summary>
        /// Depth-first walk over every sub-item, setting each one before visiting its children.
        /// </summary>
        private static void SetEnableDisableSubItems(BaseItem item, bool enabled)
        {
            foreach (BaseItem subItem in item.SubItems)
            {
                subItem.Enabled = enabled;
                SetEnableDisableSubItems(subItem, enabled);
            }
        }
    }
}
