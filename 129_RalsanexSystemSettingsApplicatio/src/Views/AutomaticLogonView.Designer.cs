using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.SystemSettingsApplication.Views
{
    partial class AutomaticLogonView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
       

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutomaticLogonView));
            this.panelAutomaticLogon = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.groupBoxAutomaticLogon = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.btnAutoLogon = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.txtPassword = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.txtUsername = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblUsername = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelAutomaticLogon = new System.Windows.Forms.Label();
            this.linkLabel1 = new Ralsanex.SystemSettingsApplication.Views.NavigableLinkLabel();
            this.panelAutomaticLogon.SuspendLayout();
            this.groupBoxAutomaticLogon.SuspendLayout();
            this.SuspendLayout();

            // panelAutomaticLogon
            this.panelAutomaticLogon.Controls.Add(this.groupBoxAutomaticLogon);
            this.panelAutomaticLogon.Controls.Add(this.labelAutomaticLogon);
            resources.ApplyResources(this.panelAutomaticLogon, "panelAutomaticLogon");
            this.panelAutomaticLogon.Name = "panelAutomaticLogon";
            this.panelAutomaticLogon.Paint += new System.Windows.Forms.PaintEventHandler(this.panelAutomaticLogon_Paint);
            // groupBoxAutomaticLogon
            this.groupBoxAutomaticLogon.AvsRegistrationName = null;
            this.groupBoxAutomaticLogon.Controls.Add(this.btnAutoLogon);
            this.groupBoxAutomaticLogon.Controls.Add(this.linkLabel1);
            this.groupBoxAutomaticLogon.Controls.Add(this.txtPassword);
            this.groupBoxAutomaticLogon.Controls.Add(this.txtUsername);
            this.groupBoxAutomaticLogon.Controls.Add(this.lblPassword);
            this.groupBoxAutomaticLogon.Controls.Add(this.lblUsername);
            this.groupBoxAutomaticLogon.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBoxAutomaticLogon, "groupBoxAutomaticLogon");
            this.groupBoxAutomaticLogon.Name = "groupBoxAutomaticLogon";
            this.groupBoxAutomaticLogon.TabStop = false;
            // btnAutoLogon
            this.btnAutoLogon.AvsRegistrationName = null;
            resources.ApplyResources(this.btnAutoLogon, "btnAutoLogon");
            this.btnAutoLogon.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btnAutoLogon.Name = "btnAutoLogon";
            this.btnAutoLogon.RepeatKeyboardClick = false;
            this.btnAutoLogon.RepeatMouseClick = false;
            this.btnAutoLogon.UseVisualStyleBackColor = true;
            this.btnAutoLogon.Click += new System.EventHandler(this.btnAutoLogon_Click);
            // txtPassword
            this.txtPassword.AvsRegistrationName = null;
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.TextInputManager = null;
            this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
            // txtUsername
            this.txtUsername.AvsRegistrationName = null;
            resources.ApplyResources(this.txtUsername, "txtUsername");
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.TextInputManager = null;
            this.txtUsername.TextChanged += new System.EventHandler(this.txtUsername_TextChanged);
            // lblPassword
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // lblUsername
            resources.ApplyResources(this.lblUsername, "lblUsername");
            this.lblUsername.Name = "lblUsername";
            // label1
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // labelAutomaticLogon
            resources.ApplyResources(this.labelAutomaticLogon, "labelAutomaticLogon");
            this.labelAutomaticLogon.Name = "labelAutomaticLogon";
            // linkLabel1
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.UseCompatibleTextRendering = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // AutomaticLogonView
            this.Controls.Add(this.panelAutomaticLogon);
            resources.ApplyResources(this, "$this");
            this.Name = "AutomaticLogonView";
            this.panelAutomaticLogon.ResumeLayout(false);
            this.panelAutomaticLogon.PerformLayout();
            this.groupBoxAutomaticLogon.ResumeLayout(false);
            this.groupBoxAutomaticLogon.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private XPanel panelAutomaticLogon;
        private XGroupBox groupBoxAutomaticLogon;
        private Label labelAutomaticLogon;
        private  Label lblPassword;
        private Label lblUsername;
        private Label label1;
        private XButton btnAutoLogon;
        private NavigableLinkLabel linkLabel1;
        private XTextBox txtPassword;
        private XTextBox txtUsername;

    }
}
