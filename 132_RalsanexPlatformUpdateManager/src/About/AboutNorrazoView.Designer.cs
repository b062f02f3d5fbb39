namespace Ralsanex.Platform.UpdateManager.About
{
    public partial class AboutNorrazoView
    {
        private System.ComponentModel.IContainer components = null;

        #region Controls

        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblAllRights;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCopyright;
        private System.Windows.Forms.GroupBox m_gbContactDorlerex;

        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblWebsite;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblFax;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblTel;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblInternational;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCanadaandUS;

        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblProductName;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblYear;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCompanyName;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblVer;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblVersion;

        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblTelNo;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblTelNoInternational;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblFaxNo;

        private System.Windows.Forms.LinkLabel m_lblSupportMailID;
        private System.Windows.Forms.LinkLabel m_lblDorlerexWebSite;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Ralsanex.Kernos.Windows.Controls.XLabel xLabel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private Ralsanex.Kernos.Windows.Controls.XLabel lblAddress1;
        private Ralsanex.Kernos.Windows.Controls.XLabel lblCompanyName;
        private Ralsanex.Kernos.Windows.Controls.XLabel lblAddress3;
        private Ralsanex.Kernos.Windows.Controls.XLabel lblAddress2;

        #endregion Controls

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
            m_lblAllRights = new Ralsanex.Kernos.Windows.Controls.XLabel();
            m_lblCopyright = new Ralsanex.Kernos.Windows.Controls.XLabel();
            m_gbContactDorlerex = new System.Windows.Forms.GroupBox();
            xLabel1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            m_lblDorlerexWebSite = new System.Windows.Forms.LinkLabel();
            m_lblSupportMailID = new System.Windows.Forms.LinkLabel();
            m_lblFaxNo = new Ralsanex.Kernos.Windows.Controls.XLabel();
            m_lblTelNoInternational = new Ralsanex.Kernos.Windows.Controls.XLabel();
            m_lblTelNo = new Ralsanex.Kernos.Windows.Controls.XLabel();
            m_lblWebsite = new Ralsanex.Kernos.Windows.Controls.XLabel();
            m_lblFax = new Ralsanex.Kernos.Windows.Controls.XLabel();
            m_lblTel = new Ralsanex.Kernos.Windows.Controls.XLabel();
            m_lblInternational = new Ralsanex.Kernos.Windows.Controls.XLabel();
            m_lblCanadaandUS = new Ralsanex.Kernos.Windows.Controls.XLabel();
            m_lblProductName = new Ralsanex.Kernos.Windows.Controls.XLabel();
            m_lblYear = new Ralsanex.Kernos.Windows.Controls.XLabel();
            m_lblCompanyName = new Ralsanex.Kernos.Windows.Controls.XLabel();
            m_lblVer = new Ralsanex.Kernos.Windows.Controls.XLabel();
            m_lblVersion = new Ralsanex.Kernos.Windows.Controls.XLabel();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            groupBox1 = new System.Windows.Forms.GroupBox();
            lblCompanyName = new Ralsanex.Kernos.Windows.Controls.XLabel();
            lblAddress1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            lblAddress2 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            lblAddress3 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            m_gbContactDorlerex.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // m_lblAllRights
            // 
            m_lblAllRights.AutoSize = true;
            m_lblAllRights.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblAllRights.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            m_lblAllRights.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_lblAllRights.Location = new System.Drawing.Point(15, 122);
            m_lblAllRights.Name = "m_lblAllRights";
            m_lblAllRights.Size = new System.Drawing.Size(108, 14);
            m_lblAllRights.TabIndex = 1;
            m_lblAllRights.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.About_RightsReserved;
            // 
            // m_lblCopyright
            // 
            m_lblCopyright.AutoSize = true;
            m_lblCopyright.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblCopyright.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            m_lblCopyright.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_lblCopyright.Location = new System.Drawing.Point(15, 97);
            m_lblCopyright.Name = "m_lblCopyright";
            m_lblCopyright.Size = new System.Drawing.Size(74, 14);
            m_lblCopyright.TabIndex = 2;
            m_lblCopyright.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.About_Copyright;
            // 
            // m_gbContactDorlerex
            // 
            m_gbContactDorlerex.Controls.Add(xLabel1);
            m_gbContactDorlerex.Controls.Add(m_lblDorlerexWebSite);
            m_gbContactDorlerex.Controls.Add(m_lblSupportMailID);
            m_gbContactDorlerex.Controls.Add(m_lblFaxNo);
            m_gbContactDorlerex.Controls.Add(m_lblTelNoInternational);
            m_gbContactDorlerex.Controls.Add(m_lblTelNo);
            m_gbContactDorlerex.Controls.Add(m_lblWebsite);
            m_gbContactDorlerex.Controls.Add(m_lblFax);
            m_gbContactDorlerex.Controls.Add(m_lblTel);
            m_gbContactDorlerex.Controls.Add(m_lblInternational);
            m_gbContactDorlerex.Controls.Add(m_lblCanadaandUS);
            m_gbContactDorlerex.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            m_gbContactDorlerex.ForeColor = System.Drawing.SystemColors.ControlText;
            m_gbContactDorlerex.Location = new System.Drawing.Point(15, 257);
            m_gbContactDorlerex.Name = "m_gbContactDorlerex";
            m_gbContactDorlerex.Size = new System.Drawing.Size(562, 169);
            m_gbContactDorlerex.TabIndex = 3;
            m_gbContactDorlerex.TabStop = false;
            m_gbContactDorlerex.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.About_TechSupport;
            // 
            // xLabel1
            // 
            xLabel1.AutoSize = true;
            xLabel1.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            xLabel1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            xLabel1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            xLabel1.Location = new System.Drawing.Point(12, 110);
            xLabel1.Name = "xLabel1";
            xLabel1.Size = new System.Drawing.Size(56, 14);
            xLabel1.TabIndex = 15;
            xLabel1.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.Website;
            // 
            // m_lblDorlerexWebSite
            // 
            m_lblDorlerexWebSite.AutoSize = true;
            m_lblDorlerexWebSite.Location = new System.Drawing.Point(243, 110);
            m_lblDorlerexWebSite.Name = "m_lblDorlerexWebSite";
            m_lblDorlerexWebSite.Size = new System.Drawing.Size(177, 14);
            m_lblDorlerexWebSite.TabIndex = 14;
            m_lblDorlerexWebSite.TabStop = true;
            m_lblDorlerexWebSite.Text = "http://www.vendor.example";
            m_lblDorlerexWebSite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(m_lblDorlerexWebSite_LinkClicked);
            // 
            // m_lblSupportMailID
            // 
            m_lblSupportMailID.AutoSize = true;
            m_lblSupportMailID.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblSupportMailID.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            m_lblSupportMailID.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_lblSupportMailID.Location = new System.Drawing.Point(243, 133);
            m_lblSupportMailID.Name = "m_lblSupportMailID";
            m_lblSupportMailID.Size = new System.Drawing.Size(116, 14);
            m_lblSupportMailID.TabIndex = 13;
            m_lblSupportMailID.TabStop = true;
            m_lblSupportMailID.Text = "support@vendor.example";
            m_lblSupportMailID.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(m_lblSupportMailID_LinkClicked_1);
            // 
            // m_lblFaxNo
            // 
            m_lblFaxNo.AutoSize = true;
            m_lblFaxNo.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblFaxNo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            m_lblFaxNo.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_lblFaxNo.Location = new System.Drawing.Point(243, 87);
            m_lblFaxNo.Name = "m_lblFaxNo";
            m_lblFaxNo.Size = new System.Drawing.Size(96, 14);
            m_lblFaxNo.TabIndex = 11;
            m_lblFaxNo.Text = "1 555 555-0102";
            // 
            // m_lblTelNoInternational
            // 
            m_lblTelNoInternational.AutoSize = true;
            m_lblTelNoInternational.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblTelNoInternational.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            m_lblTelNoInternational.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_lblTelNoInternational.Location = new System.Drawing.Point(243, 64);
            m_lblTelNoInternational.Name = "m_lblTelNoInternational";
            m_lblTelNoInternational.Size = new System.Drawing.Size(96, 14);
            m_lblTelNoInternational.TabIndex = 10;
            m_lblTelNoInternational.Text = "1 555 555-0101";
            // 
            // m_lblTelNo
            // 
            m_lblTelNo.AutoSize = true;
            m_lblTelNo.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblTelNo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            m_lblTelNo.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_lblTelNo.Location = new System.Drawing.Point(243, 41);
            m_lblTelNo.Name = "m_lblTelNo";
            m_lblTelNo.Size = new System.Drawing.Size(96, 14);
            m_lblTelNo.TabIndex = 9;
            m_lblTelNo.Text = "1 800 555-0100";
            // 
            // m_lblWebsite
            // 
            m_lblWebsite.AutoSize = true;
            m_lblWebsite.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblWebsite.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            m_lblWebsite.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_lblWebsite.Location = new System.Drawing.Point(12, 133);
            m_lblWebsite.Name = "m_lblWebsite";
            m_lblWebsite.Size = new System.Drawing.Size(38, 14);
            m_lblWebsite.TabIndex = 8;
            m_lblWebsite.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.About_Email;
            // 
            // m_lblFax
            // 
            m_lblFax.AutoSize = true;
            m_lblFax.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblFax.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            m_lblFax.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_lblFax.Location = new System.Drawing.Point(12, 87);
            m_lblFax.Name = "m_lblFax";
            m_lblFax.Size = new System.Drawing.Size(29, 14);
            m_lblFax.TabIndex = 7;
            m_lblFax.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.About_Fax;
            // 
            // m_lblTel
            // 
            m_lblTel.AutoSize = true;
            m_lblTel.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblTel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            m_lblTel.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_lblTel.Location = new System.Drawing.Point(12, 18);
            m_lblTel.Name = "m_lblTel";
            m_lblTel.Size = new System.Drawing.Size(50, 14);
            m_lblTel.TabIndex = 6;
            m_lblTel.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.About_Phone;
            // 
            // m_lblInternational
            // 
            m_lblInternational.AutoSize = true;
            m_lblInternational.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblInternational.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            m_lblInternational.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_lblInternational.Location = new System.Drawing.Point(37, 64);
            m_lblInternational.Name = "m_lblInternational";
            m_lblInternational.Size = new System.Drawing.Size(80, 14);
            m_lblInternational.TabIndex = 5;
            m_lblInternational.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.About_International;
            // 
            // m_lblCanadaandUS
            // 
            m_lblCanadaandUS.AutoSize = true;
            m_lblCanadaandUS.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblCanadaandUS.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            m_lblCanadaandUS.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_lblCanadaandUS.Location = new System.Drawing.Point(33, 41);
            m_lblCanadaandUS.Name = "m_lblCanadaandUS";
            m_lblCanadaandUS.Size = new System.Drawing.Size(176, 14);
            m_lblCanadaandUS.TabIndex = 4;
            m_lblCanadaandUS.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.About_Ca_US;
            // 
            // m_lblProductName
            // 
            m_lblProductName.AutoSize = true;
            m_lblProductName.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblProductName.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            m_lblProductName.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_lblProductName.Location = new System.Drawing.Point(170, 6);
            m_lblProductName.Name = "m_lblProductName";
            m_lblProductName.Size = new System.Drawing.Size(218, 33);
            m_lblProductName.TabIndex = 0;
            // 
            // m_lblYear
            // 
            m_lblYear.AutoSize = true;
            m_lblYear.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblYear.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            m_lblYear.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_lblYear.Location = new System.Drawing.Point(91, 97);
            m_lblYear.Name = "m_lblYear";
            m_lblYear.Size = new System.Drawing.Size(32, 14);
            m_lblYear.TabIndex = 4;
            m_lblYear.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.About_Year;
            // 
            // m_lblCompanyName
            // 
            m_lblCompanyName.AutoSize = true;
            m_lblCompanyName.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblCompanyName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            m_lblCompanyName.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_lblCompanyName.Location = new System.Drawing.Point(129, 97);
            m_lblCompanyName.Name = "m_lblCompanyName";
            m_lblCompanyName.Size = new System.Drawing.Size(212, 14);
            m_lblCompanyName.TabIndex = 5;
            m_lblCompanyName.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.About_NorrazoName;
            // 
            // m_lblVer
            // 
            m_lblVer.AutoSize = true;
            m_lblVer.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblVer.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            m_lblVer.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_lblVer.Location = new System.Drawing.Point(12, 48);
            m_lblVer.Name = "m_lblVer";
            m_lblVer.Size = new System.Drawing.Size(56, 14);
            m_lblVer.TabIndex = 6;
            m_lblVer.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.About_Version;
            // 
            // m_lblVersion
            // 
            m_lblVersion.AutoSize = true;
            m_lblVersion.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblVersion.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            m_lblVersion.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_lblVersion.Location = new System.Drawing.Point(70, 48);
            m_lblVersion.Name = "m_lblVersion";
            m_lblVersion.Size = new System.Drawing.Size(27, 14);
            m_lblVersion.TabIndex = 7;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Ralsanex.Platform.UpdateManager.Properties.Resources.NorrazoLogo;
            pictureBox1.Location = new System.Drawing.Point(14, 11);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(79, 24);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pictureBox1.TabIndex = 8;
            pictureBox1.TabStop = false;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(lblAddress3);
            groupBox1.Controls.Add(lblAddress2);
            groupBox1.Controls.Add(lblAddress1);
            groupBox1.Controls.Add(lblCompanyName);
            groupBox1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            groupBox1.Location = new System.Drawing.Point(15, 143);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(562, 104);
            groupBox1.TabIndex = 9;
            groupBox1.TabStop = false;
            groupBox1.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.About_norrazo;
            // 
            // lblCompanyName
            // 
            lblCompanyName.AutoSize = true;
            lblCompanyName.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            lblCompanyName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblCompanyName.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            lblCompanyName.Location = new System.Drawing.Point(12, 18);
            lblCompanyName.Name = "lblCompanyName";
            lblCompanyName.Size = new System.Drawing.Size(212, 14);
            lblCompanyName.TabIndex = 10;
            lblCompanyName.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.About_NorrazoName;
            // 
            // lblAddress1
            // 
            lblAddress1.AutoSize = true;
            lblAddress1.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            lblAddress1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblAddress1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            lblAddress1.Location = new System.Drawing.Point(12, 39);
            lblAddress1.Name = "lblAddress1";
            lblAddress1.Size = new System.Drawing.Size(113, 14);
            lblAddress1.TabIndex = 11;
            lblAddress1.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.About_NorrazoAddrs1;
            // 
            // lblAddress2
            // 
            lblAddress2.AutoSize = true;
            lblAddress2.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            lblAddress2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblAddress2.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            lblAddress2.Location = new System.Drawing.Point(12, 57);
            lblAddress2.Name = "lblAddress2";
            lblAddress2.Size = new System.Drawing.Size(164, 14);
            lblAddress2.TabIndex = 12;
            lblAddress2.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.About_NorrazoAddrs2;
            // 
            // lblAddress3
            // 
            lblAddress3.AutoSize = true;
            lblAddress3.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            lblAddress3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblAddress3.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            lblAddress3.Location = new System.Drawing.Point(12, 77);
            lblAddress3.Name = "lblAddress3";
            lblAddress3.Size = new System.Drawing.Size(46, 14);
            lblAddress3.TabIndex = 13;
            lblAddress3.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.About_NorrazoAddrs3;
            // 
            // AboutNorrazoView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScroll = true;
            BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            Controls.Add(groupBox1);
            Controls.Add(pictureBox1);
            Controls.Add(m_lblVersion);
            Controls.Add(m_lblVer);
            Controls.Add(m_lblCompanyName);
            Controls.Add(m_lblYear);
            Controls.Add(m_gbContactDorlerex);
            Controls.Add(m_lblCopyright);
            Controls.Add(m_lblAllRights);
            Controls.Add(m_lblProductName);
            Name = "AboutNorrazoView";
            Size = new System.Drawing.Size(609, 459);
            m_gbContactDorlerex.ResumeLayout(false);
            m_gbContactDorlerex.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }
    }
}
