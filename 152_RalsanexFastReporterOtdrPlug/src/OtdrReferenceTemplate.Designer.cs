namespace Ralsanex.FastReporter.OtdrPlug
{
    internal sealed partial class OtdrReferenceTemplate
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OtdrReferenceTemplate));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.cmbWavelength = new System.Windows.Forms.ComboBox();
            this.chkApplySpan = new System.Windows.Forms.CheckBox();
            this.chkRemoveUnmatched = new System.Windows.Forms.CheckBox();
            this.chkUseSameWavelength = new System.Windows.Forms.CheckBox();
            this.chkApplyMarkers = new System.Windows.Forms.CheckBox();
            this.chkApplyMarkersPosition = new System.Windows.Forms.CheckBox();
            this.chkCopyDocument = new System.Windows.Forms.CheckBox();
            this.lblCopyRefNote = new System.Windows.Forms.Label();
            this.chkApplyRefEvnType = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // cmbWavelength
            // 
            this.cmbWavelength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWavelength.FormattingEnabled = true;
            resources.ApplyResources(this.cmbWavelength, "cmbWavelength");
            this.cmbWavelength.Name = "cmbWavelength";
            // 
            // chkApplySpan
            // 
            resources.ApplyResources(this.chkApplySpan, "chkApplySpan");
            this.chkApplySpan.Checked = true;
            this.chkApplySpan.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkApplySpan.Name = "chkApplySpan";
            this.chkApplySpan.UseVisualStyleBackColor = true;
            // 
            // chkRemoveUnmatched
            // 
            resources.ApplyResources(this.chkRemoveUnmatched, "chkRemoveUnmatched");
            this.chkRemoveUnmatched.Checked = true;
            this.chkRemoveUnmatched.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRemoveUnmatched.Name = "chkRemoveUnmatched";
            this.chkRemoveUnmatched.UseVisualStyleBackColor = true;
            // 
            // chkUseSameWavelength
            // 
            resources.ApplyResources(this.chkUseSameWavelength, "chkUseSameWavelength");
            this.chkUseSameWavelength.Checked = true;
            this.chkUseSameWavelength.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUseSameWavelength.Name = "chkUseSameWavelength";
            this.chkUseSameWavelength.UseVisualStyleBackColor = true;
            this.chkUseSameWavelength.CheckedChanged += new System.EventHandler(this.chkUseSameWavelength_CheckedChanged);
            // 
            // chkApplyMarkers
            // 
            resources.ApplyResources(this.chkApplyMarkers, "chkApplyMarkers");
            this.chkApplyMarkers.Checked = true;
            this.chkApplyMarkers.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkApplyMarkers.Name = "chkApplyMarkers";
            this.chkApplyMarkers.UseVisualStyleBackColor = true;
            // 
            // chkApplyMarkersPosition
            // 
            resources.ApplyResources(this.chkApplyMarkersPosition, "chkApplyMarkersPosition");
            this.chkApplyMarkersPosition.Checked = true;
            this.chkApplyMarkersPosition.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkApplyMarkersPosition.Name = "chkApplyMarkersPosition";
            this.chkApplyMarkersPosition.UseVisualStyleBackColor = true;
            this.chkApplyMarkersPosition.CheckedChanged += new System.EventHandler(this.chkApplyMarkersPosition_CheckedChanged);
            // 
            // chkCopyDocument
            // 
            resources.ApplyResources(this.chkCopyDocument, "chkCopyDocument");
            this.chkCopyDocument.Checked = true;
            this.chkCopyDocument.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCopyDocument.Name = "chkCopyDocument";
            this.chkCopyDocument.UseVisualStyleBackColor = true;
            // 
            // lblCopyRefNote
            // 
            resources.ApplyResources(this.lblCopyRefNote, "lblCopyRefNote");
            this.lblCopyRefNote.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblCopyRefNote.Name = "lblCopyRefNote";
            // 
            // chkApplyRefEvnType
            // 
            resources.ApplyResources(this.chkApplyRefEvnType, "chkApplyRefEvnType");
            this.chkApplyRefEvnType.Name = "chkApplyRefEvnType";
            this.chkApplyRefEvnType.UseVisualStyleBackColor = true;
            // 
            // OtdrReferenceTemplate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.chkApplyRefEvnType);
            this.Controls.Add(this.lblCopyRefNote);
            this.Controls.Add(this.chkCopyDocument);
            this.Controls.Add(this.chkApplyMarkersPosition);
            this.Controls.Add(this.chkApplyMarkers);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cmbWavelength);
            this.Controls.Add(this.chkApplySpan);
            this.Controls.Add(this.chkRemoveUnmatched);
            this.Controls.Add(this.chkUseSameWavelength);
            this.Name = "OtdrReferenceTemplate";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OTDRReferenceTemplate_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ComboBox cmbWavelength;
        private System.Windows.Forms.CheckBox chkApplySpan;
        private System.Windows.Forms.CheckBox chkRemoveUnmatched;
        private System.Windows.Forms.CheckBox chkUseSameWavelength;
        private System.Windows.Forms.CheckBox chkApplyMarkers;
        private System.Windows.Forms.CheckBox chkApplyMarkersPosition;
        private System.Windows.Forms.CheckBox chkCopyDocument;
        private System.Windows.Forms.Label lblCopyRefNote;
        private System.Windows.Forms.CheckBox chkApplyRefEvnType;
    }
}
