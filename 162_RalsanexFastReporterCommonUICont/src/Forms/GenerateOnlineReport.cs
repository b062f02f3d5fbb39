using System.Windows.Forms;

namespace Ralsanex.FastReporter.Common.UI.Controls.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using Classes;

    using ContractLayer;
    using ContractLayer.Classes;
    using Controls;
    using Ralsanex.FastReporter.Common.Properties;

    /// <summary>
    /// Class of GenerateOnlineReport
    /// </summary>
    public partial class GenerateOnlineReport : Form
    {
        /// <summary>
        /// The continue file opening
        /// </summary>
        private bool continueFileOpening = true;

        /// <summary>
        /// The test files
        /// </summary>
        private readonly List<ITestFile> testFiles;

        /// <summary>
        /// The selected measurements.
        /// </summary>
        private readonly List<IMeasurement> selectedMeasurements;

        /// <summary>
        ///  main form
        /// </summary>
        private readonly Form mainForm;

        /// <summary>
        /// Default report sections
        /// </summary>
        private readonly Dictionary<string, bool> defaultSections;

        /// <summary>
        /// The report generator
        /// </summary>
        private readonly StandardReportGenerator reportGenerator;

        /// <summary>
        /// Initializes a new instance of the <see cref="GenerateOnlineReport" /> class.
        /// </summary>
        /// <param name="reportDetails">The report details.</param>
        /// <param name="selectedFiles">The selected files.</param>
        /// <param name="mainForm">The main form.</param>
        /// <param name="reportG">The report g.</param>
        public GenerateOnlineReport(ReportDetails reportDetails, List<ITestFile> selectedFiles, Form mainForm,
                                    StandardReportGenerator reportG, Dictionary<string, bool> defaultSections)
        {
            this.InitializeComponent();
            if (defaultSections.Count == 0)
            {
                // With no default sections, the section group is collapsed and the form shrinks by
                // its height.
                this.Height -= this.groupBox2.Height;
                this.groupBox2.Height = 0;
            }
            this.defaultSections = defaultSections;
            // The handler is attached before an item is selected below, so selecting the first
            // file type fills the section list. ReportSelection is set above for the same reason,
            // since the handler reads its sections.
            this.cmbFileType.SelectedIndexChanged += this.cmbFileType_SelectedIndexChanged;
            this.testFiles = selectedFiles;
            this.reportGenerator = reportG;
            this.mainForm = mainForm;
            this.ReportSelection = reportDetails;

            foreach (string fileTypes in reportDetails.SupportedFileTypes)
            {
                this.cmbFileType.Items.Add(fileTypes);
            }

            if (reportDetails.LocationSelection == SaveLocation.NewLocation)
            {
                this.rdNewLocation.Checked = true;
                this.txtFolderPath.Text = reportDetails.FolderPath;
                this.btnImportAt.Enabled = true;
            }
            else
            {
                this.rdSource.Checked = true;
                // Requires at least one selected file, since an empty list throws here. Setting
                // rdSource.Checked raises no event when the designer already left it checked, so
                // the folder is filled in directly.
                this.txtFolderPath.Text = Path.GetDirectoryName(this.testFiles[0].FileName);
                this.btnImportAt.Enabled = false;
            }
            if (string.IsNullOrEmpty(reportDetails.SelectedFileType) ||
                !this.cmbFileType.Items.Contains(reportDetails.SelectedFileType))
            {
                // Requires at least one supported file type, since with none, index 0 is out of
                // range. A saved type no longer offered falls back to the first entry.
                this.cmbFileType.SelectedIndex = 0;
            }
            else
            {
                this.cmbFileType.SelectedItem = reportDetails.SelectedFileType;
            }
            var Dpi = new DpiSettings();
            Dpi.GetControlSettings(this);
            Dpi.SetControlSettings(this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GenerateOnlineReport" /> class.
        /// </summary>
        /// <param name="reportDetails">The report details.</param>
        /// <param name="selectedFiles">The selected files.</param>
        /// <param name="mainForm">The main form.</param>
        /// <param name="reportG">The report g.</param>
        public GenerateOnlineReport(ReportDetails reportDetails, List<ITestFile> selectedFiles, Form mainForm,
                                    StandardReportGenerator reportG, Dictionary<string, bool> defaultSections, List<IMeasurement> selectedMeasurements)
            : this(reportDetails, selectedFiles, mainForm, reportG, defaultSections)
        {
            // Copied so that later changes to the caller's list don't alter which measurements are
            // written.
            this.selectedMeasurements = new List<IMeasurement>(selectedMeasurements);
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the cmbFileType control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void cmbFileType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.lstSections.Items.Clear();
            // XML always contains every section, so the list is locked with all items checked and
            // the reset button is disabled. Each change of type rebuilds the list from
            // ReportSelection, dropping unsaved ticks.
            if (this.cmbFileType.SelectedItem.ToString() == "XML")
            {
                this.lstSections.Enabled = false;
                foreach (var reportSection in this.ReportSelection.ReportSections)
                {
                    var item = new ListViewItem(reportSection.Key) { Checked = true };
                    this.lstSections.Items.Add(item);
                }
                this.button1.Enabled = false;
            }
            else
            {
                this.lstSections.Enabled = true;
                this.button1.Enabled = true;
                foreach (var reportSection in this.ReportSelection.ReportSections)
                {
                    var item = new ListViewItem(reportSection.Key) { Checked = reportSection.Value };
                    this.lstSections.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Gets the report selection.
        /// </summary>
        /// <value>The report selection.</value>
        public ReportDetails ReportSelection { get; }

        #region Event Handlers

        /// <summary>
        /// Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Handles the Click event of the btnOk control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            bool sectionsIsAnyChecked = false;
            if (this.lstSections.Items.Count > 0)
            {
                foreach (ListViewItem item in this.lstSections.Items)
                {
                    if (item.Checked)
                    {
                        sectionsIsAnyChecked = true;
                        break;
                    }
                }
            }
            else
            {
                // An empty list means there are no sections to choose, which counts as a valid
                // selection.
                sectionsIsAnyChecked = true;
            }

            if (sectionsIsAnyChecked)
            {
                this.DialogResult = DialogResult.OK;
                this.ReportSelection.SelectedFileType = this.cmbFileType.Text;
                this.ReportSelection.FolderPath = this.txtFolderPath.Text;
                this.ReportSelection.LocationSelection = this.rdNewLocation.Checked
                                                         ? SaveLocation.NewLocation
                                                         : SaveLocation.SourceLocation;
                // Rebuilt from the list. The keys came from a dictionary, so Add cannot meet a
                // duplicate.
                this.ReportSelection.ReportSections = new Dictionary<string, bool>();
                foreach (ListViewItem item in this.lstSections.Items)
                {
                    this.ReportSelection.ReportSections.Add(item.Text, item.Checked);
                }
                var activityBar = new ActivityBar(Resources.ReportGeneration, 0, this.testFiles.Count, this.mainForm)
                {
                    Owner = this.mainForm
                };

                activityBar.Shown += this.activityBar_Shown;
                activityBar.IsCancelSupported = true;
                activityBar.CancelButtonClick += this.activityBar_CancelButtonClick;
                // Reset so that a cancel from an earlier run does not stop this one at once.
                this.continueFileOpening = true;
                // Blocks while the Shown handler writes all reports. The bar is closed there when
                // it finishes, and this dialog closes next.
                activityBar.ShowDialog(this.mainForm);
                activityBar.Dispose();
                this.Close();
            }
            else
            {
                MessageBox.Show(Resources.Message_ReportOption, Application.ProductName, MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of the rdSource control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void rdSource_CheckedChanged(object sender, EventArgs e)
        {
            this.btnImportAt.Enabled = false;
            // Runs on uncheck as well as on check, since Checked is not tested.
            this.txtFolderPath.Text = Path.GetDirectoryName(this.testFiles[0].FileName);
        }

        /// <summary>
        /// Handles the CheckedChanged event of the rdNewLocation control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void rdNewLocation_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on uncheck as well as on check, since Checked is not tested.
            this.btnImportAt.Enabled = true;
            if (string.IsNullOrEmpty(this.ReportSelection.FolderPath))
            {
                // With no saved folder, the user's documents folder is offered.
                this.txtFolderPath.Text = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            else
            {
                this.txtFolderPath.Text = this.ReportSelection.FolderPath;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnImportAt control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void btnImportAt_Click(object sender, EventArgs e)
        {
            using (var newFolderDialog = new FolderBrowserDialog())
            {
                newFolderDialog.SelectedPath = this.txtFolderPath.Text;
                newFolderDialog.ShowNewFolderButton = true;
                if (newFolderDialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtFolderPath.Text = newFolderDialog.SelectedPath;
                }
            }
        }

        #endregion

        /// <summary>
        /// recheck all sections on button recheck clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in this.lstSections.Items)
            {
                if (this.defaultSections.ContainsKey(item.Text))
                {
                    // Sections without a default entry are reset to checked.
                    item.Checked = this.defaultSections[item.Text];
                }
                else
                {
                    item.Checked = true;
                }
            }
        }

        /// <summary>
        /// Fires on cancel button of activity bar clicked.
        /// </summary>
        /// <param name="sender">The Sender</param>
        /// <param name="e">Event argument</param>
        private void activityBar_CancelButtonClick(object sender, EventArgs e)
        {
            this.continueFileOpening = false;
        }

        /// <summary>
        /// handle open file operation in background
        /// </summary>
        /// <param name="sender">
        /// Sender of the event
        /// </param>
        /// <param name="e">
        /// Event argument
        /// </param>
        private void activityBar_Shown(object sender, EventArgs e)
        {
            // Activity Bar's instance to update report generation status in activity bar
            var activityBar = sender as ActivityBar;

            string overWriteString = string.Empty;
            int counter = 0;

            string fileType;
            string extension = this.GetExtension(out fileType);

            try
            {
                foreach (ITestFile item in this.testFiles)
                {
                    // Cancel is checked only between files. The DoEvents calls in the report
                    // methods let the cancel click get through, because generation runs on the UI
                    // thread inside Shown. Within a job file, all selected measurements are
                    // written before the flag is seen again.
                    if (!this.continueFileOpening)
                    {
                        break;
                    }

                    BaseJobFile baseJobFile = item as BaseJobFile;
                    if (baseJobFile != null)
                    {
                        overWriteString = this.GenerateOnlineReportForJobFile(item, activityBar, extension, overWriteString, fileType, ref counter);
                    }
                    else
                    {
                        // True means stop the whole batch: the folder is missing or a failure was
                        // already reported. The finally block still closes the bar.
                        if (this.GenerateReport(activityBar, item, extension, fileType, ref overWriteString, ref counter))
                        {
                            return;
                        }
                    }
                }
            }
            finally
            {
                if (activityBar != null)
                {
                    // Disposed once ShowDialog has returned: a dialog disposed in its own Shown handler
                    // ends the modal loop on a form without a handle.
                    activityBar.Close();
                }
            }
        }

        /// <summary>
        /// generates report
        /// </summary>
        /// <param name="item">
        /// file item object
        /// </param>
        /// <param name="counter">
        /// counter for report generation
        /// </param>
        /// <param name="activityBar">
        /// Activity Bar instance
        /// </param>
        /// <param name="extension">
        /// extension of the gnenrated file
        /// </param>
        /// <param name="overWriteString">
        /// Flag to overwrite or skip
        /// </param>
        /// <param name="fileType">
        /// File type of generated file
        /// </param>
        /// <returns></returns>
        private bool GenerateReport(ActivityBar activityBar, ITestFile item, string extension, string fileType, ref string overWriteString, ref int counter)
        {
            // Pumps messages so the cancel button and the bar stay responsive while reports are
            // written on the UI thread.
            Application.DoEvents();
            activityBar.SetMessage = string.Format(Resources.GeneratingReport, Path.GetFileName(item.FileName));
            activityBar.Refresh();
            string filePath = this.ReportSelection.LocationSelection == SaveLocation.NewLocation
                                  ? this.ReportSelection.FolderPath
                                  : Path.GetDirectoryName(item.FileName);

            // Path.GetDirectoryName returns null for a root path. Such a file is skipped without
            // advancing progress.
            if (filePath == null)
            {
                return false;
            }

            string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(item.FileName) + extension;
            try
            {
                Application.DoEvents();
                // True here means the folder is missing and the user has already been told, so the
                // batch stops.
                if (this.CheckIfDirectoryExists(filePath))
                {
                    return true;
                }

                if (!IoHelper.HasWritePermissionOnDir(filePath))
                {
                    // Thrown so that missing write access is reported with the same path message
                    // as an access failure during writing.
                    throw new UnauthorizedAccessException();
                }

                string pdfFileName = Path.Combine(filePath, fileNameWithoutExtension);
                // OverwriteAll, SkipAll and Cancel are never asked again. After Overwrite or Skip,
                // the next existing file prompts again.
                this.OverwriteFileIfExists(ref overWriteString, pdfFileName);

                Application.DoEvents();
                // A file is written only while the remembered choice is empty, Overwrite or
                // OverwriteAll. The choice is shared across all remaining files.
                if (string.IsNullOrEmpty(overWriteString) || (overWriteString == Resources.Overwrite) || (overWriteString == Resources.OverwriteAll))
                {
                    this.GenerateReport(item, fileType, pdfFileName, filePath);
                }
            }
            catch (SpaceNotAvailableException exception)
            {
                // Every failure shows one message and returns true, ending the batch. IOException
                // is caught before Exception so its own message is shown.
                MessageBox.Show(this.mainForm, exception.Message, Application.ProductName, MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                string pathText = string.Format(Resources.Message_FailToAccessPath, filePath);
                MessageBox.Show(this.mainForm,
                                Resources.Message_FailtoSaveReport + Environment.NewLine + pathText,
                                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return true;
            }
            catch (CustomException exception)
            {
                MessageBox.Show(this.mainForm, exception.Message, Application.ProductName, MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                return true;
            }
            catch (IOException exception)
            {
                MessageBox.Show(this.mainForm, exception.Message, Application.ProductName, MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                return true;
            }
            catch (Exception)
            {
                MessageBox.Show(this.mainForm, Resources.Message_FailtoSaveReport, Application.ProductName,
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }
            // Progress advances for written and skipped files alike.
            counter += 1;
            activityBar.Value = counter;
            return false;
        }

        /// <summary>
        /// checks if the direcorty path exists or not
        /// </summary>
        /// <param name="filePath">
        /// File path of generated file
        /// </param>
        /// <returns>
        /// flag to indicate directory existance
        /// </returns>
        private bool CheckIfDirectoryExists(string filePath)
        {
            if (!Directory.Exists(filePath))
            {
                string message = string.Format(Resources.Message_NoFoundDirectoryOrFileOrRemovableDisk, filePath);
                MessageBox.Show(this.mainForm, message, Application.ProductName, MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                return true;
            }

            return false;
        }

        /// <summary>
        /// generates report
        /// </summary>
        /// <param name="item">
        /// file item object
        /// </param>
        /// <param name="pdfFileName">
        /// name of the generates file
        /// </param>

        /// <param name="filePath">
        /// File path of generated file
        /// </param>
        private void GenerateReport(ITestFile item, string fileType, string pdfFileName, string filePath)
        {
            if (fileType == "XML")
            {
                this.GenerateXmlFile(item, pdfFileName);
            }
            else if (fileType == "TXT")
            {
                this.reportGenerator.GenerateReport(item, pdfFileName, StandardReportGenerator.ReportType.Txt);
            }
            else if (fileType == "CSV")
            {//CSV Gen
                this.reportGenerator.GenerateReport(item, pdfFileName, StandardReportGenerator.ReportType.Csv);
            }
            else if (fileType == "MHTML")
            {//MHTML Gen
                // Unlike the other formats, MHTML receives the target folder rather than the
                // composed file name.
                this.reportGenerator.GenerateReport(item, filePath, StandardReportGenerator.ReportType.Mhtml);
            }
            else
            {
                // Every other type, including PDF, is taken from the generator's result set.
                this.GeneratePdfReport(item, fileType, pdfFileName);
            }
        }

        /// <summary>
        /// Generates pdf report
        /// </summary>
        /// <param name="item">
        /// file item object
        /// </param>
        /// <param name="pdfFileName">
        /// name of the generates file
        /// </param>
        private void GeneratePdfReport(ITestFile item, string fileType, string pdfFileName)
        {
            Dictionary<string, byte[]> report = this.reportGenerator.GenerateReport(item);
            if (report != null)
            {
                // The first entry whose key contains the lowercase type is saved; for example,
                // "PDF" matches a key containing "pdf". With no match, First throws and the caller
                // shows the generic failure message. A null result lets the generator write the
                // file itself.
                ApplicationReports.SaveFile(report.First(x => x.Key.Contains(fileType.ToLower())).Value, pdfFileName);
            }
            else
            {
                this.reportGenerator.GenerateReport(item, pdfFileName, StandardReportGenerator.ReportType.Pdf);
            }
        }

        /// <summary>
        /// Generates xml file
        /// </summary>
        /// <param name="item">
        /// file item object
        /// </param>
        /// <param name="pdfFileName">
        /// name of the generates file
        /// </param>
        private void GenerateXmlFile(ITestFile item, string pdfFileName)
        {
            Dictionary<string, byte[]> report = this.reportGenerator.GenerateReport(item);
            if (report != null)
            {
                // The key match is case-sensitive, and the first key containing "Summary" is
                // saved.
                ApplicationReports.SaveFile(report.First(x => x.Key.Contains("Summary")).Value, pdfFileName);
            }
            else
            {
                this.reportGenerator.GenerateReport(item, pdfFileName, StandardReportGenerator.ReportType.Xml);
            }
        }

        /// <summary>
        /// overwrites the specified pdfFileName if it exists
        /// </summary>
        /// <param name="overWriteString">
        /// overwrite instruction
        /// </param>
        /// <param name="pdfFileName">
        /// name of the generates file
        /// </param>
        private void OverwriteFileIfExists(ref string overWriteString, string pdfFileName)
        {
            if (File.Exists(pdfFileName))
            {
                // Prompts only when no choice is remembered or the last choice applied to one
                // file.
                if (string.IsNullOrEmpty(overWriteString) || (overWriteString == Resources.Overwrite) || (overWriteString == Resources.Skip))
                {
                    var overWriteMessage =
                        new MessageDialog(
                            SystemIcons.Information,
                            Application.ProductName,
                            "File Already Exist " + pdfFileName,
                            Resources.CancelString, new[]
                                                        	{
                                                        		Resources.Overwrite, Resources.OverwriteAll,
                                                        		Resources.Skip, Resources.SkipAll,
                                                        		Resources.CancelString
                                                        	})
                        {
                            TopMost = false
                        };

                    overWriteMessage.ShowDialog(this);
                    // The clicked button's text becomes the remembered choice for all following
                    // files.
                    overWriteString = overWriteMessage.SelectedButtonText;
                }
            }
        }

        /// <summary>
        /// generates report
        /// </summary>
        /// <param name="item">
        /// file item object
        /// </param>
        /// <param name="counter">
        /// counter for report generation
        /// </param>
        /// <param name="activityBar">
        /// Activity Bar instance
        /// </param>
        /// <param name="extension">
        /// extension of the gnenrated file
        /// </param>
        /// <param name="overWriteString">
        /// Flag to overwrite or skip
        /// </param>
        /// <param name="fileType">
        /// File type of generated file
        /// </param>
        /// <returns></returns>
        private string GenerateOnlineReportForJobFile(ITestFile item, ActivityBar activityBar, string extension, string overWriteString, string fileType, ref int counter)
        {
            // Writes one report per selected measurement of a job file. It returns the overwrite
            // choice so the caller carries it to the next file. Without a measurement list (the
            // shorter constructor), nothing is written for job files.
            int measurementNumber = 0;
            var jobFileDetailsList = new List<JobFileData>();

            foreach (IMeasurement measurement in item.Measurements)
            {
                if (this.selectedMeasurements != null && this.selectedMeasurements.Contains(measurement))
                {
                    JobFileData jobFileData = measurement.JobFileDetails;

                    // Measurements sharing the same job details produce one report. The details
                    // are recorded only after a write, so skipped details may come up again for a
                    // later measurement.
                    if (jobFileData == null || jobFileDetailsList.Contains(jobFileData))
                    {
                        continue;
                    }

                    Application.DoEvents();
                    activityBar.SetMessage = string.Format(Resources.GeneratingReport, Path.GetFileName(jobFileData.TestIdentifierName));
                    activityBar.Refresh();
                    string filePath = this.ReportSelection.LocationSelection == SaveLocation.NewLocation
                                          ? this.ReportSelection.FolderPath
                                          : Path.GetDirectoryName(item.FileName);

                    if (string.IsNullOrEmpty(filePath))
                    {
                        // Null resets the caller's remembered overwrite choice, so the next
                        // existing file prompts again. Unlike plain files, the batch goes on with
                        // the next file.
                        return null;
                    }

                    // The running index is appended before the extension. For source "run7.dat" as
                    // PDF, the reports are "run70.pdf", "run71.pdf" and so on. The index advances
                    // for every attempted measurement, including skipped ones.
                    string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(item.FileName) + measurementNumber + extension;
                    measurementNumber++;
                    try
                    {
                        Application.DoEvents();
                        if (this.CheckIfDirectoryExists(filePath))
                        {
                            // The user has been told the folder is missing. The choice resets and
                            // the outer loop continues with the next file.
                            return string.Empty;
                        }

                        if (!IoHelper.HasWritePermissionOnDir(filePath))
                        {
                            throw new UnauthorizedAccessException();
                        }

                        string pdfFileName = Path.Combine(filePath, fileNameWithoutExtension);
                        this.OverwriteFileIfExists(ref overWriteString, pdfFileName);

                        Application.DoEvents();
                        if (string.IsNullOrEmpty(overWriteString) || (overWriteString == Resources.Overwrite) || (overWriteString == Resources.OverwriteAll))
                        {

                            if (fileType == "XML")
                            {
                                Dictionary<string, byte[]> report = this.reportGenerator.GenerateReport(measurement);
                                if (report != null)
                                {
                                    ApplicationReports.SaveFile(report.First(x => x.Key.Contains("Summary")).Value, pdfFileName);
                                }
                                else
                                {
                                    this.reportGenerator.GenerateReport(measurement, pdfFileName, StandardReportGenerator.ReportType.Xml);
                                }
                            }
                            else if (fileType == "TXT")
                            {
                                this.reportGenerator.GenerateReport(measurement, pdfFileName, StandardReportGenerator.ReportType.Txt);
                            }
                            else if (fileType == "CSV")
                            {//CSV Gen
                                this.reportGenerator.GenerateReport(measurement, pdfFileName, StandardReportGenerator.ReportType.Csv);
                            }
                            else if (fileType == "MHTML")
                            {//MHTML Gen
                                // Here MHTML gets the composed file name.
                                this.reportGenerator.GenerateReport(measurement, pdfFileName, StandardReportGenerator.ReportType.Mhtml);
                            }
                            else
                            {
                                Dictionary<string, byte[]> report = this.reportGenerator.GenerateReport(measurement);
                                if (report != null)
                                {
                                    ApplicationReports.SaveFile(report.First(x => x.Key.Contains(fileType.ToLower())).Value, pdfFileName);
                                }
                                else
                                {
                                    this.reportGenerator.GenerateReport(measurement, pdfFileName, StandardReportGenerator.ReportType.Pdf);
                                }
                            }

                            jobFileDetailsList.Add(jobFileData);
                        }

                    }
                    catch (SpaceNotAvailableException exception)
                    {
                        MessageBox.Show(this.mainForm, exception.Message, Application.ProductName, MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                        // Any failure ends this file's measurements only, and the caller still
                        // moves to the next file. Progress is not advanced for the failed
                        // measurement.
                        break;
                    }
                    catch (UnauthorizedAccessException)
                    {
                        string pathText = string.Format(Resources.Message_FailToAccessPath, filePath);
                        MessageBox.Show(this.mainForm,
                                        Resources.Message_FailtoSaveReport + Environment.NewLine + pathText,
                                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
                    catch (CustomException exception)
                    {
                        MessageBox.Show(this.mainForm, exception.Message, Application.ProductName, MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                        break;
                    }
                    catch (IOException exception)
                    {
                        MessageBox.Show(this.mainForm, exception.Message, Application.ProductName, MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                        break;
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(this.mainForm, Resources.Message_FailtoSaveReport, Application.ProductName,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    }
                    counter += 1;
                    activityBar.Value = counter;
                }
            }

            return overWriteString;
        }

        /// <summary>
        /// Gets the extension file item object
        /// </summary>
        /// <param name="fileType">
        /// file item object
        /// </param>
        /// <returns>
        /// returns file extension
        /// </returns>
        private string GetExtension(out string fileType)
        {
            // The type strings here must match those tested in GenerateReport and in the job-file
            // branch. Comparison is case-sensitive, and any unlisted type is written as ".pdf".
            fileType = this.cmbFileType.SelectedItem.ToString();
            string extension;
            if (fileType == "XML")
            {
                extension = ".xml";
            }
            else if (fileType == "TXT")
            {
                extension = ".txt";
            }
            else if (fileType == "CSV")
            {
                extension = ".csv";
            }
            else if (fileType == "MHTML")
            {
                extension = ".mht";
            }
            else
            {
                extension = ".pdf";
            }

            return extension;
        }
    }
}
