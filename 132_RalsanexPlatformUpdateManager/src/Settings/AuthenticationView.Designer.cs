namespace Ralsanex.Platform.UpdateManager.Settings
{
    partial class AuthenticationView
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblUserName = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblPassword = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_txtUserName = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtPassword = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblDomainName = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_txtDomainName = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.xLblHeader = new Ralsanex.Kernos.Windows.Controls.XLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lblUserName
            // 
            this.m_lblUserName.AutoSize = true;
            this.m_lblUserName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblUserName.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblUserName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblUserName.Location = new System.Drawing.Point(25, 94);
            this.m_lblUserName.Name = "m_lblUserName";
            this.m_lblUserName.Size = new System.Drawing.Size(70, 16);
            this.m_lblUserName.TabIndex = 4;
            this.m_lblUserName.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.Authentication_userName;
            // 
            // m_lblPassword
            // 
            this.m_lblPassword.AutoSize = true;
            this.m_lblPassword.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblPassword.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblPassword.Location = new System.Drawing.Point(25, 124);
            this.m_lblPassword.Name = "m_lblPassword";
            this.m_lblPassword.Size = new System.Drawing.Size(63, 16);
            this.m_lblPassword.TabIndex = 4;
            this.m_lblPassword.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.Authentication_password;
            // 
            // m_txtUserName
            // 
            this.m_txtUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtUserName.Location = new System.Drawing.Point(115, 94);
            this.m_txtUserName.Name = "m_txtUserName";
            this.m_txtUserName.Size = new System.Drawing.Size(314, 22);
            this.m_txtUserName.TabIndex = 5;
            this.m_txtUserName.TextChanged += new System.EventHandler(this.m_txtUserName_TextChanged);
            // 
            // m_txtPassword
            // 
            this.m_txtPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtPassword.Location = new System.Drawing.Point(115, 124);
            this.m_txtPassword.Name = "m_txtPassword";
            this.m_txtPassword.PasswordChar = '*';
            this.m_txtPassword.Size = new System.Drawing.Size(314, 22);
            this.m_txtPassword.TabIndex = 6;
            this.m_txtPassword.TextChanged += new System.EventHandler(this.m_txtPassword_TextChanged);
            // 
            // m_lblDomainName
            // 
            this.m_lblDomainName.AutoSize = true;
            this.m_lblDomainName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblDomainName.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblDomainName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblDomainName.Location = new System.Drawing.Point(25, 154);
            this.m_lblDomainName.Name = "m_lblDomainName";
            this.m_lblDomainName.Size = new System.Drawing.Size(87, 16);
            this.m_lblDomainName.TabIndex = 4;
            this.m_lblDomainName.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.Authentication_lblDomain;
            // 
            // m_txtDomainName
            // 
            this.m_txtDomainName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtDomainName.Location = new System.Drawing.Point(115, 154);
            this.m_txtDomainName.Name = "m_txtDomainName";
            this.m_txtDomainName.Size = new System.Drawing.Size(314, 22);
            this.m_txtDomainName.TabIndex = 6;
            this.m_txtDomainName.TextChanged += new System.EventHandler(this.m_txtDomainName_TextChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Ralsanex.Platform.UpdateManager.Properties.Resources.Password_48;
            this.pictureBox1.Location = new System.Drawing.Point(25, 19);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 48);
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // xLblHeader
            // 
            this.xLblHeader.AutoSize = true;
            this.xLblHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xLblHeader.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xLblHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xLblHeader.Location = new System.Drawing.Point(112, 19);
            this.xLblHeader.Name = "xLblHeader";
            this.xLblHeader.Size = new System.Drawing.Size(0, 16);
            this.xLblHeader.TabIndex = 8;
            this.xLblHeader.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.Authentication_lablelHeader;
            // 
            // AuthenticationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.xLblHeader);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.m_lblUserName);
            this.Controls.Add(this.m_txtUserName);
            this.Controls.Add(this.m_lblPassword);
            this.Controls.Add(this.m_txtPassword);
            this.Controls.Add(this.m_txtDomainName);
            this.Controls.Add(this.m_lblDomainName);
            this.Name = "AuthenticationView";
            this.Size = new System.Drawing.Size(885, 465);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private Kernos.Windows.Controls.XLabel m_lblUserName;
        private Kernos.Windows.Controls.XLabel m_lblPassword;
        private Kernos.Windows.Controls.XTextBox m_txtUserName;
        private Kernos.Windows.Controls.XTextBox m_txtPassword;
        private Kernos.Windows.Controls.XLabel m_lblDomainName;
        private Kernos.Windows.Controls.XTextBox m_txtDomainName;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Kernos.Windows.Controls.XLabel xLblHeader;
    }
}
