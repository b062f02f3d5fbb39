namespace Ralsanex.FastReporter.HostApplication.ReportingServices.UI
{
    internal sealed partial class ExportReportForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private int chkLaunchviewerYLoc = 456;
        private int generateMultipleRprtYLoc = 431;
        private int grpBox_ReportmodeYLoc = 420;
        private int lblTemplateYLoc = 40;
        private int uctlSpecializedSelectFileYLoc = 57;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportReportForm));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnGenerate = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.lblFileName = new System.Windows.Forms.Label();
            this.cmbTypeBox = new System.Windows.Forms.ComboBox();
            this.lblFileType = new System.Windows.Forms.Label();
            this.txtExportPath = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lblSaveFoldar = new System.Windows.Forms.Label();
            this.lblTemplate = new System.Windows.Forms.Label();
            this.chkLaunchviewer = new System.Windows.Forms.CheckBox();
            this.generateMultipleRprt = new System.Windows.Forms.CheckBox();
            this.chkRememberReportSettings = new System.Windows.Forms.CheckBox();
            this.grpBox_Reportmode = new System.Windows.Forms.GroupBox();
            this.radio_byIdentifier = new System.Windows.Forms.RadioButton();
            this.radio_byFilename = new System.Windows.Forms.RadioButton();
            this.rdb_CrystalR = new System.Windows.Forms.RadioButton();
            this.rdb_Excel = new System.Windows.Forms.RadioButton();
            this.newDataSet1 = global::FastReporter.BL.ReportingService.ReportDataSet.Instance.CurrentDataSet;
            this.uctlSpecializedSelectFile = new SpecializedSelectFile();
            ((System.ComponentModel.ISupportInitialize)(this.newDataSet1)).BeginInit();
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.grpBox_Reportmode.SuspendLayout();
            this.SuspendLayout();
            // 
            // radio_byFilename
            // 
            this.radio_byFilename.AutoSize = true;
            this.radio_byFilename.Location = new System.Drawing.Point(9, 32);
            this.radio_byFilename.Name = "radio_byFilename";
            this.radio_byFilename.Size = new System.Drawing.Size(160, 17);
            this.radio_byFilename.TabIndex = 1;
            this.radio_byFilename.TabStop = true;
            this.radio_byFilename.Text = Properties.Resources.OriginalMeasurement_Filename;
            int filenameTextLength = this.radio_byFilename.Text.Length;
            this.radio_byFilename.UseVisualStyleBackColor = true;
            this.radio_byFilename.CheckedChanged += new System.EventHandler(this.radio_byFilename_CheckedChanged);
            // 
            // grpBox_Reportmode
            // 
            this.grpBox_Reportmode.Controls.Add(this.radio_byFilename);
            this.grpBox_Reportmode.Controls.Add(this.radio_byIdentifier);
            this.grpBox_Reportmode.Location = new System.Drawing.Point(675, grpBox_ReportmodeYLoc);
            this.grpBox_Reportmode.Name = "grpBox_Reportmode";
            this.grpBox_Reportmode.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            if (filenameTextLength < 30)
            {
                this.grpBox_Reportmode.Size = new System.Drawing.Size(192, 65);
            }
            else if (filenameTextLength == 30)
            {
                this.grpBox_Reportmode.Size = new System.Drawing.Size(218, 53);
            }
            else if (filenameTextLength > 30 && filenameTextLength < 38)
            {
                this.grpBox_Reportmode.Size = new System.Drawing.Size(220, 53);
            }
            else
            {
                this.grpBox_Reportmode.Size = new System.Drawing.Size(235, 53);
            }
            this.grpBox_Reportmode.TabIndex = 2;
            this.grpBox_Reportmode.TabStop = false;
            this.grpBox_Reportmode.Text = Properties.Resources.GrpBox_SetFilenameBy;
            // 
            // radio_byIdentifier
            // 
            this.radio_byIdentifier.AutoSize = true;
            this.radio_byIdentifier.Location = new System.Drawing.Point(9, 15);
            this.radio_byIdentifier.Name = "radio_byIdentifier";
            this.radio_byIdentifier.Size = new System.Drawing.Size(74, 17);
            this.radio_byIdentifier.TabIndex = 0;
            this.radio_byIdentifier.TabStop = true;
            this.radio_byIdentifier.Text = Properties.Resources.Identifiers;
            this.radio_byIdentifier.UseVisualStyleBackColor = true;
            this.radio_byIdentifier.CheckedChanged += new System.EventHandler(this.radio_byIdentifier_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            // 
            // btnGenerate
            // 
            resources.ApplyResources(this.btnGenerate, "btnGenerate");
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.UseVisualStyleBackColor = true;
            this.btnGenerate.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            this.btnGenerate.DialogResult = System.Windows.Forms.DialogResult.OK;
            // 
            // btnImport
            // 
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.Name = "btnImport";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnImport.Visible = false;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Name = "btnExport";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // txtFileName
            // 
            resources.ApplyResources(this.txtFileName, "txtFileName");
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtFileName.TextChanged += new System.EventHandler(this.TxtFileName_TextChanged);
            this.txtFileName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtFileName_KeyPress);
            this.txtFileName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtFileName_KeyDown);
            this.txtFileName.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtFileName_MouseDown);
            this.txtFileName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtFileName_MouseDown);
            this.txtFileName.MouseHover += new System.EventHandler(this.txtFileName_MouseHover);
            // 
            // lblFileName
            // 
            resources.ApplyResources(this.lblFileName, "lblFileName");
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            // 
            // generateMultipleRprt
            // 
            resources.ApplyResources(this.generateMultipleRprt, "generateMultipleRprt");
            this.generateMultipleRprt.Name = "generateMultipleRprt";
            this.generateMultipleRprt.Text = Properties.Resources.MsgChkBox_GenerateReportFile;
            this.generateMultipleRprt.Location = new System.Drawing.Point(15, 279);
            this.generateMultipleRprt.Height = 20;
            this.generateMultipleRprt.Width = 240;
            this.generateMultipleRprt.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.generateMultipleRprt.CheckedChanged += new System.EventHandler(this.generateMultipleReport_CheckedChanged);
            this.generateMultipleRprt.Location = new System.Drawing.Point(12, generateMultipleRprtYLoc);
            // 
            // chkLaunchviewer
            // 
            resources.ApplyResources(this.chkLaunchviewer, "chkLaunchviewer");
            this.chkLaunchviewer.Name = "chkLaunchviewer";
            this.chkLaunchviewer.Text = Properties.Resources.MsgChkBox_LaunchViewer;
            this.chkLaunchviewer.Location = new System.Drawing.Point(12, chkLaunchviewerYLoc);
            this.chkLaunchviewer.Height = 20;
            this.chkLaunchviewer.Width = 225;
            this.chkLaunchviewer.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            // 
            // chkRememberReportSettings
            // 
            resources.ApplyResources(this.chkRememberReportSettings, "chkRememberReportSettings");
            this.chkRememberReportSettings.Name = "chkRememberReportSettings";
            this.chkRememberReportSettings.Text = "Remember Report Settings";
            this.chkRememberReportSettings.Location = new System.Drawing.Point(12, 480);
            this.chkRememberReportSettings.Height = 20;
            this.chkRememberReportSettings.Width = 225;
            this.chkRememberReportSettings.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            // 
            // cmbTypeBox
            // 
            this.cmbTypeBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbTypeBox, "cmbTypeBox");
            this.cmbTypeBox.FormattingEnabled = true;
            this.cmbTypeBox.Items.AddRange(new object[] {
            resources.GetString("cmbTypeBox.Items"),
            resources.GetString("cmbTypeBox.Items3")});
            this.cmbTypeBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cmbTypeBox.Name = "cmbTypeBox";
            // 
            // lblFileType
            // 
            resources.ApplyResources(this.lblFileType, "lblFileType");
            this.lblFileType.Name = "lblFileType";
            this.lblFileType.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            // 
            // txtExportPath
            // 
            resources.ApplyResources(this.txtExportPath, "txtExportPath");
            this.txtExportPath.Name = "txtExportPath";
            this.txtExportPath.ReadOnly = true;
            this.txtExportPath.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblSaveFoldar
            // 
            resources.ApplyResources(this.lblSaveFoldar, "lblSaveFoldar");
            this.lblSaveFoldar.Name = "lblSaveFoldar";
            this.lblSaveFoldar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTemplate
            // 
            resources.ApplyResources(this.lblTemplate, "lblTemplate");
            this.lblTemplate.Name = "lblTemplate";
            this.lblTemplate.Location = new System.Drawing.Point(12, lblTemplateYLoc);
            // 
            // newDataSet1
            // 
            this.newDataSet1.DataSetName = "NewDataSet";
            this.newDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // uctlSpecializedSelectFile
            // 
            resources.ApplyResources(this.uctlSpecializedSelectFile, "uctlSpecializedSelectFile");
            this.uctlSpecializedSelectFile.Name = "uctlSpecializedSelectFile";
            this.uctlSpecializedSelectFile.ShowFileExtension = false;
            this.uctlSpecializedSelectFile.SelectedNodeChanged += this.specializedSelectFile1_SelectedNodeChanged;
            this.uctlSpecializedSelectFile.Size = new System.Drawing.Size(927, 360);
            this.uctlSpecializedSelectFile.Location = new System.Drawing.Point(12, uctlSpecializedSelectFileYLoc);
            this.uctlSpecializedSelectFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            // 
            // rdb_CrystalR
            // 
            resources.ApplyResources(this.rdb_CrystalR, "rdb_CrystalR");
            this.rdb_CrystalR.Name = "rdb_CrystalR";
            this.rdb_CrystalR.TabStop = true;
            this.rdb_CrystalR.UseVisualStyleBackColor = true;
            // 
            // rdb_Excel
            // 
            resources.ApplyResources(this.rdb_Excel, "rdb_Excel");
            this.rdb_Excel.Name = "rdb_Excel";
            this.rdb_Excel.TabStop = true;
            this.rdb_Excel.UseVisualStyleBackColor = true;
            // 
            // ExportReportForm
            // 
            this.AcceptButton = this.btnGenerate;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Size = new System.Drawing.Size(974, 635);
            this.MinimumSize = new System.Drawing.Size(561, 440);
            this.Controls.Add(this.uctlSpecializedSelectFile);
            this.Controls.Add(this.rdb_Excel);
            this.Controls.Add(this.rdb_CrystalR);
            this.Controls.Add(this.lblTemplate);
            this.Controls.Add(this.lblSaveFoldar);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtExportPath);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnGenerate);
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.cmbTypeBox);
            this.Controls.Add(this.lblFileType);
            this.Controls.Add(this.generateMultipleRprt);
            this.Controls.Add(this.chkLaunchviewer);
            this.Controls.Add(this.grpBox_Reportmode);
            this.Controls.Add(this.chkRememberReportSettings);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnExport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportReportForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResizeEnd += new System.EventHandler(this.ExportReportForm_ResizeEnd);
            ((System.ComponentModel.ISupportInitialize)(this.newDataSet1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnGenerate;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.ComboBox cmbTypeBox;
        private System.Windows.Forms.Label lblFileType;
        private System.Windows.Forms.TextBox txtExportPath;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Label lblSaveFoldar;
        private System.Windows.Forms.Label lblTemplate;
        private System.Data.DataSet newDataSet1;
        private SpecializedSelectFile uctlSpecializedSelectFile;
        private System.Windows.Forms.CheckBox chkLaunchviewer;
        private System.Windows.Forms.CheckBox generateMultipleRprt;
        private System.Windows.Forms.CheckBox chkRememberReportSettings;
        private System.Windows.Forms.RadioButton radio_byFilename;
        private System.Windows.Forms.RadioButton radio_byIdentifier;
        private System.Windows.Forms.GroupBox grpBox_Reportmode;
        private System.Windows.Forms.RadioButton rdb_CrystalR;
        private System.Windows.Forms.RadioButton rdb_Excel;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
