namespace Ralsanex.Protocol.Client.DsnPdh
{
  partial class DsnPdhDs1AlarmsReportSection
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose (bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose ();
      }
      base.Dispose (disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent ()
    {
      this.m_ds1Alarms = new DevExpress.XtraReports.UI.XRTable ();
      this.m_aisAlarmRow = new DevExpress.XtraReports.UI.XRTableRow ();
      this.m_aisAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell ();
      this.m_aisAlarm = new DevExpress.XtraReports.UI.XRTableCell ();
      this.m_raiAlarmRow = new DevExpress.XtraReports.UI.XRTableRow ();
      this.m_raiAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell ();
      this.m_raiAlarm = new DevExpress.XtraReports.UI.XRTableCell ();
      this.m_oofAlarmRow = new DevExpress.XtraReports.UI.XRTableRow ();
      this.m_oofAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell ();
      this.m_oofAlarm = new DevExpress.XtraReports.UI.XRTableCell ();
      this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow ();
      this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell ();
      this.m_secondsLabel = new DevExpress.XtraReports.UI.XRTableCell ();
      ((System.ComponentModel.ISupportInitialize)(this.m_ds1Alarms)).BeginInit ();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit ();
      // 
      // m_detailBand
      // 
      this.m_detailBand.Controls.AddRange (new DevExpress.XtraReports.UI.XRControl[] {
            this.m_ds1Alarms});
      this.m_detailBand.HeightF = 94F;
      // 
      // m_ds1Alarms
      // 
      this.m_ds1Alarms.LocationFloat = new DevExpress.Utils.PointFloat (10F, 10F);
      this.m_ds1Alarms.Name = "m_ds1Alarms";
      this.m_ds1Alarms.Padding = new DevExpress.XtraPrinting.PaddingInfo (2, 2, 0, 0, 100F);
      this.m_ds1Alarms.Rows.AddRange (new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1,
            this.m_aisAlarmRow,
            this.m_raiAlarmRow,
            this.m_oofAlarmRow});
      this.m_ds1Alarms.SizeF = new System.Drawing.SizeF (320F, 84F);
      this.m_ds1Alarms.StylePriority.UsePadding = false;
      this.m_ds1Alarms.StylePriority.UseTextAlignment = false;
      this.m_ds1Alarms.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      // 
      // m_aisAlarmRow
      // 
      this.m_aisAlarmRow.Cells.AddRange (new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_aisAlarmLabel,
            this.m_aisAlarm});
      this.m_aisAlarmRow.Name = "m_aisAlarmRow";
      this.m_aisAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo (2, 2, 0, 0, 100F);
      this.m_aisAlarmRow.StylePriority.UsePadding = false;
      this.m_aisAlarmRow.Weight = 0.7D;
      // 
      // m_aisAlarmLabel
      // 
      this.m_aisAlarmLabel.Name = "m_aisAlarmLabel";
      this.m_aisAlarmLabel.StylePriority.UseTextAlignment = false;
      this.m_aisAlarmLabel.Text = "AIS:";
      this.m_aisAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      this.m_aisAlarmLabel.Weight = 1.480060521923677D;
      // 
      // m_aisAlarm
      // 
      this.m_aisAlarm.Name = "m_aisAlarm";
      this.m_aisAlarm.StylePriority.UseTextAlignment = false;
      this.m_aisAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      this.m_aisAlarm.Weight = 1.6774018713145535D;
      // 
      // m_raiAlarmRow
      // 
      this.m_raiAlarmRow.Cells.AddRange (new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_raiAlarmLabel,
            this.m_raiAlarm});
      this.m_raiAlarmRow.Name = "m_raiAlarmRow";
      this.m_raiAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo (2, 2, 0, 0, 100F);
      this.m_raiAlarmRow.StylePriority.UsePadding = false;
      this.m_raiAlarmRow.Weight = 0.7000000000000001D;
      // 
      // m_raiAlarmLabel
      // 
      this.m_raiAlarmLabel.Name = "m_raiAlarmLabel";
      this.m_raiAlarmLabel.StylePriority.UseTextAlignment = false;
      this.m_raiAlarmLabel.Text = "RAI:";
      this.m_raiAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      this.m_raiAlarmLabel.Weight = 1.480060521923677D;
      // 
      // m_raiAlarm
      // 
      this.m_raiAlarm.Name = "m_raiAlarm";
      this.m_raiAlarm.StylePriority.UseTextAlignment = false;
      this.m_raiAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      this.m_raiAlarm.Weight = 1.6774018713145535D;
      // 
      // m_oofAlarmRow
      // 
      this.m_oofAlarmRow.Cells.AddRange (new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_oofAlarmLabel,
            this.m_oofAlarm});
      this.m_oofAlarmRow.Name = "m_oofAlarmRow";
      this.m_oofAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo (2, 2, 0, 0, 100F);
      this.m_oofAlarmRow.StylePriority.UsePadding = false;
      this.m_oofAlarmRow.Weight = 0.7000000000000001D;
      // 
      // m_oofAlarmLabel
      // 
      this.m_oofAlarmLabel.Name = "m_oofAlarmLabel";
      this.m_oofAlarmLabel.StylePriority.UseTextAlignment = false;
      this.m_oofAlarmLabel.Text = "OOF:";
      this.m_oofAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      this.m_oofAlarmLabel.Weight = 1.480060521923677D;
      // 
      // m_oofAlarm
      // 
      this.m_oofAlarm.Name = "m_oofAlarm";
      this.m_oofAlarm.StylePriority.UseTextAlignment = false;
      this.m_oofAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      this.m_oofAlarm.Weight = 1.6774018713145535D;
      // 
      // xrTableRow1
      // 
      this.xrTableRow1.Cells.AddRange (new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell1,
            this.m_secondsLabel});
      this.xrTableRow1.Name = "xrTableRow1";
      this.xrTableRow1.Weight = 0.7D;
      // 
      // xrTableCell1
      // 
      this.xrTableCell1.Name = "xrTableCell1";
      this.xrTableCell1.Weight = 1.480060521923677D;
      // 
      // m_secondsLabel
      // 
      this.m_secondsLabel.Name = "m_secondsLabel";
      this.m_secondsLabel.Text = "Seconds";
      this.m_secondsLabel.Weight = 1.6774018713145535D;
      // 
      // DsnPdhDs1AlarmsReportSection
      // 
      this.Bands.AddRange (new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
      this.Version = "10.2";
      ((System.ComponentModel.ISupportInitialize)(this.m_ds1Alarms)).EndInit ();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit ();
    }

    #endregion

    private DevExpress.XtraReports.UI.XRTable m_ds1Alarms;
    private DevExpress.XtraReports.UI.XRTableRow m_aisAlarmRow;
    private DevExpress.XtraReports.UI.XRTableCell m_aisAlarmLabel;
    private DevExpress.XtraReports.UI.XRTableCell m_aisAlarm;
    private DevExpress.XtraReports.UI.XRTableRow m_raiAlarmRow;
    private DevExpress.XtraReports.UI.XRTableCell m_raiAlarmLabel;
    private DevExpress.XtraReports.UI.XRTableCell m_raiAlarm;
    private DevExpress.XtraReports.UI.XRTableRow m_oofAlarmRow;
    private DevExpress.XtraReports.UI.XRTableCell m_oofAlarmLabel;
    private DevExpress.XtraReports.UI.XRTableCell m_oofAlarm;
    private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
    private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
    private DevExpress.XtraReports.UI.XRTableCell m_secondsLabel;
  }
}
