namespace Ralsanex.Protocol.Client.PerformanceMonitoring
{
    partial class SinglePortEpmsAppControlPage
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.m_lblStandard = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterName5 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterName6 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterName4 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterName3 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterName2 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterName1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblNearEndP1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblFarEndP1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterNearEnd5Port1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterNearEnd6Port1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterNearEnd4Port1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterNearEnd3Port1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterNearEnd2Port1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterNearEnd1Port1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterFarEnd5Port1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterFarEnd6Port1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterFarEnd4Port1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterFarEnd3Port1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterFarEnd2Port1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterFarEnd1Port1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterFarEnd11Port1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterFarEnd12Port1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterFarEnd10Port1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterFarEnd9Port1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterFarEnd8Port1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterFarEnd7Port1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterNearEnd11Port1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterNearEnd12Port1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterNearEnd10Port1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterNearEnd9Port1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterNearEnd8Port1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterNearEnd7Port1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterName11 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterName12 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterName10 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterName9 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterName8 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblCounterName7 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_pnlFarEnd = new System.Windows.Forms.Panel();
            this.m_pnlFarEnd.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblStandard
            // 
            this.m_lblStandard.AvsRegistrationName = "m_lblPort";
            this.m_lblStandard.BackColor = System.Drawing.Color.FromArgb(16, 57, 132);
            this.m_lblStandard.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblStandard.ForeColor = System.Drawing.Color.White;
            this.m_lblStandard.Location = new System.Drawing.Point(0, 0);
            this.m_lblStandard.Name = "m_lblStandard";
            this.m_lblStandard.Size = new System.Drawing.Size(87, 18);
            this.m_lblStandard.TabIndex = 218;
            this.m_lblStandard.Text = "M.2100 OOSM";
            this.m_lblStandard.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblCounterName5
            // 
            this.m_lblCounterName5.AvsRegistrationName = "m_lblRevisionNo";
            this.m_lblCounterName5.BackColor = System.Drawing.Color.FromArgb(227, 227, 227);
            this.m_lblCounterName5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterName5.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterName5.Location = new System.Drawing.Point(0, 95);
            this.m_lblCounterName5.Name = "m_lblCounterName5";
            this.m_lblCounterName5.Size = new System.Drawing.Size(87, 18);
            this.m_lblCounterName5.TabIndex = 216;
            this.m_lblCounterName5.Text = " ";
            this.m_lblCounterName5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_lblCounterName5.Visible = false;
            // 
            // m_lblCounterName6
            // 
            this.m_lblCounterName6.AvsRegistrationName = "m_lblConnectorType";
            this.m_lblCounterName6.BackColor = System.Drawing.Color.FromArgb(196, 217, 240);
            this.m_lblCounterName6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterName6.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterName6.Location = new System.Drawing.Point(0, 114);
            this.m_lblCounterName6.Name = "m_lblCounterName6";
            this.m_lblCounterName6.Size = new System.Drawing.Size(87, 18);
            this.m_lblCounterName6.TabIndex = 205;
            this.m_lblCounterName6.Text = " ";
            this.m_lblCounterName6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_lblCounterName6.Visible = false;
            // 
            // m_lblCounterName4
            // 
            this.m_lblCounterName4.AvsRegistrationName = "m_lblSerialNumber";
            this.m_lblCounterName4.BackColor = System.Drawing.Color.FromArgb(196, 217, 240);
            this.m_lblCounterName4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterName4.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterName4.Location = new System.Drawing.Point(0, 76);
            this.m_lblCounterName4.Name = "m_lblCounterName4";
            this.m_lblCounterName4.Size = new System.Drawing.Size(87, 18);
            this.m_lblCounterName4.TabIndex = 202;
            this.m_lblCounterName4.Text = " ";
            this.m_lblCounterName4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_lblCounterName4.Visible = false;
            // 
            // m_lblCounterName3
            // 
            this.m_lblCounterName3.AvsRegistrationName = "m_lblPartNumber";
            this.m_lblCounterName3.BackColor = System.Drawing.Color.FromArgb(227, 227, 227);
            this.m_lblCounterName3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterName3.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterName3.Location = new System.Drawing.Point(0, 57);
            this.m_lblCounterName3.Name = "m_lblCounterName3";
            this.m_lblCounterName3.Size = new System.Drawing.Size(87, 18);
            this.m_lblCounterName3.TabIndex = 200;
            this.m_lblCounterName3.Text = " ";
            this.m_lblCounterName3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_lblCounterName3.Visible = false;
            // 
            // m_lblCounterName2
            // 
            this.m_lblCounterName2.AvsRegistrationName = "m_lblVendorName";
            this.m_lblCounterName2.BackColor = System.Drawing.Color.FromArgb(196, 217, 240);
            this.m_lblCounterName2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterName2.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterName2.Location = new System.Drawing.Point(0, 38);
            this.m_lblCounterName2.Name = "m_lblCounterName2";
            this.m_lblCounterName2.Size = new System.Drawing.Size(87, 18);
            this.m_lblCounterName2.TabIndex = 199;
            this.m_lblCounterName2.Text = " ";
            this.m_lblCounterName2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_lblCounterName2.Visible = false;
            // 
            // m_lblCounterName1
            // 
            this.m_lblCounterName1.AvsRegistrationName = "m_lblModuleID";
            this.m_lblCounterName1.BackColor = System.Drawing.Color.FromArgb(227, 227, 227);
            this.m_lblCounterName1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterName1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterName1.Location = new System.Drawing.Point(0, 19);
            this.m_lblCounterName1.Name = "m_lblCounterName1";
            this.m_lblCounterName1.Size = new System.Drawing.Size(87, 18);
            this.m_lblCounterName1.TabIndex = 198;
            this.m_lblCounterName1.Text = " ";
            this.m_lblCounterName1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_lblCounterName1.Visible = false;
            // 
            // m_lblNearEndP1
            // 
            this.m_lblNearEndP1.AvsRegistrationName = "m_lblPort";
            this.m_lblNearEndP1.BackColor = System.Drawing.Color.FromArgb(16, 57, 132);
            this.m_lblNearEndP1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblNearEndP1.ForeColor = System.Drawing.Color.White;
            this.m_lblNearEndP1.Location = new System.Drawing.Point(88, 0);
            this.m_lblNearEndP1.Name = "m_lblNearEndP1";
            this.m_lblNearEndP1.Size = new System.Drawing.Size(84, 18);
            this.m_lblNearEndP1.TabIndex = 226;
            this.m_lblNearEndP1.Text = "Near-End";
            this.m_lblNearEndP1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblFarEndP1
            // 
            this.m_lblFarEndP1.AvsRegistrationName = "m_lblPort";
            this.m_lblFarEndP1.BackColor = System.Drawing.Color.FromArgb(16, 57, 132);
            this.m_lblFarEndP1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblFarEndP1.ForeColor = System.Drawing.Color.White;
            this.m_lblFarEndP1.Location = new System.Drawing.Point(0, 0);
            this.m_lblFarEndP1.Name = "m_lblFarEndP1";
            this.m_lblFarEndP1.Size = new System.Drawing.Size(84, 18);
            this.m_lblFarEndP1.TabIndex = 227;
            this.m_lblFarEndP1.Text = "Far-End";
            this.m_lblFarEndP1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblCounterNearEnd5Port1
            // 
            this.m_lblCounterNearEnd5Port1.AvsRegistrationName = "m_lblRevisionNo";
            this.m_lblCounterNearEnd5Port1.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblCounterNearEnd5Port1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterNearEnd5Port1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterNearEnd5Port1.Location = new System.Drawing.Point(88, 95);
            this.m_lblCounterNearEnd5Port1.Name = "m_lblCounterNearEnd5Port1";
            this.m_lblCounterNearEnd5Port1.Size = new System.Drawing.Size(84, 18);
            this.m_lblCounterNearEnd5Port1.TabIndex = 233;
            this.m_lblCounterNearEnd5Port1.Text = "0000";
            this.m_lblCounterNearEnd5Port1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblCounterNearEnd5Port1.Visible = false;
            // 
            // m_lblCounterNearEnd6Port1
            // 
            this.m_lblCounterNearEnd6Port1.AvsRegistrationName = "m_lblConnectorType";
            this.m_lblCounterNearEnd6Port1.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblCounterNearEnd6Port1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterNearEnd6Port1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterNearEnd6Port1.Location = new System.Drawing.Point(88, 114);
            this.m_lblCounterNearEnd6Port1.Name = "m_lblCounterNearEnd6Port1";
            this.m_lblCounterNearEnd6Port1.Size = new System.Drawing.Size(84, 18);
            this.m_lblCounterNearEnd6Port1.TabIndex = 232;
            this.m_lblCounterNearEnd6Port1.Text = "0000";
            this.m_lblCounterNearEnd6Port1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblCounterNearEnd6Port1.Visible = false;
            // 
            // m_lblCounterNearEnd4Port1
            // 
            this.m_lblCounterNearEnd4Port1.AvsRegistrationName = "m_lblSerialNumber";
            this.m_lblCounterNearEnd4Port1.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblCounterNearEnd4Port1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterNearEnd4Port1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterNearEnd4Port1.Location = new System.Drawing.Point(88, 76);
            this.m_lblCounterNearEnd4Port1.Name = "m_lblCounterNearEnd4Port1";
            this.m_lblCounterNearEnd4Port1.Size = new System.Drawing.Size(84, 18);
            this.m_lblCounterNearEnd4Port1.TabIndex = 231;
            this.m_lblCounterNearEnd4Port1.Text = "0000";
            this.m_lblCounterNearEnd4Port1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblCounterNearEnd4Port1.Visible = false;
            // 
            // m_lblCounterNearEnd3Port1
            // 
            this.m_lblCounterNearEnd3Port1.AvsRegistrationName = "m_lblPartNumber";
            this.m_lblCounterNearEnd3Port1.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblCounterNearEnd3Port1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterNearEnd3Port1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterNearEnd3Port1.Location = new System.Drawing.Point(88, 57);
            this.m_lblCounterNearEnd3Port1.Name = "m_lblCounterNearEnd3Port1";
            this.m_lblCounterNearEnd3Port1.Size = new System.Drawing.Size(84, 18);
            this.m_lblCounterNearEnd3Port1.TabIndex = 230;
            this.m_lblCounterNearEnd3Port1.Text = "0000";
            this.m_lblCounterNearEnd3Port1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblCounterNearEnd3Port1.Visible = false;
            // 
            // m_lblCounterNearEnd2Port1
            // 
            this.m_lblCounterNearEnd2Port1.AvsRegistrationName = "m_lblVendorName";
            this.m_lblCounterNearEnd2Port1.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblCounterNearEnd2Port1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterNearEnd2Port1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterNearEnd2Port1.Location = new System.Drawing.Point(88, 38);
            this.m_lblCounterNearEnd2Port1.Name = "m_lblCounterNearEnd2Port1";
            this.m_lblCounterNearEnd2Port1.Size = new System.Drawing.Size(84, 18);
            this.m_lblCounterNearEnd2Port1.TabIndex = 229;
            this.m_lblCounterNearEnd2Port1.Text = "0000";
            this.m_lblCounterNearEnd2Port1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblCounterNearEnd2Port1.Visible = false;
            // 
            // m_lblCounterNearEnd1Port1
            // 
            this.m_lblCounterNearEnd1Port1.AvsRegistrationName = "m_lblModuleID";
            this.m_lblCounterNearEnd1Port1.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblCounterNearEnd1Port1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterNearEnd1Port1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterNearEnd1Port1.Location = new System.Drawing.Point(88, 19);
            this.m_lblCounterNearEnd1Port1.Name = "m_lblCounterNearEnd1Port1";
            this.m_lblCounterNearEnd1Port1.Size = new System.Drawing.Size(84, 18);
            this.m_lblCounterNearEnd1Port1.TabIndex = 228;
            this.m_lblCounterNearEnd1Port1.Text = "0000000000";
            this.m_lblCounterNearEnd1Port1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblCounterNearEnd1Port1.Visible = false;
            // 
            // m_lblCounterFarEnd5Port1
            // 
            this.m_lblCounterFarEnd5Port1.AvsRegistrationName = "m_lblRevisionNo";
            this.m_lblCounterFarEnd5Port1.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblCounterFarEnd5Port1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterFarEnd5Port1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterFarEnd5Port1.Location = new System.Drawing.Point(0, 95);
            this.m_lblCounterFarEnd5Port1.Name = "m_lblCounterFarEnd5Port1";
            this.m_lblCounterFarEnd5Port1.Size = new System.Drawing.Size(84, 18);
            this.m_lblCounterFarEnd5Port1.TabIndex = 239;
            this.m_lblCounterFarEnd5Port1.Text = "0000";
            this.m_lblCounterFarEnd5Port1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblCounterFarEnd5Port1.Visible = false;
            // 
            // m_lblCounterFarEnd6Port1
            // 
            this.m_lblCounterFarEnd6Port1.AvsRegistrationName = "m_lblConnectorType";
            this.m_lblCounterFarEnd6Port1.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblCounterFarEnd6Port1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterFarEnd6Port1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterFarEnd6Port1.Location = new System.Drawing.Point(0, 114);
            this.m_lblCounterFarEnd6Port1.Name = "m_lblCounterFarEnd6Port1";
            this.m_lblCounterFarEnd6Port1.Size = new System.Drawing.Size(84, 18);
            this.m_lblCounterFarEnd6Port1.TabIndex = 238;
            this.m_lblCounterFarEnd6Port1.Text = "0000";
            this.m_lblCounterFarEnd6Port1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblCounterFarEnd6Port1.Visible = false;
            // 
            // m_lblCounterFarEnd4Port1
            // 
            this.m_lblCounterFarEnd4Port1.AvsRegistrationName = "m_lblSerialNumber";
            this.m_lblCounterFarEnd4Port1.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblCounterFarEnd4Port1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterFarEnd4Port1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterFarEnd4Port1.Location = new System.Drawing.Point(0, 76);
            this.m_lblCounterFarEnd4Port1.Name = "m_lblCounterFarEnd4Port1";
            this.m_lblCounterFarEnd4Port1.Size = new System.Drawing.Size(84, 18);
            this.m_lblCounterFarEnd4Port1.TabIndex = 237;
            this.m_lblCounterFarEnd4Port1.Text = "0000";
            this.m_lblCounterFarEnd4Port1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblCounterFarEnd4Port1.Visible = false;
            // 
            // m_lblCounterFarEnd3Port1
            // 
            this.m_lblCounterFarEnd3Port1.AvsRegistrationName = "m_lblPartNumber";
            this.m_lblCounterFarEnd3Port1.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblCounterFarEnd3Port1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterFarEnd3Port1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterFarEnd3Port1.Location = new System.Drawing.Point(0, 57);
            this.m_lblCounterFarEnd3Port1.Name = "m_lblCounterFarEnd3Port1";
            this.m_lblCounterFarEnd3Port1.Size = new System.Drawing.Size(84, 18);
            this.m_lblCounterFarEnd3Port1.TabIndex = 236;
            this.m_lblCounterFarEnd3Port1.Text = "0000";
            this.m_lblCounterFarEnd3Port1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblCounterFarEnd3Port1.Visible = false;
            // 
            // m_lblCounterFarEnd2Port1
            // 
            this.m_lblCounterFarEnd2Port1.AvsRegistrationName = "m_lblVendorName";
            this.m_lblCounterFarEnd2Port1.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblCounterFarEnd2Port1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterFarEnd2Port1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterFarEnd2Port1.Location = new System.Drawing.Point(0, 38);
            this.m_lblCounterFarEnd2Port1.Name = "m_lblCounterFarEnd2Port1";
            this.m_lblCounterFarEnd2Port1.Size = new System.Drawing.Size(84, 18);
            this.m_lblCounterFarEnd2Port1.TabIndex = 235;
            this.m_lblCounterFarEnd2Port1.Text = "0000";
            this.m_lblCounterFarEnd2Port1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblCounterFarEnd2Port1.Visible = false;
            // 
            // m_lblCounterFarEnd1Port1
            // 
            this.m_lblCounterFarEnd1Port1.AvsRegistrationName = "m_lblModuleID";
            this.m_lblCounterFarEnd1Port1.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblCounterFarEnd1Port1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterFarEnd1Port1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterFarEnd1Port1.Location = new System.Drawing.Point(0, 19);
            this.m_lblCounterFarEnd1Port1.Name = "m_lblCounterFarEnd1Port1";
            this.m_lblCounterFarEnd1Port1.Size = new System.Drawing.Size(84, 18);
            this.m_lblCounterFarEnd1Port1.TabIndex = 234;
            this.m_lblCounterFarEnd1Port1.Text = "0000000000";
            this.m_lblCounterFarEnd1Port1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblCounterFarEnd1Port1.Visible = false;
            // 
            // m_lblCounterFarEnd11Port1
            // 
            this.m_lblCounterFarEnd11Port1.AvsRegistrationName = "m_lblRevisionNo";
            this.m_lblCounterFarEnd11Port1.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblCounterFarEnd11Port1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterFarEnd11Port1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterFarEnd11Port1.Location = new System.Drawing.Point(0, 209);
            this.m_lblCounterFarEnd11Port1.Name = "m_lblCounterFarEnd11Port1";
            this.m_lblCounterFarEnd11Port1.Size = new System.Drawing.Size(84, 18);
            this.m_lblCounterFarEnd11Port1.TabIndex = 257;
            this.m_lblCounterFarEnd11Port1.Text = "0000";
            this.m_lblCounterFarEnd11Port1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblCounterFarEnd11Port1.Visible = false;
            // 
            // m_lblCounterFarEnd12Port1
            // 
            this.m_lblCounterFarEnd12Port1.AvsRegistrationName = "m_lblConnectorType";
            this.m_lblCounterFarEnd12Port1.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblCounterFarEnd12Port1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterFarEnd12Port1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterFarEnd12Port1.Location = new System.Drawing.Point(0, 228);
            this.m_lblCounterFarEnd12Port1.Name = "m_lblCounterFarEnd12Port1";
            this.m_lblCounterFarEnd12Port1.Size = new System.Drawing.Size(84, 18);
            this.m_lblCounterFarEnd12Port1.TabIndex = 256;
            this.m_lblCounterFarEnd12Port1.Text = "0000";
            this.m_lblCounterFarEnd12Port1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblCounterFarEnd12Port1.Visible = false;
            // 
            // m_lblCounterFarEnd10Port1
            // 
            this.m_lblCounterFarEnd10Port1.AvsRegistrationName = "m_lblSerialNumber";
            this.m_lblCounterFarEnd10Port1.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblCounterFarEnd10Port1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterFarEnd10Port1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterFarEnd10Port1.Location = new System.Drawing.Point(0, 190);
            this.m_lblCounterFarEnd10Port1.Name = "m_lblCounterFarEnd10Port1";
            this.m_lblCounterFarEnd10Port1.Size = new System.Drawing.Size(84, 18);
            this.m_lblCounterFarEnd10Port1.TabIndex = 255;
            this.m_lblCounterFarEnd10Port1.Text = "0000";
            this.m_lblCounterFarEnd10Port1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblCounterFarEnd10Port1.Visible = false;
            // 
            // m_lblCounterFarEnd9Port1
            // 
            this.m_lblCounterFarEnd9Port1.AvsRegistrationName = "m_lblPartNumber";
            this.m_lblCounterFarEnd9Port1.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblCounterFarEnd9Port1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterFarEnd9Port1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterFarEnd9Port1.Location = new System.Drawing.Point(0, 171);
            this.m_lblCounterFarEnd9Port1.Name = "m_lblCounterFarEnd9Port1";
            this.m_lblCounterFarEnd9Port1.Size = new System.Drawing.Size(84, 18);
            this.m_lblCounterFarEnd9Port1.TabIndex = 254;
            this.m_lblCounterFarEnd9Port1.Text = "0000";
            this.m_lblCounterFarEnd9Port1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblCounterFarEnd9Port1.Visible = false;
            // 
            // m_lblCounterFarEnd8Port1
            // 
            this.m_lblCounterFarEnd8Port1.AvsRegistrationName = "m_lblVendorName";
            this.m_lblCounterFarEnd8Port1.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblCounterFarEnd8Port1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterFarEnd8Port1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterFarEnd8Port1.Location = new System.Drawing.Point(0, 152);
            this.m_lblCounterFarEnd8Port1.Name = "m_lblCounterFarEnd8Port1";
            this.m_lblCounterFarEnd8Port1.Size = new System.Drawing.Size(84, 18);
            this.m_lblCounterFarEnd8Port1.TabIndex = 253;
            this.m_lblCounterFarEnd8Port1.Text = "0000";
            this.m_lblCounterFarEnd8Port1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblCounterFarEnd8Port1.Visible = false;
            // 
            // m_lblCounterFarEnd7Port1
            // 
            this.m_lblCounterFarEnd7Port1.AvsRegistrationName = "m_lblModuleID";
            this.m_lblCounterFarEnd7Port1.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblCounterFarEnd7Port1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterFarEnd7Port1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterFarEnd7Port1.Location = new System.Drawing.Point(0, 133);
            this.m_lblCounterFarEnd7Port1.Name = "m_lblCounterFarEnd7Port1";
            this.m_lblCounterFarEnd7Port1.Size = new System.Drawing.Size(84, 18);
            this.m_lblCounterFarEnd7Port1.TabIndex = 252;
            this.m_lblCounterFarEnd7Port1.Text = "0000";
            this.m_lblCounterFarEnd7Port1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblCounterFarEnd7Port1.Visible = false;
            // 
            // m_lblCounterNearEnd11Port1
            // 
            this.m_lblCounterNearEnd11Port1.AvsRegistrationName = "m_lblRevisionNo";
            this.m_lblCounterNearEnd11Port1.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblCounterNearEnd11Port1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterNearEnd11Port1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterNearEnd11Port1.Location = new System.Drawing.Point(88, 209);
            this.m_lblCounterNearEnd11Port1.Name = "m_lblCounterNearEnd11Port1";
            this.m_lblCounterNearEnd11Port1.Size = new System.Drawing.Size(84, 18);
            this.m_lblCounterNearEnd11Port1.TabIndex = 251;
            this.m_lblCounterNearEnd11Port1.Text = "0000";
            this.m_lblCounterNearEnd11Port1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblCounterNearEnd11Port1.Visible = false;
            // 
            // m_lblCounterNearEnd12Port1
            // 
            this.m_lblCounterNearEnd12Port1.AvsRegistrationName = "m_lblConnectorType";
            this.m_lblCounterNearEnd12Port1.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblCounterNearEnd12Port1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterNearEnd12Port1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterNearEnd12Port1.Location = new System.Drawing.Point(88, 228);
            this.m_lblCounterNearEnd12Port1.Name = "m_lblCounterNearEnd12Port1";
            this.m_lblCounterNearEnd12Port1.Size = new System.Drawing.Size(84, 18);
            this.m_lblCounterNearEnd12Port1.TabIndex = 250;
            this.m_lblCounterNearEnd12Port1.Text = "0000";
            this.m_lblCounterNearEnd12Port1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblCounterNearEnd12Port1.Visible = false;
            // 
            // m_lblCounterNearEnd10Port1
            // 
            this.m_lblCounterNearEnd10Port1.AvsRegistrationName = "m_lblSerialNumber";
            this.m_lblCounterNearEnd10Port1.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblCounterNearEnd10Port1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterNearEnd10Port1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterNearEnd10Port1.Location = new System.Drawing.Point(88, 190);
            this.m_lblCounterNearEnd10Port1.Name = "m_lblCounterNearEnd10Port1";
            this.m_lblCounterNearEnd10Port1.Size = new System.Drawing.Size(84, 18);
            this.m_lblCounterNearEnd10Port1.TabIndex = 249;
            this.m_lblCounterNearEnd10Port1.Text = "0000";
            this.m_lblCounterNearEnd10Port1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblCounterNearEnd10Port1.Visible = false;
            // 
            // m_lblCounterNearEnd9Port1
            // 
            this.m_lblCounterNearEnd9Port1.AvsRegistrationName = "m_lblPartNumber";
            this.m_lblCounterNearEnd9Port1.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblCounterNearEnd9Port1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterNearEnd9Port1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterNearEnd9Port1.Location = new System.Drawing.Point(88, 171);
            this.m_lblCounterNearEnd9Port1.Name = "m_lblCounterNearEnd9Port1";
            this.m_lblCounterNearEnd9Port1.Size = new System.Drawing.Size(84, 18);
            this.m_lblCounterNearEnd9Port1.TabIndex = 248;
            this.m_lblCounterNearEnd9Port1.Text = "0000";
            this.m_lblCounterNearEnd9Port1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblCounterNearEnd9Port1.Visible = false;
            // 
            // m_lblCounterNearEnd8Port1
            // 
            this.m_lblCounterNearEnd8Port1.AvsRegistrationName = "m_lblVendorName";
            this.m_lblCounterNearEnd8Port1.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblCounterNearEnd8Port1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterNearEnd8Port1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterNearEnd8Port1.Location = new System.Drawing.Point(88, 152);
            this.m_lblCounterNearEnd8Port1.Name = "m_lblCounterNearEnd8Port1";
            this.m_lblCounterNearEnd8Port1.Size = new System.Drawing.Size(84, 18);
            this.m_lblCounterNearEnd8Port1.TabIndex = 247;
            this.m_lblCounterNearEnd8Port1.Text = "0000";
            this.m_lblCounterNearEnd8Port1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblCounterNearEnd8Port1.Visible = false;
            // 
            // m_lblCounterNearEnd7Port1
            // 
            this.m_lblCounterNearEnd7Port1.AvsRegistrationName = "m_lblModuleID";
            this.m_lblCounterNearEnd7Port1.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblCounterNearEnd7Port1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterNearEnd7Port1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterNearEnd7Port1.Location = new System.Drawing.Point(88, 133);
            this.m_lblCounterNearEnd7Port1.Name = "m_lblCounterNearEnd7Port1";
            this.m_lblCounterNearEnd7Port1.Size = new System.Drawing.Size(84, 18);
            this.m_lblCounterNearEnd7Port1.TabIndex = 246;
            this.m_lblCounterNearEnd7Port1.Text = "0000";
            this.m_lblCounterNearEnd7Port1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblCounterNearEnd7Port1.Visible = false;
            // 
            // m_lblCounterName11
            // 
            this.m_lblCounterName11.AvsRegistrationName = "m_lblRevisionNo";
            this.m_lblCounterName11.BackColor = System.Drawing.Color.FromArgb(227, 227, 227);
            this.m_lblCounterName11.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterName11.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterName11.Location = new System.Drawing.Point(0, 209);
            this.m_lblCounterName11.Name = "m_lblCounterName11";
            this.m_lblCounterName11.Size = new System.Drawing.Size(87, 18);
            this.m_lblCounterName11.TabIndex = 245;
            this.m_lblCounterName11.Text = " ";
            this.m_lblCounterName11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_lblCounterName11.Visible = false;
            // 
            // m_lblCounterName12
            // 
            this.m_lblCounterName12.AvsRegistrationName = "m_lblConnectorType";
            this.m_lblCounterName12.BackColor = System.Drawing.Color.FromArgb(196, 217, 240);
            this.m_lblCounterName12.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterName12.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterName12.Location = new System.Drawing.Point(0, 228);
            this.m_lblCounterName12.Name = "m_lblCounterName12";
            this.m_lblCounterName12.Size = new System.Drawing.Size(87, 18);
            this.m_lblCounterName12.TabIndex = 244;
            this.m_lblCounterName12.Text = " ";
            this.m_lblCounterName12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_lblCounterName12.Visible = false;
            // 
            // m_lblCounterName10
            // 
            this.m_lblCounterName10.AvsRegistrationName = "m_lblSerialNumber";
            this.m_lblCounterName10.BackColor = System.Drawing.Color.FromArgb(196, 217, 240);
            this.m_lblCounterName10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterName10.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterName10.Location = new System.Drawing.Point(0, 190);
            this.m_lblCounterName10.Name = "m_lblCounterName10";
            this.m_lblCounterName10.Size = new System.Drawing.Size(87, 18);
            this.m_lblCounterName10.TabIndex = 243;
            this.m_lblCounterName10.Text = " ";
            this.m_lblCounterName10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_lblCounterName10.Visible = false;
            // 
            // m_lblCounterName9
            // 
            this.m_lblCounterName9.AvsRegistrationName = "m_lblPartNumber";
            this.m_lblCounterName9.BackColor = System.Drawing.Color.FromArgb(227, 227, 227);
            this.m_lblCounterName9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterName9.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterName9.Location = new System.Drawing.Point(0, 171);
            this.m_lblCounterName9.Name = "m_lblCounterName9";
            this.m_lblCounterName9.Size = new System.Drawing.Size(87, 18);
            this.m_lblCounterName9.TabIndex = 242;
            this.m_lblCounterName9.Text = " ";
            this.m_lblCounterName9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_lblCounterName9.Visible = false;
            // 
            // m_lblCounterName8
            // 
            this.m_lblCounterName8.AvsRegistrationName = "m_lblVendorName";
            this.m_lblCounterName8.BackColor = System.Drawing.Color.FromArgb(196, 217, 240);
            this.m_lblCounterName8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterName8.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterName8.Location = new System.Drawing.Point(0, 152);
            this.m_lblCounterName8.Name = "m_lblCounterName8";
            this.m_lblCounterName8.Size = new System.Drawing.Size(87, 18);
            this.m_lblCounterName8.TabIndex = 241;
            this.m_lblCounterName8.Text = " ";
            this.m_lblCounterName8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_lblCounterName8.Visible = false;
            // 
            // m_lblCounterName7
            // 
            this.m_lblCounterName7.AvsRegistrationName = "m_lblModuleID";
            this.m_lblCounterName7.BackColor = System.Drawing.Color.FromArgb(227, 227, 227);
            this.m_lblCounterName7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_lblCounterName7.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCounterName7.Location = new System.Drawing.Point(0, 133);
            this.m_lblCounterName7.Name = "m_lblCounterName7";
            this.m_lblCounterName7.Size = new System.Drawing.Size(87, 18);
            this.m_lblCounterName7.TabIndex = 240;
            this.m_lblCounterName7.Text = " ";
            this.m_lblCounterName7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_lblCounterName7.Visible = false;
            // 
            // m_pnlFarEnd
            // 
            this.m_pnlFarEnd.Controls.Add(this.m_lblFarEndP1);
            this.m_pnlFarEnd.Controls.Add(this.m_lblCounterFarEnd11Port1);
            this.m_pnlFarEnd.Controls.Add(this.m_lblCounterFarEnd1Port1);
            this.m_pnlFarEnd.Controls.Add(this.m_lblCounterFarEnd12Port1);
            this.m_pnlFarEnd.Controls.Add(this.m_lblCounterFarEnd2Port1);
            this.m_pnlFarEnd.Controls.Add(this.m_lblCounterFarEnd10Port1);
            this.m_pnlFarEnd.Controls.Add(this.m_lblCounterFarEnd3Port1);
            this.m_pnlFarEnd.Controls.Add(this.m_lblCounterFarEnd9Port1);
            this.m_pnlFarEnd.Controls.Add(this.m_lblCounterFarEnd4Port1);
            this.m_pnlFarEnd.Controls.Add(this.m_lblCounterFarEnd8Port1);
            this.m_pnlFarEnd.Controls.Add(this.m_lblCounterFarEnd6Port1);
            this.m_pnlFarEnd.Controls.Add(this.m_lblCounterFarEnd7Port1);
            this.m_pnlFarEnd.Controls.Add(this.m_lblCounterFarEnd5Port1);
            this.m_pnlFarEnd.Location = new System.Drawing.Point(173, 0);
            this.m_pnlFarEnd.Name = "m_pnlFarEnd";
            this.m_pnlFarEnd.Size = new System.Drawing.Size(84, 284);
            this.m_pnlFarEnd.TabIndex = 258;
            // 
            // SinglePortEpmsAppControlPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_pnlFarEnd);
            this.Controls.Add(this.m_lblCounterNearEnd11Port1);
            this.Controls.Add(this.m_lblCounterNearEnd12Port1);
            this.Controls.Add(this.m_lblCounterNearEnd10Port1);
            this.Controls.Add(this.m_lblCounterNearEnd9Port1);
            this.Controls.Add(this.m_lblCounterNearEnd8Port1);
            this.Controls.Add(this.m_lblCounterNearEnd7Port1);
            this.Controls.Add(this.m_lblCounterName11);
            this.Controls.Add(this.m_lblCounterName12);
            this.Controls.Add(this.m_lblCounterName10);
            this.Controls.Add(this.m_lblCounterName9);
            this.Controls.Add(this.m_lblCounterName8);
            this.Controls.Add(this.m_lblCounterName7);
            this.Controls.Add(this.m_lblCounterNearEnd5Port1);
            this.Controls.Add(this.m_lblCounterNearEnd6Port1);
            this.Controls.Add(this.m_lblCounterNearEnd4Port1);
            this.Controls.Add(this.m_lblCounterNearEnd3Port1);
            this.Controls.Add(this.m_lblCounterNearEnd2Port1);
            this.Controls.Add(this.m_lblCounterNearEnd1Port1);
            this.Controls.Add(this.m_lblNearEndP1);
            this.Controls.Add(this.m_lblStandard);
            this.Controls.Add(this.m_lblCounterName5);
            this.Controls.Add(this.m_lblCounterName6);
            this.Controls.Add(this.m_lblCounterName4);
            this.Controls.Add(this.m_lblCounterName3);
            this.Controls.Add(this.m_lblCounterName2);
            this.Controls.Add(this.m_lblCounterName1);
            this.Name = "SinglePortEpmsAppControlPage";
            this.Size = new System.Drawing.Size(426, 301);
            this.m_pnlFarEnd.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblStandard;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterName5;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterName6;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterName4;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterName3;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterName2;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterName1;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblNearEndP1;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblFarEndP1;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterNearEnd5Port1;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterNearEnd6Port1;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterNearEnd4Port1;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterNearEnd3Port1;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterNearEnd2Port1;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterNearEnd1Port1;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterFarEnd5Port1;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterFarEnd6Port1;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterFarEnd4Port1;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterFarEnd3Port1;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterFarEnd2Port1;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterFarEnd1Port1;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterFarEnd11Port1;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterFarEnd12Port1;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterFarEnd10Port1;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterFarEnd9Port1;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterFarEnd8Port1;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterFarEnd7Port1;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterNearEnd11Port1;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterNearEnd12Port1;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterNearEnd10Port1;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterNearEnd9Port1;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterNearEnd8Port1;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterNearEnd7Port1;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterName11;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterName12;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterName10;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterName9;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterName8;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblCounterName7;
        private System.Windows.Forms.Panel m_pnlFarEnd;
    }
}
