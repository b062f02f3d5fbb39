namespace Ralsanex.FastReporter.HostApplication.UI.Dialogs
{
    partial class JobComplianceSaveAs
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Common.UI.Controls.BaseLabel baseLabel1;
        private Common.UI.Controls.BaseTextBox txtBoxFileName;
        private Common.UI.Controls.BaseButton btnOK;
        private Common.UI.Controls.BaseButton btnCancel;
        private System.Windows.Forms.ToolTip toolTip1;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobComplianceSaveAs));
            this.baseLabel1 = new Common.UI.Controls.BaseLabel();
            this.txtBoxFileName = new Common.UI.Controls.BaseTextBox();
            this.btnOK = new Common.UI.Controls.BaseButton();
            this.btnCancel = new Common.UI.Controls.BaseButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // baseLabel1
            // 
            resources.ApplyResources(this.baseLabel1, "baseLabel1");
            this.baseLabel1.Name = "baseLabel1";
            // 
            // txtBoxFileName
            // 
            resources.ApplyResources(this.txtBoxFileName, "txtBoxFileName");
            this.txtBoxFileName.Name = "txtBoxFileName";
            this.txtBoxFileName.TextChanged += new System.EventHandler(this.txtBoxFileName_TextChanged);
            this.txtBoxFileName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBoxFileName_KeyPress);
            this.txtBoxFileName.MouseHover += new System.EventHandler(this.txtBoxFileName_MouseHover);
            this.txtBoxFileName.Validated += new System.EventHandler(this.txtBoxFileName_Validated);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            //
            //btnCancel
            //
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // JobComplianceSaveAs
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtBoxFileName);
            this.Controls.Add(this.baseLabel1);
            this.Name = "JobComplianceSaveAs";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
