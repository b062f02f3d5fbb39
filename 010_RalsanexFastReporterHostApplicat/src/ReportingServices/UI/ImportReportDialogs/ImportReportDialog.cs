using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.BaseControls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.ProductManagement;
using System;
using System.IO;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.HostApplication.ReportingServices.UI.ImportReportDialogs
{
    /// <summary>
    /// Dialog that picks an Excel file, plus the name and template subfolder it is imported under.
    /// After OK, ImportingTheFileAtLoc holds the full target file path.
    /// </summary>
    internal class ImportReportDialog : Form
    {
        private const int TOOL_TIP_IMPORT_EXPORT_OFFSET = 1;

        #region Private Members

        private System.ComponentModel.IContainer components;
        private Button btnCancel;
        private Button btnImport;
        private Label lblImportAt;
        private Label lblFileToImport;
        private TextBox txtFileToImportPath;
        private Button btnFileToImport;
        private TextBox txtImportLocPath;
        private Button btnNewFolder;
        private Label label1;
        private Label lblFileExtension;
        private OpenFileDialog openFileDialogForImport;
        internal FileNameTextBox txtFileName;

        private readonly FastReporterHaServices fastReporterHaServices = FastReporterHaServices.CreateInstance();
        /// <summary>
        /// Start folder of the file picker: the user's Documents folder.
        /// </summary>
        readonly string exportProjectDialogPath = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
        private System.Windows.Forms.ToolTip toolTipImportExport = new ToolTip();

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportReportDialog" /> class.
        /// </summary>
        /// <param name="strimportingTheFileatLoc"></param>
        internal ImportReportDialog(string strimportingTheFileatLoc)
        {
            // Must contain "ReportTemplate". SetLabelForImportLocPath below keeps the text from
            // that word on and throws if the word is missing or the value is null.
            this.ImportingTheFileAtLoc = strimportingTheFileatLoc;
            this.InitializeComponent();
            this.Icon = this.fastReporterHaServices.GetService<FeatureController>().ApplicationIcon;
            this.openFileDialogForImport.Filter = "Excel (*.xls;*.xlsx;*.xlsm)|*.xls;*.xlsx;*.xlsm";
            this.openFileDialogForImport.InitialDirectory = this.exportProjectDialogPath;
            // Clears the designer's placeholder name so the picker opens with an empty name box.
            this.openFileDialogForImport.FileName = string.Empty;
            this.SetLabelForImportLocPath(this.ImportingTheFileAtLoc);
            // Import stays disabled until a source file is chosen.
            this.EnableImportButton(false);
            SetDpi();
        }

        private void SetDpi()
        {
            // AutoScaleMode is None, so sizes are set here from the screen DPI. A control added to
            // the form must be added to this list too.
            using (System.Drawing.Graphics graphics = this.CreateGraphics())
            {
                DpiSetter.CurrentDpi = (int)graphics.DpiX;
            }
            DpiSetter.SetSize(this);
            DpiSetter.SetSizeAndLocation(this.lblFileToImport);
            DpiSetter.SetSizeAndLocation(this.txtFileToImportPath);
            DpiSetter.SetSizeAndLocation(this.btnFileToImport);
            DpiSetter.SetSizeAndLocation(this.lblImportAt);
            DpiSetter.SetSizeAndLocation(this.txtImportLocPath);
            DpiSetter.SetSizeAndLocation(this.btnNewFolder);
            DpiSetter.SetSizeAndLocation(this.label1);
            DpiSetter.SetSizeAndLocation(this.txtFileName);
            DpiSetter.SetSizeAndLocation(this.lblFileExtension);
            DpiSetter.SetSizeAndLocation(this.btnImport);
            DpiSetter.SetSizeAndLocation(this.btnCancel);
        }

        /// <summary>
        /// btns the new folder_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnNewFolder_Click(object sender, EventArgs e)
        {
            using (HostApplication.ImportReportTemplate newFolderTemplate = new HostApplication.ImportReportTemplate(this.ImportingTheFileAtLoc))
            {
                // Any result but OK leaves the target folder unchanged.
                if (newFolderTemplate.ShowDialog() != DialogResult.OK)
                    return;
            }

            try
            {
                // Only paths under the fixed template root that contain "ReportTemplate" are
                // shown. The second check also keeps SetLabelForImportLocPath from throwing.
                // Contains is case-sensitive.
                if (Ralsanex.FastReporter.HostApplication.ImportReportTemplate.ReportPath.Contains(@"C:\ProgramData\DORLEREX\FastReporter3") && Ralsanex.FastReporter.HostApplication.ImportReportTemplate.ReportPath.Contains("ReportTemplate"))
                {
                    string strimportFileLoc = Ralsanex.FastReporter.HostApplication.ImportReportTemplate.ReportPath;
                    // Only the shown text changes; ImportingTheFileAtLoc keeps its constructor
                    // value.
                    SetLabelForImportLocPath(strimportFileLoc);
                }
                else
                {
                    MessageBox.Show("Invalid Path");
                }
            }
            catch { }
        }

        /// <summary>
        /// Sets the label for import loc path.
        /// </summary>
        /// <param name="strimportingTheFileAtLoc">The strimporting the file at loc.</param>
        private void SetLabelForImportLocPath(string strimportingTheFileAtLoc)
        {
            // Keeps the part from the first "ReportTemplate" on. For example,
            // D:\Data\ReportTemplate\Loss gives \ReportTemplate\Loss.
            string subStr = strimportingTheFileAtLoc.Substring(strimportingTheFileAtLoc.IndexOf("ReportTemplate"), strimportingTheFileAtLoc.Length - strimportingTheFileAtLoc.IndexOf("ReportTemplate"));
            txtImportLocPath.Text = @"\" + subStr;
        }

        /// <summary>
        /// Enables the import button.
        /// </summary>
        /// <param name="isEnable">if set to <c>true</c> [is enable].</param>
        private void EnableImportButton(bool isEnable)
        {
            btnImport.Enabled = isEnable;
        }
        /// <summary>
        /// Handles the Leave event of the txtFileName control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void txtFileName_Leave(object sender, EventArgs e)
        {
            string defaultFileName = Path.GetFileNameWithoutExtension(this.ImportingTheFileFromLoc);
            // Leaving the name box empty restores the source file's name. Before a file is chosen,
            // the box may stay empty.
            if (string.IsNullOrEmpty(this.txtFileName.FileNameValue) && !string.IsNullOrEmpty(defaultFileName))
            {
                this.txtFileName.FileNameValue = defaultFileName;
            }
        }
        /// <summary>
        /// Handles the MouseLeave event of the txtImportLocPath control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void txtImportLocPath_MouseLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles the MouseMove event of the txtImportLocPath control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        private void txtImportLocPath_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Handles the Load event of the ImportReportDialog control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ImportReportDialog_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Set only in btnFileToImport_Click; null before that.
        /// </summary>
        internal string ImportingTheFileFromLoc { get; private set; }

        /// <summary>
        /// Gets or sets the location the file is imported at.
        /// </summary>
        /// <value>The location the file is imported at.</value>
        private string ImportingTheFileAtLoc
        {
            // Holds the target folder until CloseDialog replaces it with the full target file
            // path.
            get;
            set;
        }

        /// <summary>
        /// Handles the Click event of the btnImport control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnImport_Click(object sender, EventArgs e)
        {
            // Enter activates this button without leaving the name box, so restore the default name here too.
            this.txtFileName_Leave(this.txtFileName, EventArgs.Empty);
            string full_Path;
            // ReportPath is static on ImportReportTemplate, so it outlives this dialog. When it is
            // null or empty, this dialog's own folder is used.
            if (string.IsNullOrEmpty(HostApplication.ImportReportTemplate.ReportPath))
            {
                HostApplication.ImportReportTemplate.ReportPath = this.ImportingTheFileAtLoc;
            }
            // For example, folder D:\T\ReportTemplate, name Loss and source a.xlsx give
            // D:\T\ReportTemplate\Loss.xlsx.
            full_Path = Path.Combine(HostApplication.ImportReportTemplate.ReportPath, this.txtFileName.FileNameValue) + Path.GetExtension(this.ImportingTheFileFromLoc);
            if (File.Exists(full_Path))
            {
                // Only Yes imports over the existing file. No leaves the dialog open, since
                // btnImport sets no DialogResult.
                if (MessageBox.Show(FastReporterHaServices.CreateInstance().GetService<IHaViewControllerServices>().MainForm, Properties.Resources.Error_SameTemplateExists, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.CloseDialog();
                }
            }
            else
            {
                this.CloseDialog();
            }
        }
        /// <summary>
        /// Closes the dialog.
        /// </summary>
        private void CloseDialog()
        {
            string full_Path;
            // Built from ImportingTheFileAtLoc and the extension label, not from ReportPath.
            // D:\T\ReportTemplate + \ + Loss + .xlsx gives D:\T\ReportTemplate\Loss.xlsx.
            full_Path = this.ImportingTheFileAtLoc + @"\" + this.txtFileName.FileNameValue + this.lblFileExtension.Text;
            this.ImportingTheFileAtLoc = full_Path;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Handles the Click event of the btnFileToImport control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnFileToImport_Click(object sender, EventArgs e)
        {
            // Cancelling the picker keeps the previous source file and name.
            if (this.openFileDialogForImport.ShowDialog(this) != DialogResult.OK)
                return;

            this.ImportingTheFileFromLoc = this.openFileDialogForImport.FileName;
            this.txtFileToImportPath.Text = this.ImportingTheFileFromLoc;
            this.txtFileName.FileNameValue = Path.GetFileNameWithoutExtension(this.ImportingTheFileFromLoc);
            // CloseDialog appends this label's text to the target name.
            this.lblFileExtension.Text = Path.GetExtension(this.ImportingTheFileFromLoc);
            EnableImportButton(true);
        }

        #region Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls of the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportReportDialog));
            this.btnCancel = new Button();
            this.btnImport = new Button();
            this.lblImportAt = new Label();
            this.lblFileToImport = new Label();
            this.txtFileToImportPath = new TextBox();
            this.btnFileToImport = new Button();
            this.txtImportLocPath = new TextBox();
            this.btnNewFolder = new Button();
            this.label1 = new Label();
            this.lblFileExtension = new Label();
            this.openFileDialogForImport = new OpenFileDialog();
            this.txtFileName = new FileNameTextBox();
            this.SuspendLayout();
            // btnCancel
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // btnImport
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.Name = "btnImport";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new EventHandler(this.btnImport_Click);
            // lblImportAt
            resources.ApplyResources(this.lblImportAt, "lblImportAt");
            this.lblImportAt.Name = "lblImportAt";
            // lblFileToImport
            resources.ApplyResources(this.lblFileToImport, "lblFileToImport");
            this.lblFileToImport.Name = "lblFileToImport";
            // txtFileToImportPath
            resources.ApplyResources(this.txtFileToImportPath, "txtFileToImportPath");
            this.txtFileToImportPath.Name = "txtFileToImportPath";
            this.txtFileToImportPath.ReadOnly = true;
            // btnFileToImport
            resources.ApplyResources(this.btnFileToImport, "btnFileToImport");
            this.btnFileToImport.Name = "btnFileToImport";
            this.btnFileToImport.UseVisualStyleBackColor = true;
            this.btnFileToImport.Click += new EventHandler(this.btnFileToImport_Click);
            // txtImportLocPath
            resources.ApplyResources(this.txtImportLocPath, "txtImportLocPath");
            this.txtImportLocPath.Name = "txtImportLocPath";
            this.txtImportLocPath.ReadOnly = true;
            this.txtImportLocPath.MouseLeave += new EventHandler(this.txtImportLocPath_MouseLeave);
            this.txtImportLocPath.MouseMove += new MouseEventHandler(this.txtImportLocPath_MouseMove);
            // btnNewFolder
            resources.ApplyResources(this.btnNewFolder, "btnNewFolder");
            this.btnNewFolder.Name = "btnNewFolder";
            this.btnNewFolder.UseVisualStyleBackColor = true;
            this.btnNewFolder.Click += new EventHandler(this.btnNewFolder_Click);
            // label1
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // lblFileExtension
            resources.ApplyResources(this.lblFileExtension, "lblFileExtension");
            this.lblFileExtension.Name = "lblFileExtension";
            // openFileDialogForImport
            this.openFileDialogForImport.FileName = "openFileDialog1";
            resources.ApplyResources(this.openFileDialogForImport, "openFileDialogForImport");
            // txtFileName
            resources.ApplyResources(this.txtFileName, "txtFileName");
            this.txtFileName.FileNameValue = "";
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Leave += new EventHandler(this.txtFileName_Leave);
            // ImportReportDialog
            this.AcceptButton = this.btnImport;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.lblFileExtension);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtFileToImportPath);
            this.Controls.Add(this.btnFileToImport);
            this.Controls.Add(this.txtImportLocPath);
            this.Controls.Add(this.btnNewFolder);
            this.Controls.Add(this.lblFileToImport);
            this.Controls.Add(this.lblImportAt);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnImport);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportReportDialog";
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.ImportReportDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
