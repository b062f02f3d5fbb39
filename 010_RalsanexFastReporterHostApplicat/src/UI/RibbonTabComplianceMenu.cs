/*
 * Builds the compliance ribbon tab, from which the user defines, selects, views, imports, exports
 * and deletes job compliance templates and runs the chosen template against the selected files.
 * The recent-template combo box mirrors the MRU list kept in application settings. A dictionary
 * maps each combo index to the template's full path, and a second setting holds the last chosen
 * path so the selection can be restored. Running a template loads it as XML and reads its
 * MeasurementType entries. It adds rows for files the template cannot check, merges rows from each
 * matching validator plug-in, and shows a report or a compliant message. Button states come from
 * several rule methods whose call order matters, and they are reapplied whenever a ribbon bar's
 * enabled state changes.
 */
namespace Ralsanex.FastReporter.HostApplication.UI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;
    using Common.UI.Controls;
    using ContractLayer;
    using ContractLayer.Classes;
    using ContractLayer.Interfaces;
    using DevComponents.DotNetBar;
    using FastReporterServices;
    using Job_Validator;
    using Ralsanex.FastReporter.HostApplication.Dialogs;
    using Ralsanex.FastReporter.HostApplication.DockContent;
    using Ralsanex.FastReporter.HostApplication.PlugOperations;
    using Ralsanex.FastReporter.HostApplication.Project_Control;
    using Ralsanex.FastReporter.HostApplication.Properties;
    using Ralsanex.FastReporter.HostApplication.UI.Dialogs;
    using Ralsanex.FastReporter.Otdr.AXS;
    using CommonResources = Ralsanex.FastReporter.Common.Properties.Resources;

    internal sealed class RibbonTabComplianceMenu : UserControl
    {
        /// <summary>
        /// Key is the combo box index and value is the template's full path. GetRecentTemplate
        /// fills both together, so key i always names the item shown at index i.
        /// </summary>
        private readonly Dictionary<int, string> dictionaryRecentJcTemplate;

        /// <summary>
        /// Service locator used to reach the main form, settings, plug-in manager, file window and
        /// other shared services.
        /// </summary>
        private readonly FastReporterHaServices fastReporterHaService;

        private System.ComponentModel.IContainer components;

        private RibbonControl ribbonComplianceMenuControl;

        internal RibbonPanel compliancePanel;

        private RibbonTabItem complianceRibbonTab;

        private ButtonItem btnDefine;

        private ButtonItem btnExecute;

        private ItemContainer validatorTemplateItemContainer1;

        private LabelItem labelItem1;

        private ItemContainer validatorTemplateItemContainer2;

        private ButtonItem btnSelect;

        private ButtonItem btnView;

        private ItemContainer managementItemContainer;

        private ButtonItem btnImport;

        private ButtonItem btnExport;

        private ButtonItem btnDelete;

        private SuperTooltip superTooltip1;

        private ComboBoxItem comboBoxRecentTemplates;

        /// <summary>
        /// The four ribbon bars are public, and the enable rules read their Enabled state before
        /// turning on any button inside them.
        /// </summary>
        public RibbonBar definePanel;

        public RibbonBar executePanel;

        public RibbonBar managementPanel;

        public RibbonBar complianceTemplatePanel;

        internal RibbonTabComplianceMenu()
        {
            // The designer controls must exist before the DPI settings are read from and applied
            // to this control tree.
            this.InitializeComponent();
            this.dictionaryRecentJcTemplate = new Dictionary<int, string>();
            this.fastReporterHaService = FastReporterHaServices.CreateInstance();
            DpiSettings settings = new DpiSettings();
            settings.GetControlSettings(this);
            settings.SetControlSettings(this);
        }

        internal void UpdateComplianceMenu(bool status)
        {
            // The Execute button turns on only when its bar is enabled, the caller's status is
            // true, and a recent template is both listed and selected.
            this.btnExecute.Enabled = this.executePanel.Enabled && status && (this.comboBoxRecentTemplates.Items.Count > 0) && !(this.comboBoxRecentTemplates.SelectedIndex == -1);
        }

        internal void UpdateRecentTemplateList()
        {
            // Rebuilds the list first; the next calls read its item count and dictionary. The
            // template-count rule runs last because it overrides the Select, Delete and Export
            // states set by EnableDisableControls.
            this.GetRecentTemplate();
            this.EnableDisableControls();
            this.SetCurrentTemplate();
            this.EnableDisableControlsByTemplateCount();
        }

        internal RibbonTabItem GetRibbonTab()
        {
            // Same refresh as UpdateRecentTemplateList but without the separate SetCurrentTemplate
            // call; EnableDisableControls still selects a template whenever the list has items.
            // Icons are applied before the tab is handed to the caller.
            this.GetRecentTemplate();
            this.EnableDisableControls();
            this.EnableDisableControlsByTemplateCount();
            this.SetIcons();
            return this.complianceRibbonTab;
        }

        private void SetIcons()
        {
            IconManager.UpdateImages(this.btnDefine, "Create-Validator.png", IconManager.IconSize.SIZE24x24);
            IconManager.UpdateImages(this.btnExecute, "Start.png", IconManager.IconSize.SIZE24x24);
            IconManager.UpdateImages(this.btnSelect, "Select Validator.png", IconManager.IconSize.SIZE24x24);
            IconManager.UpdateImages(this.btnView, "View-Edit Validator.png", IconManager.IconSize.SIZE24x24);
            IconManager.UpdateImages(this.btnDelete, "Delete Validator.png", IconManager.IconSize.SIZE16x16);
            IconManager.UpdateImages(this.btnImport, "Import Validator Template.png", IconManager.IconSize.SIZE16x16);
            IconManager.UpdateImages(this.btnExport, "Export Validator.png", IconManager.IconSize.SIZE16x16);
        }

        ////Enable_disabled compliance controls based on recent template list.
        private void EnableDisableControls()
        {
            // With recent templates present, one is selected first, so later reads of
            // SelectedIndex get a real index.
            if (this.comboBoxRecentTemplates.Items.Count > 0)
            {
                this.SetCurrentTemplate();

                if (this.managementPanel.Enabled)
                {
                    // Delete and Export follow the management bar only when it is enabled;
                    // otherwise their current state is kept.
                    this.btnDelete.Enabled = true;
                    this.btnExport.Enabled = true;
                }

                this.btnView.Enabled = this.complianceTemplatePanel.Enabled;
            }
            else
            {
                this.btnView.Enabled = false;
            }
        }

        ////Used to get the recent template list and add it in the recent templates combo box.
        private void GetRecentTemplate()
        {
            // Both collections are cleared together so combo indexes and dictionary keys stay
            // aligned from zero.
            this.comboBoxRecentTemplates.Items.Clear();
            this.dictionaryRecentJcTemplate.Clear();

            if ((Settings.Default.MRURecentJobValidatorTemplateList == null) || (Settings.Default.MRURecentJobValidatorTemplateList.Count == 0))
            {
                if (Settings.Default.MRURecentJobValidatorTemplateList == null)
                {
                    // An empty list replaces a missing one so the loop below and later Count
                    // checks in the delete handler have a list to use.
                    Settings.Default.MRURecentJobValidatorTemplateList = new System.Collections.ArrayList();
                }
            }

            for (int i = 0; i < Settings.Default.MRURecentJobValidatorTemplateList.Count; i++)
            {
                string fileName = Settings.Default.MRURecentJobValidatorTemplateList[i].ToString();
                // Strips the last seven characters, the length of ".JCTmpl", from the file name.
                // For example, "D:\T\Span.JCTmpl" is shown as "Span".
                string recentName = Path.GetFileName(fileName).Remove(Path.GetFileName(fileName).Length - ".JCTmpl".Length);
                this.comboBoxRecentTemplates.Items.Add(recentName);
                this.dictionaryRecentJcTemplate.Add(i, fileName);
            }
        }

        private void EnableDisableControlsByTemplateCount()
        {
            // Counts files in the default template folder whose extension is exactly ".JCTmpl",
            // compared case-sensitively. A template in that folder enables these buttons even if
            // the recent list is empty.
            bool templateExists = Directory.GetFiles(this.fastReporterHaService.GetService<IApplicationSetting>().DefaultJobValidatorProjectTemplatePath).Count(x => Path.GetExtension(x) == ".JCTmpl") > 0;
            this.btnSelect.Enabled = templateExists && this.complianceTemplatePanel.Enabled;
            this.btnDelete.Enabled = templateExists && this.managementPanel.Enabled;
            this.btnExport.Enabled = templateExists && this.managementPanel.Enabled;
        }

        private void SetCurrentTemplate()
        {
            // Restores the stored selection when its path is still in the recent list; otherwise
            // it falls back to the first item. With an empty list, nothing is selected and
            // SelectedIndex stays as it was.
            if (!string.IsNullOrEmpty(Settings.Default.RecentSelectedJobComplianceTemplate))
            {
                if (this.dictionaryRecentJcTemplate.Values.Contains(Settings.Default.RecentSelectedJobComplianceTemplate))
                {
                    // Because keys equal combo indexes, the matching key is the index to select.
                    // Setting it raises SelectedIndexChanged, which writes the same path back to
                    // settings.
                    this.comboBoxRecentTemplates.SelectedIndex = this.dictionaryRecentJcTemplate.FirstOrDefault(x => x.Value == Settings.Default.RecentSelectedJobComplianceTemplate).Key;
                }
                else
                {
                    if (this.comboBoxRecentTemplates.Items.Count > 0)
                    {
                        this.comboBoxRecentTemplates.SelectedIndex = 0;
                    }
                }
            }
            else if (this.comboBoxRecentTemplates.Items.Count > 0)
            {
                this.comboBoxRecentTemplates.SelectedIndex = 0;
            }
        }

        private void btnDefine_Click(object sender, EventArgs e)
        {
            // Form.Validate commits any pending edit in the focused control of the main form
            // before a dialog opens.
            this.fastReporterHaService.GetService<MainForm>().Validate();
            JobValidatorForm jobValidatorForm = this.fastReporterHaService.GetService<JobValidatorForm>();
            // UpdateJobValidator with no path prepares the form for a new template. The dialog
            // opens only when IsPlugSupported is set, and then the Execute state is refreshed.
            jobValidatorForm.UpdateJobValidator();

            if (jobValidatorForm.IsPlugSupported)
            {
                jobValidatorForm.ShowDialog(this.fastReporterHaService.GetService<MainForm>());
                this.UpdateComplianceTab();
            }
        }

        private void UpdateComplianceTab()
        {
            // Execute is enabled only when its bar is enabled, at least one file is open in the
            // files window, and a recent template is selected; every other case turns it off.
            if (this.executePanel.Enabled)
            {
                if (this.fastReporterHaService.GetService<FilesWindow>()?.OpenedFileList?.Count > 0)
                {
                    this.btnExecute.Enabled = this.comboBoxRecentTemplates.Items.Count > 0 && !(this.comboBoxRecentTemplates.SelectedIndex == -1);
                    return;
                }
            }

            this.btnExecute.Enabled = false;
        }

        private void btnExecute_Click(object sender, EventArgs e)
        {
            try
            {
                // Lists the template folder only to probe it. An unreadable or missing folder
                // shows a message and ends the run before any template is loaded.
                Directory.GetFiles(this.fastReporterHaService.GetService<IApplicationSetting>().DefaultJobValidatorProjectTemplatePath);
            }
            catch (UnauthorizedAccessException)
            {
                MessageBox.Show(this.fastReporterHaService.GetService<MainForm>(), Resources.Message_JCTemplate_ReadOnly, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            catch (DirectoryNotFoundException)
            {
                MessageBox.Show(this.fastReporterHaService.GetService<MainForm>(), Resources.Message_JobComplianceTemplateNotFound, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            this.fastReporterHaService.GetService<MainForm>().Validate();
            bool isCompliant = true;
            XmlDocument compTemplate = new XmlDocument();
            ComplianceValidatorResults compResult = new ComplianceValidatorResults();
            // The selected combo index is used as the dictionary key to get the template path.
            string templateFileName = this.dictionaryRecentJcTemplate[this.comboBoxRecentTemplates.SelectedIndex];

            if (File.Exists(templateFileName))
            {
                try
                {
                    compTemplate.Load(templateFileName);
                    // A template with no MeasurementType elements yields an empty list. The run
                    // then stops with the mismatch message before any file is checked.
                    List<string> templateTypes = this.GetTemplateMeasurementType(compTemplate);

                    if (templateTypes != null && templateTypes.Any())
                    {
                        // Each selected file is checked in one of three ways. A job file is
                        // checked per measurement, using its test identifier and measurement type.
                        // A local job file uses its job name and file-window type. Any other file
                        // uses its file name and type, and AXS files report the AXS filter text as
                        // their type.
                        foreach (var files in this.fastReporterHaService.GetService<IFileWindowServices>().SelectedFiles.ToList())
                        {
                            if (files is BaseJobFile)
                            {
                                foreach (IMeasurement measurement in files.Measurements)
                                {
                                    this.ValidateFileTypes(templateTypes, compResult, measurement.JobFileDetails.TestIdentifierName, measurement.MeasurementType);
                                }
                            }
                            else if (files is BaseLocalJobFile)
                            {
                                this.ValidateFileTypes(templateTypes, compResult, (files as BaseLocalJobFile).JobName, files.FileWindowInfo.Type.Value.ToString());
                            }
                            else
                            {
                                this.ValidateFileTypes(templateTypes, compResult, Path.GetFileName(files.FileName), (files is AxsTestFile) ? CommonResources.AxsFilter : files.FileType);
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(Resources.MeasurementTypeMismatchMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    // Only plug-ins that have validator info and whose measurement family (from
                    // GetPlugName) is listed in the template get to validate the selection. Rows
                    // from these plug-ins are merged into the same table and mark the run as not
                    // compliant.
                    foreach (IUiPlugService plug in this.fastReporterHaService.GetService<PluginManager>().Plugs)
                    {
                        if (plug.GetValidatorInfo() != null)
                        {
                            string type = this.GetPlugName(plug.SupportedMeasurementCombination);

                            if (templateTypes.Contains(type))
                            {
                                ComplianceValidatorResults plugResult = plug.ComplianceResultTable(this.fastReporterHaService.GetService<IFileWindowServices>().SelectedFiles, compTemplate);

                                if (plugResult.Rows.Count > 0)
                                {
                                    compResult.Merge(plugResult);
                                    isCompliant = false;
                                }
                            }
                        }
                    }

                    // The plug-ins' auto-correction is offered behind the FR2-FC option, as the compliance and report panels are.
                    bool canAutoCorrect = this.fastReporterHaService.GetService<IOptionServices>().GetOption("FR2-FC").IsOptionActivated;
                    this.ShowErrorReport(compResult, templateFileName, isCompliant, canAutoCorrect ? results => this.AutoCorrect(results, compTemplate, templateTypes) : (Func<ComplianceValidatorResults, ComplianceValidatorResults>)null);
                }
                catch (Exception)
                {
                    MessageBox.Show(Resources.Msg_JobValidatorTemplateCorrupted, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show(Resources.Message_JobComplianceTemplateNotFound, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void ValidateFileTypes(List<string> templateMeasurementTypes, ComplianceValidatorResults compResult, string fileName, string fileType)
        {
            // Adds at most one row per file, with six columns: file name, display family, the
            // selection category, the reason, and two "---" placeholders. An unsupported type
            // gives the non-supported reason. A supported type missing from the template gives the
            // not-selected reason. For example, a "BDR" file checked against a template listing
            // only "FIP" gets a row with type "OTDR".
            if (!IsTemplateSupportSelectedFile(fileType))
            {
                DataRow newRow = compResult.NewRow();
                newRow[0] = fileName;
                newRow[1] = GetMeasurementFileType(fileType);
                newRow[2] = Resources.Measurement_Selection;
                newRow[3] = Resources.Non_Supported_File;
                newRow[4] = "---";
                newRow[5] = "---";
                compResult.Rows.Add(newRow);
            }
            else if (!SelectedCorrectMeasurement(templateMeasurementTypes, fileType))
            {
                DataRow newRow = compResult.NewRow();
                newRow[0] = fileName;
                newRow[1] = GetMeasurementFileType(fileType.ToUpper());
                newRow[2] = Resources.Measurement_Selection;
                newRow[3] = Resources.MeasurementTypeNotSelected;
                newRow[4] = "---";
                newRow[5] = "---";
                compResult.Rows.Add(newRow);
            }
        }

        private void ShowErrorReport(ComplianceValidatorResults compResult, string templatePath, bool isCompliant, Func<ComplianceValidatorResults, ComplianceValidatorResults> autoCorrect)
        {
            // The report dialog receives the auto-correct delegate, which may be null, and the
            // main form gets focus back afterwards. With no rows and a compliant run, only the
            // all-compliant message is shown.
            if ((compResult != null) && (compResult.Rows.Count > 0))
            {
                JobComplianceErrorSummaryReport errorSummaryReport = new JobComplianceErrorSummaryReport(compResult, templatePath, autoCorrect);
                errorSummaryReport.ShowDialog(this.fastReporterHaService.GetService<MainForm>());
                this.fastReporterHaService.GetService<MainForm>().Focus();
            }
            else
            {
                if (isCompliant)
                {
                    MessageBox.Show(Resources.AllFilesCompliantMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Each plug-in that validated the files corrects its own rows of the results and gives them back with their
        /// status; the rows of no plug-in (files the template does not take) stay as they are.
        /// </summary>
        private ComplianceValidatorResults AutoCorrect(ComplianceValidatorResults compResult, XmlDocument compTemplate, List<string> templateTypes)
        {
            // Rows with no AutoCorrectStatus value are carried over unchanged into the new table.
            var corrected = new ComplianceValidatorResults();
            foreach (DataRow row in compResult.Rows)
            {
                if (row["AutoCorrectStatus"] == DBNull.Value)
                {
                    corrected.ImportRow(row);
                }
            }

            foreach (IUiPlugService plug in this.fastReporterHaService.GetService<PluginManager>().Plugs)
            {
                if (plug.GetValidatorInfo() != null && templateTypes.Contains(this.GetPlugName(plug.SupportedMeasurementCombination)))
                {
                    // Each matching plug-in gets the whole original table and the current file
                    // selection, and its corrected rows are merged into the result that the report
                    // displays.
                    corrected.Merge(plug.AutoCorrectComplianceErrors(compResult, this.fastReporterHaService.GetService<IFileWindowServices>().SelectedFiles, compTemplate));
                }
            }

            return corrected;
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            this.fastReporterHaService.GetService<MainForm>().Validate();
            string recentTemplate = string.Empty;

            // The current selection, when present, is passed to the dialog as its initial choice;
            // otherwise an empty path is passed.
            if (this.comboBoxRecentTemplates.SelectedIndex != -1)
            {
                if (this.comboBoxRecentTemplates.Items.Count > 0 && this.dictionaryRecentJcTemplate != null)
                {
                    recentTemplate = this.dictionaryRecentJcTemplate[this.comboBoxRecentTemplates.SelectedIndex];
                }
            }

            SelectJobComplianceTemplate selectComplianceTemplate = new SelectJobComplianceTemplate(this.fastReporterHaService.GetService<IApplicationSetting>().DefaultJobValidatorProjectTemplatePath, recentTemplate);

            // The dialog is shown only when it found no error while loading the template folder.
            if (!selectComplianceTemplate.ErrorExists)
            {
                if (selectComplianceTemplate.ShowDialog(this.fastReporterHaService.GetService<MainForm>()) == DialogResult.OK)
                {
                    if (!string.IsNullOrEmpty(selectComplianceTemplate.SelectedTemplate))
                    {
                        // The chosen template is added to the MRU list and stored as the selection
                        // before the list is rebuilt, so SetCurrentTemplate selects it in the
                        // refreshed combo box.
                        this.fastReporterHaService.GetService<MruManager>().AddRecentJobValidatorTemplateList(selectComplianceTemplate.SelectedTemplate);
                        Settings.Default.RecentSelectedJobComplianceTemplate = selectComplianceTemplate.SelectedTemplate;
                        this.GetRecentTemplate();
                        this.EnableDisableControls();
                        this.SetCurrentTemplate();
                        this.UpdateComplianceTab();
                    }
                }
            }
        }

        /// <summary>
        /// Maps a plug-in's supported measurement list to one family name, checking OTDR, then FIP,
        /// then iOLM. A list containing both "BDR" and "FIP" gives "OTDR", and a list matching none
        /// gives an empty string.
        /// </summary>
        private string GetPlugName(List<string> lstType)
        {
            string plugName = string.Empty;

            if (lstType.Contains("OTDR") || lstType.Contains("BDR"))
            {
                plugName = "OTDR";
            }
            else if (lstType.Contains("FIP") || lstType.Contains("MF FIP"))
            {
                plugName = "FIP";
            }
            else if (lstType.Contains("iOLM") || lstType.Contains("iOLM BDR") || lstType.Contains(CommonResources.MeasurementTypeIOLM_Config))
            {
                plugName = "iOLM";
            }

            return plugName;
        }

        private List<string> GetTemplateMeasurementType(XmlDocument complianceTemplate)
        {
            List<string> templateTypes = new List<string>();

            // Collects the inner text of every MeasurementType element anywhere in the document,
            // in document order and with duplicates kept.
            foreach (XmlElement element in complianceTemplate.GetElementsByTagName("MeasurementType"))
            {
                templateTypes.Add(element.InnerText);
            }

            return templateTypes;
        }

        private static bool IsTemplateSupportSelectedFile(string measurementTypes)
        {
            // Compares in upper case, so "otdr" and "Mf Fip" are accepted. The value is not
            // trimmed. "JOB" is also accepted, and a file of that type always passes
            // SelectedCorrectMeasurement.
            return measurementTypes.ToUpper().Equals("OTDR".ToUpper()) ||
                    measurementTypes.ToUpper().Equals("BDR".ToUpper()) ||
                    measurementTypes.ToUpper().Equals("FIP".ToUpper()) ||
                    measurementTypes.ToUpper().Equals("MF FIP".ToUpper()) ||
                    measurementTypes.ToUpper().Equals("iOLM".ToUpper()) ||
                    measurementTypes.ToUpper().Equals("iOLM BDR".ToUpper()) ||
                    measurementTypes.ToUpper().Equals(CommonResources.MeasurementTypeIOLM_Config.ToUpper()) ||
                    measurementTypes.ToUpper() == "JOB";
        }

        private static string GetMeasurementFileType(string fileTypes)
        {
            string type;

            // Groups related types under one family name for display. The exact value "OPMPPM"
            // becomes "OPM, PPM", and any other value is shown unchanged.
            if (fileTypes.ToUpper().Equals("OTDR".ToUpper()) || fileTypes.ToUpper().Equals("BDR".ToUpper()))
            {
                type = "OTDR";
            }
            else if (fileTypes.ToUpper().Equals("FIP".ToUpper()) || fileTypes.ToUpper().Equals("MF FIP".ToUpper()))
            {
                type = "FIP";
            }
            else if (fileTypes.ToUpper().Equals("iOLM".ToUpper()) || fileTypes.ToUpper().Equals("iOLM BDR".ToUpper()) || fileTypes.ToUpper().Equals(CommonResources.MeasurementTypeIOLM_Config.ToUpper()))
            {
                type = "iOLM";
            }
            else if (fileTypes == "OPMPPM")
            {
                type = "OPM, PPM";
            }
            else
            {
                type = fileTypes;
            }

            return type;
        }

        private static bool SelectedCorrectMeasurement(List<string> templateMeasurementTypes, string selectedTypes)
        {
            bool found = false;
            string fileType;

            // Trims and upper-cases the file type, then maps it to the family names used in
            // templates. For example, " iolm bdr" becomes "iOLM", and an unknown "opm" becomes
            // "OPM".
            if (selectedTypes.Trim().ToUpper().Equals("BDR".ToUpper()))
            {
                fileType = "OTDR";
            }
            else if (selectedTypes.Trim().ToUpper().Equals("iOLM BDR".ToUpper()))
            {
                fileType = "iOLM";
            }
            else if (selectedTypes.Trim().ToUpper().Equals(CommonResources.MeasurementTypeIOLM_Config.ToUpper()))
            {
                fileType = "iOLM";
            }
            else if (selectedTypes.Trim().ToUpper().Equals("OTDR".ToUpper()))
            {
                fileType = "OTDR";
            }
            else if (selectedTypes.Trim().ToUpper().Equals("iOLM".ToUpper()))
            {
                fileType = "iOLM";
            }
            else if (selectedTypes.Trim().ToUpper().Equals("FIP".ToUpper()) || selectedTypes.Trim().ToUpper().Equals("MF FIP".ToUpper()))
            {
                fileType = "FIP";
            }
            else
            {
                fileType = selectedTypes.Trim().ToUpper();
            }

            // The lookup in the template list is case-sensitive. Only the untrimmed exact value
            // "JOB" bypasses it.
            if (templateMeasurementTypes.Contains(fileType) || selectedTypes == "JOB")
            {
                found = true;
            }

            return found;
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            this.fastReporterHaService.GetService<MainForm>().Validate();
            JobValidatorForm jobValidatorForm = this.fastReporterHaService.GetService<JobValidatorForm>();
            // Loads the selected template into the validator form. The dialog opens only when the
            // template is valid and a plug-in supports it.
            jobValidatorForm.UpdateJobValidator(this.dictionaryRecentJcTemplate[this.comboBoxRecentTemplates.SelectedIndex]);
            if (jobValidatorForm.IsValidTemplate)
            {
                if (jobValidatorForm.IsPlugSupported)
                {
                    jobValidatorForm.ShowDialog(this.fastReporterHaService.GetService<MainForm>());
                }
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            this.fastReporterHaService.GetService<MainForm>().Validate();
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Title = Resources.Import_Job_Compliance_Template;
                openFileDialog.Multiselect = true;

                if (string.IsNullOrEmpty(Settings.Default.JobComplianceTemplateImportPath))
                {
                    // With no remembered import folder, the user's Personal (Documents) folder is
                    // used and stored in settings.
                    Settings.Default.JobComplianceTemplateImportPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }

                openFileDialog.InitialDirectory = Settings.Default.JobComplianceTemplateImportPath;
                openFileDialog.Filter = Resources.JobComplianceFileFilter;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Keeps only the picked files with a .JCTmpl extension, compared
                    // case-insensitively. When none remain, nothing is imported and no message is
                    // shown.
                    string[] files = openFileDialog.FileNames.Where(x => Path.GetExtension(x).Equals(".JCTmpl", StringComparison.InvariantCultureIgnoreCase)).ToArray();

                    if (files.Any())
                    {
                        var savePath = this.fastReporterHaService.GetService<IApplicationSetting>().DefaultJobValidatorProjectTemplatePath;

                        if (ImportJobComplianceTemplate.StartImportOperation(files, savePath))
                        {
                            // On success, the folder of the first picked file is remembered for
                            // the next import. Select, Export and Delete are enabled because the
                            // template folder now has templates, though the recent list is not
                            // rebuilt here.
                            Settings.Default.JobComplianceTemplateImportPath = Path.GetDirectoryName(openFileDialog.FileNames[0]);
                            this.btnSelect.Enabled = true;
                            this.btnExport.Enabled = true;
                            this.btnDelete.Enabled = true;
                            MessageBox.Show(Resources.Import_JCTmpl_Success_Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            this.fastReporterHaService.GetService<MainForm>().Validate();
            // With an empty recent list, an empty path is passed; otherwise the selected template
            // is passed to the shared export/delete dialog. Its false flag opens it for export.
            string recentTemplate = this.dictionaryRecentJcTemplate.Any() ? this.dictionaryRecentJcTemplate[this.comboBoxRecentTemplates.SelectedIndex] : string.Empty;
            DeleteExportJobCompliance exportComplianceTemplate = new DeleteExportJobCompliance(this.fastReporterHaService.GetService<IApplicationSetting>().DefaultJobValidatorProjectTemplatePath, recentTemplate, false);

            if (!exportComplianceTemplate.ErrorExists)
            {
                exportComplianceTemplate.ShowDialog(this.fastReporterHaService.GetService<MainForm>());
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            this.fastReporterHaService.GetService<MainForm>().Validate();
            string templateDirectory = this.fastReporterHaService.GetService<IApplicationSetting>().DefaultJobValidatorProjectTemplatePath;
            string recentTemplate = this.dictionaryRecentJcTemplate.Any() ? this.dictionaryRecentJcTemplate[this.comboBoxRecentTemplates.SelectedIndex] : string.Empty;

            // The same dialog class opens in delete mode when its flag is true.
            DeleteExportJobCompliance deleteComplianceTemplate = new DeleteExportJobCompliance(templateDirectory, recentTemplate, true);

            if (!deleteComplianceTemplate.ErrorExists)
            {
                deleteComplianceTemplate.ShowDialog(this.fastReporterHaService.GetService<MainForm>());
                if (deleteComplianceTemplate.FileDeleted)
                {
                    // When the MRU list is now empty, the first .JCTmpl file found in the template
                    // folder, if any, becomes both the only recent entry and the selected
                    // template. Settings are saved at once.
                    if (Settings.Default.MRURecentJobValidatorTemplateList.Count == 0)
                    {
                        foreach (string template in Directory.GetFiles(templateDirectory).Where(x => Path.GetExtension(x) == ".JCTmpl"))
                        {
                            Settings.Default.MRURecentJobValidatorTemplateList.Add(template);
                            Settings.Default.RecentSelectedJobComplianceTemplate = template;
                            break;
                        }

                        Settings.Default.Save();
                        if (Settings.Default.MRURecentJobValidatorTemplateList.Count == 0)
                        {
                            this.comboBoxRecentTemplates.Items.Clear();
                        }
                    }

                    // Full refresh in the required order: rebuild the list, apply list rules,
                    // restore the selection, update Execute, then apply the folder-count rule
                    // last. The combo tooltip is removed when no template is left.
                    this.GetRecentTemplate();
                    this.EnableDisableControls();
                    this.SetCurrentTemplate();
                    this.UpdateComplianceTab();
                    this.EnableDisableControlsByTemplateCount();

                    if (this.comboBoxRecentTemplates.Items.Count == 0)
                    {
                        this.superTooltip1.SetSuperTooltip(this.comboBoxRecentTemplates, null);
                    }
                }
            }
        }

        private void comboBoxRecentTemplates_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.fastReporterHaService.GetService<MainForm>().Validate();
            // Stores the newly selected template's path so later refreshes and sessions restore
            // it.
            Settings.Default.RecentSelectedJobComplianceTemplate = this.dictionaryRecentJcTemplate[this.comboBoxRecentTemplates.SelectedIndex];

            if (this.comboBoxRecentTemplates.Items.Count > 0)
            {
                // The tooltip shows the selected template's name as both its header and its body.
                this.superTooltip1.SetSuperTooltip(this.comboBoxRecentTemplates, new SuperTooltipInfo((this.comboBoxRecentTemplates.Text), string.Empty, this.comboBoxRecentTemplates.Text, null, null, eTooltipColor.Gray));
            }
            else
            {
                this.superTooltip1.SetSuperTooltip(this.comboBoxRecentTemplates, null);
            }
        }

        private void RibbonBar_EnabledChanged(object sender, EventArgs e)
        {
            // Copies the bar's enabled state to every item and, recursively, to all their
            // sub-items. This overwrites the per-button rules, so they must be applied again.
            bool enabled = (sender as RibbonBar).Enabled;

            foreach (BaseItem item in (sender as RibbonBar).Items)
            {
                item.Enabled = enabled;
                this.SetEnableDisableSubItems(item, enabled);
            }

            // Mono raises this whenever a modal dialog disables and re-enables the main form, with no caller to reapply the rules.
            this.ResetEnableDisableStates();
        }

        private void SetEnableDisableSubItems(BaseItem item, bool enabled)
        {
            // Depth-first recursion over SubItems, so items nested in containers at any depth get
            // the same state.
            foreach (BaseItem subItem in item.SubItems)
            {
                subItem.Enabled = enabled;
                this.SetEnableDisableSubItems(subItem, enabled);
            }
        }

        internal void ResetEnableDisableStates()
        {
            // Rule order matters: list rules first, then the folder-count rule that overrides
            // Delete, Export and Select, then the Execute rule.
            this.EnableDisableControls();
            this.EnableDisableControlsByTemplateCount();
            this.UpdateComplianceTab();
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer component container is disposed here, and only on an explicit
            // dispose.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: one ribbon tab whose panel holds four bars for management, template
        /// choice, execution and definition. Each bar's EnabledChanged is wired to the cascade
        /// handler, and Execute starts disabled until a template and open files allow it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RibbonTabComplianceMenu));
            this.ribbonComplianceMenuControl = new RibbonControl();
            this.compliancePanel = new RibbonPanel();
            this.managementPanel = new RibbonBar();
            this.managementItemContainer = new ItemContainer();
            this.btnImport = new ButtonItem();
            this.btnExport = new ButtonItem();
            this.btnDelete = new ButtonItem();
            this.complianceTemplatePanel = new RibbonBar();
            this.validatorTemplateItemContainer1 = new ItemContainer();
            this.labelItem1 = new LabelItem();
            this.comboBoxRecentTemplates = new ComboBoxItem();
            this.validatorTemplateItemContainer2 = new ItemContainer();
            this.btnSelect = new ButtonItem();
            this.btnView = new ButtonItem();
            this.executePanel = new RibbonBar();
            this.btnExecute = new ButtonItem();
            this.definePanel = new RibbonBar();
            this.btnDefine = new ButtonItem();
            this.complianceRibbonTab = new RibbonTabItem();
            this.superTooltip1 = new SuperTooltip();
            this.ribbonComplianceMenuControl.SuspendLayout();
            this.compliancePanel.SuspendLayout();
            this.SuspendLayout();

            this.ribbonComplianceMenuControl.BackColor = Color.White;
            this.ribbonComplianceMenuControl.BackgroundStyle.CornerType = eCornerType.Square;
            this.ribbonComplianceMenuControl.Controls.Add(this.compliancePanel);
            resources.ApplyResources(this.ribbonComplianceMenuControl, "ribbonComplianceMenuControl");
            this.ribbonComplianceMenuControl.ForeColor = Color.Black;
            this.ribbonComplianceMenuControl.Items.AddRange(new BaseItem[] { this.complianceRibbonTab });
            this.ribbonComplianceMenuControl.KeyTipsFont = new Font("Tahoma", 7F);
            this.ribbonComplianceMenuControl.Name = "ribbonComplianceMenuControl";
            this.ribbonComplianceMenuControl.Style = eDotNetBarStyle.OfficeMobile2014;
            this.ribbonComplianceMenuControl.SystemText.MaximizeRibbonText = resources.GetString("ribbonComplianceMenuControl.SystemText.MaximizeRibbonText");
            this.ribbonComplianceMenuControl.SystemText.MinimizeRibbonText = resources.GetString("ribbonComplianceMenuControl.SystemText.MinimizeRibbonText");
            this.ribbonComplianceMenuControl.SystemText.QatAddItemText = resources.GetString("ribbonComplianceMenuControl.SystemText.QatAddItemText");
            this.ribbonComplianceMenuControl.SystemText.QatCustomizeMenuLabel = resources.GetString("ribbonComplianceMenuControl.SystemText.QatCustomizeMenuLabel");
            this.ribbonComplianceMenuControl.SystemText.QatCustomizeText = resources.GetString("ribbonComplianceMenuControl.SystemText.QatCustomizeText");
            this.ribbonComplianceMenuControl.SystemText.QatDialogAddButton = resources.GetString("ribbonComplianceMenuControl.SystemText.QatDialogAddButton");
            this.ribbonComplianceMenuControl.SystemText.QatDialogCancelButton = resources.GetString("ribbonComplianceMenuControl.SystemText.QatDialogCancelButton");
            this.ribbonComplianceMenuControl.SystemText.QatDialogCaption = resources.GetString("ribbonComplianceMenuControl.SystemText.QatDialogCaption");
            this.ribbonComplianceMenuControl.SystemText.QatDialogCategoriesLabel = resources.GetString("ribbonComplianceMenuControl.SystemText.QatDialogCategoriesLabel");
            this.ribbonComplianceMenuControl.SystemText.QatDialogOkButton = resources.GetString("ribbonComplianceMenuControl.SystemText.QatDialogOkButton");
            this.ribbonComplianceMenuControl.SystemText.QatDialogPlacementCheckbox = resources.GetString("ribbonComplianceMenuControl.SystemText.QatDialogPlacementCheckbox");
            this.ribbonComplianceMenuControl.SystemText.QatDialogRemoveButton = resources.GetString("ribbonComplianceMenuControl.SystemText.QatDialogRemoveButton");
            this.ribbonComplianceMenuControl.SystemText.QatPlaceAboveRibbonText = resources.GetString("ribbonComplianceMenuControl.SystemText.QatPlaceAboveRibbonText");
            this.ribbonComplianceMenuControl.SystemText.QatPlaceBelowRibbonText = resources.GetString("ribbonComplianceMenuControl.SystemText.QatPlaceBelowRibbonText");
            this.ribbonComplianceMenuControl.SystemText.QatRemoveItemText = resources.GetString("ribbonComplianceMenuControl.SystemText.QatRemoveItemText");
            this.ribbonComplianceMenuControl.TabGroupHeight = 14;

            this.compliancePanel.ColorSchemeStyle = eDotNetBarStyle.OfficeMobile2014;
            this.compliancePanel.Controls.Add(this.managementPanel);
            this.compliancePanel.Controls.Add(this.complianceTemplatePanel);
            this.compliancePanel.Controls.Add(this.executePanel);
            this.compliancePanel.Controls.Add(this.definePanel);
            resources.ApplyResources(this.compliancePanel, "compliancePanel");
            this.compliancePanel.Name = "compliancePanel";
            this.compliancePanel.Style.CornerType = eCornerType.Square;
            this.compliancePanel.StyleMouseDown.CornerType = eCornerType.Square;
            this.compliancePanel.StyleMouseOver.CornerType = eCornerType.Square;

            this.managementPanel.AutoOverflowEnabled = true;
            this.managementPanel.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
            this.managementPanel.BackgroundStyle.CornerType = eCornerType.Square;
            this.managementPanel.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.managementPanel, "managementPanel");
            this.managementPanel.DragDropSupport = true;
            this.managementPanel.Items.AddRange(new BaseItem[] { this.managementItemContainer });
            this.managementPanel.LicenseKey = "DOTNETBAR-LICENSE-KEY";
            this.managementPanel.Name = "managementPanel";
            this.managementPanel.Style = eDotNetBarStyle.OfficeMobile2014;
            this.managementPanel.TitleStyle.CornerType = eCornerType.Square;
            this.managementPanel.TitleStyleMouseOver.CornerType = eCornerType.Square;
            this.managementPanel.EnabledChanged += new EventHandler(this.RibbonBar_EnabledChanged);

            this.managementItemContainer.BackgroundStyle.CornerType = eCornerType.Square;
            this.managementItemContainer.BackgroundStyle.MarginBottom = 3;
            this.managementItemContainer.BackgroundStyle.MarginLeft = 3;
            this.managementItemContainer.BackgroundStyle.MarginRight = 3;
            this.managementItemContainer.BackgroundStyle.MarginTop = 3;
            this.managementItemContainer.HorizontalItemAlignment = eHorizontalItemsAlignment.Center;
            this.managementItemContainer.ItemSpacing = 3;
            this.managementItemContainer.LayoutOrientation = eOrientation.Vertical;
            this.managementItemContainer.Name = "managementItemContainer";
            this.managementItemContainer.SubItems.AddRange(new BaseItem[] { this.btnImport, this.btnExport, this.btnDelete });
            this.managementItemContainer.TitleStyle.CornerType = eCornerType.Square;
            this.managementItemContainer.VerticalItemAlignment = eVerticalItemsAlignment.Middle;

            this.btnImport.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnImport.Image = (Image)resources.GetObject("btnImport.Image");
            this.btnImport.Name = "btnImport";
            this.btnImport.CanCustomize = true;
            this.btnImport.Category = resources.GetString("Category_ComplianceTab");
            this.superTooltip1.SetSuperTooltip(this.btnImport, new SuperTooltipInfo(resources.GetString("btnImport.SuperTooltip"), resources.GetString("btnImport.SuperTooltip1"), resources.GetString("btnImport.SuperTooltip2"), (Image)resources.GetObject("btnImport.SuperTooltip3"), (Image)resources.GetObject("btnImport.SuperTooltip4"), (eTooltipColor)resources.GetObject("btnImport.SuperTooltip5")));
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.Click += new EventHandler(this.btnImport_Click);

            this.btnExport.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnExport.Image = (Image)resources.GetObject("btnExport.Image");
            this.btnExport.Name = "btnExport";
            this.btnExport.CanCustomize = true;
            this.btnExport.Category = resources.GetString("Category_ComplianceTab");
            this.superTooltip1.SetSuperTooltip(this.btnExport, new SuperTooltipInfo(resources.GetString("btnExport.SuperTooltip"), resources.GetString("btnExport.SuperTooltip1"), resources.GetString("btnExport.SuperTooltip2"), (Image)resources.GetObject("btnExport.SuperTooltip3"), (Image)resources.GetObject("btnExport.SuperTooltip4"), (eTooltipColor)resources.GetObject("btnExport.SuperTooltip5")));
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Click += new EventHandler(this.btnExport_Click);

            this.btnDelete.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnDelete.Image = (Image)resources.GetObject("btnDelete.Image");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.CanCustomize = true;
            this.btnDelete.Category = resources.GetString("Category_ComplianceTab");
            this.superTooltip1.SetSuperTooltip(this.btnDelete, new SuperTooltipInfo(resources.GetString("btnDelete.SuperTooltip"), resources.GetString("btnDelete.SuperTooltip1"), resources.GetString("btnDelete.SuperTooltip2"), (Image)resources.GetObject("btnDelete.SuperTooltip3"), (Image)resources.GetObject("btnDelete.SuperTooltip4"), (eTooltipColor)resources.GetObject("btnDelete.SuperTooltip5")));
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);

            this.complianceTemplatePanel.AutoOverflowEnabled = true;
            this.complianceTemplatePanel.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
            this.complianceTemplatePanel.BackgroundStyle.CornerType = eCornerType.Square;
            this.complianceTemplatePanel.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.complianceTemplatePanel, "complianceTemplatePanel");
            this.complianceTemplatePanel.DragDropSupport = true;
            this.complianceTemplatePanel.Items.AddRange(new BaseItem[] { this.validatorTemplateItemContainer1, this.validatorTemplateItemContainer2 });
            this.complianceTemplatePanel.LicenseKey = "DOTNETBAR-LICENSE-KEY";
            this.complianceTemplatePanel.Name = "complianceTemplatePanel";
            this.complianceTemplatePanel.Style = eDotNetBarStyle.OfficeMobile2014;
            this.complianceTemplatePanel.TitleStyle.CornerType = eCornerType.Square;
            this.complianceTemplatePanel.TitleStyleMouseOver.CornerType = eCornerType.Square;
            this.complianceTemplatePanel.EnabledChanged += new EventHandler(this.RibbonBar_EnabledChanged);

            this.validatorTemplateItemContainer1.BackgroundStyle.CornerType = eCornerType.Square;
            this.validatorTemplateItemContainer1.BackgroundStyle.MarginBottom = 3;
            this.validatorTemplateItemContainer1.BackgroundStyle.MarginLeft = 3;
            this.validatorTemplateItemContainer1.BackgroundStyle.MarginRight = 3;
            this.validatorTemplateItemContainer1.BackgroundStyle.MarginTop = 3;
            this.validatorTemplateItemContainer1.HorizontalItemAlignment = eHorizontalItemsAlignment.Center;
            this.validatorTemplateItemContainer1.ItemSpacing = 4;
            this.validatorTemplateItemContainer1.Name = "validatorTemplateItemContainer1";
            this.validatorTemplateItemContainer1.SubItems.AddRange(new BaseItem[] { this.labelItem1, this.comboBoxRecentTemplates });
            this.validatorTemplateItemContainer1.TitleStyle.CornerType = eCornerType.Square;
            this.validatorTemplateItemContainer1.VerticalItemAlignment = eVerticalItemsAlignment.Middle;

            this.labelItem1.CanCustomize = false;
            this.labelItem1.DividerStyle = true;
            this.labelItem1.Name = "labelItem1";
            resources.ApplyResources(this.labelItem1, "labelItem1");

            this.comboBoxRecentTemplates.CanCustomize = false;
            this.comboBoxRecentTemplates.ComboWidth = 250;
            this.comboBoxRecentTemplates.DropDownHeight = 120;
            this.comboBoxRecentTemplates.DropDownWidth = 250;
            this.comboBoxRecentTemplates.Name = "comboBoxRecentTemplates";
            resources.ApplyResources(this.comboBoxRecentTemplates, "comboBoxRecentTemplates");
            this.comboBoxRecentTemplates.SelectedIndexChanged += new EventHandler(this.comboBoxRecentTemplates_SelectedIndexChanged);

            this.validatorTemplateItemContainer2.BackgroundStyle.CornerType = eCornerType.Square;
            this.validatorTemplateItemContainer2.BackgroundStyle.MarginBottom = 3;
            this.validatorTemplateItemContainer2.BackgroundStyle.MarginLeft = 3;
            this.validatorTemplateItemContainer2.BackgroundStyle.MarginRight = 3;
            this.validatorTemplateItemContainer2.BackgroundStyle.MarginTop = 3;
            this.validatorTemplateItemContainer2.HorizontalItemAlignment = eHorizontalItemsAlignment.Center;
            this.validatorTemplateItemContainer2.ItemSpacing = 4;
            this.validatorTemplateItemContainer2.Name = "validatorTemplateItemContainer2";
            this.validatorTemplateItemContainer2.SubItems.AddRange(new BaseItem[] { this.btnSelect, this.btnView });
            this.validatorTemplateItemContainer2.TitleStyle.CornerType = eCornerType.Square;
            this.validatorTemplateItemContainer2.VerticalItemAlignment = eVerticalItemsAlignment.Middle;

            this.btnSelect.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnSelect.CanCustomize = false;
            this.btnSelect.Image = (Image)resources.GetObject("btnSelect.Image");
            this.btnSelect.ImagePosition = eImagePosition.Top;
            this.btnSelect.Name = "btnSelect";
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.Click += new EventHandler(this.btnSelect_Click);

            this.btnView.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnView.CanCustomize = false;
            this.btnView.Image = (Image)resources.GetObject("btnView.Image");
            this.btnView.ImagePosition = eImagePosition.Top;
            this.btnView.Name = "btnView";
            resources.ApplyResources(this.btnView, "btnView");
            this.btnView.Click += new EventHandler(this.btnView_Click);

            this.executePanel.AutoOverflowEnabled = true;
            this.executePanel.AutoSizeIncludesTitle = true;
            this.executePanel.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
            this.executePanel.BackgroundStyle.CornerType = eCornerType.Square;
            this.executePanel.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.executePanel, "executePanel");
            this.executePanel.DragDropSupport = true;
            this.executePanel.HorizontalItemAlignment = eHorizontalItemsAlignment.Center;
            this.executePanel.Items.AddRange(new BaseItem[] { this.btnExecute });
            this.executePanel.LicenseKey = "DOTNETBAR-LICENSE-KEY";
            this.executePanel.Name = "executePanel";
            this.executePanel.Style = eDotNetBarStyle.OfficeMobile2014;
            this.executePanel.TitleStyle.CornerType = eCornerType.Square;
            this.executePanel.TitleStyleMouseOver.CornerType = eCornerType.Square;
            this.executePanel.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
            this.executePanel.EnabledChanged += new EventHandler(this.RibbonBar_EnabledChanged);

            this.btnExecute.Enabled = false;
            this.btnExecute.Image = (Image)resources.GetObject("btnExecute.Image");
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.SubItemsExpandWidth = 14;
            this.btnExecute.CanCustomize = true;
            this.btnExecute.Category = resources.GetString("Category_ComplianceTab");
            this.btnExecute.Text = resources.GetString("btnExecute.Text");
            this.superTooltip1.SetSuperTooltip(this.btnExecute, new SuperTooltipInfo(resources.GetString("btnExecute.SuperTooltip"), resources.GetString("btnExecute.SuperTooltip1"), resources.GetString("btnExecute.SuperTooltip2"), (Image)resources.GetObject("btnExecute.SuperTooltip3"), (Image)resources.GetObject("btnExecute.SuperTooltip4"), (eTooltipColor)resources.GetObject("btnExecute.SuperTooltip5")));
            this.btnExecute.Click += new EventHandler(this.btnExecute_Click);

            this.definePanel.AutoOverflowEnabled = true;
            this.definePanel.AutoSizeIncludesTitle = true;
            this.definePanel.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
            this.definePanel.BackgroundStyle.CornerType = eCornerType.Square;
            this.definePanel.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.definePanel, "definePanel");
            this.definePanel.DragDropSupport = true;
            this.definePanel.HorizontalItemAlignment = eHorizontalItemsAlignment.Center;
            this.definePanel.Items.AddRange(new BaseItem[] { this.btnDefine });
            this.definePanel.LicenseKey = "DOTNETBAR-LICENSE-KEY";
            this.definePanel.Name = "definePanel";
            this.definePanel.Style = eDotNetBarStyle.OfficeMobile2014;
            this.definePanel.TitleStyle.CornerType = eCornerType.Square;
            this.definePanel.TitleStyleMouseOver.CornerType = eCornerType.Square;
            this.definePanel.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
            this.definePanel.EnabledChanged += new EventHandler(this.RibbonBar_EnabledChanged);

            this.btnDefine.Image = (Image)resources.GetObject("btnDefine.Image");
            this.btnDefine.Name = "btnDefine";
            this.btnDefine.SubItemsExpandWidth = 14;
            this.btnDefine.CanCustomize = true;
            this.btnDefine.Category = resources.GetString("Category_ComplianceTab");
            this.btnDefine.Text = resources.GetString("btnDefine.Text");
            this.superTooltip1.SetSuperTooltip(this.btnDefine, new SuperTooltipInfo(resources.GetString("btnDefine.SuperTooltip"), resources.GetString("btnDefine.SuperTooltip1"), resources.GetString("btnDefine.SuperTooltip2"), (Image)resources.GetObject("btnDefine.SuperTooltip3"), (Image)resources.GetObject("btnDefine.SuperTooltip4"), (eTooltipColor)resources.GetObject("btnDefine.SuperTooltip5")));
            this.btnDefine.Click += new EventHandler(this.btnDefine_Click);

            this.complianceRibbonTab.Checked = true;
            this.complianceRibbonTab.Name = "complianceRibbonTab";
            this.complianceRibbonTab.Panel = this.compliancePanel;
            resources.ApplyResources(this.complianceRibbonTab, "complianceRibbonTab");

            resources.ApplyResources(this.superTooltip1, "superTooltip1");
            this.superTooltip1.LicenseKey = "DOTNETBAR-LICENSE-KEY";
            this.superTooltip1.PositionBelowControl = false;
            this.superTooltip1.ShowTooltipDescription = false;

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ribbonComplianceMenuControl);
            this.Name = "RibbonTabComplianceMenu";
            this.ribbonComplianceMenuControl.ResumeLayout(false);
            this.ribbonComplianceMenuControl.PerformLayout();
            this.compliancePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
