namespace Ralsanex.FastReporter.Loopback.UI
{
    partial class LoopbackForm
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoopbackForm));
            pnlTop = new System.Windows.Forms.Panel();
            grpBoxSteps = new System.Windows.Forms.GroupBox();
            pnlBottom = new System.Windows.Forms.Panel();
            pnlBottomLeft = new System.Windows.Forms.Panel();
            chkboxKeepOriginal = new System.Windows.Forms.CheckBox();
            lblLink2CannotUsed = new System.Windows.Forms.Label();
            pnlBottomRight = new System.Windows.Forms.Panel();
            btnCancel = new System.Windows.Forms.Button();
            btnNext = new System.Windows.Forms.Button();
            pnlMain = new System.Windows.Forms.Panel();
            pnlTop.SuspendLayout();
            pnlBottom.SuspendLayout();
            pnlBottomLeft.SuspendLayout();
            pnlBottomRight.SuspendLayout();
            SuspendLayout();
            // 
            // pnlTop
            // 
            resources.ApplyResources(pnlTop, "pnlTop");
            pnlTop.Controls.Add(grpBoxSteps);
            pnlTop.Name = "pnlTop";
            // 
            // grpBoxSteps
            // 
            resources.ApplyResources(grpBoxSteps, "grpBoxSteps");
            grpBoxSteps.Name = "grpBoxSteps";
            grpBoxSteps.TabStop = false;
            // 
            // pnlBottom
            // 
            resources.ApplyResources(pnlBottom, "pnlBottom");
            pnlBottom.Controls.Add(pnlBottomLeft);
            pnlBottom.Controls.Add(pnlBottomRight);
            pnlBottom.Name = "pnlBottom";
            // 
            // pnlBottomLeft
            // 
            resources.ApplyResources(pnlBottomLeft, "pnlBottomLeft");
            pnlBottomLeft.Controls.Add(chkboxKeepOriginal);
            pnlBottomLeft.Controls.Add(lblLink2CannotUsed);
            pnlBottomLeft.Name = "pnlBottomLeft";
            // 
            // chkboxKeepOriginal
            // 
            resources.ApplyResources(chkboxKeepOriginal, "chkboxKeepOriginal");
            chkboxKeepOriginal.Name = "chkboxKeepOriginal";
            chkboxKeepOriginal.UseVisualStyleBackColor = true;
            chkboxKeepOriginal.CheckedChanged += new System.EventHandler(chkboxKeepOriginal_CheckedChanged);
            // 
            // lblLink2CannotUsed
            // 
            resources.ApplyResources(lblLink2CannotUsed, "lblLink2CannotUsed");
            lblLink2CannotUsed.ForeColor = System.Drawing.Color.Blue;
            lblLink2CannotUsed.Name = "lblLink2CannotUsed";
            // 
            // pnlBottomRight
            // 
            resources.ApplyResources(pnlBottomRight, "pnlBottomRight");
            pnlBottomRight.Controls.Add(btnCancel);
            pnlBottomRight.Controls.Add(btnNext);
            pnlBottomRight.Name = "pnlBottomRight";
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // btnNext
            // 
            resources.ApplyResources(btnNext, "btnNext");
            btnNext.Name = "btnNext";
            btnNext.UseVisualStyleBackColor = true;
            btnNext.Click += new System.EventHandler(btnNext_Click);
            // 
            // pnlMain
            // 
            resources.ApplyResources(pnlMain, "pnlMain");
            pnlMain.Name = "pnlMain";
            // 
            // LoopbackForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(pnlMain);
            Controls.Add(pnlBottom);
            Controls.Add(pnlTop);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LoopbackForm";
            ShowInTaskbar = false;
            Load += new System.EventHandler(LoopbackForm_Load);
            pnlTop.ResumeLayout(false);
            pnlBottom.ResumeLayout(false);
            pnlBottomLeft.ResumeLayout(false);
            pnlBottomLeft.PerformLayout();
            pnlBottomRight.ResumeLayout(false);
            ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.GroupBox grpBoxSteps;
        private System.Windows.Forms.CheckBox chkboxKeepOriginal;
        private System.Windows.Forms.Label lblLink2CannotUsed;
        private System.Windows.Forms.Panel pnlBottomLeft;
        private System.Windows.Forms.Panel pnlBottomRight;
    }
}
