namespace Ralsanex.Platform.UpdateManager
{
    partial class LicenseViews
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
            this.m_rbtnAcceptLicense = new Ralsanex.Kernos.Windows.Controls.XRadioButton();
            this.m_rbtnDoAcceptLicense = new Ralsanex.Kernos.Windows.Controls.XRadioButton();
            this.m_chkIndicationNextStartup = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_lblEULAlink = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // m_rbtnAcceptLicense
            // 
            this.m_rbtnAcceptLicense.AutoSize = true;
            this.m_rbtnAcceptLicense.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_rbtnAcceptLicense.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_rbtnAcceptLicense.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_rbtnAcceptLicense.Location = new System.Drawing.Point(51, 66);
            this.m_rbtnAcceptLicense.Name = "m_rbtnAcceptLicense";
            this.m_rbtnAcceptLicense.Size = new System.Drawing.Size(275, 20);
            this.m_rbtnAcceptLicense.TabIndex = 1;
            this.m_rbtnAcceptLicense.TabStop = true;
            this.m_rbtnAcceptLicense.Text = Properties.Resources.EULA_AcceptTerms;
            this.m_rbtnAcceptLicense.UseVisualStyleBackColor = true;
            this.m_rbtnAcceptLicense.CheckedChanged += new System.EventHandler(this.m_rbtnAcceptLicense_CheckedChanged);
            // 
            // m_rbtnDoAcceptLicense
            // 
            this.m_rbtnDoAcceptLicense.AutoSize = true;
            this.m_rbtnDoAcceptLicense.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_rbtnDoAcceptLicense.Checked = true;
            this.m_rbtnDoAcceptLicense.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_rbtnDoAcceptLicense.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_rbtnDoAcceptLicense.Location = new System.Drawing.Point(51, 90);
            this.m_rbtnDoAcceptLicense.Name = "m_rbtnDoAcceptLicense";
            this.m_rbtnDoAcceptLicense.Size = new System.Drawing.Size(315, 20);
            this.m_rbtnDoAcceptLicense.TabIndex = 2;
            this.m_rbtnDoAcceptLicense.TabStop = true;
            this.m_rbtnDoAcceptLicense.Text = Properties.Resources.EULA_DonotAcceptTerms;
            this.m_rbtnDoAcceptLicense.UseVisualStyleBackColor = true;
            this.m_rbtnDoAcceptLicense.CheckedChanged += new System.EventHandler(this.m_rbtnDoAcceptLicense_CheckedChanged);
            // 
            // m_chkIndicationNextStartup
            // 
            this.m_chkIndicationNextStartup.AutoSize = true;
            this.m_chkIndicationNextStartup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_chkIndicationNextStartup.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_chkIndicationNextStartup.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_chkIndicationNextStartup.Location = new System.Drawing.Point(51, 148);
            this.m_chkIndicationNextStartup.Name = "m_chkIndicationNextStartup";
            this.m_chkIndicationNextStartup.Size = new System.Drawing.Size(282, 20);
            this.m_chkIndicationNextStartup.TabIndex = 3;
            this.m_chkIndicationNextStartup.Text = Properties.Resources.EULA_IndicationNextStartup;
            this.m_chkIndicationNextStartup.UseVisualStyleBackColor = true;
            this.m_chkIndicationNextStartup.CheckedChanged += new System.EventHandler(this.m_chkIndicationNextStartup_CheckedChanged);
            // 
            // m_lblEULAlink
            // 
            this.m_lblEULAlink.AutoSize = true;
            this.m_lblEULAlink.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblEULAlink.Location = new System.Drawing.Point(51, 29);
            this.m_lblEULAlink.Name = "m_lblEULAlink";
            this.m_lblEULAlink.Size = new System.Drawing.Size(354, 18);
            this.m_lblEULAlink.TabIndex = 4;
            this.m_lblEULAlink.TabStop = true;
            this.m_lblEULAlink.Text = Properties.Resources.EULA_EULALink;
            this.m_lblEULAlink.Click += new System.EventHandler(this.m_lblEULAlink_Click);
            // 
            // LicenseViews
            // 
            this.Controls.Add(this.m_lblEULAlink);
            this.Controls.Add(this.m_chkIndicationNextStartup);
            this.Controls.Add(this.m_rbtnDoAcceptLicense);
            this.Controls.Add(this.m_rbtnAcceptLicense);
            this.Name = "LicenseViews";
            this.Size = new System.Drawing.Size(502, 202);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Ralsanex.Kernos.Windows.Controls.XRadioButton m_rbtnAcceptLicense;
        private Ralsanex.Kernos.Windows.Controls.XRadioButton m_rbtnDoAcceptLicense;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_chkIndicationNextStartup;
        private System.Windows.Forms.LinkLabel m_lblEULAlink;
    }
}
