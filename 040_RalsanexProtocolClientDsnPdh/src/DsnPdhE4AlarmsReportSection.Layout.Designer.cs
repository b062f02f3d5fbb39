using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraReports.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class DsnPdhE4AlarmsReportSection
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_e4Alarms = new DevExpress.XtraReports.UI.XRTable();
            this.m_aisAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_aisAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_aisAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_raiAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_raiAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_raiAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lofAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lofAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lofAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_secondsLabel = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_e4Alarms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_e4Alarms});
            this.m_detailBand.HeightF = 94F;
            // 
            // m_e4Alarms
            // 
            this.m_e4Alarms.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.m_e4Alarms.Name = "m_e4Alarms";
            this.m_e4Alarms.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_e4Alarms.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1,
            this.m_aisAlarmRow,
            this.m_raiAlarmRow,
            this.m_lofAlarmRow});
            this.m_e4Alarms.SizeF = new System.Drawing.SizeF(320F, 84F);
            this.m_e4Alarms.StylePriority.UsePadding = false;
            this.m_e4Alarms.StylePriority.UseTextAlignment = false;
            this.m_e4Alarms.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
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
            this.m_raiAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_raiAlarmLabel,
            this.m_raiAlarm});
            this.m_raiAlarmRow.Name = "m_raiAlarmRow";
            this.m_raiAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_raiAlarmRow.StylePriority.UsePadding = false;
            this.m_raiAlarmRow.Weight = 0.70000000000000007D;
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
            // m_lofAlarmRow
            // 
            this.m_lofAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lofAlarmLabel,
            this.m_lofAlarm});
            this.m_lofAlarmRow.Name = "m_lofAlarmRow";
            this.m_lofAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_lofAlarmRow.StylePriority.UsePadding = false;
            this.m_lofAlarmRow.Weight = 0.70000000000000007D;
            // 
            // m_lofAlarmLabel
            // 
            this.m_lofAlarmLabel.Name = "m_lofAlarmLabel";
            this.m_lofAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_lofAlarmLabel.Text = "LOF:";
            this.m_lofAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_lofAlarmLabel.Weight = 1.480060521923677D;
            // 
            // m_lofAlarm
            // 
            this.m_lofAlarm.Name = "m_lofAlarm";
            this.m_lofAlarm.StylePriority.UseTextAlignment = false;
            this.m_lofAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_lofAlarm.Weight = 1.6774018713145535D;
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
            // DsnPdhE4AlarmsReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_e4Alarms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private XRTable          m_e4Alarms;
        private XRTableRow       m_aisAlarmRow;
        private XRTableCell      m_aisAlarmLabel;
        private XRTableCell      m_aisAlarm;
        private XRTableRow       m_raiAlarmRow;
        private XRTableCell      m_raiAlarmLabel;
        private XRTableCell      m_raiAlarm;
        private XRTableRow       m_lofAlarmRow;
        private XRTableCell      m_lofAlarmLabel;
        private XRTableCell      m_lofAlarm;
        private XRTableRow       xrTableRow1;
        private XRTableCell      xrTableCell1;
        private XRTableCell      m_secondsLabel;
    }
}
