namespace Ralsanex.FastReporter.ElvoNix.UI
{
    partial class ECOperationForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ECOperationForm));
            this.grdProcessedFiles = new Ralsanex.FastReporter.Common.UI.Controls.ExtendedGrid();
            this.prbOperation = new System.Windows.Forms.ProgressBar();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblOperationProgress = new System.Windows.Forms.Label();
            this.lblFileName = new System.Windows.Forms.Label();
            this.pnlControl = new System.Windows.Forms.Panel();
            this.pnlCheck = new System.Windows.Forms.Panel();
            this.chkDelete = new System.Windows.Forms.CheckBox();
            this.chkRemove = new System.Windows.Forms.CheckBox();
            this.btnCheckIn = new System.Windows.Forms.Button();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.pnlCheckin = new System.Windows.Forms.Panel();
            this.cmbBusinessUnit = new System.Windows.Forms.ComboBox();
            this.lblBusinessUnit = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.pnlExport = new System.Windows.Forms.Panel();
            this.btnExSearch = new System.Windows.Forms.Button();
            this.txtExportPath = new System.Windows.Forms.TextBox();
            this.lblExport = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.grdProcessedFiles)).BeginInit();
            this.pnlControl.SuspendLayout();
            this.pnlCheck.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.pnlCheckin.SuspendLayout();
            this.pnlExport.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdProcessedFiles
            // 
            this.grdProcessedFiles.AccessibleDescription = null;
            this.grdProcessedFiles.AccessibleName = null;
            this.grdProcessedFiles.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.grdProcessedFiles.AllowEditing = false;
            this.grdProcessedFiles.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.FixedOnly;
            this.grdProcessedFiles.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this.grdProcessedFiles.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            resources.ApplyResources(this.grdProcessedFiles, "grdProcessedFiles");
            this.grdProcessedFiles.BackgroundImage = null;
            this.grdProcessedFiles.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.grdProcessedFiles.ExtendLastCol = true;
            this.grdProcessedFiles.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.grdProcessedFiles.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
            this.grdProcessedFiles.Name = "grdProcessedFiles";
            this.grdProcessedFiles.Rows.Count = 1;
            this.grdProcessedFiles.Rows.DefaultSize = 18;
            this.grdProcessedFiles.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.grdProcessedFiles.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.grdProcessedFiles.ShowCellLabels = true;
            this.grdProcessedFiles.StyleInfo = resources.GetString("grdProcessedFiles.StyleInfo");
            this.grdProcessedFiles.MouseMove += new System.Windows.Forms.MouseEventHandler(this.grdProcessedFiles_MouseMove);
            // 
            // prbOperation
            // 
            this.prbOperation.AccessibleDescription = null;
            this.prbOperation.AccessibleName = null;
            resources.ApplyResources(this.prbOperation, "prbOperation");
            this.prbOperation.BackgroundImage = null;
            this.prbOperation.Font = null;
            this.prbOperation.Name = "prbOperation";
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.Font = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblOperationProgress
            // 
            this.lblOperationProgress.AccessibleDescription = null;
            this.lblOperationProgress.AccessibleName = null;
            resources.ApplyResources(this.lblOperationProgress, "lblOperationProgress");
            this.lblOperationProgress.Font = null;
            this.lblOperationProgress.Name = "lblOperationProgress";
            // 
            // lblFileName
            // 
            this.lblFileName.AccessibleDescription = null;
            this.lblFileName.AccessibleName = null;
            resources.ApplyResources(this.lblFileName, "lblFileName");
            this.lblFileName.Font = null;
            this.lblFileName.Name = "lblFileName";
            // 
            // pnlControl
            // 
            this.pnlControl.AccessibleDescription = null;
            this.pnlControl.AccessibleName = null;
            resources.ApplyResources(this.pnlControl, "pnlControl");
            this.pnlControl.BackgroundImage = null;
            this.pnlControl.Controls.Add(this.pnlCheck);
            this.pnlControl.Controls.Add(this.btnCheckIn);
            this.pnlControl.Controls.Add(this.prbOperation);
            this.pnlControl.Controls.Add(this.btnCancel);
            this.pnlControl.Controls.Add(this.btnOK);
            this.pnlControl.Controls.Add(this.lblFileName);
            this.pnlControl.Controls.Add(this.lblOperationProgress);
            this.pnlControl.Font = null;
            this.pnlControl.Name = "pnlControl";
            // 
            // pnlCheck
            // 
            this.pnlCheck.AccessibleDescription = null;
            this.pnlCheck.AccessibleName = null;
            resources.ApplyResources(this.pnlCheck, "pnlCheck");
            this.pnlCheck.BackgroundImage = null;
            this.pnlCheck.Controls.Add(this.chkDelete);
            this.pnlCheck.Controls.Add(this.chkRemove);
            this.pnlCheck.Font = null;
            this.pnlCheck.Name = "pnlCheck";
            // 
            // chkDelete
            // 
            this.chkDelete.AccessibleDescription = null;
            this.chkDelete.AccessibleName = null;
            resources.ApplyResources(this.chkDelete, "chkDelete");
            this.chkDelete.BackgroundImage = null;
            this.chkDelete.Font = null;
            this.chkDelete.Name = "chkDelete";
            this.chkDelete.UseVisualStyleBackColor = true;
            this.chkDelete.CheckedChanged += new System.EventHandler(this.chkDelete_CheckedChanged);
            // 
            // chkRemove
            // 
            this.chkRemove.AccessibleDescription = null;
            this.chkRemove.AccessibleName = null;
            resources.ApplyResources(this.chkRemove, "chkRemove");
            this.chkRemove.BackgroundImage = null;
            this.chkRemove.Checked = true;
            this.chkRemove.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRemove.Font = null;
            this.chkRemove.Name = "chkRemove";
            this.chkRemove.UseVisualStyleBackColor = true;
            // 
            // btnCheckIn
            // 
            this.btnCheckIn.AccessibleDescription = null;
            this.btnCheckIn.AccessibleName = null;
            resources.ApplyResources(this.btnCheckIn, "btnCheckIn");
            this.btnCheckIn.BackgroundImage = null;
            this.btnCheckIn.Font = null;
            this.btnCheckIn.Name = "btnCheckIn";
            this.btnCheckIn.UseVisualStyleBackColor = true;
            this.btnCheckIn.Click += new System.EventHandler(this.btnCheckIn_Click);
            // 
            // pnlGrid
            // 
            this.pnlGrid.AccessibleDescription = null;
            this.pnlGrid.AccessibleName = null;
            resources.ApplyResources(this.pnlGrid, "pnlGrid");
            this.pnlGrid.BackgroundImage = null;
            this.pnlGrid.Controls.Add(this.pnlCheckin);
            this.pnlGrid.Controls.Add(this.pnlExport);
            this.pnlGrid.Controls.Add(this.grdProcessedFiles);
            this.pnlGrid.Font = null;
            this.pnlGrid.Name = "pnlGrid";
            // 
            // pnlCheckin
            // 
            this.pnlCheckin.AccessibleDescription = null;
            this.pnlCheckin.AccessibleName = null;
            resources.ApplyResources(this.pnlCheckin, "pnlCheckin");
            this.pnlCheckin.BackgroundImage = null;
            this.pnlCheckin.Controls.Add(this.cmbBusinessUnit);
            this.pnlCheckin.Controls.Add(this.lblBusinessUnit);
            this.pnlCheckin.Controls.Add(this.label1);
            this.pnlCheckin.Controls.Add(this.richTextBox1);
            this.pnlCheckin.Font = null;
            this.pnlCheckin.Name = "pnlCheckin";
            // 
            // cmbBusinessUnit
            // 
            this.cmbBusinessUnit.AccessibleDescription = null;
            this.cmbBusinessUnit.AccessibleName = null;
            resources.ApplyResources(this.cmbBusinessUnit, "cmbBusinessUnit");
            this.cmbBusinessUnit.BackgroundImage = null;
            this.cmbBusinessUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBusinessUnit.Font = null;
            this.cmbBusinessUnit.FormattingEnabled = true;
            this.cmbBusinessUnit.Name = "cmbBusinessUnit";
            this.cmbBusinessUnit.SelectedIndexChanged += new System.EventHandler(this.cmbBusinessUnit_SelectedIndexChanged);
            // 
            // lblBusinessUnit
            // 
            this.lblBusinessUnit.AccessibleDescription = null;
            this.lblBusinessUnit.AccessibleName = null;
            resources.ApplyResources(this.lblBusinessUnit, "lblBusinessUnit");
            this.lblBusinessUnit.Font = null;
            this.lblBusinessUnit.Name = "lblBusinessUnit";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // richTextBox1
            // 
            this.richTextBox1.AccessibleDescription = null;
            this.richTextBox1.AccessibleName = null;
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.BackgroundImage = null;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.richTextBox1.Font = null;
            this.richTextBox1.Name = "richTextBox1";
            // 
            // pnlExport
            // 
            this.pnlExport.AccessibleDescription = null;
            this.pnlExport.AccessibleName = null;
            resources.ApplyResources(this.pnlExport, "pnlExport");
            this.pnlExport.BackgroundImage = null;
            this.pnlExport.Controls.Add(this.btnExSearch);
            this.pnlExport.Controls.Add(this.txtExportPath);
            this.pnlExport.Controls.Add(this.lblExport);
            this.pnlExport.Font = null;
            this.pnlExport.Name = "pnlExport";
            // 
            // btnExSearch
            // 
            this.btnExSearch.AccessibleDescription = null;
            this.btnExSearch.AccessibleName = null;
            resources.ApplyResources(this.btnExSearch, "btnExSearch");
            this.btnExSearch.BackgroundImage = null;
            this.btnExSearch.Font = null;
            this.btnExSearch.Name = "btnExSearch";
            this.btnExSearch.UseVisualStyleBackColor = true;
            this.btnExSearch.Click += new System.EventHandler(this.btnExSearch_Click);
            // 
            // txtExportPath
            // 
            this.txtExportPath.AccessibleDescription = null;
            this.txtExportPath.AccessibleName = null;
            resources.ApplyResources(this.txtExportPath, "txtExportPath");
            this.txtExportPath.BackgroundImage = null;
            this.txtExportPath.Font = null;
            this.txtExportPath.Name = "txtExportPath";
            this.txtExportPath.ReadOnly = true;
            // 
            // lblExport
            // 
            this.lblExport.AccessibleDescription = null;
            this.lblExport.AccessibleName = null;
            resources.ApplyResources(this.lblExport, "lblExport");
            this.lblExport.Font = null;
            this.lblExport.Name = "lblExport";
            // 
            // ECOperationForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = null;
            this.Controls.Add(this.pnlGrid);
            this.Controls.Add(this.pnlControl);
            this.Icon = null;
            this.Name = "ECOperationForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.grdProcessedFiles)).EndInit();
            this.pnlControl.ResumeLayout(false);
            this.pnlControl.PerformLayout();
            this.pnlCheck.ResumeLayout(false);
            this.pnlCheck.PerformLayout();
            this.pnlGrid.ResumeLayout(false);
            this.pnlCheckin.ResumeLayout(false);
            this.pnlCheckin.PerformLayout();
            this.pnlExport.ResumeLayout(false);
            this.pnlExport.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
