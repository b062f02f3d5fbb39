namespace Ralsanex.FastReporter.Instrument.UI.PushOfflineJob
{
    partial class NewTestPoints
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewTestPoints));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.gbFixedIdentifier = new System.Windows.Forms.GroupBox();
            this.rtbPreview = new System.Windows.Forms.RichTextBox();
            this.lblPreview = new System.Windows.Forms.Label();
            this.txtTo = new System.Windows.Forms.TextBox();
            this.lblTo = new System.Windows.Forms.Label();
            this.txtFrom = new System.Windows.Forms.TextBox();
            this.lblFrom = new System.Windows.Forms.Label();
            this.rbFixedIdentifiers = new System.Windows.Forms.RadioButton();
            this.rbCustomIdentifier = new System.Windows.Forms.RadioButton();
            this.customAutoIdentifierGrid = new Ralsanex.FastReporter.Common.UI.Controls.CustomIdentifierGrid.CustomAutoIdentifierGrid();
            this.pnlMain.SuspendLayout();
            this.gbFixedIdentifier.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Enabled = false;
            this.btnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMain.Controls.Add(this.gbFixedIdentifier);
            this.pnlMain.Controls.Add(this.rbFixedIdentifiers);
            this.pnlMain.Controls.Add(this.rbCustomIdentifier);
            this.pnlMain.Controls.Add(this.customAutoIdentifierGrid);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            // 
            // gbFixedIdentifier
            // 
            this.gbFixedIdentifier.Controls.Add(this.rtbPreview);
            this.gbFixedIdentifier.Controls.Add(this.lblPreview);
            this.gbFixedIdentifier.Controls.Add(this.txtTo);
            this.gbFixedIdentifier.Controls.Add(this.lblTo);
            this.gbFixedIdentifier.Controls.Add(this.txtFrom);
            this.gbFixedIdentifier.Controls.Add(this.lblFrom);
            resources.ApplyResources(this.gbFixedIdentifier, "gbFixedIdentifier");
            this.gbFixedIdentifier.Name = "gbFixedIdentifier";
            this.gbFixedIdentifier.TabStop = false;
            this.gbFixedIdentifier.Visible = false;
            // 
            // rtbPreview
            // 
            this.rtbPreview.BackColor = System.Drawing.SystemColors.ControlLightLight;
            resources.ApplyResources(this.rtbPreview, "rtbPreview");
            this.rtbPreview.Name = "rtbPreview";
            this.rtbPreview.ReadOnly = true;
            // 
            // lblPreview
            // 
            resources.ApplyResources(this.lblPreview, "lblPreview");
            this.lblPreview.Name = "lblPreview";
            // 
            // txtTo
            // 
            resources.ApplyResources(this.txtTo, "txtTo");
            this.txtTo.Name = "txtTo";
            this.txtTo.TextChanged += new System.EventHandler(this.TxtTo_TextChanged);
            // 
            // lblTo
            // 
            resources.ApplyResources(this.lblTo, "lblTo");
            this.lblTo.Name = "lblTo";
            // 
            // txtFrom
            // 
            resources.ApplyResources(this.txtFrom, "txtFrom");
            this.txtFrom.Name = "txtFrom";
            this.txtFrom.TextChanged += new System.EventHandler(this.TxtFrom_TextChanged);
            // 
            // lblFrom
            // 
            resources.ApplyResources(this.lblFrom, "lblFrom");
            this.lblFrom.Name = "lblFrom";
            // 
            // rbFixedIdentifiers
            // 
            resources.ApplyResources(this.rbFixedIdentifiers, "rbFixedIdentifiers");
            this.rbFixedIdentifiers.Name = "rbFixedIdentifiers";
            this.rbFixedIdentifiers.UseVisualStyleBackColor = true;
            this.rbFixedIdentifiers.CheckedChanged += new System.EventHandler(this.RbFixedIdentifiers_CheckedChanged);
            // 
            // rbCustomIdentifier
            // 
            resources.ApplyResources(this.rbCustomIdentifier, "rbCustomIdentifier");
            this.rbCustomIdentifier.Checked = true;
            this.rbCustomIdentifier.Name = "rbCustomIdentifier";
            this.rbCustomIdentifier.TabStop = true;
            this.rbCustomIdentifier.UseVisualStyleBackColor = true;
            // 
            // customAutoIdentifierGrid
            // 
            resources.ApplyResources(this.customAutoIdentifierGrid, "customAutoIdentifierGrid");
            this.customAutoIdentifierGrid.AllowedMeasurementEdit = 1;
            this.customAutoIdentifierGrid.CustomIdentifiersList = new string[] {
                "None",
                "OLT",
                "ONT",
                "FDH",
                "Drop Terminal",
                "Splitter",
                "Fiber ID",
                "Cable ID",
                "Location"};
            this.customAutoIdentifierGrid.EditNotAllowedMessage = null;
            this.customAutoIdentifierGrid.FilesCount = 0;
            this.customAutoIdentifierGrid.Name = "customAutoIdentifierGrid";
            this.customAutoIdentifierGrid.ShowNotAllowedMessage = true;
            this.customAutoIdentifierGrid.FieldEdited += new Ralsanex.FastReporter.Common.UI.Controls.UpdatedFieldsEventHandler(this.CustomAutoIdentifierGrid_FieldEdited);
            // 
            // NewTestPoints
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnCancel);
            this.Name = "NewTestPoints";
            this.Load += new System.EventHandler(this.NewTestPoints_Load);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.gbFixedIdentifier.ResumeLayout(false);
            this.gbFixedIdentifier.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.RadioButton rbFixedIdentifiers;
        private System.Windows.Forms.RadioButton rbCustomIdentifier;
        private System.Windows.Forms.GroupBox gbFixedIdentifier;
        private System.Windows.Forms.TextBox txtTo;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.TextBox txtFrom;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.Label lblPreview;
        private System.Windows.Forms.RichTextBox rtbPreview;
        private Ralsanex.FastReporter.Common.UI.Controls.CustomIdentifierGrid.CustomAutoIdentifierGrid customAutoIdentifierGrid;
    }
}
