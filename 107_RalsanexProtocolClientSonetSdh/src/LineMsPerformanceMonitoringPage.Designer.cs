namespace Ralsanex.Protocol.Client.SonetSdh
{
    partial class LineMsPerformanceMonitoringPage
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
            this.m_m2101IsmStandard = new Ralsanex.Protocol.Client.PerformanceMonitoring.SinglePortEpmsAppControlPage();
            this.SuspendLayout();
            // 
            // m_g829IsmStandard
            // 
            this.m_g829IsmStandard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_g829IsmStandard.Location = new System.Drawing.Point(6, 2);
            this.m_g829IsmStandard.Name = "m_g829IsmStandard";
            this.m_g829IsmStandard.Size = new System.Drawing.Size(259, 226);
            this.m_g829IsmStandard.Standard = Ralsanex.Protocol.Client.PerformanceMonitoring.EpmsStandard.G829Ism;
            this.m_g829IsmStandard.TabIndex = 2;
            this.m_g829IsmStandard.TabStop = false;
            // 
            // m_m2101IsmStandard
            // 
            this.m_m2101IsmStandard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_m2101IsmStandard.Location = new System.Drawing.Point(271, 2);
            this.m_m2101IsmStandard.Name = "m_m2101IsmStandard";
            this.m_m2101IsmStandard.Size = new System.Drawing.Size(273, 118);
            this.m_m2101IsmStandard.Standard = Ralsanex.Protocol.Client.PerformanceMonitoring.EpmsStandard.M2101Ism;
            this.m_m2101IsmStandard.TabIndex = 3;
            this.m_m2101IsmStandard.TabStop = false;
            // 
            // LineMsPerformanceMonitoringPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_m2101IsmStandard);
            this.Controls.Add(this.m_g829IsmStandard);
            this.Name = "LineMsPerformanceMonitoringPage";
            this.Size = new System.Drawing.Size(675, 424);
            this.ResumeLayout(false);
        }

        #endregion

        private PerformanceMonitoring.SinglePortEpmsAppControlPage m_g829IsmStandard;
        private PerformanceMonitoring.SinglePortEpmsAppControlPage m_m2101IsmStandard;
    }
}
