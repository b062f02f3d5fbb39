namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    partial class NewWavelengthPairForm
    {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewWavelengthPairForm));
            this.txtWavelengthTwo = new System.Windows.Forms.TextBox();
            this.txtWavelengthOne = new System.Windows.Forms.TextBox();
            this.lblWavelengthTwoUnit = new System.Windows.Forms.Label();
            this.lblWavelengthOneUnit = new System.Windows.Forms.Label();
            this.lblWaveLength2 = new System.Windows.Forms.Label();
            this.lblWavelengthOne = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtWavelengthTwo
            // 
            resources.ApplyResources(this.txtWavelengthTwo, "txtWavelengthTwo");
            this.txtWavelengthTwo.Name = "txtWavelengthTwo";
            this.txtWavelengthTwo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtWavelengthOne_KeyDown);
            this.txtWavelengthTwo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWavelengthOne_KeyPress);
            // 
            // txtWavelengthOne
            // 
            resources.ApplyResources(this.txtWavelengthOne, "txtWavelengthOne");
            this.txtWavelengthOne.Name = "txtWavelengthOne";
            this.txtWavelengthOne.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtWavelengthOne_KeyDown);
            this.txtWavelengthOne.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWavelengthOne_KeyPress);
            // 
            // lblWavelengthTwoUnit
            // 
            resources.ApplyResources(this.lblWavelengthTwoUnit, "lblWavelengthTwoUnit");
            this.lblWavelengthTwoUnit.Name = "lblWavelengthTwoUnit";
            // 
            // lblWavelengthOneUnit
            // 
            resources.ApplyResources(this.lblWavelengthOneUnit, "lblWavelengthOneUnit");
            this.lblWavelengthOneUnit.Name = "lblWavelengthOneUnit";
            // 
            // lblWaveLength2
            // 
            resources.ApplyResources(this.lblWaveLength2, "lblWaveLength2");
            this.lblWaveLength2.Name = "lblWaveLength2";
            // 
            // lblWavelengthOne
            // 
            resources.ApplyResources(this.lblWavelengthOne, "lblWavelengthOne");
            this.lblWavelengthOne.Name = "lblWavelengthOne";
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
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // NewWavelengthPairForm
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.txtWavelengthTwo);
            this.Controls.Add(this.txtWavelengthOne);
            this.Controls.Add(this.lblWavelengthTwoUnit);
            this.Controls.Add(this.lblWavelengthOneUnit);
            this.Controls.Add(this.lblWaveLength2);
            this.Controls.Add(this.lblWavelengthOne);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Name = "NewWavelengthPairForm";
            this.Shown += new System.EventHandler(this.NewWavelengthPairForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox txtWavelengthTwo;
        private System.Windows.Forms.TextBox txtWavelengthOne;
        private System.Windows.Forms.Label lblWavelengthTwoUnit;
        private System.Windows.Forms.Label lblWavelengthOneUnit;
        private System.Windows.Forms.Label lblWaveLength2;
        private System.Windows.Forms.Label lblWavelengthOne;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
    }
}
