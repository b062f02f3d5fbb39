namespace Ralsanex.Protocol.Client.SonetSdh
{
  partial class LineMsPerformanceMonitoringReportSection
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
      this.m_g829IsmStandard = new Ralsanex.Protocol.Client.PerformanceMonitoring.SinglePortEpmsAppControlReportControl();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      // 
      // m_detailBand
      // 
      this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_g829IsmStandard,
            this.m_m2101IsmStandard});
      this.m_detailBand.HeightF = 418.6249F;
      // 
      // m_m2101IsmStandard
      // 
      this.m_m2101IsmStandard.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 287.2083F);
      this.m_m2101IsmStandard.Name = "m_m2101IsmStandard";
      this.m_m2101IsmStandard.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
      this.m_m2101IsmStandard.SizeF = new System.Drawing.SizeF(345F, 131.4166F);
      this.m_m2101IsmStandard.Standard = Ralsanex.Protocol.Client.PerformanceMonitoring.EpmsStandard.M2101Ism;
      this.m_m2101IsmStandard.StylePriority.UseTextAlignment = false;
      this.m_m2101IsmStandard.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      // 
      // m_g829IsmStandard
      // 
      this.m_g829IsmStandard.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 10F);
      this.m_g829IsmStandard.Name = "m_g829IsmStandard";
      this.m_g829IsmStandard.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
      this.m_g829IsmStandard.SizeF = new System.Drawing.SizeF(345F, 265.7917F);
      this.m_g829IsmStandard.Standard = Ralsanex.Protocol.Client.PerformanceMonitoring.EpmsStandard.G829Ism;
      this.m_g829IsmStandard.StylePriority.UseTextAlignment = false;
      this.m_g829IsmStandard.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      // 
      // LineMsPerformanceMonitoringReportSection
      // 
      this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
      this.Version = "10.2";
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

    }

    #endregion

    private Ralsanex.Protocol.Client.PerformanceMonitoring.SinglePortEpmsAppControlReportControl m_g829IsmStandard;
    private Ralsanex.Protocol.Client.PerformanceMonitoring.SinglePortEpmsAppControlReportControl m_m2101IsmStandard;
  }
}
