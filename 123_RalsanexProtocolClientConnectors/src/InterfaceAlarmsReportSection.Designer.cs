namespace Ralsanex.Protocol.Client.Connectors
{
    partial class InterfaceAlarmsReportSection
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

        #region Designer generated code

        private void InitializeComponent()
        {
            this.m_interfaceAlarms = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_secondsCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_losAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_losAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_losAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_frequencyAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_frequencyAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_frequencyAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_locAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_locAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_locAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_interfaceAlarms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_interfaceAlarms});
            this.m_detailBand.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.m_detailBand.HeightF = 94F;
            this.m_detailBand.StylePriority.UseFont = false;
            this.m_detailBand.StylePriority.UseTextAlignment = false;
            // 
            // m_interfaceAlarms
            // 
            this.m_interfaceAlarms.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.m_interfaceAlarms.Name = "m_interfaceAlarms";
            this.m_interfaceAlarms.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_interfaceAlarms.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1,
            this.m_losAlarmRow,
            this.m_frequencyAlarmRow,
            this.m_locAlarmRow});
            this.m_interfaceAlarms.SizeF = new System.Drawing.SizeF(320F, 84F);
            this.m_interfaceAlarms.StylePriority.UsePadding = false;
            this.m_interfaceAlarms.StylePriority.UseTextAlignment = false;
            this.m_interfaceAlarms.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell1,
            this.m_secondsCell});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 0.7032559523768969D;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.Weight = 1.3005779310832908D;
            // 
            // m_secondsCell
            // 
            this.m_secondsCell.Name = "m_secondsCell";
            this.m_secondsCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_secondsCell.StylePriority.UsePadding = false;
            this.m_secondsCell.Text = "[Seconds]";
            this.m_secondsCell.Weight = 1.473988403942868D;
            // 
            // m_losAlarmRow
            // 
            this.m_losAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_losAlarmLabel,
            this.m_losAlarm});
            this.m_losAlarmRow.Name = "m_losAlarmRow";
            this.m_losAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_losAlarmRow.StylePriority.UsePadding = false;
            this.m_losAlarmRow.Weight = 0.7032559523768969D;
            // 
            // m_losAlarmLabel
            // 
            this.m_losAlarmLabel.Name = "m_losAlarmLabel";
            this.m_losAlarmLabel.Text = "LOS:";
            this.m_losAlarmLabel.Weight = 1.3005779310832908D;
            // 
            // m_losAlarm
            // 
            this.m_losAlarm.Name = "m_losAlarm";
            this.m_losAlarm.StylePriority.UseTextAlignment = false;
            this.m_losAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_losAlarm.Weight = 1.473988403942868D;
            // 
            // m_frequencyAlarmRow
            // 
            this.m_frequencyAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_frequencyAlarmLabel,
            this.m_frequencyAlarm});
            this.m_frequencyAlarmRow.Name = "m_frequencyAlarmRow";
            this.m_frequencyAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_frequencyAlarmRow.StylePriority.UsePadding = false;
            this.m_frequencyAlarmRow.Weight = 0.7032559523768969D;
            // 
            // m_frequencyAlarmLabel
            // 
            this.m_frequencyAlarmLabel.Name = "m_frequencyAlarmLabel";
            this.m_frequencyAlarmLabel.Text = "Frequency:";
            this.m_frequencyAlarmLabel.Weight = 1.3005779310832908D;
            // 
            // m_frequencyAlarm
            // 
            this.m_frequencyAlarm.Name = "m_frequencyAlarm";
            this.m_frequencyAlarm.StylePriority.UseTextAlignment = false;
            this.m_frequencyAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_frequencyAlarm.Weight = 1.473988403942868D;
            // 
            // m_locAlarmRow
            // 
            this.m_locAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_locAlarmLabel,
            this.m_locAlarm});
            this.m_locAlarmRow.Name = "m_locAlarmRow";
            this.m_locAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_locAlarmRow.StylePriority.UsePadding = false;
            this.m_locAlarmRow.Weight = 0.703256016250912D;
            // 
            // m_locAlarmLabel
            // 
            this.m_locAlarmLabel.Name = "m_locAlarmLabel";
            this.m_locAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_locAlarmLabel.Text = "LOC:";
            this.m_locAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_locAlarmLabel.Weight = 1.3005779310832908D;
            // 
            // m_locAlarm
            // 
            this.m_locAlarm.Name = "m_locAlarm";
            this.m_locAlarm.StylePriority.UseTextAlignment = false;
            this.m_locAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_locAlarm.Weight = 1.473988403942868D;
            // 
            // InterfaceAlarmsReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_interfaceAlarms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion

        private DevExpress.XtraReports.UI.XRTable m_interfaceAlarms;
        private DevExpress.XtraReports.UI.XRTableRow m_losAlarmRow;
        private DevExpress.XtraReports.UI.XRTableCell m_losAlarmLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_losAlarm;
        private DevExpress.XtraReports.UI.XRTableRow m_frequencyAlarmRow;
        private DevExpress.XtraReports.UI.XRTableCell m_frequencyAlarmLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_frequencyAlarm;
        private DevExpress.XtraReports.UI.XRTableRow m_locAlarmRow;
        private DevExpress.XtraReports.UI.XRTableCell m_locAlarmLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_locAlarm;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell m_secondsCell;
    }
}
