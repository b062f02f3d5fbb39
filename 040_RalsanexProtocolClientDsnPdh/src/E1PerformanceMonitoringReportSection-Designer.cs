/*
 * Lays out a DevExpress report detail band with the single-port G.826/ISM block above the
 * M.2100/ISM block, each fixed to its standard, and frees the designer container on disposal.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class E1PerformanceMonitoringReportSection
    {
        /// <summary>
        /// Disposes the resources used by this control and by its childrens.
        /// </summary>
        /// <param name="disposing">If true indicates that managed resources should be disposed otherwise native resources only.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the managed path with an existing container disposes it, and the base disposal
            // on the next lines runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Component Designer generated code - Do not modify content!!!
        /// </summary>
        private void InitializeComponent()
        {
            this.m_m2100IsmStandard = new Ralsanex.Protocol.Client.PerformanceMonitoring.SinglePortEpmsAppControlReportControl();
            this.m_g826IsmStandard = new Ralsanex.Protocol.Client.PerformanceMonitoring.SinglePortEpmsAppControlReportControl();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_g826IsmStandard,
            this.m_m2100IsmStandard});
            this.m_detailBand.HeightF = 434.6667F;
            // 
            // m_m2100IsmStandard
            // 
            this.m_m2100IsmStandard.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 309.0834F);
            this.m_m2100IsmStandard.Name = "m_m2100IsmStandard";
            this.m_m2100IsmStandard.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_m2100IsmStandard.SizeF = new System.Drawing.SizeF(345.0001F, 111.625F);
            this.m_m2100IsmStandard.Standard = Ralsanex.Protocol.Client.PerformanceMonitoring.EpmsStandard.M2100Ism;
            this.m_m2100IsmStandard.StylePriority.UseTextAlignment = false;
            this.m_m2100IsmStandard.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // m_g826IsmStandard
            // 
            this.m_g826IsmStandard.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 10.00001F);
            this.m_g826IsmStandard.Name = "m_g826IsmStandard";
            this.m_g826IsmStandard.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_g826IsmStandard.SizeF = new System.Drawing.SizeF(345F, 268.9167F);
            this.m_g826IsmStandard.Standard = Ralsanex.Protocol.Client.PerformanceMonitoring.EpmsStandard.G826Ism;
            this.m_g826IsmStandard.StylePriority.UseTextAlignment = false;
            this.m_g826IsmStandard.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // E1PerformanceMonitoringReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #region Fields

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// This uses the same positions as the dual-port section, but with single-port report
        /// controls.
        /// </summary>
        private Ralsanex.Protocol.Client.PerformanceMonitoring.SinglePortEpmsAppControlReportControl m_g826IsmStandard;
        private Ralsanex.Protocol.Client.PerformanceMonitoring.SinglePortEpmsAppControlReportControl m_m2100IsmStandard;

        #endregion
    }
}
