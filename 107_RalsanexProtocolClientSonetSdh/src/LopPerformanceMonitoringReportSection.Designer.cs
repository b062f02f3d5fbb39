namespace Ralsanex.Protocol.Client.SonetSdh
{
  partial class LopPerformanceMonitoringReportSection
  {
    /// <summary>
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      this.m_m2101IsmStandard = new Ralsanex.Protocol.Client.PerformanceMonitoring.SinglePortEpmsAppControlReportControl();
      this.m_g828IsmStandard = new Ralsanex.Protocol.Client.PerformanceMonitoring.SinglePortEpmsAppControlReportControl();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      // 
      // m_detailBand
      // 
      this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_g828IsmStandard,
            this.m_m2101IsmStandard});
      this.m_detailBand.HeightF = 469.6665F;
      // 
      // m_m2101IsmStandard
      // 
      this.m_m2101IsmStandard.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 336.1666F);
      this.m_m2101IsmStandard.Name = "m_m2101IsmStandard";
      this.m_m2101IsmStandard.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
      this.m_m2101IsmStandard.SizeF = new System.Drawing.SizeF(345F, 133.4999F);
      this.m_m2101IsmStandard.Standard = Ralsanex.Protocol.Client.PerformanceMonitoring.EpmsStandard.M2101Ism;
      this.m_m2101IsmStandard.StylePriority.UseTextAlignment = false;
      this.m_m2101IsmStandard.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      // 
      // m_g828IsmStandard
      // 
      this.m_g828IsmStandard.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 10F);
      this.m_g828IsmStandard.Name = "m_g828IsmStandard";
      this.m_g828IsmStandard.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
      this.m_g828IsmStandard.SizeF = new System.Drawing.SizeF(345F, 317.2917F);
      this.m_g828IsmStandard.Standard = Ralsanex.Protocol.Client.PerformanceMonitoring.EpmsStandard.G828Ism;
      this.m_g828IsmStandard.StylePriority.UseTextAlignment = false;
      this.m_g828IsmStandard.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      // 
      // LopPerformanceMonitoringReportSection
      // 
      this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
      this.Version = "10.2";
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

    }

    #endregion

    private Ralsanex.Protocol.Client.PerformanceMonitoring.SinglePortEpmsAppControlReportControl m_g828IsmStandard;
    private Ralsanex.Protocol.Client.PerformanceMonitoring.SinglePortEpmsAppControlReportControl m_m2101IsmStandard;
  }
}
