using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Instrument.Properties;

namespace Ralsanex.FastReporter.Instrument.UI
{
	partial class FirmwareUpdate
	{
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirmwareUpdate));
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnUpdate = new System.Windows.Forms.Button();
			this.pnlDetails = new System.Windows.Forms.Panel();
			this.pbIsUpdatePossible = new System.Windows.Forms.PictureBox();
			this.circularProgress = new global::DevComponents.DotNetBar.Controls.CircularProgress();
			this.lblIsUpdatePossible = new System.Windows.Forms.Label();
			this.lblLatestVersionValue = new System.Windows.Forms.Label();
			this.lblLatestVersionCaption = new System.Windows.Forms.Label();
			this.lblCurrentVersionValue = new System.Windows.Forms.Label();
			this.lblCurrentVersionCaption = new System.Windows.Forms.Label();
			this.lblDisplayNameValue = new System.Windows.Forms.Label();
			this.lblDisplayNameCaption = new System.Windows.Forms.Label();
            this.btnAdvanced = new System.Windows.Forms.Button();
            this.pnlDetails.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbIsUpdatePossible)).BeginInit();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnUpdate
			// 
			resources.ApplyResources(this.btnUpdate, "btnUpdate");
			this.btnUpdate.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.UseVisualStyleBackColor = true;
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			// 
			// pnlDetails
			// 
			resources.ApplyResources(this.pnlDetails, "pnlDetails");
			this.pnlDetails.BackColor = System.Drawing.Color.White;
			this.pnlDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlDetails.Controls.Add(this.pbIsUpdatePossible);
			this.pnlDetails.Controls.Add(this.circularProgress);
			this.pnlDetails.Controls.Add(this.lblIsUpdatePossible);
			this.pnlDetails.Controls.Add(this.lblLatestVersionValue);
			this.pnlDetails.Controls.Add(this.lblLatestVersionCaption);
			this.pnlDetails.Controls.Add(this.lblCurrentVersionValue);
			this.pnlDetails.Controls.Add(this.lblCurrentVersionCaption);
			this.pnlDetails.Controls.Add(this.lblDisplayNameValue);
			this.pnlDetails.Controls.Add(this.lblDisplayNameCaption);
			this.pnlDetails.Name = "pnlDetails";
			// 
			// pbIsUpdatePossible
			// 
			resources.ApplyResources(this.pbIsUpdatePossible, "pbIsUpdatePossible");
			this.pbIsUpdatePossible.Name = "pbIsUpdatePossible";
			this.pbIsUpdatePossible.TabStop = false;
			// 
			// circularProgress
			// 
			resources.ApplyResources(this.circularProgress, "circularProgress");
			this.circularProgress.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.circularProgress.FocusCuesEnabled = false;
			this.circularProgress.Name = "circularProgress";
			this.circularProgress.ProgressBarType = global::DevComponents.DotNetBar.eCircularProgressType.Dot;
			this.circularProgress.ProgressColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(105)))), ((int)(((byte)(170)))));
			this.circularProgress.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
			// 
			// lblIsUpdatePossible
			// 
			this.lblIsUpdatePossible.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.lblIsUpdatePossible, "lblIsUpdatePossible");
			this.lblIsUpdatePossible.ForeColor = System.Drawing.Color.FromArgb(29, 158, 97);
			this.lblIsUpdatePossible.Name = "lblIsUpdatePossible";
			// 
			// lblLatestVersionValue
			// 
			resources.ApplyResources(this.lblLatestVersionValue, "lblLatestVersionValue");
			this.lblLatestVersionValue.ForeColor = System.Drawing.Color.FromArgb(117, 117, 117);
			this.lblLatestVersionValue.Name = "lblLatestVersionValue";
			// 
			// lblLatestVersionCaption
			// 
			resources.ApplyResources(this.lblLatestVersionCaption, "lblLatestVersionCaption");
			this.lblLatestVersionCaption.Name = "lblLatestVersionCaption";
			// 
			// lblCurrentVersionValue
			// 
			resources.ApplyResources(this.lblCurrentVersionValue, "lblCurrentVersionValue");
			this.lblCurrentVersionValue.ForeColor = System.Drawing.Color.FromArgb(117, 117, 117);
			this.lblCurrentVersionValue.Name = "lblCurrentVersionValue";
			// 
			// lblCurrentVersionCaption
			// 
			resources.ApplyResources(this.lblCurrentVersionCaption, "lblCurrentVersionCaption");
			this.lblCurrentVersionCaption.Name = "lblCurrentVersionCaption";
			// 
			// lblDisplayNameValue
			// 
			resources.ApplyResources(this.lblDisplayNameValue, "lblDisplayNameValue");
			this.lblDisplayNameValue.ForeColor = System.Drawing.Color.FromArgb(117, 117, 117);
			this.lblDisplayNameValue.Name = "lblDisplayNameValue";
			// 
			// lblDisplayNameCaption
			// 
			resources.ApplyResources(this.lblDisplayNameCaption, "lblDisplayNameCaption");
			this.lblDisplayNameCaption.Name = "lblDisplayNameCaption";
			// 
			// btnAdvanced
			// 
			resources.ApplyResources(this.btnAdvanced, "btnAdvanced");
			this.btnAdvanced.Name = "btnAdvanced";
			this.btnAdvanced.UseVisualStyleBackColor = true;
			this.btnAdvanced.Text = Ralsanex.FastReporter.Instrument.Properties.Resources.Advanced;
			this.btnAdvanced.Click += new System.EventHandler(this.BtnAdvanced_Click);
			// 
			// FirmwareUpdate
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.btnAdvanced);
			this.Controls.Add(this.pnlDetails);
			this.Controls.Add(this.btnUpdate);
			this.Controls.Add(this.btnCancel);
			this.Name = "FirmwareUpdate";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FirmwareUpdate_FormClosing);
            this.Load += new System.EventHandler(this.FirmwareUpdate_Load);
			this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIsUpdatePossible)).EndInit();
			this.ResumeLayout(false);
        }

		Button btnCancel;
		Button btnUpdate;
		Panel pnlDetails;

		Label lblDisplayNameCaption;
		Label lblDisplayNameValue;

		Label lblCurrentVersionCaption;
		Label lblCurrentVersionValue;

		Label lblLatestVersionValue;
		Label lblLatestVersionCaption;
		Label lblIsUpdatePossible;

		CircularProgress circularProgress;
        private PictureBox pbIsUpdatePossible;
        private Button btnAdvanced;
    }
}
