using System;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox
{
    internal sealed partial class FrTrialMessageDialog
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox pictureBox1;
        private Label lblMsgLine;
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnLoginTestFlow;
        private LinkLabel lnkRegisterTestFlow;
        private LinkLabel lnkBasicVsFull;
        private Button btnOk;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrTrialMessageDialog));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblMsgLine = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnLoginTestFlow = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.lnkRegisterTestFlow = new System.Windows.Forms.LinkLabel();
            this.lnkBasicVsFull = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // lblMsgLine
            // 
            this.lblMsgLine.AllowDrop = true;
            resources.ApplyResources(this.lblMsgLine, "lblMsgLine");
            this.lblMsgLine.Name = "lblMsgLine";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnLoginTestFlow, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnOk, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnLoginTestFlow
            // 
            resources.ApplyResources(this.btnLoginTestFlow, "btnLoginTestFlow");
            this.btnLoginTestFlow.Name = "btnLoginTestFlow";
            this.btnLoginTestFlow.UseVisualStyleBackColor = true;
            this.btnLoginTestFlow.Click += new EventHandler(this.BtnLoginTestFlow_Click);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // lnkRegisterTestFlow
            // 
            resources.ApplyResources(this.lnkRegisterTestFlow, "lnkRegisterTestFlow");
            this.lnkRegisterTestFlow.Name = "lnkRegisterTestFlow";
            this.lnkRegisterTestFlow.TabStop = true;
            this.lnkRegisterTestFlow.Tag = "google.com";
            this.lnkRegisterTestFlow.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LnkRegisterTestFlow_LinkClicked);
            // 
            // lnkBasicVsFull
            // 
            resources.ApplyResources(this.lnkBasicVsFull, "lnkBasicVsFull");
            this.lnkBasicVsFull.Name = "lnkBasicVsFull";
            this.lnkBasicVsFull.TabStop = true;
            this.lnkBasicVsFull.Tag = "google.com";
            this.lnkBasicVsFull.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LnkRegisterTestFlow_LinkClicked);
            // 
            // FrTrialMessageDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.lnkRegisterTestFlow);
            this.Controls.Add(this.lnkBasicVsFull);
            this.Controls.Add(this.lblMsgLine);
            this.Controls.Add(this.pictureBox1);
            this.Name = "FrTrialMessageDialog";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
