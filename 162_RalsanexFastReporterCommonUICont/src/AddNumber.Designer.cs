namespace Ralsanex.FastReporter.Common.UI.Controls
{
    partial class AddNumber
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddNumber));
            this.lblText = new Ralsanex.FastReporter.Common.UI.Controls.BaseLabel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.numericUpDownWavelengthRange = new System.Windows.Forms.NumericUpDown();
            this.lblnm = new Ralsanex.FastReporter.Common.UI.Controls.BaseLabel();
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
            this.numericUpDownWavelengthRange.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownWavelengthRange.Name = "numericUpDownWavelengthRange";
            this.numericUpDownWavelengthRange.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownWavelengthRange_KeyDown);
            // 
            // lblnm
            // 
            resources.ApplyResources(this.lblnm, "lblnm");
            this.lblnm.Name = "lblnm";
            // 
            // AddNumber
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

        #endregion
        private BaseLabel lblText;
     
        /// <summary>
        /// DialogResult Cancel together with the form's CancelButton lets Esc or a click close the
        /// dialog without any handler.
        /// </summary>
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// There is no DialogResult here: btnOk_Click sets OK only on success, so failed checks
        /// keep the dialog open.
        /// </summary>
        private System.Windows.Forms.Button btnOK;
        /// <summary>
        /// Only Increment is set here. Minimum, Maximum and Value are set afterwards in
        /// InitWavelengthNumericUpdown.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownWavelengthRange;
        private BaseLabel lblnm;

    }
}
