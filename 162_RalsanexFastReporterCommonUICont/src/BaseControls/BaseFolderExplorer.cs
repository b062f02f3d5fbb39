using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.Common.UI.Controls.BaseControls
{
    /// <summary>
    /// User Control for Base Folder Explorer.
    /// </summary>
    public class BaseFolderExplorer : UserControl
    {
        /// <summary>
        /// selected Path.
        /// </summary>
        private string selectedPath;

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseFolderExplorer"/> class
        /// </summary>
        public BaseFolderExplorer()
        {
            this.InitializeComponent();
        }

        #region Events

        /// <summary>
        /// Occurs when the folder location is changed.
        /// </summary>
        public event EventHandler FolderLocationChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the initial directory.
        /// </summary>
        public string InitialDirectory { get => this.initialDirectory; set => this.SetInitialDiretory(value); }

        /// <summary>
        /// Gets or sets the selected path.
        /// </summary>
        public string SelectedPath { get => this.selectedPath; set => this.selectedPath = value; }

        /// <summary>
        /// Gets or sets the Label Caption.
        /// </summary>
        public string LabelCaption { get => this.labelCaption; set => this.SetLabelCaption(value); }
        #endregion

        /// <summary>
        /// Handles the Click event of the btnBrowseFolder control.
        /// Folder browser logic
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnBrowseFolder_Click(object sender, EventArgs e)
        {
            {
                // The dialog is owned by this control. Nothing changes on Cancel.
                if (this.folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtFolderPath.Text = this.folderBrowserDialog1.SelectedPath;

                    // Kept in step with the disabled text box, which changes only here and through
                    // InitialDirectory.
                    this.selectedPath = this.txtFolderPath.Text;
                    if (this.FolderLocationChanged != null)
                    {
                        // Raised only after OK. Handlers receive the browse button and its click
                        // arguments, not this control.
                        this.FolderLocationChanged(sender, e);
                    }
                }
            }
        }

        #region Field Definitions

        /// <summary>
        /// The initial directory
        /// </summary>
        private string initialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

        /// <summary>
        /// Label to store the caption for the label to display the file
        /// </summary>
        private string labelCaption = "label1";

        /// <summary>
        /// The container
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Filename text box
        /// </summary>
        private System.Windows.Forms.TextBox txtFolderPath;

        /// <summary>
        /// Browse Button
        /// </summary>
        private System.Windows.Forms.Button btnBrowseFolder;

        /// <summary>
        /// Path label
        /// </summary>
        private System.Windows.Forms.Label lblFolderPath;

        /// <summary>
        /// Folder browser dialog to browse the files and folders
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;

        /// <summary>
        /// The table layout panel
        /// </summary>
        private TableLayoutPanel tableLayoutPanel1;

        #endregion Field Definitions

        #region Methods
        #region Window Generated Code

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.UserControl" /> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing"><see langword="true" /> to release both managed and unmanaged resources; <see langword="false" /> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            if (disposing && this.folderBrowserDialog1 != null)
            {
                this.folderBrowserDialog1.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtFolderPath = new System.Windows.Forms.TextBox();
            this.btnBrowseFolder = new System.Windows.Forms.Button();
            this.lblFolderPath = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();

            // txtFolderPath
            // 
            this.txtFolderPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFolderPath.Enabled = false;
            this.txtFolderPath.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.txtFolderPath.Location = new System.Drawing.Point(97, 4);
            this.txtFolderPath.Margin = new System.Windows.Forms.Padding(4);
            this.txtFolderPath.Name = "txtFolderPath";
            this.txtFolderPath.Size = new System.Drawing.Size(493, 21);
            this.txtFolderPath.TabIndex = 6;

            // btnBrowseFolder
            // 
            this.btnBrowseFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnBrowseFolder.Location = new System.Drawing.Point(598, 4);
            this.btnBrowseFolder.Margin = new System.Windows.Forms.Padding(4);
            this.btnBrowseFolder.Name = "btnBrowseFolder";
            this.btnBrowseFolder.Size = new System.Drawing.Size(35, 30);
            this.btnBrowseFolder.TabIndex = 7;
            this.btnBrowseFolder.Text = "...";
            this.btnBrowseFolder.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnBrowseFolder.UseVisualStyleBackColor = true;
            this.btnBrowseFolder.Click += new System.EventHandler(this.btnBrowseFolder_Click);

            // lblFolderPath
            // 
            this.lblFolderPath.AutoSize = true;
            this.lblFolderPath.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblFolderPath.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblFolderPath.Location = new System.Drawing.Point(4, 0);
            this.lblFolderPath.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblFolderPath.Name = "lblFolderPath";
            this.lblFolderPath.Size = new System.Drawing.Size(35, 38);
            this.lblFolderPath.TabIndex = 5;
            this.lblFolderPath.Text = "label1";
            this.lblFolderPath.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15.65657F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 84.34344F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.tableLayoutPanel1.Controls.Add(this.btnBrowseFolder, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtFolderPath, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblFolderPath, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(637, 38);
            this.tableLayoutPanel1.TabIndex = 8;

            // BaseFolderExplorer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "BaseFolderExplorer";
            this.Size = new System.Drawing.Size(637, 38);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Window Generated Code

        /// <summary>
        /// Sets the initial diretory.
        /// </summary>
        /// <param name="value">The Value.</param>
        private void SetInitialDiretory(string value)
        {
            // Stored before the check, so the property returns this value even when the exception
            // below is thrown.
            this.initialDirectory = value;
            // Until this setter runs, the text box and SelectedPath stay empty and the default
            // documents folder is not shown.
            if (!string.IsNullOrEmpty(this.initialDirectory) && Directory.Exists(this.initialDirectory))
            {
                this.txtFolderPath.Text = this.initialDirectory;

                this.selectedPath = this.initialDirectory;
                // Makes the dialog open at this folder.
                this.folderBrowserDialog1.SelectedPath = this.initialDirectory;
            }
            else
            {
                // Null, empty and missing folders all throw DirectoryNotFoundException.
                throw new DirectoryNotFoundException();
            }
        }

        /// <summary>
        /// Sets the label caption.
        /// </summary>
        /// <param name="value">The Value.</param>
        private void SetLabelCaption(string value)
        {
            this.labelCaption = value;
            // The label mirrors the property, and both start as "label1".
            this.lblFolderPath.Text = this.labelCaption;
        }

        #endregion Methods
    }
}
