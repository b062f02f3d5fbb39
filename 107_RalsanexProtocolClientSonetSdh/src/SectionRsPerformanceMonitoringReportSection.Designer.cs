namespace Ralsanex.Protocol.Client.SonetSdh
{
    partial class SectionRsPerformanceMonitoringReportSection
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_g829IsmStandard = new Ralsanex.Protocol.Client.PerformanceMonitoring.SinglePortEpmsAppControlReportControl();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_g829IsmStandard});
            this.m_detailBand.HeightF = 280.5F;
            // 
            // m_g829IsmStandard
            // 
            this.m_g829IsmStandard.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 10F);
            this.m_g829IsmStandard.Name = "m_g829IsmStandard";
            this.m_g829IsmStandard.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_g829IsmStandard.SizeF = new System.Drawing.SizeF(345F, 266.25F);
            this.m_g829IsmStandard.Standard = PerformanceMonitoring.EpmsStandard.G829Ism;
            this.m_g829IsmStandard.StylePriority.UseTextAlignment = false;
            this.m_g829IsmStandard.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // SectionRsPerformanceMonitoringReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion

        private PerformanceMonitoring.SinglePortEpmsAppControlReportControl m_g829IsmStandard;
    }
}
