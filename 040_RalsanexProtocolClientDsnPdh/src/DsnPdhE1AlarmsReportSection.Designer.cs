namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class DsnPdhE1AlarmsReportSection
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraReports.UI.XRTable m_e1Alarms;
        private DevExpress.XtraReports.UI.XRTableRow m_lofAlarmRow;
        private DevExpress.XtraReports.UI.XRTableCell m_lofAlarmLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_lofAlarm;
        private DevExpress.XtraReports.UI.XRTableRow m_aisAlarmRow;
        private DevExpress.XtraReports.UI.XRTableCell m_aisAlarmLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_aisAlarm;
        private DevExpress.XtraReports.UI.XRTableRow m_raiAlarmRow;
        private DevExpress.XtraReports.UI.XRTableCell m_raiAlarmLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_raiAlarm;
        private DevExpress.XtraReports.UI.XRTableRow m_tsaisAlarmRow;
        private DevExpress.XtraReports.UI.XRTableCell m_tsAisAlarmLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_tsAisAlarm;
        private DevExpress.XtraReports.UI.XRTableRow m_raiMfAlarmRow;
        private DevExpress.XtraReports.UI.XRTableCell m_raiMfAlarmLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_raiMffAlarm;
        private DevExpress.XtraReports.UI.XRTableRow m_lomfAlarmRow;
        private DevExpress.XtraReports.UI.XRTableCell m_lomfAlarmLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_lomfAlarm;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell m_secondsLabel;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_e1Alarms = new DevExpress.XtraReports.UI.XRTable();
            this.m_lofAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lofAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lofAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_aisAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_aisAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_aisAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_raiAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_raiAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_raiAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tsaisAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tsAisAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tsAisAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_raiMfAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_raiMfAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_raiMffAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lomfAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lomfAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lomfAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_secondsLabel = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_e1Alarms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_e1Alarms});
            this.m_detailBand.HeightF = 157F;
            // 
            // m_e1Alarms
            // 
            this.m_e1Alarms.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.m_e1Alarms.Name = "m_e1Alarms";
            this.m_e1Alarms.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_e1Alarms.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1,
            this.m_lofAlarmRow,
            this.m_aisAlarmRow,
            this.m_raiAlarmRow,
            this.m_tsaisAlarmRow,
            this.m_raiMfAlarmRow,
            this.m_lomfAlarmRow});
            this.m_e1Alarms.SizeF = new System.Drawing.SizeF(320F, 147F);
            this.m_e1Alarms.StylePriority.UsePadding = false;
            this.m_e1Alarms.StylePriority.UseTextAlignment = false;
            this.m_e1Alarms.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // m_lofAlarmRow
            // 
            this.m_lofAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lofAlarmLabel,
            this.m_lofAlarm});
            this.m_lofAlarmRow.Name = "m_lofAlarmRow";
            this.m_lofAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_lofAlarmRow.StylePriority.UsePadding = false;
            this.m_lofAlarmRow.Weight = 0.7;
            // 
            // m_lofAlarmLabel
            // 
            this.m_lofAlarmLabel.Name = "m_lofAlarmLabel";
            this.m_lofAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_lofAlarmLabel.Text = "LOF:";
            this.m_lofAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_lofAlarmLabel.Weight = 1.480060521923677;
            // 
            // m_lofAlarm
            // 
            this.m_lofAlarm.Name = "m_lofAlarm";
            this.m_lofAlarm.StylePriority.UseTextAlignment = false;
            this.m_lofAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_lofAlarm.Weight = 1.6774018713145535;
            // 
            // m_aisAlarmRow
            // 
            this.m_aisAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_aisAlarmLabel,
            this.m_aisAlarm});
            this.m_aisAlarmRow.Name = "m_aisAlarmRow";
            this.m_aisAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_aisAlarmRow.StylePriority.UsePadding = false;
            this.m_aisAlarmRow.Weight = 0.7000000000000001;
            // 
            // m_aisAlarmLabel
            // 
            this.m_aisAlarmLabel.Name = "m_aisAlarmLabel";
            this.m_aisAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_aisAlarmLabel.Text = "AIS:";
            this.m_aisAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_aisAlarmLabel.Weight = 1.480060521923677;
            // 
            // m_aisAlarm
            // 
            this.m_aisAlarm.Name = "m_aisAlarm";
            this.m_aisAlarm.StylePriority.UseTextAlignment = false;
            this.m_aisAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_aisAlarm.Weight = 1.6774018713145535;
            // 
            // m_raiAlarmRow
            // 
            this.m_raiAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_raiAlarmLabel,
            this.m_raiAlarm});
            this.m_raiAlarmRow.Name = "m_raiAlarmRow";
            this.m_raiAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_raiAlarmRow.StylePriority.UsePadding = false;
            this.m_raiAlarmRow.Weight = 0.7000000000000001;
            // 
            // m_raiAlarmLabel
            // 
            this.m_raiAlarmLabel.Name = "m_raiAlarmLabel";
            this.m_raiAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_raiAlarmLabel.Text = "RAI:";
            this.m_raiAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_raiAlarmLabel.Weight = 1.480060521923677;
            // 
            // m_raiAlarm
            // 
            this.m_raiAlarm.Name = "m_raiAlarm";
            this.m_raiAlarm.StylePriority.UseTextAlignment = false;
            this.m_raiAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_raiAlarm.Weight = 1.6774018713145535;
            // 
            // m_tsaisAlarmRow
            // 
            this.m_tsaisAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tsAisAlarmLabel,
            this.m_tsAisAlarm});
            this.m_tsaisAlarmRow.Name = "m_tsaisAlarmRow";
            this.m_tsaisAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tsaisAlarmRow.StylePriority.UsePadding = false;
            this.m_tsaisAlarmRow.Weight = 0.7;
            // 
            // m_tsAisAlarmLabel
            // 
            this.m_tsAisAlarmLabel.Name = "m_tsAisAlarmLabel";
            this.m_tsAisAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_tsAisAlarmLabel.Text = "TS16 AIS:";
            this.m_tsAisAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tsAisAlarmLabel.Weight = 1.480060521923677;
            // 
            // m_tsAisAlarm
            // 
            this.m_tsAisAlarm.Name = "m_tsAisAlarm";
            this.m_tsAisAlarm.StylePriority.UseTextAlignment = false;
            this.m_tsAisAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tsAisAlarm.Weight = 1.6774018713145535;
            // 
            // m_raiMfAlarmRow
            // 
            this.m_raiMfAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_raiMfAlarmLabel,
            this.m_raiMffAlarm});
            this.m_raiMfAlarmRow.Name = "m_raiMfAlarmRow";
            this.m_raiMfAlarmRow.Weight = 0.7;
            // 
            // m_raiMfAlarmLabel
            // 
            this.m_raiMfAlarmLabel.Name = "m_raiMfAlarmLabel";
            this.m_raiMfAlarmLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_raiMfAlarmLabel.StylePriority.UsePadding = false;
            this.m_raiMfAlarmLabel.Text = "RAI MF:";
            this.m_raiMfAlarmLabel.Weight = 1.480060521923677;
            // 
            // m_raiMffAlarm
            // 
            this.m_raiMffAlarm.Name = "m_raiMffAlarm";
            this.m_raiMffAlarm.Weight = 1.6774018713145535;
            // 
            // m_lomfAlarmRow
            // 
            this.m_lomfAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lomfAlarmLabel,
            this.m_lomfAlarm});
            this.m_lomfAlarmRow.Name = "m_lomfAlarmRow";
            this.m_lomfAlarmRow.Weight = 0.7;
            // 
            // m_lomfAlarmLabel
            // 
            this.m_lomfAlarmLabel.Name = "m_lomfAlarmLabel";
            this.m_lomfAlarmLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_lomfAlarmLabel.StylePriority.UsePadding = false;
            this.m_lomfAlarmLabel.Text = "LOMF:";
            this.m_lomfAlarmLabel.Weight = 1.480060521923677;
            // 
            // m_lomfAlarm
            // 
            this.m_lomfAlarm.Name = "m_lomfAlarm";
            this.m_lomfAlarm.Weight = 1.6774018713145535;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell1,
            this.m_secondsLabel});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 0.7;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.Weight = 1.480060521923677;
            // 
            // m_secondsLabel
            // 
            this.m_secondsLabel.Name = "m_secondsLabel";
            this.m_secondsLabel.Text = "Seconds";
            this.m_secondsLabel.Weight = 1.6774018713145535;
            // 
            // DsnPdhE1AlarmsReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_e1Alarms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
