namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    partial class SetSpansByDistanceForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetSpansByDistanceForm));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblAbsoluteFiberLength = new System.Windows.Forms.Label();
            this.lblLaunchFiberLength = new System.Windows.Forms.Label();
            this.txtLaunchFiberLength = new System.Windows.Forms.TextBox();
            this.rdbSpanLength = new System.Windows.Forms.RadioButton();
            this.rdbReceiveFiberLength = new System.Windows.Forms.RadioButton();
            this.txtAbsoluteFiberLength = new System.Windows.Forms.TextBox();
            this.txtSpanLength = new System.Windows.Forms.TextBox();
            this.txtReceiveFiberLength = new System.Windows.Forms.TextBox();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblUnit1 = new System.Windows.Forms.Label();
            this.lblUnit2 = new System.Windows.Forms.Label();
            this.lblUnit3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblAbsoluteFiberLength
            // 
            this.lblAbsoluteFiberLength.AccessibleDescription = null;
            this.lblAbsoluteFiberLength.AccessibleName = null;
            resources.ApplyResources(this.lblAbsoluteFiberLength, "lblAbsoluteFiberLength");
            this.lblAbsoluteFiberLength.Font = null;
            this.lblAbsoluteFiberLength.Name = "lblAbsoluteFiberLength";
            // 
            // lblLaunchFiberLength
            // 
            this.lblLaunchFiberLength.AccessibleDescription = null;
            this.lblLaunchFiberLength.AccessibleName = null;
            resources.ApplyResources(this.lblLaunchFiberLength, "lblLaunchFiberLength");
            this.lblLaunchFiberLength.Font = null;
            this.lblLaunchFiberLength.Name = "lblLaunchFiberLength";
            // 
            // txtLaunchFiberLength
            // 
            this.txtLaunchFiberLength.AccessibleDescription = null;
            this.txtLaunchFiberLength.AccessibleName = null;
            resources.ApplyResources(this.txtLaunchFiberLength, "txtLaunchFiberLength");
            this.txtLaunchFiberLength.BackgroundImage = null;
            this.txtLaunchFiberLength.Font = null;
            this.txtLaunchFiberLength.Name = "txtLaunchFiberLength";
            this.txtLaunchFiberLength.MouseMove += new System.Windows.Forms.MouseEventHandler(this.textBox_MouseMove);
            this.txtLaunchFiberLength.Leave += new System.EventHandler(this.txt_Leave);
            this.txtLaunchFiberLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLaunchFiberLength_KeyPress);
            this.txtLaunchFiberLength.Enter += new System.EventHandler(this.txtAbsoluteFiberLength_Enter);
            // 
            // rdbSpanLength
            // 
            this.rdbSpanLength.AccessibleDescription = null;
            this.rdbSpanLength.AccessibleName = null;
            resources.ApplyResources(this.rdbSpanLength, "rdbSpanLength");
            this.rdbSpanLength.BackgroundImage = null;
            this.rdbSpanLength.Checked = true;
            this.rdbSpanLength.Font = null;
            this.rdbSpanLength.Name = "rdbSpanLength";
            this.rdbSpanLength.TabStop = true;
            this.rdbSpanLength.UseVisualStyleBackColor = true;
            this.rdbSpanLength.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // rdbReceiveFiberLength
            // 
            this.rdbReceiveFiberLength.AccessibleDescription = null;
            this.rdbReceiveFiberLength.AccessibleName = null;
            resources.ApplyResources(this.rdbReceiveFiberLength, "rdbReceiveFiberLength");
            this.rdbReceiveFiberLength.BackgroundImage = null;
            this.rdbReceiveFiberLength.Font = null;
            this.rdbReceiveFiberLength.Name = "rdbReceiveFiberLength";
            this.rdbReceiveFiberLength.UseVisualStyleBackColor = true;
            this.rdbReceiveFiberLength.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // txtAbsoluteFiberLength
            // 
            this.txtAbsoluteFiberLength.AccessibleDescription = null;
            this.txtAbsoluteFiberLength.AccessibleName = null;
            resources.ApplyResources(this.txtAbsoluteFiberLength, "txtAbsoluteFiberLength");
            this.txtAbsoluteFiberLength.BackgroundImage = null;
            this.txtAbsoluteFiberLength.Font = null;
            this.txtAbsoluteFiberLength.Name = "txtAbsoluteFiberLength";
            this.txtAbsoluteFiberLength.MouseMove += new System.Windows.Forms.MouseEventHandler(this.textBox_MouseMove);
            this.txtAbsoluteFiberLength.Enter += new System.EventHandler(this.txtAbsoluteFiberLength_Enter);
            // 
            // txtSpanLength
            // 
            this.txtSpanLength.AccessibleDescription = null;
            this.txtSpanLength.AccessibleName = null;
            resources.ApplyResources(this.txtSpanLength, "txtSpanLength");
            this.txtSpanLength.BackgroundImage = null;
            this.txtSpanLength.Font = null;
            this.txtSpanLength.Name = "txtSpanLength";
            this.txtSpanLength.MouseMove += new System.Windows.Forms.MouseEventHandler(this.textBox_MouseMove);
            this.txtSpanLength.Click += new System.EventHandler(this.textBox_Click);
            this.txtSpanLength.Leave += new System.EventHandler(this.txt_Leave);
            this.txtSpanLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLaunchFiberLength_KeyPress);
            this.txtSpanLength.Enter += new System.EventHandler(this.txtAbsoluteFiberLength_Enter);
            // 
            // txtReceiveFiberLength
            // 
            this.txtReceiveFiberLength.AccessibleDescription = null;
            this.txtReceiveFiberLength.AccessibleName = null;
            resources.ApplyResources(this.txtReceiveFiberLength, "txtReceiveFiberLength");
            this.txtReceiveFiberLength.BackgroundImage = null;
            this.txtReceiveFiberLength.Font = null;
            this.txtReceiveFiberLength.Name = "txtReceiveFiberLength";
            this.txtReceiveFiberLength.MouseMove += new System.Windows.Forms.MouseEventHandler(this.textBox_MouseMove);
            this.txtReceiveFiberLength.Click += new System.EventHandler(this.textBox_Click);
            this.txtReceiveFiberLength.Leave += new System.EventHandler(this.txt_Leave);
            this.txtReceiveFiberLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLaunchFiberLength_KeyPress);
            this.txtReceiveFiberLength.Enter += new System.EventHandler(this.txtAbsoluteFiberLength_Enter);
            // 
            // lblUnit
            // 
            this.lblUnit.AccessibleDescription = null;
            this.lblUnit.AccessibleName = null;
            resources.ApplyResources(this.lblUnit, "lblUnit");
            this.lblUnit.Font = null;
            this.lblUnit.Name = "lblUnit";
            // 
            // lblUnit1
            // 
            this.lblUnit1.AccessibleDescription = null;
            this.lblUnit1.AccessibleName = null;
            resources.ApplyResources(this.lblUnit1, "lblUnit1");
            this.lblUnit1.Font = null;
            this.lblUnit1.Name = "lblUnit1";
            // 
            // lblUnit2
            // 
            this.lblUnit2.AccessibleDescription = null;
            this.lblUnit2.AccessibleName = null;
            resources.ApplyResources(this.lblUnit2, "lblUnit2");
            this.lblUnit2.Font = null;
            this.lblUnit2.Name = "lblUnit2";
            // 
            // lblUnit3
            // 
            this.lblUnit3.AccessibleDescription = null;
            this.lblUnit3.AccessibleName = null;
            resources.ApplyResources(this.lblUnit3, "lblUnit3");
            this.lblUnit3.Font = null;
            this.lblUnit3.Name = "lblUnit3";
            // 
            // SetSpansByDistanceForm
            // 
            this.AcceptButton = this.btnOK;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = null;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.lblUnit3);
            this.Controls.Add(this.lblUnit2);
            this.Controls.Add(this.lblUnit1);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.txtReceiveFiberLength);
            this.Controls.Add(this.txtSpanLength);
            this.Controls.Add(this.txtAbsoluteFiberLength);
            this.Controls.Add(this.rdbReceiveFiberLength);
            this.Controls.Add(this.rdbSpanLength);
            this.Controls.Add(this.txtLaunchFiberLength);
            this.Controls.Add(this.lblLaunchFiberLength);
            this.Controls.Add(this.lblAbsoluteFiberLength);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Icon = null;
            this.KeyPreview = true;
            this.Name = "SetSpansByDistanceForm";
            this.Load += new System.EventHandler(this.SetSpansByDistanceForm_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SetSpansByDistanceForm_MouseMove);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblAbsoluteFiberLength;
        private System.Windows.Forms.Label lblLaunchFiberLength;
        private System.Windows.Forms.TextBox txtLaunchFiberLength;
        private System.Windows.Forms.RadioButton rdbSpanLength;
        private System.Windows.Forms.RadioButton rdbReceiveFiberLength;
        private System.Windows.Forms.TextBox txtAbsoluteFiberLength;
        private System.Windows.Forms.TextBox txtSpanLength;
        private System.Windows.Forms.TextBox txtReceiveFiberLength;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Label lblUnit1;
        private System.Windows.Forms.Label lblUnit2;
        private System.Windows.Forms.Label lblUnit3;
    }
}
