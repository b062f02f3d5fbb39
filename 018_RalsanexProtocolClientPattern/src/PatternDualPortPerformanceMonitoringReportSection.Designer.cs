namespace Ralsanex.Protocol.Client.Pattern
{
    partial class PatternDualPortPerformanceMonitoringReportSection
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_m2100OosmStandard = new Ralsanex.Protocol.Client.PerformanceMonitoring.DualPortEpmsAppControlReportControl();
            this.m_g821IsmStandard = new Ralsanex.Protocol.Client.PerformanceMonitoring.DualPortEpmsAppControlReportControl();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_g821IsmStandard,
            this.m_m2100OosmStandard});
            this.m_detailBand.HeightF = 366.5415F;
            // 
            // m_m2100OosmStandard
            // 
            this.m_m2100OosmStandard.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 258.0416F);
            this.m_m2100OosmStandard.Name = "m_m2100OosmStandard";
            this.m_m2100OosmStandard.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_m2100OosmStandard.SizeF = new System.Drawing.SizeF(227.2916F, 108.4999F);
            this.m_m2100OosmStandard.Standard = Ralsanex.Protocol.Client.PerformanceMonitoring.EpmsStandard.M2100Oosm;
            this.m_m2100OosmStandard.StylePriority.UseTextAlignment = false;
            this.m_m2100OosmStandard.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // m_g821IsmStandard
            // 
            this.m_g821IsmStandard.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 10F);
            this.m_g821IsmStandard.Name = "m_g821IsmStandard";
            this.m_g821IsmStandard.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_g821IsmStandard.SizeF = new System.Drawing.SizeF(227.2916F, 238.7083F);
            this.m_g821IsmStandard.Standard = Ralsanex.Protocol.Client.PerformanceMonitoring.EpmsStandard.G821;
            this.m_g821IsmStandard.StylePriority.UseBorderWidth = false;
            this.m_g821IsmStandard.StylePriority.UseTextAlignment = false;
            this.m_g821IsmStandard.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // PatternDualPortPerformanceMonitoringReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion

        private Ralsanex.Protocol.Client.PerformanceMonitoring.DualPortEpmsAppControlReportControl m_g821IsmStandard;
        private Ralsanex.Protocol.Client.PerformanceMonitoring.DualPortEpmsAppControlReportControl m_m2100OosmStandard;
    }
}
