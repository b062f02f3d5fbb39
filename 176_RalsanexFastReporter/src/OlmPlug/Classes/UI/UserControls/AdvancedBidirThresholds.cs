/*
 * A modal dialog with three check boxes whose CheckedChanged handlers keep the boxes consistent
 * and copy their state into public flags for the caller to read after it closes. The second box
 * only stays checked while the first is checked, and checking it clears and disables the third. OK
 * and Cancel close the dialog through their DialogResult values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.Properties;

namespace Ralsanex.FastReporter.OlmPlug.Classes.UI.UserControls
{
    sealed internal class AdvancedBidirThresholds : BaseForm
    {
        /// <summary>
        /// These flags change only in the handlers, so a box that never changes leaves its flag
        /// false.
        /// </summary>
        public bool DisplayBidirThresholds;
        public bool ApplyUnidir;
        public bool IgnoreUnidir;

        private IContainer components;
        private CheckBox chkBoxApplyPFThresholdsUnidirBidir;
        private CheckBox chkBoxApplyUnidirThresholds;
        private CheckBox chkBoxUnknownBidirStatus;
        private Button btnOk;
        private Button btnCancel;

        internal AdvancedBidirThresholds(CheckState checkBox1Value, CheckState checkBox2Value, CheckState checkBox3Value)
        {
            // The controls exist only after this call, and the first box is set before the second
            // so that the second box's handler already sees its state.
            InitializeComponent();
            chkBoxApplyPFThresholdsUnidirBidir.CheckState = checkBox1Value;
            chkBoxApplyUnidirThresholds.CheckState = checkBox2Value;
            chkBoxUnknownBidirStatus.CheckState = checkBox3Value;
        }

        private void ChkBoxApplyUnidirThresholds_CheckedChanged(object sender, EventArgs e)
        {
            // Forcing the box off raises this handler again, which takes this branch and changes
            // nothing further.
            if (chkBoxApplyPFThresholdsUnidirBidir.Checked == false)
            {
                chkBoxApplyUnidirThresholds.Checked = false;
            }
            else
            {
                if (chkBoxApplyUnidirThresholds.Checked == true)
                {
                    ApplyUnidir = true;
                    IgnoreUnidir = false;
                    // Clearing the third box runs its handler, which also sets IgnoreUnidir to
                    // false.
                    chkBoxUnknownBidirStatus.Checked = chkBoxUnknownBidirStatus.Enabled = false;
                }
                else
                {
                    ApplyUnidir = false;
                    chkBoxUnknownBidirStatus.Enabled = true;
                }
            }
        }

        private void ChkBoxUnknownBidirStatus_CheckedChanged(object sender, EventArgs e)
        {
            IgnoreUnidir = chkBoxUnknownBidirStatus.Checked;
        }

        private void ChkBoxApplyPFThresholdsUnidirBidir_CheckedChanged1(object sender, EventArgs e)
        {
            // Unchecking the first box also clears the dependent second box and re-enables the
            // third.
            if (chkBoxApplyPFThresholdsUnidirBidir.Checked == false)
            {
                chkBoxApplyUnidirThresholds.Checked = false;
                ApplyUnidir = false;
                chkBoxUnknownBidirStatus.Enabled = true;
            }

            DisplayBidirThresholds = chkBoxApplyPFThresholdsUnidirBidir.Checked;
        }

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
            this.chkBoxApplyPFThresholdsUnidirBidir = new CheckBox();
            this.chkBoxApplyUnidirThresholds = new CheckBox();
            this.chkBoxUnknownBidirStatus = new CheckBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // chkBoxApplyPFThresholdsUnidirBidir
            // 
            this.chkBoxApplyPFThresholdsUnidirBidir.AutoSize = true;
            this.chkBoxApplyPFThresholdsUnidirBidir.Location = new Point(12, 21);
            this.chkBoxApplyPFThresholdsUnidirBidir.Name = "chkBoxApplyPFThresholdsUnidirBidir";
            this.chkBoxApplyPFThresholdsUnidirBidir.Size = new Size(335, 30);
            this.chkBoxApplyPFThresholdsUnidirBidir.TabIndex = 0;
            this.chkBoxApplyPFThresholdsUnidirBidir.Text = Resources.ApplyUnidirBidirThresholds;
            this.chkBoxApplyPFThresholdsUnidirBidir.UseVisualStyleBackColor = true;
            this.chkBoxApplyPFThresholdsUnidirBidir.CheckedChanged += new EventHandler(this.ChkBoxApplyPFThresholdsUnidirBidir_CheckedChanged1);
            // 
            // chkBoxApplyUnidirThresholds
            // 
            this.chkBoxApplyUnidirThresholds.AutoSize = true;
            this.chkBoxApplyUnidirThresholds.Location = new Point(37, 66);
            this.chkBoxApplyUnidirThresholds.Name = "chkBoxApplyUnidirThresholds";
            this.chkBoxApplyUnidirThresholds.Size = new Size(310, 30);
            this.chkBoxApplyUnidirThresholds.TabIndex = 1;
            this.chkBoxApplyUnidirThresholds.Text = Resources.ApplyUnidirThresholds;
            this.chkBoxApplyUnidirThresholds.UseVisualStyleBackColor = true;
            this.chkBoxApplyUnidirThresholds.CheckedChanged += new EventHandler(this.ChkBoxApplyUnidirThresholds_CheckedChanged);
            // 
            // chkBoxUnknownBidirStatus
            // 
            this.chkBoxUnknownBidirStatus.AutoSize = true;
            this.chkBoxUnknownBidirStatus.Location = new Point(12, 114);
            this.chkBoxUnknownBidirStatus.Name = "chkBoxUnknownBidirStatus";
            this.chkBoxUnknownBidirStatus.Size = new Size(335, 30);
            this.chkBoxUnknownBidirStatus.TabIndex = 2;
            this.chkBoxUnknownBidirStatus.Text = Resources.UnknownBidirStatus;
            this.chkBoxUnknownBidirStatus.UseVisualStyleBackColor = true;
            this.chkBoxUnknownBidirStatus.CheckedChanged += new EventHandler(this.ChkBoxUnknownBidirStatus_CheckedChanged);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(214, 159);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = Resources.Ok;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(295, 159);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = Resources.Cancel;
            // 
            // AdvancedBidirThresholds
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(378, 195);
            this.Controls.Add(this.chkBoxUnknownBidirStatus);
            this.Controls.Add(this.chkBoxApplyUnidirThresholds);
            this.Controls.Add(this.chkBoxApplyPFThresholdsUnidirBidir);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "AdvancedBidirThresholds";
            this.CancelButton = this.btnCancel;
            this.Text = Resources.AdvancedBidirSettings;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
