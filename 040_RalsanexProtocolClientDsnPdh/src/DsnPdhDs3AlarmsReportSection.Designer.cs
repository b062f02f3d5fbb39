namespace Ralsanex.Protocol.Client.DsnPdh {
  partial class DsnPdhDs3AlarmsReportSection {
    private System.ComponentModel.IContainer components;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.m_ds3Alarms = new DevExpress.XtraReports.UI.XRTable();
      this.m_aisAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
      this.m_aisAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
      this.m_aisAlarm = new DevExpress.XtraReports.UI.XRTableCell();
      this.m_rdiAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
      this.m_rdiAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
      this.m_rdiAlarm = new DevExpress.XtraReports.UI.XRTableCell();
      this.m_idleAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
      this.m_idleAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
      this.m_idleAlarm = new DevExpress.XtraReports.UI.XRTableCell();
      this.m_oofAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
      this.m_oofAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
      this.m_oofAlarm = new DevExpress.XtraReports.UI.XRTableCell();
      this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
      this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
      this.m_secondsLabel = new DevExpress.XtraReports.UI.XRTableCell();
      ((System.ComponentModel.ISupportInitialize)(this.m_ds3Alarms)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      // 
      // m_detailBand
      // 
      this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_ds3Alarms});
      this.m_detailBand.HeightF = 115F;
      // 
      // m_ds3Alarms
      // 
      this.m_ds3Alarms.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
      this.m_ds3Alarms.Name = "m_ds3Alarms";
      this.m_ds3Alarms.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
      this.m_ds3Alarms.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1,
            this.m_aisAlarmRow,
            this.m_rdiAlarmRow,
            this.m_idleAlarmRow,
            this.m_oofAlarmRow});
      this.m_ds3Alarms.SizeF = new System.Drawing.SizeF(320F, 105F);
      this.m_ds3Alarms.StylePriority.UsePadding = false;
      this.m_ds3Alarms.StylePriority.UseTextAlignment = false;
      this.m_ds3Alarms.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
      // 
      // m_aisAlarmRow
      // 
      this.m_aisAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_aisAlarmLabel,
            this.m_aisAlarm});
      this.m_aisAlarmRow.Name = "m_aisAlarmRow";
      this.m_aisAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
      this.m_aisAlarmRow.StylePriority.UsePadding = false;
      this.m_aisAlarmRow.Weight = 0.7D;
      // 
      // m_aisAlarmLabel
      // 
      this.m_aisAlarmLabel.Name = "m_aisAlarmLabel";
      this.m_aisAlarmLabel.StylePriority.UseTextAlignment = false;
      this.m_aisAlarmLabel.Text = "AIS:";
      this.m_aisAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
      this.m_aisAlarmLabel.Weight = 1.480060521923677D;
      // 
      // m_aisAlarm
      // 
      this.m_aisAlarm.Name = "m_aisAlarm";
      this.m_aisAlarm.StylePriority.UseTextAlignment = false;
      this.m_aisAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
      this.m_aisAlarm.Weight = 1.6774018713145535D;
      // 
      // m_rdiAlarmRow
      // 
      this.m_rdiAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_rdiAlarmLabel,
            this.m_rdiAlarm});
      this.m_rdiAlarmRow.Name = "m_rdiAlarmRow";
      this.m_rdiAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
      this.m_rdiAlarmRow.StylePriority.UsePadding = false;
      this.m_rdiAlarmRow.Weight = 0.70000000000000018D;
      // 
      // m_rdiAlarmLabel
      // 
      this.m_rdiAlarmLabel.Name = "m_rdiAlarmLabel";
      this.m_rdiAlarmLabel.StylePriority.UseTextAlignment = false;
      this.m_rdiAlarmLabel.Text = "RDI:";
      this.m_rdiAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
      this.m_rdiAlarmLabel.Weight = 1.480060521923677D;
      // 
      // m_rdiAlarm
      // 
      this.m_rdiAlarm.Name = "m_rdiAlarm";
      this.m_rdiAlarm.StylePriority.UseTextAlignment = false;
      this.m_rdiAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
      this.m_rdiAlarm.Weight = 1.6774018713145535D;
      // 
      // m_idleAlarmRow
      // 
      this.m_idleAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_idleAlarmLabel,
            this.m_idleAlarm});
      this.m_idleAlarmRow.Name = "m_idleAlarmRow";
      this.m_idleAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
      this.m_idleAlarmRow.StylePriority.UsePadding = false;
      this.m_idleAlarmRow.Weight = 0.70000000000000018D;
      // 
      // m_idleAlarmLabel
      // 
      this.m_idleAlarmLabel.Name = "m_idleAlarmLabel";
      this.m_idleAlarmLabel.StylePriority.UseTextAlignment = false;
      this.m_idleAlarmLabel.Text = "Idle:";
      this.m_idleAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
      this.m_idleAlarmLabel.Weight = 1.480060521923677D;
      // 
      // m_idleAlarm
      // 
      this.m_idleAlarm.Name = "m_idleAlarm";
      this.m_idleAlarm.StylePriority.UseTextAlignment = false;
      this.m_idleAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
      this.m_idleAlarm.Weight = 1.6774018713145535D;
      // 
      // m_oofAlarmRow
      // 
      this.m_oofAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_oofAlarmLabel,
            this.m_oofAlarm});
      this.m_oofAlarmRow.Name = "m_oofAlarmRow";
      this.m_oofAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
      this.m_oofAlarmRow.StylePriority.UsePadding = false;
      this.m_oofAlarmRow.Weight = 0.7D;
      // 
      // m_oofAlarmLabel
      // 
      this.m_oofAlarmLabel.Name = "m_oofAlarmLabel";
      this.m_oofAlarmLabel.StylePriority.UseTextAlignment = false;
      this.m_oofAlarmLabel.Text = "OOF:";
      this.m_oofAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
      this.m_oofAlarmLabel.Weight = 1.480060521923677D;
      // 
      // m_oofAlarm
      // 
      this.m_oofAlarm.Name = "m_oofAlarm";
      this.m_oofAlarm.StylePriority.UseTextAlignment = false;
      this.m_oofAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
      this.m_oofAlarm.Weight = 1.6774018713145535D;
      // 
      // xrTableRow1
      // 
      this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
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
      // DsnPdhDs3AlarmsReportSection
      // 
      this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
      this.Version = "10.2";
      ((System.ComponentModel.ISupportInitialize)(this.m_ds3Alarms)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

    }

    #endregion

    private DevExpress.XtraReports.UI.XRTable m_ds3Alarms;
    private DevExpress.XtraReports.UI.XRTableRow m_aisAlarmRow;
    private DevExpress.XtraReports.UI.XRTableCell m_aisAlarmLabel;
    private DevExpress.XtraReports.UI.XRTableCell m_aisAlarm;
    private DevExpress.XtraReports.UI.XRTableRow m_rdiAlarmRow;
    private DevExpress.XtraReports.UI.XRTableCell m_rdiAlarmLabel;
    private DevExpress.XtraReports.UI.XRTableCell m_rdiAlarm;
    private DevExpress.XtraReports.UI.XRTableRow m_idleAlarmRow;
    private DevExpress.XtraReports.UI.XRTableCell m_idleAlarmLabel;
    private DevExpress.XtraReports.UI.XRTableCell m_idleAlarm;
    private DevExpress.XtraReports.UI.XRTableRow m_oofAlarmRow;
    private DevExpress.XtraReports.UI.XRTableCell m_oofAlarmLabel;
    private DevExpress.XtraReports.UI.XRTableCell m_oofAlarm;
    private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
    private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
    private DevExpress.XtraReports.UI.XRTableCell m_secondsLabel;
  }
}
