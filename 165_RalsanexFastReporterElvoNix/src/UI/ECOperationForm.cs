/*
 * Runs one file operation (check out, download, check in, discard checkout, export or upload)
 * through ECOperations and shows each file as a grid row with a status image. The parameterized
 * constructor arranges the panels for the chosen operation, builds dtFiles from the file
 * dictionary, binds it to the grid, and starts the background worker at once for check out and
 * download; the other operations wait for btnCheckIn_Click. On the worker thread each operation
 * method writes INPROGRESS, Success or Fail into the Status column, stores error text in
 * Error_Results and reports progress, which backgroundWorker1_ProgressChanged draws on the UI
 * thread. Completion fills the bar and closes the form unless a file failed and closeOnCheckin is
 * false.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using System.IO;
using Ralsanex.FastReporter.ElvoNix.Services;
using System.Threading;
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.ElvoNix.Classes;
using System.Collections.Specialized;
using Ralsanex.FastReporter.ElvoNix.Helper_Classes;
using Ralsanex.FastReporter.ElvoNix.Properties;
using System.Data;
using System.Drawing;
using Ralsanex.FastReporter.ContractLayer;
using System.ComponentModel;
using ECOperationType = Ralsanex.FastReporter.ElvoNix.Helper_Classes.ECEnums.ECOperationType;
#endregion NameSpaces

namespace Ralsanex.FastReporter.ElvoNix.UI
{
    /// <summary>
    ///  Form to views the processing of files
    /// </summary>
    public sealed partial class ECOperationForm : BaseForm
    {
        #region members

        #region private members

        /// <summary>
        /// Created and wired only by the parameterized constructor, with progress reporting and
        /// cancellation support switched on; its DoWork dispatches on operationProcesType.
        /// </summary>
        private BackgroundWorker backgroundWorker1;  //background thread to process files

        /// <summary>
        /// Keys are file paths, from which Path.GetFileName gives the shown name; values are copied
        /// unchanged into the testinstanceids column. Rows are added in the dictionary's
        /// enumeration order.
        /// </summary>
        private Dictionary<string, string> filesForProcessing = null;   //files to be processed

        /// <summary>
        /// Chooses the layout in the constructor, the method DoWork runs, and the completion text.
        /// </summary>
        private ECOperationType operationProcesType; //current operation

        /// <summary>
        /// Bound to dtFiles; the Status column is drawn as images by CreateDataMap, and the hidden
        /// Error_Results column feeds the hover tooltip.
        /// </summary>
        internal C1FlexGrid grdProcessedFiles;  //grid for processed files

        private ProgressBar prbOperation;   //progressbar for processing file

        private Button btnOK;

        private Button btnCancel;

        /// <summary>
        /// Folder the operations work in: check in, discard and export combine it with each file
        /// name, upload copies files into it, and btnExSearch_Click can replace it before an export
        /// starts.
        /// </summary>
        private string operationPath = String.Empty;    //download path of checkout/read only

        private Label lblOperationProgress;

        private Label lblFileName;

        private Panel pnlControl;

        private Panel pnlGrid;

        private Panel pnlCheckin;

        private Label label1;

        private RichTextBox richTextBox1;

        private Button btnCheckIn;

        /// <summary>
        /// Shows Error_Results text over a status icon; disposed when the form closes.
        /// </summary>
        private ToolTip tooltip = new ToolTip();

        /// <summary>
        /// Set when the error tooltip is shown and cleared when it is hidden.
        /// </summary>
        private bool isToolTipDisplayed = false;

        /// <summary>
        /// Form-relative point where the tooltip was last shown; its X is reset to 0 when the mouse
        /// leaves the icon so the next hover shows it again.
        /// </summary>
        private Point mousePositionForElementTooltip;

        /// <summary>
        /// Added to the mouse point so the tooltip appears 10 px right and 5 px below the cursor
        /// instead of under it.
        /// </summary>
        private Point offsetForTooltip = new Point(10, 5);

        /// <summary>
        /// One row per file with columns FileName, Status, Error_Results, FilePath and
        /// testinstanceids; the worker writes Status and Error_Results and the UI thread commits
        /// and rebinds them on each progress report.
        /// </summary>
        private DataTable dtFiles = new DataTable(); //datatable for filling data for filelist

        private bool operationStart = false; //notice operation started

        private Panel pnlExport;

        private Button btnExSearch;

        private TextBox txtExportPath;

        private Label lblExport;

        private Panel pnlCheck;

        private CheckBox chkDelete;

        private CheckBox chkRemove;

        private Label lblBusinessUnit;

        private ComboBox cmbBusinessUnit;

        /// <summary>
        /// Started by the parameterized constructor with a 100 ms interval and disposed when the
        /// form closes.
        /// </summary>
        private System.Windows.Forms.Timer timer1 = new System.Windows.Forms.Timer();   //Timer to control the processing textboxes

        /// <summary>
        /// When true, the completion handler closes the form even if files failed; together with a
        /// single file in check-in mode it also selects the compact layout without the grid.
        /// </summary>
        private bool closeOnCheckin = false;    //Check whether operation completed via Detail screen or DetailView Page 

        /// <summary>
        /// Set by btnCancel_Click; every operation loop tests it at the top of each row and stops,
        /// leaving later rows unprocessed.
        /// </summary>
        private bool isOperationCancel = false; //Operation is being cancelled 

        /// <summary>
        /// Filled from ECOperations.GetBuList in check-in and upload modes; GetBusinessUnitId
        /// searches it by name.
        /// </summary>
        private List<BUDetails> businessUnitList = null;

        /// <summary>
        /// Reset at the start of DoWork and set by any row that fails, by a check-out response
        /// without statuses, or by an exception from the worker; it decides whether completion
        /// closes the form.
        /// </summary>
        private bool isECOperationFailesForFile = false;    //Processing is failed for any files. 

        #endregion private members

        #region public members

        /// <summary>
        ///     Class constructor
        /// </summary>
        public ECOperationForm()
        {
            // Builds only the designer controls; the worker, the result lists and the grid data
            // are set up by the other constructor.
            InitializeComponent();
        }

        /// <summary>
        ///  Gets the list of files that have been successfully processed from the operation
        /// </summary>
        internal List<String> SuccessFullyProcessedFiles { get; private set; }

        /// <summary>
        /// Gets the download path from this instance.
        /// </summary>
        internal String GetExportPath
        {
            get
            {
                // Returns operationPath, which btnExSearch_Click may have replaced with the folder
                // the user picked.
                return operationPath;
            }
        }
        #endregion public members

        #endregion Members

        #region Methods

        #region public Methods

        /// <summary>
        ///     Initilies the member and call the respective process function
        /// </summary>
        /// <param name="strFilePath">Download path for checkout-download</param>
        /// <param name="fileList">Files to process check out /check in</param>
        /// <param name="operationType">Operation done like check in , check out,download,discard checkout</param>
        public ECOperationForm(String strFilePath, Dictionary<String, String> fileList, ECOperationType operationType, bool closeOnCheckin, bool isFileModified)
        {
            // Controls must exist before any of the layout below touches them.
            InitializeComponent();
            isOperationCancel = false;
            // Created up front so callers can read it even when the operation is not upload or
            // never starts.
            RemovedFilesAfterUpload = new List<String>();
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);
            backgroundWorker1.WorkerReportsProgress = true;
            backgroundWorker1.WorkerSupportsCancellation = true;
            // Defaults for every mode: checkbox, export and business unit controls hidden; the
            // branches below show only what their operation needs.
            pnlCheck.Visible = false;
            pnlExport.Visible = false;
            btnCancel.Enabled = true;
            SuccessFullyProcessedFiles = new List<String>();
            this.closeOnCheckin = closeOnCheckin;
            VisibleBusinessUnitCombo(false);

            if (operationType == ECOperationType.CheckIn)
            {
                // Check in needs the business unit list so CheckInOperation can turn each file's
                // business unit name into an id.
                businessUnitList = new List<BUDetails>();
                ECOperations ecOperaions = new ECOperations();
                businessUnitList = ecOperaions.GetBuList();
                lblOperationProgress.Visible = false;
                lblFileName.Visible = false;
                pnlCheckin.Visible = true;
                btnCheckIn.Visible = true;
                // The comment box label is formatted with the operation name; richTextBox1 text is
                // later sent as the check-in comment.
                label1.Text = string.Format(Resources.OperationComments, Resources.CheckIn);
                // Both operands are evaluated because of the non-short-circuit &, with the same
                // result as &&. A single file opened from a view that closes on check-in gets a
                // compact dialog with only the comment box, the file name and the buttons.
                if (fileList.Count == 1 & closeOnCheckin)
                {
                    grdProcessedFiles.Visible = false;
                    prbOperation.Visible = false;
                    lblOperationProgress.Visible = false;
                    // Grid panel shrinks to the comment panel plus a 5 px margin, since the grid
                    // itself is hidden.
                    pnlGrid.Height = pnlCheckin.Height + 5;
                    String file_Name = Path.GetFileName(fileList.Keys.First());
                    lblFileName.Text = Resources.Filename + " : " + file_Name;
                    // Control panel height is the file name label plus the buttons plus a 40 px
                    // margin, and the form height is the two panels added together.
                    pnlControl.Height = lblFileName.Height + btnCancel.Height + 40;
                    this.Height = pnlGrid.Height + pnlControl.Height;
                    lblFileName.Top = 2;
                    // Places both buttons 5 px below the file name label through the chained
                    // assignment.
                    btnCheckIn.Top = btnCancel.Top = lblFileName.Top + lblFileName.Height + 5;
                    pnlControl.Top = pnlGrid.Height + 2;
                    btnOK.Visible = false;
                    // With OK hidden, the check-in button is moved right by OK's width to take its
                    // place beside Cancel.
                    btnCheckIn.Left = btnCheckIn.Left + btnOK.Width;
                }
            }
            else if (operationType == ECOperationType.CheckOut || operationType == ECOperationType.Download)
            {
                // Check out and download have no comment box, so the grid moves up to the comment
                // panel's top and grows by its height.
                pnlCheckin.Visible = false;
                btnCheckIn.Visible = false;
                grdProcessedFiles.Top = pnlCheckin.Top;
                grdProcessedFiles.Height = grdProcessedFiles.Height + pnlCheckin.Height;
            }
            else if (operationType == ECOperationType.DiscardCheckOut)
            {
                pnlCheckin.Visible = false;
                lblFileName.Visible = false;
                // btnCheckIn becomes the start button for discarding; its caption is set further
                // down.
                btnCheckIn.Visible = true;
                grdProcessedFiles.Top = pnlCheckin.Top;
                grdProcessedFiles.Height = grdProcessedFiles.Height + pnlCheckin.Height;
            }
            else if (operationType == ECOperationType.Export)
            {
                // Export shows the destination folder panel; the grid is moved 5 px below it and
                // grown by the panel's height.
                pnlExport.Visible = true;
                pnlCheckin.Visible = false;
                btnCheckIn.Visible = true;
                btnCheckIn.Text = Resources.Export;
                lblOperationProgress.Visible = false;
                lblFileName.Visible = false;
                grdProcessedFiles.Location = new Point(grdProcessedFiles.Location.X, pnlExport.Bottom + 5);
                grdProcessedFiles.Size = new Size(grdProcessedFiles.Size.Width, grdProcessedFiles.Size.Height + pnlExport.Height);
            }

            else if (operationType == ECOperationType.Upload)
            {
                lblOperationProgress.Visible = false;
                lblFileName.Visible = false;
                pnlCheckin.Visible = true;
                btnCheckIn.Visible = true;
                // Upload cannot start until a business unit is chosen, because only
                // cmbBusinessUnit_SelectedIndexChanged enables this button.
                btnCheckIn.Enabled = false;
                pnlCheck.Visible = true;
                VisibleBusinessUnitCombo(true);
                // Lists only business units with write access.
                FillBusinessUnitCombo();
                label1.Text = string.Format(Resources.OperationComments, Resources.Upload);
                btnCheckIn.Text = Resources.Upload;
            }
            // Must be stored before AddColumnsToTable and FillDataToTable, which read
            // filesForProcessing to build the rows.
            operationPath = strFilePath;
            filesForProcessing = fileList;
            operationProcesType = operationType;
            AddColumnsToTable();
            FillDataToTable();
            // Binding creates the grid columns from dtFiles, so the column lookups by name below
            // depend on it.
            grdProcessedFiles.DataSource = dtFiles;
            if (grdProcessedFiles.Cols.Contains("FileName"))
            {
                grdProcessedFiles.Cols["FileName"].Caption = Resources.Filename;
                // Leaves 80 px of the grid width for the Status column.
                grdProcessedFiles.Cols["FileName"].Width = grdProcessedFiles.Width - 80;
            }
            {
                if (grdProcessedFiles.Cols.Contains("Status"))
                {
                    grdProcessedFiles.Cols["Status"].Caption = Resources.Status;
                }
            }
            // Helper columns stay in the data but are hidden; the tooltip still reads
            // Error_Results through the grid indexer.
            grdProcessedFiles.Cols["Error_Results"].Visible = false;
            // Row 0 is the header row; its captions are centred and drawn in a regular font.
            grdProcessedFiles.Rows[0].TextAlign = TextAlignEnum.CenterCenter;
            grdProcessedFiles.Rows[0].StyleDisplay.Font = new Font(grdProcessedFiles.Rows[0].StyleDisplay.Font, FontStyle.Regular);
            grdProcessedFiles.Cols["FilePath"].Visible = false;
            grdProcessedFiles.Cols["testinstanceids"].Visible = false;

            // Turns the Status strings into images before any row is processed.
            CreateDataMap();

            // Progress values are row indexes for per-file operations or step counts for check out
            // and download, so each step is one unit.
            prbOperation.Step = 1;
            btnOK.Enabled = false;
            btnCancel.Enabled = true;
            if (operationProcesType == ECOperationType.CheckOut)
            {
                this.Text = Resources.CheckOutandEdit;
                lblOperationProgress.Text = string.Format(Resources.Message_OperationProgress, Resources.CheckOutandEdit);
                // The worker starts before Maximum is set, but its progress events are delivered
                // on this UI thread, which is still busy in the constructor, so they arrive after
                // Maximum is 3.
                backgroundWorker1.RunWorkerAsync();
                // Three matches the three reports of CheckOutDownloadOperation: after collecting
                // files (1), after the service call (2) and after statuses are written (3).
                prbOperation.Maximum = 3;
            }

            else if (operationProcesType == ECOperationType.CheckIn)
            {
                this.Text = Resources.CheckIn;
                lblOperationProgress.Text = string.Format(Resources.Message_OperationProgress, Resources.CheckIn);
                // One unit per file, since CheckInOperation reports the row index before each
                // file.
                prbOperation.Maximum = fileList.Count;
            }
            else if (operationProcesType == ECOperationType.DiscardCheckOut)
            {
                prbOperation.Maximum = fileList.Count;
                btnCheckIn.Text = Resources.DiscardCheckOut;
                this.Text = Resources.DiscardCheckOut;
                // Taller label to fit the two-line discard warning chosen below.
                lblOperationProgress.Height = 30;
                // Modified files get a warning, worded for one file or several; otherwise the
                // unmodified message is shown.
                if (isFileModified)
                {
                    if (filesForProcessing.Count == 1)
                    {
                        lblOperationProgress.Text = Resources.Message_DiscardCheckoutModified2;
                    }
                    else
                    {
                        lblOperationProgress.Text = Resources.Message_DiscardCheckoutModified;
                    }
                }
                else
                {
                    lblOperationProgress.Text = Resources.Message_DiscardCheckoutNotModified;
                }

                // Every control below the taller label, and the form and panel themselves, move or
                // grow by the same 16 px.
                lblFileName.Top = lblFileName.Top + 16;
                prbOperation.Top = prbOperation.Top + 16;
                btnCheckIn.Top = btnCheckIn.Top + 16;
                btnCancel.Top = btnCancel.Top + 16;
                btnOK.Top = btnOK.Top + 16;
                this.Height = this.Height + 16;
                pnlControl.Height = pnlControl.Height + 16;
            }
            else if (operationProcesType == ECOperationType.Download)
            {
                prbOperation.Maximum = 3;
                this.Text = Resources.ViewReadOnly;
                lblOperationProgress.Text = string.Format(Resources.Message_OperationProgress, Resources.ViewReadOnly);
                backgroundWorker1.RunWorkerAsync();
            }
            else if (operationProcesType == ECOperationType.Export)
            {
                prbOperation.Maximum = fileList.Count;
                // Shows the default destination, which the user may change with btnExSearch_Click
                // before starting.
                txtExportPath.Text = operationPath;
                this.Text = Resources.Export;
                lblOperationProgress.Text = string.Format(Resources.Message_OperationProgress, Resources.Export);
            }

            else if (operationProcesType == ECOperationType.Upload)
            {
                prbOperation.Maximum = fileList.Count;
                this.Text = Resources.Upload;
                lblOperationProgress.Visible = true;
                lblOperationProgress.Text = Resources.OperationProgress;
            }
            // Ticks every 100 ms until the form closes.
            timer1.Interval = 100;
            timer1.Enabled = true;
            timer1.Tick += new EventHandler(timer1_Tick);
            timer1.Start();
            // The timer and tooltip are created in field initializers, so they are disposed here
            // when the form closes.
            this.FormClosed += (s, args) => { timer1.Dispose(); tooltip.Dispose(); };
        }

        #endregion public Methods

        #region private Methods

        /// <summary>
        ///     Update UI when progress of background thread is changed
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">File list for which backgroundperation is completed</param>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // For per-file operations ProgressPercentage is the row index being processed, not a
            // percentage.
            prbOperation.Value = e.ProgressPercentage;
            // Check out and download report steps, not rows, so no single file name is shown.
            if (operationProcesType == ECOperationType.CheckOut || operationProcesType == ECOperationType.Download)
            {
                lblFileName.Visible = false;
            }
            else
            {
                lblFileName.Visible = true;
                // Uses the reported row index to name the current file; a report of 2 shows the
                // third row's FileName.
                string fileName = dtFiles.Rows[e.ProgressPercentage]["FileName"].ToString();
                lblFileName.Text = Resources.Filename + " : " + fileName;
            }

            // Commits the Status and Error_Results edits made on the worker thread before the grid
            // is rebound.
            dtFiles.AcceptChanges();
            prbOperation.Update();
            // Rebinding the same table makes the grid redraw the changed status images.
            grdProcessedFiles.DataSource = dtFiles;
            grdProcessedFiles.Update();
        }

        /// <summary>
        ///     Update UI when background thread completed execution.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Result of  background thread</param>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The bar is forced full even when the operation was cancelled or rows failed.
            prbOperation.Value = prbOperation.Maximum;
            prbOperation.Update();
            // Nothing is left to cancel, so only OK remains active.
            btnCancel.Enabled = false;

            btnOK.Enabled = true;
            lblFileName.Text = String.Empty;
            if (operationProcesType == ECOperationType.CheckOut)
            {
                lblOperationProgress.Text = string.Format(Resources.OperationCompleted, Resources.CheckOut);
            }
            else if (operationProcesType == ECOperationType.CheckIn)
            {
                lblOperationProgress.Text = string.Format(Resources.OperationCompleted, Resources.CheckIn);
            }
            else if (operationProcesType == ECOperationType.DiscardCheckOut)
            {
                lblOperationProgress.Text = string.Format(Resources.OperationCompleted, Resources.DiscardCheckOut);
            }
            else if (operationProcesType == ECOperationType.Download)
            {
                lblOperationProgress.Text = string.Format(Resources.OperationCompleted, Resources.Download);
            }
            else if (operationProcesType == ECOperationType.Export)
            {
                lblOperationProgress.Text = string.Format(Resources.OperationCompleted, Resources.Export);
            }
            else if (operationProcesType == ECOperationType.Upload)
            {
                lblOperationProgress.Text = string.Format(Resources.OperationCompleted, Resources.Upload);
                // The checkbox panel is shown again but disabled so the chosen remove and delete
                // options stay visible.
                pnlCheck.Enabled = false;
                pnlCheck.Visible = true;
            }
            // Keeps the operation from being started a second time on this form.
            btnCheckIn.Enabled = false;
            // An exception thrown inside DoWork arrives here and counts as a file failure.
            if (e.Error != null)
            {
                isECOperationFailesForFile = true;
            }
            // The form stays open only when a file failed and closeOnCheckin is false, so the user
            // can hover the failed rows to read their errors.
            if (closeOnCheckin || !isECOperationFailesForFile)
            {
                Close();
            }
        }

        /// <summary>
        ///     Backgorund thread to process files
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">CHeck out/checkin</param>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Gives the worker thread the application's UI culture so Resources strings built
            // there, such as error messages, use the same language as the form.
            Thread.CurrentThread.CurrentUICulture = ECServiceRepository.FastReporterHaService.GetService<IApplicationSetting>().CurrentCultureInfo;
            // Cleared per run so a previous run's failure cannot keep the form open.
            isECOperationFailesForFile = false;
            if (operationProcesType == ECOperationType.CheckOut)
            {
                CheckOutDownloadOperation(sender as BackgroundWorker);
            }
            else if (operationProcesType == ECOperationType.CheckIn)
            {
                CheckInOperation(sender as BackgroundWorker);
            }
            else if (operationProcesType == ECOperationType.DiscardCheckOut)
            {
                DiscardCheckOutOperation(sender as BackgroundWorker);
            }
            else if (operationProcesType == ECOperationType.Download)
            {
                CheckOutDownloadOperation(sender as BackgroundWorker);
            }
            else if (operationProcesType == ECOperationType.Export)
            {
                ExportOperation(sender as BackgroundWorker);
            }
            else if (operationProcesType == ECOperationType.Upload)
            {
                UploadOperation(sender as BackgroundWorker);
            }

            // Always true; the completion handler does not read it and uses the failure flag
            // instead.
            e.Result = true;
        }

        /// <summary>
        ///     Add columns to datatable
        /// </summary>
        private void AddColumnsToTable()
        {
            // Order sets the column positions in the table and the bound grid; captions come from
            // GetColStringsFromResourcs.
            dtFiles.Columns.Add(GetECDataColumns("FileName", typeof(String)));
            dtFiles.Columns.Add(GetECDataColumns("Status", typeof(String)));
            dtFiles.Columns.Add(GetECDataColumns("Error_Results", typeof(String)));
            dtFiles.Columns.Add(GetECDataColumns("FilePath", typeof(String)));
            dtFiles.Columns.Add(GetECDataColumns("testinstanceids", typeof(String)));
        }

        /// <summary>
        ///     Fill datatable with list of selected files for processing
        /// </summary>
        private void FillDataToTable()
        {
            // One row per dictionary entry; Status and Error_Results stay empty until an operation
            // writes them.
            foreach (KeyValuePair<string, string> fileInfo in filesForProcessing)
            {
                DataRow dr = dtFiles.NewRow();
                if (dtFiles.Columns.Contains("FileName"))
                {
                    // Only the last path segment is shown, so the key "C:\data\a.mf" is displayed
                    // as "a.mf".
                    dr["FileName"] = Path.GetFileName(fileInfo.Key);
                }
                if (dtFiles.Columns.Contains("FilePath"))
                {
                    // The full path is kept for upload, which reads files from their original
                    // location.
                    dr["FilePath"] = fileInfo.Key;
                }
                if (dtFiles.Columns.Contains("testinstanceids"))
                {
                    dr["testinstanceids"] = fileInfo.Value;
                }
                dtFiles.Rows.Add(dr);
            }
        }


        /// <summary>
        ///     Create Datamaping for status column
        /// </summary>
        private void CreateDataMap()
        {
            // Maps each Status string the operations write to an image; any other value, such as
            // an empty cell, has no entry.
            ListDictionary imageMap = new ListDictionary();
            imageMap.Add("Fail", Resources.Fail);
            imageMap.Add("Success", Resources.Success);
            imageMap.Add("INPROGRESS", Resources.Spinner); //ProcessingImage

            // Grid column 1 is switched to an image column that draws only the mapped picture,
            // without text.
            grdProcessedFiles.Cols[1].DataType = typeof(System.Drawing.Image);
            grdProcessedFiles.Cols[1].Style.ImageMap = imageMap;
            grdProcessedFiles.Cols[1].Style.Display = DisplayEnum.ImageOnly;
        }

        /// <summary>
        ///     Timer for controlling UI
        /// </summary>
        /// <param name="sender">Eevent sender</param>
        /// <param name="e">Event arguments</param>
        private void timer1_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        ///  Creates a data column with a localized caption
        /// </summary>
        /// <param name="strCaption">Column caption</param>
        /// <param name="objtype">column object type</param>
        /// <returns>The ec data columns from the specified generate</returns>
        private DataColumn GetECDataColumns(String strCaption, Type objtype)
        {
            // The column name stays the given string; only the caption is localized.
            return new DataColumn(strCaption, objtype) { Caption = GetColStringsFromResourcs(strCaption) };
        }

        /// <summary>
        ///     Gets the col strings from the resourcs in this collection
        /// </summary>
        /// <param name="strStringVal">The string string value</param>
        /// <returns>The col strings from the resourcs.</returns>
        private String GetColStringsFromResourcs(String strStringVal)
        {
            String strResource = String.Empty;
            // Only FileName and Status have localized captions; every other name is used as its
            // own caption.
            switch (strStringVal)
            {
                case "FileName":
                    strResource = Resources.Filename;
                    break;

                case "Status":
                    strResource = Resources.Status;
                    break;

                default:
                    strResource = strStringVal;
                    break;
            }

            return strResource;
        }

        /// <summary>
        ///     Closes the form
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event args</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        ///     Cancels the form
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event args</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The flag is set first because the operation loops test isOperationCancel, not the
            // worker's CancellationPending; the form then closes without waiting for the current
            // file to finish.
            isOperationCancel = true;
            backgroundWorker1.CancelAsync();
            this.Close();
        }

        /// <summary>
        ///  Processing the files. CHeck out the files & downoload to the path
        /// </summary>
        /// <param name="bgWoerker">Background thread object</param>
        private void CheckOutOperation2(BackgroundWorker bgWoerker)
        {
            // Checks out one file per service call, reporting the row index before each file and
            // setting that row's status from the returned bool.
            ECOperations ecOperations = new ECOperations();

            CreateDataMap();
            Application.DoEvents();
            int i = 0;
            foreach (DataRow dr in dtFiles.Rows)
            {
                // Stops before the next row once cancel is pressed; rows already done keep their
                // status.
                if (isOperationCancel)
                {
                    break;
                }
                string fileName = dr["FileName"].ToString();
                string strInstaceId = Convert.ToString(dr["testinstanceids"]);
                if (!string.IsNullOrEmpty(fileName))
                {
                    dr["Status"] = "INPROGRESS";

                    bgWoerker.ReportProgress(i);
                    string errorMessage = string.Empty;
                    // The service gets the displayed file name, the destination folder and the
                    // row's instance id.
                    if (ecOperations.CheckOutFile(fileName, operationPath, out errorMessage, strInstaceId))
                    {
                        dr["Status"] = "Success";
                        SuccessFullyProcessedFiles.Add(fileName);
                    }
                    else
                    {
                        // When the service gives no message, a generic one naming the file and
                        // operation is stored so the tooltip has text.
                        if (string.IsNullOrEmpty(errorMessage))
                        {
                            errorMessage = string.Format(Resources.Message_ECOperationError, fileName, Resources.CheckOutandEdit);
                        }
                        dr["Status"] = "Fail";
                        dr["Error_Results"] = errorMessage;
                        isECOperationFailesForFile = true;
                    }
                }
                i++;
            }
        }

        /// <summary>
        ///  Processing the files. CHeck out the files & downoload to the path
        /// </summary>
        /// <param name="bgWoerker">Background thread object</param>
        private void CheckOutDownloadOperation(BackgroundWorker bgWoerker)
        {
            // Sends all files in a single check-out or download request instead of one call per
            // file, then matches the response to rows by instance id.
            ECOperations ecOperations = new ECOperations();

            CreateDataMap();
            Application.DoEvents();
            int i = 0;
            // Keyed by instance id; two rows with the same id make Dictionary.Add throw, which
            // ends the worker and reaches the completion handler as an error.
            Dictionary<String, String> checkoutFileList = new Dictionary<String, String>();
            String errorMessage = String.Empty;
            foreach (DataRow dr in dtFiles.Rows)
            {
                if (isOperationCancel)
                {
                    break;
                }
                string fileName = dr["FileName"].ToString();
                string strInstaceId = Convert.ToString(dr["testinstanceids"]);
                if (!string.IsNullOrEmpty(fileName))
                {
                    dr["Status"] = "INPROGRESS";
                    checkoutFileList.Add(strInstaceId, fileName);
                }
            }
            // Incremented once after the loop, so the first report is step 1 no matter how many
            // files there are.
            i++;
            bgWoerker.ReportProgress(i);
            // Short pause so each step is drawn before the next begins.
            System.Threading.Thread.Sleep(100);

            CheckOutResponseInfo checkoutInfo = null;
            if (operationProcesType == ECOperationType.CheckOut)
            {
                // Check out and download share this method and differ only in which service call
                // is made.
                checkoutInfo = ecOperations.CheckOutFile(operationPath, out errorMessage, checkoutFileList);
            }
            else
            {
                checkoutInfo = ecOperations.DownLoadFile(operationPath, out errorMessage, checkoutFileList);
            }
            i++;
            bgWoerker.ReportProgress(i);
            System.Threading.Thread.Sleep(100);
            // Without a status list no row is updated, so every row keeps INPROGRESS and the run
            // counts as failed.
            if (checkoutInfo.status != null)
            {
                foreach (DataRow dr in dtFiles.Rows)
                {
                    if (isOperationCancel)
                    {
                        break;
                    }
                    string fileName = dr["FileName"].ToString();


                    string strInstaceId = Convert.ToString(dr["testinstanceids"]);
                    // A row can match several response entries; each one overwrites the status, so
                    // the last matching entry decides it. Rows with no matching entry stay
                    // INPROGRESS.
                    var filterResponse = checkoutInfo.status.Where(cust => cust.TestInstanceID == strInstaceId);

                    if (filterResponse.Count() > 0)
                    {
                        foreach (var response in filterResponse)
                        {
                            // Code "0" means success; any other code marks the row failed.
                            if (response.Code == "0")
                            {
                                dr["Status"] = "Success";
                                SuccessFullyProcessedFiles.Add(fileName);
                            }
                            else
                            {
                                dr["Status"] = "Fail";
                                // Every failed row gets the same message returned by the batch
                                // call.
                                dr["Error_Results"] = errorMessage;
                                isECOperationFailesForFile = true;
                            }
                        }
                    }
                }
                // Step 3, reported only when statuses were written.
                i++;
                bgWoerker.ReportProgress(i);
            }
            else
            {
                isECOperationFailesForFile = true;
            }
        }

        /// <summary>
        /// Checkin the selecte dfiles to Dorlerex Centrla 
        /// </summary>
        /// <param name="bgWorker">Bacground thread</param>
        private void CheckInOperation(BackgroundWorker bgWorker)
        {
            // Checks in each file one by one, reporting the row index before each file.
            ECOperations ecOperations = new ECOperations();
            CreateDataMap();
            int i = 0;
            foreach (DataRow dr in dtFiles.Rows)
            {
                if (isOperationCancel)
                {
                    break;
                }
                string fileName = dr["FileName"].ToString();
                if (!string.IsNullOrEmpty(fileName))
                {
                    dr["Status"] = "INPROGRESS";
                    bgWorker.ReportProgress(i);
                    // The file is looked for in operationPath under its displayed name, not at the
                    // FilePath stored in the row.
                    string filePath = Path.Combine(operationPath, fileName);
                    if (File.Exists(filePath))
                    {
                        // The business unit is taken from the first remote file with the same name
                        // and turned into an id; if nothing is found the id stays empty and is
                        // sent as such.
                        List<MeasurementFile> filelist = ecOperations.GetFilesListByFileName(Path.GetFileName(filePath));
                        string businessUnitId = String.Empty;
                        if (filelist != null && filelist.Count > 0)
                        {
                            businessUnitId = GetBusinessUnitId(filelist[0].business_unit);
                        }
                        string errorMessage = string.Empty;
                        // The comment box text is sent with every file in this run.
                        if (ecOperations.CheckInFile(filePath, richTextBox1.Text.ToString(), out errorMessage, businessUnitId))
                        {
                            dr["Status"] = "Success";
                            // Successful check-ins are recorded by full local path.
                            SuccessFullyProcessedFiles.Add(filePath);
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(errorMessage))
                            {
                                errorMessage = string.Format(Resources.Message_ECOperationError, fileName, Resources.CheckIn);
                            }
                            dr["Status"] = "Fail";
                            dr["Error_Results"] = errorMessage;
                            isECOperationFailesForFile = true;
                        }
                    }
                    else
                    {
                        // A file missing from the folder fails without any service call.
                        dr["Status"] = "Fail";
                        dr["Error_Results"] = Resources.FilesNotAvailable;
                        isECOperationFailesForFile = true;
                    }
                }
                i++;
            }
        }

        /// <summary>
        /// Discard selected files in Dorlerex Centra
        /// </summary>
        /// <param name="bgWorker">Background thread</param>
        private void DiscardCheckOutOperation(BackgroundWorker bgWorker)
        {
            // Discards each checkout one by one, reporting the row index before each file; the
            // local file is not required to exist.
            ECOperations ecOperations = new ECOperations();
            CreateDataMap();
            int i = 0;
            foreach (DataRow dr in dtFiles.Rows)
            {
                if (isOperationCancel)
                {
                    break;
                }
                string fileName = dr["FileName"].ToString();
                if (!string.IsNullOrEmpty(fileName))
                {
                    dr["Status"] = "INPROGRESS";
                    bgWorker.ReportProgress(i);
                    String filePath = Path.Combine(operationPath, fileName);
                    string strInstaceId = Convert.ToString(dr["testinstanceids"]);
                    string errorMessage = string.Empty;
                    // Gets both the full local path and the folder, plus the row's instance id.
                    if (ecOperations.DiscardCheckOutFile(filePath, operationPath, out errorMessage, strInstaceId))
                    {
                        dr["Status"] = "Success";
                        // Recorded by full local path, like check in.
                        SuccessFullyProcessedFiles.Add(filePath);
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(errorMessage))
                        {
                            errorMessage = string.Format(Resources.Message_ECOperationError, fileName, Resources.DiscardCheckOut);
                        }
                        dr["Status"] = "Fail";
                        dr["Error_Results"] = errorMessage;
                        isECOperationFailesForFile = true;
                    }
                }
                i++;
            }
        }

        /// <summary>
        ///     Start the check in/ check out operation
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event args</param>
        private void btnCheckIn_Click(object sender, EventArgs e)
        {
            // Starts the operations that wait for the user: check in, discard, export and upload.
            lblOperationProgress.Visible = true;
            // Disabled first because calling RunWorkerAsync again while the worker is busy throws
            // InvalidOperationException.
            btnCheckIn.Enabled = false;
            if (operationProcesType == ECOperationType.DiscardCheckOut)
            {
                lblFileName.Visible = true;
                lblOperationProgress.Text = string.Format(Resources.Message_OperationProgress, Resources.DiscardCheckOut);
            }
            else if (operationProcesType == ECOperationType.Export)
            {
                lblFileName.Visible = true;
                btnExSearch.Enabled = false;
            }
            else if (operationProcesType == ECOperationType.CheckIn)
            {
                lblFileName.Visible = true;
                // The comment is frozen so all files go with the same text.
                richTextBox1.Enabled = false;
            }

            else if (operationProcesType == ECOperationType.Upload)
            {
                lblOperationProgress.Text = string.Format(Resources.Message_OperationProgress, Resources.Upload);
                lblFileName.Visible = true;
                // The remove and delete checkboxes are hidden while uploading; completion shows
                // them again, disabled.
                pnlCheck.Visible = false;
                richTextBox1.Enabled = false;
            }
            // Lets the label and button changes paint before the work begins.
            System.Windows.Forms.Application.DoEvents();
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        ///     Show error message when mouse move over the status
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event args</param>
        private void grdProcessedFiles_MouseMove(object sender, MouseEventArgs e)
        {
            // Shows the tooltip only while the mouse is over the 16 px status icon of a cell in
            // the Status column.
            HitTestInfo ht = grdProcessedFiles.HitTest(e.X, e.Y);
            if (ht.Type == HitTestTypeEnum.Cell && grdProcessedFiles.Cols[ht.Column].Name.StartsWith(@"Status"))
            {
                Rectangle cellRectangle = grdProcessedFiles.GetCellRect(ht.Row, ht.Column);
                // The icon is taken as 16 px wide, centred in the cell, and 16 px tall from the
                // cell top. For a cell with Left 200 and Width 80, X must be 232 to 248 and Y from
                // Top to Top + 16.
                int leftTopRightBottom = cellRectangle.Left + (cellRectangle.Width - 16) / 2;
                int leftTopRightBottom1 = cellRectangle.Right - cellRectangle.Width / 2 + 8;
                int leftTopRightBottom2 = cellRectangle.Top;
                int leftTopRightBottom3 = cellRectangle.Top + 16;

                Point currentMousePosition = e.Location;
                // Converts the point from grid coordinates by adding the grid's Top, then applies
                // the tooltip offset, so the tooltip is placed relative to the form.
                currentMousePosition.Y = currentMousePosition.Y + grdProcessedFiles.Top;
                currentMousePosition.Offset(offsetForTooltip);
                // An empty cell reads as an empty string, so rows without an error show no
                // tooltip.
                String statusValue = grdProcessedFiles[ht.Row, "Error_Results"].ToString();
                if (e.X >= leftTopRightBottom && e.X <= leftTopRightBottom1 && e.Y >= leftTopRightBottom2 && e.Y <= leftTopRightBottom3)
                {
                    // Movements within 5 px of the point where the tooltip was last shown do
                    // nothing, so the tooltip is not shown again on every small move.
                    if ((mousePositionForElementTooltip.X - 5 < currentMousePosition.X && mousePositionForElementTooltip.X + 5 > currentMousePosition.X && mousePositionForElementTooltip.Y - 5 < currentMousePosition.Y && mousePositionForElementTooltip.Y + 5 > currentMousePosition.Y))
                    {
                    }
                    else
                    {
                        tooltip.Active = true;
                        if (statusValue != null && !string.IsNullOrEmpty(statusValue))
                        {
                            mousePositionForElementTooltip = currentMousePosition;
                            tooltip.Show(statusValue, this, currentMousePosition);
                            isToolTipDisplayed = true;
                        }
                    }
                }
                else
                {
                    // Resetting X makes the dead zone test fail next time, so the tooltip
                    // reappears when the icon is entered again.
                    mousePositionForElementTooltip.X = 0;
                    tooltip.Hide(this);
                    isToolTipDisplayed = false;
                }
            }
            else
            {
                mousePositionForElementTooltip.X = 0;

                tooltip.Hide(this);
                isToolTipDisplayed = false;
            }
        }

        /// <summary>
        /// Exports the files by downloading them to the path
        /// </summary>
        /// <param name="bgWoerker">Background thread object</param>
        private void ExportOperation(BackgroundWorker bgWoerker)
        {
            // Downloads each file into operationPath, asking what to do when a file of the same
            // name is already there.
            AuthenticationService authenticationService = new AuthenticationService();
            ECOperations ecOperations = new ECOperations();
            CreateDataMap();
            Application.DoEvents();
            int i = 0;
            // Once the user picks Yes to all or No to all, applyToAll stops further prompts and
            // applyToAllresult is reused for every later file.
            bool applyToAll = false;
            DialogResult applyToAllresult = DialogResult.None;
            foreach (DataRow dr in dtFiles.Rows)
            {
                if (isOperationCancel)
                {
                    break;
                }
                string fileName = dr["FileName"].ToString();
                string strInstaceId = Convert.ToString(dr["testinstanceids"]);

                // Login status is checked before every file.
                authenticationService.GetLoginStatus();

                // Reported before the empty-name check, so every row, even a skipped one, advances
                // the bar.
                bgWoerker.ReportProgress(i);

                if (!string.IsNullOrEmpty(fileName))
                {
                    dr["Status"] = "INPROGRESS";
                    String errorMessage = String.Empty;
                    String filePath = Path.Combine(operationPath, fileName);
                    if (File.Exists(filePath))
                    {
                        // Several files get the four-button dialog; a single file gets a plain
                        // Yes/No box.
                        if (dtFiles.Rows.Count > 1)
                        {
                            String strResult = string.Empty;
                            if (!applyToAll)
                            {
                                // Dialogs must be shown on the UI thread, so the worker blocks on
                                // Invoke until the user answers.
                                Invoke((MethodInvoker)delegate
                                {
                                    MessageDialog messageForm = new MessageDialog(SystemIcons.Question, Application.ProductName,
                                        string.Format(Resources.FileAlreadyExists, fileName), Resources.Yes, Resources.Yes, Resources.YesToAll,
                                        Resources.No, Resources.NoToAll);
                                    messageForm.ShowDialog(this);

                                    strResult = messageForm.SelectedButtonText;
                                });
                                if (strResult == Resources.YesToAll || strResult == Resources.NoToAll)
                                {
                                    applyToAll = true;
                                }

                                // Any answer other than Yes or Yes to all, including closing the
                                // dialog, counts as No. Example: three files, two already present,
                                // No to all on the first prompt fails both without a second
                                // prompt.
                                if (strResult == Resources.YesToAll || strResult == Resources.Yes)
                                {
                                    applyToAllresult = DialogResult.Yes;
                                }
                                else
                                {
                                    applyToAllresult = DialogResult.No;
                                }
                            }
                        }
                        else
                        {
                            Invoke((MethodInvoker)delegate
                            {
                                applyToAllresult = MessageBox.Show(this, string.Format(Resources.FileAlreadyExists, fileName), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                            });
                        }
                        if (applyToAllresult.Equals(DialogResult.Yes))
                        {
                            // Yes replaces the file: the existing copy is deleted before the
                            // download.
                            File.Delete(filePath);
                        }
                        else
                        {
                            // No leaves the existing file; the non-empty message skips the
                            // download through the short-circuit test below and marks the row
                            // failed.
                            errorMessage = string.Format(Resources.FileAlreadyExist_Message, fileName);
                        }
                    }
                    // The download runs only when no error was recorded, and its own error message
                    // then replaces the empty one.
                    if (string.IsNullOrEmpty(errorMessage) && ecOperations.DownLoadFile(fileName, operationPath, out errorMessage, strInstaceId))
                    {
                        dr["Status"] = "Success";
                        // Recorded by file name only, not full path.
                        SuccessFullyProcessedFiles.Add(fileName);
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(errorMessage))
                        {
                            errorMessage = string.Format(Resources.Message_ECOperationError, fileName, Resources.Export);
                        }
                        dr["Status"] = "Fail";
                        dr["Error_Results"] = errorMessage;
                        isECOperationFailesForFile = true;
                    }
                }
                i++;
            }
        }

        /// <summary>
        /// Select Folder to export
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event args</param>
        private void btnExSearch_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                // The browser opens at the current destination; only OK changes operationPath,
                // which ExportOperation reads once it starts.
                fbd.SelectedPath = txtExportPath.Text;
                if (fbd.ShowDialog(this) == DialogResult.OK)
                {
                    txtExportPath.Text = operationPath = fbd.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Each source path uploaded successfully, added before the copy and delete steps whatever
        /// the checkbox states.
        /// </summary>
        internal List<String> RemovedFilesAfterUpload { get; private set; }

        /// <summary>
        /// Upload the selected files to Dorlerex Central
        /// </summary>
        /// <param name="bgWorker">Bacground thread</param>
        private void UploadOperation(BackgroundWorker bgWorker)
        {
            // The business unit cannot be changed once the upload has started.
            Invoke((MethodInvoker)delegate { cmbBusinessUnit.Enabled = false; });
            AuthenticationService authenticationService = new AuthenticationService();
            ECOperations ecOperations = new ECOperations();
            CreateDataMap();
            int i = 0;
            // The id comes from the selected business unit name; the start button is enabled only
            // after a selection, so an item is chosen here.
            var bussinessId = GetBusinessUnitId(cmbBusinessUnit.SelectedItem.ToString());
            foreach (DataRow dr in dtFiles.Rows)
            {
                if (isOperationCancel)
                {
                    break;
                }
                string fileName = dr["FileName"].ToString();
                // Upload reads each file from the path stored in the row, not from operationPath.
                string filepath = dr["FilePath"].ToString();
                if (!string.IsNullOrEmpty(fileName))
                {
                    dr["Status"] = "INPROGRESS";

                    bgWorker.ReportProgress(i);
                    // Login status is checked before every file.
                    authenticationService.GetLoginStatus();
                    if (File.Exists(filepath))
                    {
                        string errorMessage = string.Empty;
                        // The comment box text and the same business unit id go with every file.
                        if (ecOperations.UploadFile(filepath, richTextBox1.Text.ToString(), out errorMessage, bussinessId))
                        {
                            dr["Status"] = "Success";

                            try
                            {
                                String dFile = Path.Combine(operationPath, Path.GetFileName(filepath));
                                RemovedFilesAfterUpload.Add(filepath);
                                // With remove unchecked, a copy is kept in operationPath: copied
                                // only if no file of that name exists there, marked read-only, and
                                // recorded in SuccessFullyProcessedFiles. With remove checked,
                                // nothing is added to that list.
                                if (!chkRemove.Checked)
                                {
                                    if (!File.Exists(dFile))
                                    {
                                        File.Copy(filepath, dFile);
                                    }

                                    if (File.Exists(dFile))
                                    {
                                        FileInfo fileInfo = new FileInfo(dFile);
                                        // Assigning the attributes replaces all existing ones with
                                        // ReadOnly.
                                        fileInfo.Attributes = FileAttributes.ReadOnly;
                                    }
                                    SuccessFullyProcessedFiles.Add(dFile);
                                }
                                // Delete checked removes the original source file after a
                                // successful upload.
                                if (chkDelete.Checked)
                                {
                                    if (File.Exists(filepath))
                                    {
                                        File.Delete(filepath);
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(errorMessage))
                            {
                                errorMessage = string.Format(Resources.Message_ECOperationError, fileName, Resources.Upload);
                            }
                            dr["Status"] = "Fail";
                            dr["Error_Results"] = errorMessage;
                            isECOperationFailesForFile = true;
                        }
                    }
                    else
                    {
                        // A missing source file fails without any service call.
                        dr["Status"] = "Fail";
                        dr["Error_Results"] = Resources.FilesNotAvailable;
                        isECOperationFailesForFile = true;
                    }
                }
                i++;
            }
        }

        /// <summary>
        /// Remove the file checked state changed
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event args</param>
        private void chkDelete_CheckedChanged(object sender, EventArgs e)
        {
        }

        #region AnimatedGif

        /// <summary>
        /// Controller class to animate an image of GIF type
        /// </summary>
        public class AnimatedGif
        {
            /// <summary>
            /// Holds a possibly multi-frame image and steps through its frames.
            /// </summary>
            private Image img;
            private System.Drawing.Imaging.FrameDimension dim;
            private int frameCount;
            private int frameIndex;
            /// <summary>
            /// With a null image the frame count stays 0, so IsAnimated is false and NextFrame does
            /// nothing.
            /// </summary>
            public AnimatedGif(Image img)
            {
                this.img = img;
                if (img != null)
                {
                    // Frames are counted along the first dimension the image lists.
                    dim = new System.Drawing.Imaging.FrameDimension(
                        img.FrameDimensionsList[0]);
                    frameCount = img.GetFrameCount(dim);
                }
            }
            public Image Image
            {
                get
                {
                    return img;
                }
            }
            public bool IsAnimated
            {
                get
                {
                    // A single-frame image is not animated.
                    return frameCount > 1;
                }
            }
            public void NextFrame()
            {
                if (frameCount > 1)
                {
                    // Wraps around after the last frame; with 4 frames the index runs 0, 1, 2, 3,
                    // 0.
                    frameIndex = (frameIndex + 1) % frameCount;
                    img.SelectActiveFrame(dim, frameIndex);
                }
            }
        }

        #endregion AnimatedGif

        /// <summary>
        /// Shows or hides the business unit label and combo together.
        /// </summary>
        private void VisibleBusinessUnitCombo(bool value)
        {
            cmbBusinessUnit.Visible = lblBusinessUnit.Visible = value;
        }

        /// <summary>
        /// Reloads the list from the service, replacing any earlier one, and lists only units whose
        /// access is exactly "Write", in the order returned.
        /// </summary>
        private void FillBusinessUnitCombo()
        {
            cmbBusinessUnit.Items.Clear();
            businessUnitList = new List<BUDetails>();
            ECOperations ecOperaions = new ECOperations();
            businessUnitList = ecOperaions.GetBuList();
            foreach (BUDetails bunit in businessUnitList)
            {
                if (bunit.access == "Write")
                {
                    cmbBusinessUnit.Items.Add(bunit.bu_name);
                }
            }
        }

        /// <summary>
        /// Returns the id of the first unit whose name matches exactly, case included; returns an
        /// empty string when the list is null, empty or has no match.
        /// </summary>
        private String GetBusinessUnitId(String strBuName)
        {
            String buID = String.Empty;
            if (businessUnitList != null && businessUnitList.Count > 0)
            {
                foreach (BUDetails bunit in businessUnitList)
                {
                    if (bunit.bu_name.Equals(strBuName))
                    {
                        buID = bunit.id;
                        break;
                    }
                }
            }
            return buID;
        }

        /// <summary>
        /// The only place the upload start button is enabled, so a business unit must be chosen
        /// first.
        /// </summary>
        private void cmbBusinessUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnCheckIn.Enabled = true;
        }
        #endregion private Methods

        #endregion Methods
    }
}
