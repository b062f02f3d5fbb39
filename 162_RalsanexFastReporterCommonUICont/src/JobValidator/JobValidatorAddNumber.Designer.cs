namespace Ralsanex.FastReporter.Common.UI.Controls.JobValidator
{
    internal sealed partial class JobValidatorAddNumber
    {
        private System.ComponentModel.IContainer components;
        private BaseLabel lblText;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.NumericUpDown numericUpDownWavelengthRange;
        private BaseLabel lblnm;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobValidatorAddNumber));
            this.lblText = new BaseLabel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.numericUpDownWavelengthRange = new System.Windows.Forms.NumericUpDown();
            this.lblnm = new BaseLabel();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWavelengthRange)).BeginInit();
            this.SuspendLayout();
            // 
            // lblText
            // 
            resources.ApplyResources(this.lblText, "lblText");
            this.lblText.Name = "lblText";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // numericUpDownWavelengthRange
            // 
            resources.ApplyResources(this.numericUpDownWavelengthRange, "numericUpDownWavelengthRange");
            this.numericUpDownWavelengthRange.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericUpDownWavelengthRange.Name = "numericUpDownWavelengthRange";
            this.numericUpDownWavelengthRange.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownWavelengthRange_KeyDown);
            // 
            // lblnm
            // 
            resources.ApplyResources(this.lblnm, "lblnm");
            this.lblnm.Name = "lblnm";
            // 
            // JobValidatorAddNumber
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.lblnm);
            this.Controls.Add(this.numericUpDownWavelengthRange);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblText);
            this.Name = "AddNumber";
            this.Shown += new System.EventHandler(this.addNumber_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWavelengthRange)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
