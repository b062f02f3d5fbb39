/*
 * A modal dialog that collects a source file path, a destination folder and a
 * delete-after-extraction choice, and exposes them through read-only properties. The dialogs and
 * text boxes start from values in the shared ApplicationSetting service. A successful import
 * writes the chosen folder, the file's directory and the checkbox state back to those settings.
 * Callers should read the properties only when the dialog returns OK, because btnImport_Click
 * assigns both path properties before it checks that they exist.
 */
using System;
using System.Windows.Forms;

using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.Properties;

namespace Ralsanex.FastReporter.HostApplication.FC_Project.UI
{
	public class FcProjectImport : Form
	{
		public string FcProjectFilePath { get; private set; }
		public string FolderPath { get; private set; }
		public bool DeleteFileAfterExtraction { get; private set; }

		private System.ComponentModel.IContainer components;
		private OpenFileDialog openFileDialog1;
		private FolderBrowserDialog folderBrowserDialog1;
		private Button btnImportFile;
		private Label lblFileToImport;
		private TextBox txtFileName;
		private Label lblImportAt;
		private TextBox txtFolderPath;
		private Button btnImportAt;
		private CheckBox chkDeleteSourceFile;
		private Button btnImport;
		private Button btnCancel;

		private readonly FastReporterHaServices fastReporterHaServices = FastReporterHaServices.CreateInstance();
		private readonly ApplicationSetting applicationSettings = FastReporterHaServices.CreateInstance().GetService<ApplicationSetting>();

		/// <summary>
		/// InitializeComponent must run first, since the lines after it use the dialogs it creates.
		/// </summary>
		public FcProjectImport()
		{
			InitializeComponent();
			Icon = fastReporterHaServices.GetService<ProductManagement.FeatureController>().ApplicationIcon;
			openFileDialog1.Filter = Resources.FCProjectTemplateExtension;
			openFileDialog1.InitialDirectory = applicationSettings.ImportFcProjectFileLocation;
			openFileDialog1.FileName = string.Empty;
			folderBrowserDialog1.SelectedPath = applicationSettings.ImportFcProjectFolderPath;
			// AutoScaleMode is None, so this DPI adjustment is the form's only scaling.
			SetDpi();
		}

		/// <summary>
		/// Stores the form's horizontal DPI in the static DpiSetter.CurrentDpi before handing the
		/// form and its nine controls to DpiSetter, so every call below uses that value.
		/// </summary>
		private void SetDpi()
		{
			using (System.Drawing.Graphics graphics = this.CreateGraphics())
				DpiSetter.CurrentDpi = (int)graphics.DpiX;
			DpiSetter.SetSize(this);
			DpiSetter.SetSizeAndLocation(lblFileToImport);
			DpiSetter.SetSizeAndLocation(txtFileName);
			DpiSetter.SetSizeAndLocation(btnImportFile);
			DpiSetter.SetSizeAndLocation(lblImportAt);
			DpiSetter.SetSizeAndLocation(txtFolderPath);
			DpiSetter.SetSizeAndLocation(btnImportAt);
			DpiSetter.SetSizeAndLocation(chkDeleteSourceFile);
			DpiSetter.SetSizeAndLocation(btnImport);
			DpiSetter.SetSizeAndLocation(btnCancel);
		}

		/// <summary>
		/// A path that does not exist is ignored, and the file box stays empty.
		/// </summary>
		public FcProjectImport(string filePath) : this()
		{
			if (System.IO.File.Exists(filePath))
			{
				openFileDialog1.InitialDirectory = System.IO.Path.GetDirectoryName(filePath);
				openFileDialog1.FileName = string.Empty;
				txtFileName.Text = filePath;
			}
		}

		/// <summary>
		/// The Load handler sets only the folder box and the checkbox, so a file path set by the
		/// constructor is kept.
		/// </summary>
		private void FCProjectImport_Load(object sender, EventArgs e)
		{
			txtFolderPath.Text = applicationSettings.ImportFcProjectFolderPath;
			chkDeleteSourceFile.Checked = FastReporterHaServices.CreateInstance().GetService<ApplicationSetting>().DeleteFileAfterImport;
		}

		private void btnImportFile_Click(object sender, EventArgs e)
		{
			using (openFileDialog1)
				if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
				{
					txtFileName.Text = openFileDialog1.FileName;
				}
		}

		private void btnImportAt_Click(object sender, EventArgs e)
		{
			using (folderBrowserDialog1)
				if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
				{
					txtFolderPath.Text = folderBrowserDialog1.SelectedPath;
				}
		}

		private void btnImport_Click(object sender, EventArgs e)
		{
			// Both boxes must be non-empty. A whitespace-only entry gets past this check and is
			// then caught by the existence checks.
			if (!String.IsNullOrEmpty(txtFolderPath.Text) && !string.IsNullOrEmpty(txtFileName.Text))
			{
				FolderPath = txtFolderPath.Text;
				FcProjectFilePath = txtFileName.Text;
				if (System.IO.File.Exists(FcProjectFilePath))
				{
					if (System.IO.Directory.Exists(FolderPath))
					{
						DeleteFileAfterExtraction = chkDeleteSourceFile.Checked;
						// OK is set only after the file and the folder have both been found.
						DialogResult = DialogResult.OK;
						FastReporterHaServices.CreateInstance().GetService<ApplicationSetting>().DeleteFileAfterImport = chkDeleteSourceFile.Checked;
						applicationSettings.ImportFcProjectFolderPath = FolderPath;
						// Saves the file's directory so the next file dialog opens there.
						applicationSettings.ImportFcProjectFileLocation = System.IO.Path.GetDirectoryName(FcProjectFilePath);
						this.Close();
					}
					else
					{
						MessageBox.Show(FastReporterHaServices.CreateInstance().GetService<MainForm>(), string.Format(Properties.Resources.Message_AutoRefreshFolderDeleted, FolderPath),
							Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
						// Clears the missing folder so the user has to choose again.
						txtFolderPath.Text = string.Empty;
					}

				}
				else
				{
					MessageBox.Show(fastReporterHaServices.GetService<MainForm>(), string.Format(Properties.Resources.Message_NoFoundFile, FcProjectFilePath),
						Application.ProductName, MessageBoxButtons.OK);
					// Clears the missing file path in the same way.
					txtFileName.Text = string.Empty;
				}
			}
			else
			{
				MessageBox.Show(FastReporterHaServices.CreateInstance().GetService<MainForm>(), Properties.Resources.Message_SelectFileNameAndFolderPath,
					Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
			}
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
		/// Enter triggers btnImport through AcceptButton. Escape or btnCancel closes the dialog
		/// with DialogResult.Cancel and leaves the settings unchanged.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FcProjectImport));
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.btnImportFile = new System.Windows.Forms.Button();
			this.lblFileToImport = new System.Windows.Forms.Label();
			this.txtFileName = new System.Windows.Forms.TextBox();
			this.lblImportAt = new System.Windows.Forms.Label();
			this.txtFolderPath = new System.Windows.Forms.TextBox();
			this.btnImportAt = new System.Windows.Forms.Button();
			this.chkDeleteSourceFile = new System.Windows.Forms.CheckBox();
			this.btnImport = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
			// 
			// folderBrowserDialog1
			// 
			resources.ApplyResources(this.folderBrowserDialog1, "folderBrowserDialog1");
			// 
			// btnImportFile
			// 
			this.btnImportFile.AccessibleDescription = null;
			this.btnImportFile.AccessibleName = null;
			resources.ApplyResources(this.btnImportFile, "btnImportFile");
			this.btnImportFile.BackgroundImage = null;
			this.btnImportFile.Font = null;
			this.btnImportFile.Name = "btnImportFile";
			this.btnImportFile.UseVisualStyleBackColor = true;
			this.btnImportFile.Click += new System.EventHandler(this.btnImportFile_Click);
			// 
			// lblFileToImport
			// 
			this.lblFileToImport.AccessibleDescription = null;
			this.lblFileToImport.AccessibleName = null;
			resources.ApplyResources(this.lblFileToImport, "lblFileToImport");
			this.lblFileToImport.Name = "lblFileToImport";
			// 
			// txtFileName
			// 
			this.txtFileName.AccessibleDescription = null;
			this.txtFileName.AccessibleName = null;
			resources.ApplyResources(this.txtFileName, "txtFileName");
			this.txtFileName.BackgroundImage = null;
			this.txtFileName.Name = "txtFileName";
			// 
			// lblImportAt
			// 
			this.lblImportAt.AccessibleDescription = null;
			this.lblImportAt.AccessibleName = null;
			resources.ApplyResources(this.lblImportAt, "lblImportAt");
			this.lblImportAt.Name = "lblImportAt";
			// 
			// txtFolderPath
			// 
			this.txtFolderPath.AccessibleDescription = null;
			this.txtFolderPath.AccessibleName = null;
			resources.ApplyResources(this.txtFolderPath, "txtFolderPath");
			this.txtFolderPath.BackgroundImage = null;
			this.txtFolderPath.Name = "txtFolderPath";
			// 
			// btnImportAt
			// 
			this.btnImportAt.AccessibleDescription = null;
			this.btnImportAt.AccessibleName = null;
			resources.ApplyResources(this.btnImportAt, "btnImportAt");
			this.btnImportAt.BackgroundImage = null;
			this.btnImportAt.Font = null;
			this.btnImportAt.Name = "btnImportAt";
			this.btnImportAt.UseVisualStyleBackColor = true;
			this.btnImportAt.Click += new System.EventHandler(this.btnImportAt_Click);
			// 
			// chkDeleteSourceFile
			// 
			this.chkDeleteSourceFile.AccessibleDescription = null;
			this.chkDeleteSourceFile.AccessibleName = null;
			resources.ApplyResources(this.chkDeleteSourceFile, "chkDeleteSourceFile");
			this.chkDeleteSourceFile.BackgroundImage = null;
			this.chkDeleteSourceFile.Name = "chkDeleteSourceFile";
			this.chkDeleteSourceFile.UseVisualStyleBackColor = true;
			// 
			// btnImport
			// 
			this.btnImport.AccessibleDescription = null;
			this.btnImport.AccessibleName = null;
			resources.ApplyResources(this.btnImport, "btnImport");
			this.btnImport.BackgroundImage = null;
			this.btnImport.Name = "btnImport";
			this.btnImport.UseVisualStyleBackColor = true;
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleDescription = null;
			this.btnCancel.AccessibleName = null;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.BackgroundImage = null;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// FcProjectImport
			// 
			this.AcceptButton = this.btnImport;
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnImport);
			this.Controls.Add(this.chkDeleteSourceFile);
			this.Controls.Add(this.txtFolderPath);
			this.Controls.Add(this.btnImportAt);
			this.Controls.Add(this.lblImportAt);
			this.Controls.Add(this.txtFileName);
			this.Controls.Add(this.lblFileToImport);
			this.Controls.Add(this.btnImportFile);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FcProjectImport";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.FCProjectImport_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
