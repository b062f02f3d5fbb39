namespace Ralsanex.Protocol.Client.SonetSdh
{
    partial class SectionRsPerformanceMonitoringPage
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
            this.m_g829IsmStandard = new Ralsanex.Protocol.Client.PerformanceMonitoring.SinglePortEpmsAppControlPage();
            this.SuspendLayout();
            // 
            // m_g829IsmStandard
            // 
            this.m_g829IsmStandard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_g829IsmStandard.Location = new System.Drawing.Point(6, 2);
            this.m_g829IsmStandard.Name = "m_g829IsmStandard";
            this.m_g829IsmStandard.Size = new System.Drawing.Size(262, 194);
            this.m_g829IsmStandard.Standard = Ralsanex.Protocol.Client.PerformanceMonitoring.EpmsStandard.G829Ism;
            this.m_g829IsmStandard.TabIndex = 2;
            this.m_g829IsmStandard.TabStop = false;
            // 
            // SectionRsPerformanceMonitoringPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_g829IsmStandard);
            this.Name = "SectionRsPerformanceMonitoringPage";
            this.Size = new System.Drawing.Size(675, 424);
            this.ResumeLayout(false);
        }

        #endregion

        private PerformanceMonitoring.SinglePortEpmsAppControlPage m_g829IsmStandard;
    }
}
