using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
namespace Ralsanex.Platform.MCM.FTB500
{
    partial class ContractManagerView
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

        #region   Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_rbtnConnectWebSite = new Ralsanex.Kernos.Windows.Controls.XRadioButton();
            this.m_rbtnUserLocation = new Ralsanex.Kernos.Windows.Controls.XRadioButton();
            this.m_lblFile = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_tbPath = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_btnBrowse = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_txtCode7 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_rbtnManualEntry = new Ralsanex.Kernos.Windows.Controls.XRadioButton();
            this.m_txtLogin = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtPassword = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblLogin = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblPassword = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblrefer = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lnkRegister = new System.Windows.Forms.LinkLabel();
            this.label4 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lnkPassword = new System.Windows.Forms.LinkLabel();
            this.xRadioText = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.SuspendLayout();
            // 
            // m_rbtnConnectWebSite
            // 
            this.m_rbtnConnectWebSite.AutoEllipsis = true;
            this.m_rbtnConnectWebSite.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_rbtnConnectWebSite.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_rbtnConnectWebSite.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_rbtnConnectWebSite.Location = new System.Drawing.Point(0, -9);
            this.m_rbtnConnectWebSite.Margin = new System.Windows.Forms.Padding(1);
            this.m_rbtnConnectWebSite.MaximumSize = new System.Drawing.Size(494, 72);
            this.m_rbtnConnectWebSite.Name = "m_rbtnConnectWebSite";
            this.m_rbtnConnectWebSite.Size = new System.Drawing.Size(26, 72);
            this.m_rbtnConnectWebSite.TabIndex = 0;
            this.m_rbtnConnectWebSite.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_rbtnConnectWebSite.UseVisualStyleBackColor = true;
            this.m_rbtnConnectWebSite.CheckedChanged += new System.EventHandler(this.m_rbtnConnectWebSite_CheckedChanged);
            // 
            // m_rbtnUserLocation
            // 
            this.m_rbtnUserLocation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_rbtnUserLocation.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_rbtnUserLocation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_rbtnUserLocation.Location = new System.Drawing.Point(0, 174);
            this.m_rbtnUserLocation.Name = "m_rbtnUserLocation";
            this.m_rbtnUserLocation.Size = new System.Drawing.Size(280, 25);
            this.m_rbtnUserLocation.TabIndex = 1;
            this.m_rbtnUserLocation.TabStop = true;
            this.m_rbtnUserLocation.Text = global::Ralsanex.Platform.MCM.FTB500.Properties.Resources.rbtn_Option2;
            this.m_rbtnUserLocation.UseVisualStyleBackColor = true;
            this.m_rbtnUserLocation.CheckedChanged += new System.EventHandler(this.m_rbtnUserLocation_CheckedChanged);
            // 
            // m_lblFile
            // 
            this.m_lblFile.AutoSize = true;
            this.m_lblFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblFile.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblFile.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblFile.Location = new System.Drawing.Point(45, 202);
            this.m_lblFile.Name = "m_lblFile";
            this.m_lblFile.Size = new System.Drawing.Size(67, 21);
            this.m_lblFile.TabIndex = 2;
            this.m_lblFile.Text = "File name:";
            this.m_lblFile.UseCompatibleTextRendering = true;
            // 
            // m_tbPath
            // 
            this.m_tbPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbPath.Location = new System.Drawing.Point(45, 238);
            this.m_tbPath.Name = "m_tbPath";
            this.m_tbPath.Size = new System.Drawing.Size(302, 22);
            this.m_tbPath.TabIndex = 2;
            this.m_tbPath.TextChanged += new System.EventHandler(this.m_tbPath_TextChanged);
            // 
            // m_btnBrowse
            // 
            this.m_btnBrowse.ControlID = ((IAvsControlID)(null));
            this.m_btnBrowse.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnBrowse.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnBrowse.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnBrowse.Location = new System.Drawing.Point(352, 225);
            this.m_btnBrowse.Name = "m_btnBrowse";
            this.m_btnBrowse.Size = new System.Drawing.Size(78, 35);
            this.m_btnBrowse.TabIndex = 3;
            this.m_btnBrowse.Text = global::Ralsanex.Platform.MCM.FTB500.Properties.Resources.Button_Open;
            this.m_btnBrowse.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnBrowse.UseVisualStyleBackColor = true;
            this.m_btnBrowse.WaitForUpdate = false;
            this.m_btnBrowse.WaitForUpdateTimeout = 1000;
            this.m_btnBrowse.Click += new System.EventHandler(this.m_btnBrowse_Click);
            // 
            // m_txtCode7
            // 
            this.m_txtCode7.Location = new System.Drawing.Point(170, 268);
            this.m_txtCode7.Name = "m_txtCode7";
            this.m_txtCode7.Size = new System.Drawing.Size(260, 20);
            this.m_txtCode7.TabIndex = 0;
            this.m_txtCode7.TextChanged += new System.EventHandler(this.m_txtCode7_TextChanged);
            // 
            // m_rbtnManualEntry
            // 
            this.m_rbtnManualEntry.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_rbtnManualEntry.Location = new System.Drawing.Point(0, 265);
            this.m_rbtnManualEntry.Name = "m_rbtnManualEntry";
            this.m_rbtnManualEntry.Size = new System.Drawing.Size(165, 25);
            this.m_rbtnManualEntry.Text = global::Ralsanex.Platform.MCM.FTB500.Properties.Resources.rbtn_Option3;
            this.m_rbtnManualEntry.CheckedChanged += new System.EventHandler(this.m_rbtnManualEntry_CheckedChanged);
            // 
            // m_txtLogin
            // 
            this.m_txtLogin.Location = new System.Drawing.Point(249, 60);
            this.m_txtLogin.Name = "m_txtLogin";
            this.m_txtLogin.Size = new System.Drawing.Size(168, 20);
            this.m_txtLogin.TabIndex = 17;
            this.m_txtLogin.TextChanged += new System.EventHandler(this.m_txtLogin_TextChanged);
            // 
            // m_txtPassword
            // 
            this.m_txtPassword.Location = new System.Drawing.Point(249, 91);
            this.m_txtPassword.Name = "m_txtPassword";
            this.m_txtPassword.PasswordChar = '*';
            this.m_txtPassword.Size = new System.Drawing.Size(168, 20);
            this.m_txtPassword.TabIndex = 18;
            this.m_txtPassword.TextChanged += new System.EventHandler(this.m_txtPassword_TextChanged);
            // 
            // m_lblLogin
            // 
            this.m_lblLogin.AutoSize = false;
            this.m_lblLogin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblLogin.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblLogin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblLogin.Location = new System.Drawing.Point(45, 60);
            this.m_lblLogin.MinimumSize = new System.Drawing.Size(150, 30);
            this.m_lblLogin.Name = "m_lblLogin";
            this.m_lblLogin.Size = new System.Drawing.Size(150, 22);
            this.m_lblLogin.TabIndex = 19;
            this.m_lblLogin.Text = "Login E-mail:\r\n";
            this.m_lblLogin.UseCompatibleTextRendering = true;
            // 
            // m_lblPassword
            // 
            this.m_lblPassword.AutoSize = true;
            this.m_lblPassword.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblPassword.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblPassword.Location = new System.Drawing.Point(45, 95);
            this.m_lblPassword.MinimumSize = new System.Drawing.Size(150, 21);
            this.m_lblPassword.Name = "m_lblPassword";
            this.m_lblPassword.Size = new System.Drawing.Size(150, 21);
            this.m_lblPassword.TabIndex = 19;
            this.m_lblPassword.Text = "Password:";
            this.m_lblPassword.UseCompatibleTextRendering = true;
            // 
            // m_lblrefer
            // 
            this.m_lblrefer.AutoSize = true;
            this.m_lblrefer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblrefer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblrefer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblrefer.Location = new System.Drawing.Point(45, 125);
            this.m_lblrefer.Name = "m_lblrefer";
            this.m_lblrefer.Size = new System.Drawing.Size(138, 18);
            this.m_lblrefer.TabIndex = 21;
            this.m_lblrefer.Text = "Please refer to My DORLEREX to";
            this.m_lblrefer.UseCompatibleTextRendering = true;

            // 
            // m_lnkRegister
            // 
            this.m_lnkRegister.AutoSize = true;
            this.m_lnkRegister.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lnkRegister.Location = new System.Drawing.Point(202, 146);
            this.m_lnkRegister.Name = "m_lnkRegister";
            this.m_lnkRegister.Size = new System.Drawing.Size(44, 13);
            this.m_lnkRegister.TabIndex = 22;
            this.m_lnkRegister.TabStop = true;
            this.m_lnkRegister.Text = "register";
            this.m_lnkRegister.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_lnkRegister_LinkClicked);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label4.Location = new System.Drawing.Point(288, 146);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(14, 18);
            this.label4.TabIndex = 21;
            this.label4.Text = "or";
            this.label4.UseCompatibleTextRendering = true;
            // 
            // m_lnkPassword
            // 
            this.m_lnkPassword.AutoSize = true;
            this.m_lnkPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lnkPassword.Location = new System.Drawing.Point(333, 146);
            this.m_lnkPassword.Name = "m_lnkPassword";
            this.m_lnkPassword.Size = new System.Drawing.Size(119, 13);
            this.m_lnkPassword.TabIndex = 24;
            this.m_lnkPassword.TabStop = true;
            this.m_lnkPassword.Text = "retrieve your password";
            this.m_lnkPassword.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_lnkPassword_LinkClicked);
            // 
            // xRadioText
            // 
            this.xRadioText.AutoSize = false;
            this.xRadioText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xRadioText.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xRadioText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xRadioText.Location = new System.Drawing.Point(23, 16);
            this.xRadioText.MinimumSize = new System.Drawing.Size(475, 40);
            this.xRadioText.Name = "xRadioText";
            this.xRadioText.Size = new System.Drawing.Size(275, 32);
            this.xRadioText.TabIndex = 25;
            this.xRadioText.Text = "Login E-mail:\r\n";
            this.xRadioText.UseCompatibleTextRendering = true;
            this.xRadioText.Click += new System.EventHandler(this.xRadioText_Click);
            // 
            // ContractManagerView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xRadioText);
            this.Controls.Add(this.m_lnkPassword);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.m_lnkRegister);
            this.Controls.Add(this.m_lblrefer);
            this.Controls.Add(this.m_lblPassword);
            this.Controls.Add(this.m_lblLogin);
            this.Controls.Add(this.m_txtPassword);
            this.Controls.Add(this.m_txtLogin);
            this.Controls.Add(this.m_rbtnConnectWebSite);
            this.Controls.Add(this.m_rbtnUserLocation);
            this.Controls.Add(this.m_lblFile);
            this.Controls.Add(this.m_tbPath);
            this.Controls.Add(this.m_btnBrowse);
            this.Controls.Add(this.m_rbtnManualEntry);
            this.Controls.Add(this.m_txtCode7);
            this.Name = "ContractManagerView";
            this.Size = new System.Drawing.Size(500, 295);
            this.Load += new System.EventHandler(this.ContractManagerView_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private XRadioButton m_rbtnConnectWebSite;
        private XRadioButton m_rbtnUserLocation;
        private XLabel m_lblFile;
        private XTextBox m_tbPath;
        private XButton m_btnBrowse;
        private XTextBox m_txtCode7;
        private XRadioButton m_rbtnManualEntry;
        private XTextBox m_txtLogin;
        private XTextBox m_txtPassword;
        private XLabel m_lblLogin;
        private XLabel m_lblPassword;
        private XLabel m_lblrefer;
        private XLabel label4;
        private LinkLabel m_lnkRegister;
        private LinkLabel m_lnkPassword;
        private XLabel xRadioText;
    }
}
