/*
 * Shows the offline job definitions stored in a shared folder in a checkbox grid, and lets the
 * user create, import, delete and push them to the drive passed to the constructor. The list
 * offlineJobDefinitions is the model, and the grid is a view that SetData rebuilds from it after
 * every change. Grid edits are copied back into the list by matching the JobFilePath column.
 * Import and push first reset the shared selectedButtonText, so a Yes to All or No to All answer
 * applies only within one operation. A push is checked against a limit of 20 jobs on the unit
 * before any job is sent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.CustomMessageBox;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Instrument.Classes.PushJob;
using Ralsanex.FastReporter.Instrument.Model;
using Ralsanex.FastReporter.Instrument.Properties;
using System.IO;
using CommonResources = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.Instrument.UI.PushOfflineJob
{
    internal sealed class PushJob : BaseForm
    {
        // C:\ProgramData on Windows, the common application data folder (/usr/share) under Mono, which does not find a
        // "C:\..." folder again once written (Directory.Exists and EnumerateFiles take its backslashes as part of a name).
        private static readonly string OFFLINE_JOBS_DEFINITION_PATH = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            "ContosoLabs", "FastReporter3", "Standard", "OfflineJobDefinitions");
        /// <summary>
        /// Target drive. Its volume label is added to the window title, and it is the destination
        /// of every push and of the existing-job count.
        /// </summary>
        private readonly DriveInfo pxmDrive;
        private readonly ITelemetryClient telemetryClient;
        /// <summary>
        /// Model behind the grid, with one entry per loaded, created or imported job. Selection
        /// state is kept in each entry's IsSelected, not in the grid.
        /// </summary>
        private List<OfflineJobDefinition> offlineJobDefinitions;
        /// <summary>
        /// Last replace-prompt answer. It is shared by every replace prompt during one import or
        /// push, so a Yes to All or No to All answer suppresses the later prompts.
        /// </summary>
        private string selectedButtonText = string.Empty;
        private const string IMPORT_TYPE_CSV = "CSV";
        private const string IMPORT_TYPE_JSON = "Json";

        private IContainer components;
        private Button btnCancel;
        private ExtendedGrid grdJobList;
        private CircularProgress circularProgress1;
        private Button btnPushJob;
        private Button btnImport;
        private Button btnCreateJob;

        public PushJob(DriveInfo pxmDrive, ITelemetryClient telemetryClient)
        {
            // The title suffix must come after InitializeComponent, which applies the base title
            // from resources.
            InitializeComponent();
            Text = Text + "-" + pxmDrive.VolumeLabel;
            // Column 3 is typed as Bitmap so that the delete image placed in it by FillData is
            // drawn as a picture.
            grdJobList.Cols[3].DataType = typeof(Bitmap);
            UIHelper.AddCheckboxInHeader(grdJobList);
            circularProgress1.IsRunning = true;
            this.pxmDrive = pxmDrive;
            this.telemetryClient = telemetryClient;
        }

        private void PushJob_Load(object sender, EventArgs e)
        {
            // The grid stays disabled while definitions load. It is enabled again on both the
            // success path and the error path.
            EnableDisableControls(false);
            circularProgress1.Visible = true;
            try
            {
                offlineJobDefinitions = OfflineJobsManager.LoadJobDefinitions(OFFLINE_JOBS_DEFINITION_PATH);
                SetData();
                EnableDisableControls(true);
                circularProgress1.Visible = false;
            }
            catch (Exception ex)
            {
                EnableDisableControls(true);
                circularProgress1.Visible = false;
                MessageBox.Show(this, ex.Message, Application.ProductName, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                // A load failure closes the form after the error is shown, so the rest of the form
                // never runs with a null list.
                Close();
            }
        }

        private void GrdJobList_AfterEdit(object sender, RowColEventArgs e)
        {
            if (e.Col != 0)
            {
                return;
            }

            // Row 0 is the header checkbox. Toggling it sets every job to the header's state and
            // rebuilds the grid.
            if (e.Row == 0)
            {
                grdJobList.GetDataDisplay(e.Row, e.Col, out var _, out var checkEnum);
                offlineJobDefinitions.ForEach(ojd => ojd.IsSelected = checkEnum == CheckEnum.Checked);
                SetData();
            }
            else
            {
                // A row checkbox is copied back into its job, then the header is synced. For
                // example, unchecking one of three checked jobs clears the header.
                UpdateSelectedValue(e.Row);
                SetCheckboxHeaderValue();
            }
        }

        private void GrdJobList_MouseClick(object sender, MouseEventArgs e)
        {
            var hitTest = grdJobList.HitTest(e.X, e.Y);
            var rowIndex = hitTest.Row;
            // Column 3 holds the delete image. Row 0 is the header.
            if (rowIndex > 0 && hitTest.Column == 3)
            {
                // The row is matched back to its job by file path, since sorting can reorder the
                // grid rows.
                var jobFilePath = grdJobList.Rows[rowIndex]["JobFilePath"].ToString();
                DeleteOfflineJob(offlineJobDefinitions.FindIndex(job => job.JobFilePath == jobFilePath));
            }
        }

        private void BtnImport_Click(object sender, EventArgs e)
        {
            if (!DisplayOpenFileDialog(out var fileNames))
            {
                return;
            }

            ImportJobs(fileNames);
            SetData();
        }

        private void BtnPushJob_Click(object sender, EventArgs e)
        {
            // IsAnyJobSelected returns true when no job is selected, after it has warned the user,
            // so the push stops here.
            if (IsAnyJobSelected())
            {
                return;
            }

            // Decides whether errors are shown as a single plain message box or as a scrollable
            // list of job names.
            var multipleJobsSelected = offlineJobDefinitions.Count(job => job.IsSelected) > 1;
            var (errorDictionary, showSuccessMessage) = PushJobs();
            DisplayMessages(errorDictionary, multipleJobsSelected, showSuccessMessage);
            // Telemetry is recorded only when no job failed. It is not recorded when the limit
            // check refused the push, since that path reports no success.
            if (errorDictionary.Count == 0 && showSuccessMessage)
            {
                LogTelemetryPushJobOperation();
            }
        }

        private void BtnCreateJob_Click(object sender, EventArgs e)
        {
            // The using declaration disposes the dialog when the handler returns, after
            // TestUnitJobDefinition has been read.
            using var createJob = new CreateJob();
            if (createJob.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            if (!CreateJob(createJob.TestUnitJobDefinition))
            {
                return;
            }

            SetData();
            telemetryClient.TrackEvent("Create Job", null);
        }

        /// <summary>
        /// Returns false when the user declines to replace an existing file, and true after writing
        /// the file and adding the job.
        /// </summary>
        private bool CreateJob(TestUnitJobDefinition testUnitJobDefinition)
        {
            // The file name comes from the job name, so two jobs with the same name map to the
            // same file.
            var offlineJobDefinitionOnPxm = Path.Combine(OFFLINE_JOBS_DEFINITION_PATH,
                testUnitJobDefinition.Name + ".json");
            if (File.Exists(offlineJobDefinitionOnPxm))
            {
                var selectedButton = string.Empty;
                ShowReplaceMessage(testUnitJobDefinition.Name, ref selectedButton, false);
                // Only an explicit Yes continues. No and Cancel both abort without writing.
                if (selectedButton != CommonResources.Yes) return false;
            }

            JobDefinitionIoOperation.WriteJobDefinition(testUnitJobDefinition,
                offlineJobDefinitionOnPxm);
            // AddJobDefinition replaces any listed job with the same name, so replacing an
            // existing file does not add a second row.
            AddJobDefinition(new OfflineJobDefinition(testUnitJobDefinition, offlineJobDefinitionOnPxm, true));
            return true;
        }

        private void ImportJobs(List<string> fileNames)
        {
            var errorDictionary = new Dictionary<string, List<string>>();

            // A CSV template can yield several jobs, so one CSV counts as multiple. For example, a
            // single a.json gives false and a single b.csv gives true.
            var isMultipleFilesSelected = fileNames.Count > 1 ||
                                          fileNames.Any(fileName => string.Equals(Path.GetExtension(fileName), ".csv", StringComparison.OrdinalIgnoreCase));
            // Clears any Yes to All or No to All left over from an earlier import or push.
            selectedButtonText = string.Empty;
            foreach (var fileName in fileNames)
            {
                // Files are routed by extension, ignoring case, so ".CSV" also takes the template
                // path. Every other extension is treated as a job definition.
                var offlineJobDefinitions = string.Equals(Path.GetExtension(fileName), ".csv", StringComparison.OrdinalIgnoreCase)
                    ? TryImportJobFromCsvTemplate(fileName, isMultipleFilesSelected, errorDictionary)
                    : TryImportJob(fileName, isMultipleFilesSelected, errorDictionary);

                // Jobs returned from a CSV that also reported errors are still added.
                offlineJobDefinitions.ForEach(AddJobDefinition);
            }

            // Errors are shown once, after all files are processed, with one message per distinct
            // error text.
            DisplayErrors(errorDictionary, isMultipleFilesSelected);
        }

        private List<OfflineJobDefinition> TryImportJobFromCsvTemplate(string fileName, bool isMultiple,
            Dictionary<string, List<string>> errorDictionary)
        {
            // The replace callback is called back for each job that already exists, and its result
            // decides whether that job is overwritten.
            var offlineJobDefinitions =
                OfflineJobsManager.ImportJobFromCsvTemplate(fileName, OFFLINE_JOBS_DEFINITION_PATH,
                    out var errorDictionaryForFile, DisplayMessageToReplaceExistingJob(isMultiple));
            if (errorDictionaryForFile.Count > 0)
            {
                HandleFailure(errorDictionaryForFile, errorDictionary, Resources.Message_ImportJobError);
            }
            else
            {
                // Telemetry is recorded once per CSV file, and only when that file produced no
                // errors.
                LogTelemetryImportJobOperation(IMPORT_TYPE_CSV);
            }

            return offlineJobDefinitions;
        }

        private List<OfflineJobDefinition> TryImportJob(string fileName, bool isMultiple,
            Dictionary<string, List<string>> errorDictionary)
        {
            var offlineJobDefinitions = new List<OfflineJobDefinition>();
            var offlineJobDefinition = OfflineJobsManager.ImportJobDefinition(fileName, OFFLINE_JOBS_DEFINITION_PATH,
                out var errorMessage, DisplayMessageToReplaceExistingJob(isMultiple));
            // A null result means the import failed. Its error text, or the generic one when
            // empty, is grouped with the file name.
            if (offlineJobDefinition == null)
            {
                HandleFailure(fileName, errorMessage, errorDictionary, Resources.Message_ImportJobError);
            }
            else
            {
                offlineJobDefinitions.Add(offlineJobDefinition);
                LogTelemetryImportJobOperation(IMPORT_TYPE_JSON);
            }

            return offlineJobDefinitions;
        }

        private bool DisplayOpenFileDialog(out List<string> fileNames)
        {
            fileNames = new List<string>();
            var ofd = new OpenFileDialog
            {
                Multiselect = true,
                Title = Resources.ImportJobsHeader,
                Filter = Resources.ImportJobAllFilter + "|" + Resources.JsonFilter + "|" + Resources.CsvFilter,
                FilterIndex = Settings1.Default.ImportJobFilterIndex,
                InitialDirectory = Settings1.Default.ImportJobFolderPath
            };
            // Falls back to the user's Personal folder when no folder was saved or the saved
            // folder no longer exists.
            if (string.IsNullOrEmpty(Settings1.Default.ImportJobFolderPath) ||
                !Directory.Exists(Settings1.Default.ImportJobFolderPath))
            {
                ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                Settings1.Default.ImportJobFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

            if (ofd.ShowDialog(this) != DialogResult.OK)
            {
                return false;
            }

            fileNames = ofd.FileNames.ToList();
            // FileName is the first selected file, so its folder becomes the starting folder next
            // time, together with the chosen filter index.
            Settings1.Default.ImportJobFolderPath = Path.GetDirectoryName(ofd.FileName);
            Settings1.Default.ImportJobFilterIndex = ofd.FilterIndex;
            return true;
        }

        /// <summary>
        /// Merges one file's errors, keyed by message, into the overall dictionary. An empty key
        /// becomes the generic message. For example, {"": [x.csv]} adds x.csv under
        /// Message_ImportJobError.
        /// </summary>
        private static void HandleFailure(Dictionary<string, List<string>> errorDictionaryForFile,
            Dictionary<string, List<string>> errorDictionary, string genericErrorMessage)
        {
            foreach (var errorMessage in errorDictionaryForFile.Keys)
            {
                var displayErrorMessage = string.IsNullOrEmpty(errorMessage) ? genericErrorMessage : errorMessage;
                if (!errorDictionary.ContainsKey(displayErrorMessage))
                {
                    errorDictionary[displayErrorMessage] = new List<string>();
                }

                errorDictionary[displayErrorMessage].AddRange(errorDictionaryForFile[errorMessage]);
            }
        }

        /// <summary>
        /// Adds one failed name under its message, so names sharing a message end up in one list.
        /// </summary>
        private static void HandleFailure(string fileName, string errorMessage,
            Dictionary<string, List<string>> errorDictionary,
            string genericErrorMessage)
        {
            if (string.IsNullOrEmpty(errorMessage)) errorMessage = genericErrorMessage;
            if (!errorDictionary.ContainsKey(errorMessage))
            {
                errorDictionary[errorMessage] = new List<string>();
            }

            errorDictionary[errorMessage].Add(fileName);
        }

        private void DisplayErrors(Dictionary<string, List<string>> errorDictionary, bool isMultiple)
        {
            foreach (var item in errorDictionary)
            {
                ShowErrorMessage(item.Key, isMultiple, item.Value);
            }
        }

        /// <summary>
        /// Builds the per-job replace callback passed to OfflineJobsManager. It returns true for
        /// Yes or Yes to All, and writes the answer into the shared field so that later prompts can
        /// see it.
        /// </summary>
        private Func<string, bool> DisplayMessageToReplaceExistingJob(bool isMultiple)
        {
            return jobName =>
            {
                ShowReplaceMessage(jobName, ref selectedButtonText, isMultiple);
                return selectedButtonText == CommonResources.Yes || selectedButtonText == CommonResources.YesToAll;
            };
        }

        /// <summary>
        /// In single mode the result is mapped to resource strings so that callers compare the same
        /// text in both modes. Any result other than Yes or No counts as Cancel.
        /// </summary>
        private void ShowReplaceMessage(string jobName, ref string selectedButton, bool isMultiple)
        {
            var message = string.Format(Resources.Message_ReplaceImportJob, jobName);
            if (!isMultiple)
            {
                var dialogResult = MessageBox.Show(
                    this,
                    message,
                    Application.ProductName,
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question
                );

                selectedButton = dialogResult switch
                {
                    DialogResult.Yes => CommonResources.Yes,
                    DialogResult.No => CommonResources.No,
                    DialogResult.Cancel => CommonResources.Cancel,
                    _ => CommonResources.Cancel
                };
                return;
            }

            // Once Yes to All or No to All has been chosen, the earlier answer is kept and no
            // further dialog is shown.
            if (selectedButton == CommonResources.YesToAll || selectedButton == CommonResources.NoToAll) return;

            // Multiple mode offers five choices, including the "to all" answers that the
            // single-file box lacks.
            var dialog = new MessageDialog(
                SystemIcons.Error,
                Application.ProductName,
                message,
                CommonResources.Cancel,
                new[]
                {
                    CommonResources.Yes, CommonResources.YesToAll, CommonResources.No, CommonResources.NoToAll,
                    CommonResources.Cancel
                }
            );
            dialog.ShowDialog(this);
            selectedButton = dialog.SelectedButtonText;
        }

        private void ShowErrorMessage(string errorMessage, bool multipleFiles, List<string> jobs)
        {
            // Single mode shows the message alone. Multiple mode adds a scrollable list of the
            // affected names, one per line.
            if (!multipleFiles)
            {
                MessageBox.Show(this, errorMessage, Application.ProductName, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            var message = string.Join("\n", jobs);
            MessageBoxWithScrollBar.Show(this, errorMessage, Application.ProductName, MessageBoxButtons.OK,
                SystemIcons.Error,
                message);
        }

        private void SetData()
        {
            // A fresh DataTable is built on every refresh, so the grid always mirrors the current
            // list order and contents.
            var dt = new DataTable();
            BuildColumns(dt);
            FillData(dt);
            grdJobList.DataSource = dt;
            SetCheckboxHeaderValue();
        }

        private void FillData(DataTable dt)
        {
            foreach (var jobDefinition in offlineJobDefinitions)
            {
                var row = dt.NewRow();
                // Column indices must match the order in BuildColumns. Index 3 holds the delete
                // image tested in GrdJobList_MouseClick, and index 4 holds the path used to match
                // rows back to jobs.
                row[0] = jobDefinition.IsSelected;
                row[1] = jobDefinition.JobName;
                row[2] = jobDefinition.TestPoints;
                row[3] = Resources.DeleteImage;
                row[4] = jobDefinition.JobFilePath;
                dt.Rows.Add(row);
            }
        }

        private static void BuildColumns(DataTable dt)
        {
            dt.Columns.Add("IsSelected", typeof(bool));
            dt.Columns.Add("JobName", typeof(string));
            dt.Columns.Add("TestPoints", typeof(int));
            // The delete column's name comes from a resource, so code reaches it by index rather
            // than by name.
            dt.Columns.Add(Resources.Delete, typeof(Bitmap));
            dt.Columns.Add("JobFilePath", typeof(string));
        }

        private void AddJobDefinition(OfflineJobDefinition jobDefinition)
        {
            // Only the first job with the same name is removed before the new one is appended, so
            // a replaced job moves to the end of the list.
            var existingImportedJob =
                offlineJobDefinitions.FirstOrDefault(job => job.JobName == jobDefinition.JobName);
            if (existingImportedJob != null)
                offlineJobDefinitions.Remove(existingImportedJob);
            offlineJobDefinitions.Add(jobDefinition);
        }

        private void DeleteOfflineJob(int index)
        {
            var job = offlineJobDefinitions[index];
            try
            {
                // The file is deleted before the job is removed from the list. If the delete
                // throws, the list and grid stay unchanged and the error is shown.
                File.Delete(job.JobFilePath);
                offlineJobDefinitions.Remove(job);
                SetData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void EnableDisableControls(bool enable)
        {
            grdJobList.Enabled = enable;
        }

        private void SetCheckboxHeaderValue()
        {
            // All would return true for an empty list, so the header is left alone when there are
            // no jobs.
            if (offlineJobDefinitions.Count == 0) return;
            grdJobList.SetData(0, 0, offlineJobDefinitions.All(ojd => ojd.IsSelected));
        }

        private void UpdateSelectedValue(int index)
        {
            var jobFilePath = grdJobList.Rows[index]["JobFilePath"].ToString();
            // First throws if no job has this path. The grid is always rebuilt from the list, so
            // each row's path should be present.
            offlineJobDefinitions.First(job => job.JobFilePath == jobFilePath).IsSelected =
                (bool) grdJobList.Rows[index]["IsSelected"];
        }

        private (Dictionary<string, List<string>>, bool) PushJobs()
        {
            var errorDictionary = new Dictionary<string, List<string>>();
            var showSuccessMessage = false;
            // Reset so that replace answers given during an earlier import do not carry into this
            // push.
            selectedButtonText = string.Empty;
            var jobsToPush = offlineJobDefinitions.Where(job => job.IsSelected).ToList();
            // A refused push returns no errors and false, so neither a success message nor
            // telemetry follows.
            if (!IsAllowedToPushJobs(jobsToPush))
            {
                return (errorDictionary, false);
            }

            // Each selected job is pushed in turn. A failure is recorded under its message with
            // the job's name, and the loop continues with the remaining jobs.
            foreach (var job in jobsToPush)
            {
                if (!PushJobOperations.PushJobToPxm(pxmDrive, job, out var errorMessage))
                {
                    HandleFailure(job.JobName, errorMessage, errorDictionary, Resources.Message_PushJobError);
                }

                showSuccessMessage = true;
            }

            return (errorDictionary, showSuccessMessage);
        }

        private bool IsAllowedToPushJobs(List<OfflineJobDefinition> jobsToPush)
        {
            // Checks the selection alone first, so more than 20 selected jobs are refused without
            // reading the drive.
            if (jobsToPush.Count > 20)
            {
                MessageBox.Show(this, Resources.Message_MoreThan20JobsSelected, Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }

            var existingJobsCount = PushJobOperations.GetExistingJobsCountOnPxmUnit(pxmDrive);
            // Combined limit check. For example, 14 jobs on the unit plus 6 selected is 20 and is
            // allowed, while 15 plus 6 is 21 and is refused with both counts in the message.
            if (existingJobsCount + jobsToPush.Count <= 20) return true;
            MessageBox.Show(this, string.Format(Resources.Message_TotalJobsMoreThan20, existingJobsCount,
                    jobsToPush.Count), Application.ProductName, MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            return false;
        }

        private void DisplayMessages(Dictionary<string, List<string>> errorDictionary, bool isMultiple,
            bool showSuccessMessage)
        {
            // Errors take priority, so the success message and DialogResult are only set when
            // every push succeeded.
            if (errorDictionary.Count > 0)
            {
                DisplayErrors(errorDictionary, isMultiple);
                return;
            }

            if (showSuccessMessage)
            {
                MessageBox.Show(this, Resources.Message_PushJobSuccess, Application.ProductName, MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                // When the form is shown modally, setting DialogResult closes it and returns OK to
                // the caller.
                DialogResult = DialogResult.OK;
            }
        }

        private bool IsAnyJobSelected()
        {
            // Returns false when at least one job is selected. Otherwise it warns and returns
            // true, which makes the caller abort.
            if (offlineJobDefinitions.Count(job => job.IsSelected) != 0) return false;
            MessageBox.Show(this, Resources.Message_NoJobSelectedToPush, Application.ProductName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
            return true;
        }

        private void LogTelemetryPushJobOperation()
        {
            var properties = new Dictionary<string, string>
            {
                ["No of Jobs"] = offlineJobDefinitions.Count(job => job.IsSelected).ToString()
            };
            telemetryClient.TrackEvent("Push Job", properties);
        }

        private void LogTelemetryImportJobOperation(string importType)
        {
            var properties = new Dictionary<string, string>
            {
                ["Import type"] = importType
            };
            telemetryClient.TrackEvent("Import Job", properties);
        }

        protected override void Dispose(bool disposing)
        {
            // components holds only designer-created non-control components. The controls
            // themselves are disposed by base.Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. Texts, positions and grid styles come from the form's
        /// resources. This method also attaches the grid edit and click handlers, the three button
        /// handlers and the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(PushJob));
            this.btnCancel = new Button();
            this.grdJobList = new ExtendedGrid();
            this.circularProgress1 = new CircularProgress();
            this.btnPushJob = new Button();
            this.btnImport = new Button();
            this.btnCreateJob = new Button();
            ((ISupportInitialize) this.grdJobList).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // grdJobList
            // 
            this.grdJobList.AllowDragging = AllowDraggingEnum.None;
            resources.ApplyResources(this.grdJobList, "grdJobList");
            this.grdJobList.AutoGenerateColumns = false;
            this.grdJobList.AutoResize = false;
            this.grdJobList.ExtendLastCol = true;
            this.grdJobList.Name = "grdJobList";
            this.grdJobList.Rows.Count = 1;
            this.grdJobList.Rows.DefaultSize = 21;
            this.grdJobList.Rows.MinSize = 21;
            this.grdJobList.StyleInfo = resources.GetString("grdJobList.StyleInfo");
            this.grdJobList.AfterEdit += new RowColEventHandler(this.GrdJobList_AfterEdit);
            this.grdJobList.MouseClick += new MouseEventHandler(this.GrdJobList_MouseClick);
            // 
            // circularProgress1
            // 
            this.circularProgress1.BackColor = Color.DarkGray;
            this.circularProgress1.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.circularProgress1, "circularProgress1");
            this.circularProgress1.Name = "circularProgress1";
            this.circularProgress1.ProgressBarType = eCircularProgressType.Dot;
            this.circularProgress1.ProgressColor = Color.FromArgb(0, 105, 170);
            this.circularProgress1.Style = eDotNetBarStyle.OfficeXP;
            this.circularProgress1.TabStop = false;
            // 
            // btnPushJob
            // 
            resources.ApplyResources(this.btnPushJob, "btnPushJob");
            this.btnPushJob.Name = "btnPushJob";
            this.btnPushJob.UseVisualStyleBackColor = true;
            this.btnPushJob.Click += new EventHandler(this.BtnPushJob_Click);
            // 
            // btnImport
            // 
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.Name = "btnImport";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new EventHandler(this.BtnImport_Click);
            // 
            // btnCreateJob
            // 
            resources.ApplyResources(this.btnCreateJob, "btnCreateJob");
            this.btnCreateJob.Name = "btnCreateJob";
            this.btnCreateJob.UseVisualStyleBackColor = true;
            this.btnCreateJob.Click += new EventHandler(this.BtnCreateJob_Click);
            // 
            // PushJob
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCreateJob);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnPushJob);
            this.Controls.Add(this.circularProgress1);
            this.Controls.Add(this.grdJobList);
            this.Controls.Add(this.btnCancel);
            this.Name = "PushJob";
            this.Load += new EventHandler(this.PushJob_Load);
            ((ISupportInitialize) this.grdJobList).EndInit();
            this.ResumeLayout(false);
        }
    }
}
