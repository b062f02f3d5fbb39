namespace Ralsanex.FastReporter.HostApplication
{
    partial class TrialDialogFr3
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrialDialogFr3));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.checkBoxDontDisplayMessageAgain = new System.Windows.Forms.CheckBox();
            this.buttonContinue = new System.Windows.Forms.Button();
            this.buttonStartTrial = new System.Windows.Forms.Button();
            this.lblFRDescription = new DevComponents.DotNetBar.LabelX();
            this.btnSignup = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lblTestFlowPage = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();

            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;

            resources.ApplyResources(this.checkBoxDontDisplayMessageAgain, "checkBoxDontDisplayMessageAgain");
            this.checkBoxDontDisplayMessageAgain.Name = "checkBoxDontDisplayMessageAgain";
            this.checkBoxDontDisplayMessageAgain.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.buttonContinue, "buttonContinue");
            this.buttonContinue.BackColor = System.Drawing.SystemColors.Control;
            this.buttonContinue.Name = "buttonContinue";
            this.buttonContinue.UseVisualStyleBackColor = false;
            this.buttonContinue.Click += new System.EventHandler(this.btnContinue_Click);

            resources.ApplyResources(this.buttonStartTrial, "buttonStartTrial");
            this.buttonStartTrial.BackColor = System.Drawing.SystemColors.Control;
            this.buttonStartTrial.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonStartTrial.Name = "buttonStartTrial";
            this.buttonStartTrial.UseVisualStyleBackColor = false;
            this.buttonStartTrial.Click += new System.EventHandler(this.buttonStartTrial_Click);

            this.lblFRDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblFRDescription, "lblFRDescription");
            this.lblFRDescription.Name = "lblFRDescription";
            this.lblFRDescription.WordWrap = true;

            resources.ApplyResources(this.btnSignup, "btnSignup");
            this.btnSignup.BackColor = System.Drawing.SystemColors.Control;
            this.btnSignup.Name = "btnSignup";
            this.btnSignup.UseVisualStyleBackColor = false;
            this.btnSignup.Click += new System.EventHandler(this.btnSignUp_Click);

            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";

            resources.ApplyResources(this.lblTestFlowPage, "lblTestFlowPage");
            this.lblTestFlowPage.Name = "lblTestFlowPage";
            this.lblTestFlowPage.TabStop = true;
            this.lblTestFlowPage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblTestFlowPage_LinkClicked);

            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblTestFlowPage);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSignup);
            this.Controls.Add(this.lblFRDescription);
            this.Controls.Add(this.buttonStartTrial);
            this.Controls.Add(this.buttonContinue);
            this.Controls.Add(this.checkBoxDontDisplayMessageAgain);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "TrialDialogFr3";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TrialDialogFR3_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.CheckBox checkBoxDontDisplayMessageAgain;
        private System.Windows.Forms.Button buttonContinue;
        private System.Windows.Forms.Button buttonStartTrial;
        private DevComponents.DotNetBar.LabelX lblFRDescription;
        private System.Windows.Forms.Button btnSignup;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel lblTestFlowPage;
        private System.Windows.Forms.Label label2;
    }
}
