namespace Ralsanex.Protocol.Client.SonetSdh {

    public partial class SonetSdhStsAuAlarmsReportSection {

        System.ComponentModel.IContainer components = null;

        DevExpress.XtraReports.UI.XRTable m_stsAuAlarms;

        DevExpress.XtraReports.UI.XRTableRow m_aisAlarmRow;

        DevExpress.XtraReports.UI.XRTableCell m_aisAlarmLabel;

        DevExpress.XtraReports.UI.XRTableCell m_aisAlarm;

        DevExpress.XtraReports.UI.XRTableRow m_lopAlarmRow;

        DevExpress.XtraReports.UI.XRTableCell m_lopAlarmLabel;

        DevExpress.XtraReports.UI.XRTableCell m_lopAlarm;

        DevExpress.XtraReports.UI.XRTableRow m_h4LomAlarmRow;

        DevExpress.XtraReports.UI.XRTableCell m_h4LomAlarmLabel;

        DevExpress.XtraReports.UI.XRTableCell m_h4LomAlarm;

        DevExpress.XtraReports.UI.XRTableRow m_pdiAlarmRow;

        DevExpress.XtraReports.UI.XRTableCell m_pdiPAlarmLabel;

        DevExpress.XtraReports.UI.XRTableCell m_pdiPAlarm;

        DevExpress.XtraReports.UI.XRTableRow m_rdiAlarmRow;

        DevExpress.XtraReports.UI.XRTableCell m_rdiAlarmLabel;

        DevExpress.XtraReports.UI.XRTableCell m_rdiAlarm;

        DevExpress.XtraReports.UI.XRTableRow m_cdAlarmRow;

        DevExpress.XtraReports.UI.XRTableCell m_erdiCDAlarmLabel;

        DevExpress.XtraReports.UI.XRTableCell m_erdiCDAlarm;

        DevExpress.XtraReports.UI.XRTableRow m_pdAlarmRow;

        DevExpress.XtraReports.UI.XRTableCell m_erdiPDAlarmLabel;

        DevExpress.XtraReports.UI.XRTableCell m_erdiPDAlarm;

        DevExpress.XtraReports.UI.XRTableRow m_sdAlarmRow;

        DevExpress.XtraReports.UI.XRTableCell m_erdiSDAlarmLabel;

        DevExpress.XtraReports.UI.XRTableCell m_erdiSDAlarm;

        DevExpress.XtraReports.UI.XRTableRow m_plmAlarmRow;

        DevExpress.XtraReports.UI.XRTableCell m_plmAlarmLabel;

        DevExpress.XtraReports.UI.XRTableCell m_plmAlarm;

        DevExpress.XtraReports.UI.XRTableRow m_uneqAlarmRow;

        DevExpress.XtraReports.UI.XRTableCell m_uneqAlarmLabel;

        DevExpress.XtraReports.UI.XRTableCell m_uneqAlarm;

        DevExpress.XtraReports.UI.XRTableRow m_timAlarmRow;

        DevExpress.XtraReports.UI.XRTableCell m_timAlarmLabel;

        DevExpress.XtraReports.UI.XRTableCell m_timAlarm;

        DevExpress.XtraReports.UI.XRTableRow xrTableRow1;

        DevExpress.XtraReports.UI.XRTableCell xrTableCell1;

        DevExpress.XtraReports.UI.XRTableCell m_secondsCell;

        DevExpress.XtraReports.UI.XRTable m_tcmAlarms;

        DevExpress.XtraReports.UI.XRTableRow xrTableRow3;

        DevExpress.XtraReports.UI.XRTableCell m_tcmAlarmsTitleCell;

        DevExpress.XtraReports.UI.XRTableRow xrTableRow2;

        DevExpress.XtraReports.UI.XRTableCell xrTableCell2;

        DevExpress.XtraReports.UI.XRTableCell m_tcmSecondsCell;

        DevExpress.XtraReports.UI.XRTableRow m_tcUneqAlarmRow;

        DevExpress.XtraReports.UI.XRTableCell m_tcUneqAlarmLabel;

        DevExpress.XtraReports.UI.XRTableCell m_tcUneqAlarm;

        DevExpress.XtraReports.UI.XRTableRow m_tcLtcAlarmRow;

        DevExpress.XtraReports.UI.XRTableCell m_tcLtcAlarmLabel;

        DevExpress.XtraReports.UI.XRTableCell m_tcLtcAlarm;

        DevExpress.XtraReports.UI.XRTableRow m_tcIaisAlarmRow;

        DevExpress.XtraReports.UI.XRTableCell m_tcIaisAlarmLabel;

        DevExpress.XtraReports.UI.XRTableCell m_tcIaiaAlarm;

        DevExpress.XtraReports.UI.XRTableRow m_tcRdiAlarmRow;

        DevExpress.XtraReports.UI.XRTableCell m_tcRdiAlarmLabel;

        DevExpress.XtraReports.UI.XRTableCell m_tcRdiAlarm;

        DevExpress.XtraReports.UI.XRTableRow m_tcOdiAlarmRow;

        DevExpress.XtraReports.UI.XRTableCell m_tcOdiAlarmLabel;

        DevExpress.XtraReports.UI.XRTableCell m_tcOdiAlarm;

        DevExpress.XtraReports.UI.XRTableRow m_tcTimAlarmRow;

        DevExpress.XtraReports.UI.XRTableCell m_tcTimAlarmLabel;

        DevExpress.XtraReports.UI.XRTableCell m_tcTimAlarm;

        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent() {
            this.m_stsAuAlarms = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_secondsCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_aisAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_aisAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_aisAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lopAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lopAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lopAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_h4LomAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_h4LomAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_h4LomAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_pdiAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_pdiPAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_pdiPAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_rdiAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_rdiAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_rdiAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_cdAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_erdiCDAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_erdiCDAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_pdAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_erdiPDAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_erdiPDAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_sdAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_erdiSDAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_erdiSDAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_plmAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_plmAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_plmAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_uneqAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_uneqAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_uneqAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_timAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_timAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_timAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcmAlarms = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcmAlarmsTitleCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcmSecondsCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcUneqAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcUneqAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcUneqAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcLtcAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcLtcAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcLtcAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcIaisAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcIaisAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcIaiaAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcRdiAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcRdiAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcRdiAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcOdiAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcOdiAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcOdiAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcTimAlarmRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcTimAlarmLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcTimAlarm = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_stsAuAlarms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tcmAlarms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_tcmAlarms,
            this.m_stsAuAlarms});
            this.m_detailBand.HeightF = 438f;
            // 
            // m_stsAuAlarms
            // 
            this.m_stsAuAlarms.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.m_stsAuAlarms.Name = "m_stsAuAlarms";
            this.m_stsAuAlarms.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_stsAuAlarms.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1,
            this.m_aisAlarmRow,
            this.m_lopAlarmRow,
            this.m_h4LomAlarmRow,
            this.m_pdiAlarmRow,
            this.m_rdiAlarmRow,
            this.m_cdAlarmRow,
            this.m_pdAlarmRow,
            this.m_sdAlarmRow,
            this.m_plmAlarmRow,
            this.m_uneqAlarmRow,
            this.m_timAlarmRow});
            this.m_stsAuAlarms.SizeF = new System.Drawing.SizeF(320f, 252f);
            this.m_stsAuAlarms.StylePriority.UsePadding = false;
            this.m_stsAuAlarms.StylePriority.UseTextAlignment = false;
            this.m_stsAuAlarms.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell1,
            this.m_secondsCell});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 0.7441610557747578;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.Weight = 1.4744026812339124;
            // 
            // m_secondsCell
            // 
            this.m_secondsCell.Name = "m_secondsCell";
            this.m_secondsCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_secondsCell.StylePriority.UsePadding = false;
            this.m_secondsCell.Text = "Seconds";
            this.m_secondsCell.Weight = 1.670989705398434;
            // 
            // m_aisAlarmRow
            // 
            this.m_aisAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_aisAlarmLabel,
            this.m_aisAlarm});
            this.m_aisAlarmRow.Name = "m_aisAlarmRow";
            this.m_aisAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_aisAlarmRow.StylePriority.UsePadding = false;
            this.m_aisAlarmRow.Weight = 0.7441610557747578;
            // 
            // m_aisAlarmLabel
            // 
            this.m_aisAlarmLabel.Name = "m_aisAlarmLabel";
            this.m_aisAlarmLabel.Text = "AIS-P:";
            this.m_aisAlarmLabel.Weight = 1.4744026812339124;
            // 
            // m_aisAlarm
            // 
            this.m_aisAlarm.Name = "m_aisAlarm";
            this.m_aisAlarm.Weight = 1.670989705398434;
            // 
            // m_lopAlarmRow
            // 
            this.m_lopAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lopAlarmLabel,
            this.m_lopAlarm});
            this.m_lopAlarmRow.Name = "m_lopAlarmRow";
            this.m_lopAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_lopAlarmRow.StylePriority.UsePadding = false;
            this.m_lopAlarmRow.Weight = 0.7441610557747578;
            // 
            // m_lopAlarmLabel
            // 
            this.m_lopAlarmLabel.Name = "m_lopAlarmLabel";
            this.m_lopAlarmLabel.Text = "LOP-P:";
            this.m_lopAlarmLabel.Weight = 1.4744026812339124;
            // 
            // m_lopAlarm
            // 
            this.m_lopAlarm.Name = "m_lopAlarm";
            this.m_lopAlarm.Weight = 1.670989705398434;
            // 
            // m_h4LomAlarmRow
            // 
            this.m_h4LomAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_h4LomAlarmLabel,
            this.m_h4LomAlarm});
            this.m_h4LomAlarmRow.Name = "m_h4LomAlarmRow";
            this.m_h4LomAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_h4LomAlarmRow.StylePriority.UsePadding = false;
            this.m_h4LomAlarmRow.Weight = 0.7441609881854953;
            // 
            // m_h4LomAlarmLabel
            // 
            this.m_h4LomAlarmLabel.Name = "m_h4LomAlarmLabel";
            this.m_h4LomAlarmLabel.Text = "H4-LOM:";
            this.m_h4LomAlarmLabel.Weight = 1.4744026812339124;
            // 
            // m_h4LomAlarm
            // 
            this.m_h4LomAlarm.Name = "m_h4LomAlarm";
            this.m_h4LomAlarm.Weight = 1.670989705398434;
            // 
            // m_pdiAlarmRow
            // 
            this.m_pdiAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_pdiPAlarmLabel,
            this.m_pdiPAlarm});
            this.m_pdiAlarmRow.Name = "m_pdiAlarmRow";
            this.m_pdiAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_pdiAlarmRow.StylePriority.UsePadding = false;
            this.m_pdiAlarmRow.Weight = 0.7441609881854954;
            // 
            // m_pdiPAlarmLabel
            // 
            this.m_pdiPAlarmLabel.Name = "m_pdiPAlarmLabel";
            this.m_pdiPAlarmLabel.Text = "PDI-P:";
            this.m_pdiPAlarmLabel.Weight = 1.4744026812339124;
            // 
            // m_pdiPAlarm
            // 
            this.m_pdiPAlarm.Name = "m_pdiPAlarm";
            this.m_pdiPAlarm.Weight = 1.670989705398434;
            // 
            // m_rdiAlarmRow
            // 
            this.m_rdiAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_rdiAlarmLabel,
            this.m_rdiAlarm});
            this.m_rdiAlarmRow.Name = "m_rdiAlarmRow";
            this.m_rdiAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_rdiAlarmRow.StylePriority.UsePadding = false;
            this.m_rdiAlarmRow.Weight = 0.7441609881854954;
            // 
            // m_rdiAlarmLabel
            // 
            this.m_rdiAlarmLabel.Name = "m_rdiAlarmLabel";
            this.m_rdiAlarmLabel.Text = "RDI-P:";
            this.m_rdiAlarmLabel.Weight = 1.4744026812339124;
            // 
            // m_rdiAlarm
            // 
            this.m_rdiAlarm.Name = "m_rdiAlarm";
            this.m_rdiAlarm.Weight = 1.670989705398434;
            // 
            // m_cdAlarmRow
            // 
            this.m_cdAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_erdiCDAlarmLabel,
            this.m_erdiCDAlarm});
            this.m_cdAlarmRow.Name = "m_cdAlarmRow";
            this.m_cdAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_cdAlarmRow.StylePriority.UsePadding = false;
            this.m_cdAlarmRow.Weight = 0.7441611233640206;
            // 
            // m_erdiCDAlarmLabel
            // 
            this.m_erdiCDAlarmLabel.Name = "m_erdiCDAlarmLabel";
            this.m_erdiCDAlarmLabel.Text = "ERDI-PCD:";
            this.m_erdiCDAlarmLabel.Weight = 1.4744026812339124;
            // 
            // m_erdiCDAlarm
            // 
            this.m_erdiCDAlarm.Name = "m_erdiCDAlarm";
            this.m_erdiCDAlarm.Weight = 1.670989705398434;
            // 
            // m_pdAlarmRow
            // 
            this.m_pdAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_erdiPDAlarmLabel,
            this.m_erdiPDAlarm});
            this.m_pdAlarmRow.Name = "m_pdAlarmRow";
            this.m_pdAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_pdAlarmRow.StylePriority.UsePadding = false;
            this.m_pdAlarmRow.Weight = 0.7441611233640206;
            // 
            // m_erdiPDAlarmLabel
            // 
            this.m_erdiPDAlarmLabel.Name = "m_erdiPDAlarmLabel";
            this.m_erdiPDAlarmLabel.Text = "ERDI-PPD:";
            this.m_erdiPDAlarmLabel.Weight = 1.4744026812339124;
            // 
            // m_erdiPDAlarm
            // 
            this.m_erdiPDAlarm.Name = "m_erdiPDAlarm";
            this.m_erdiPDAlarm.Weight = 1.670989705398434;
            // 
            // m_sdAlarmRow
            // 
            this.m_sdAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_erdiSDAlarmLabel,
            this.m_erdiSDAlarm});
            this.m_sdAlarmRow.Name = "m_sdAlarmRow";
            this.m_sdAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_sdAlarmRow.StylePriority.UsePadding = false;
            this.m_sdAlarmRow.Weight = 0.7441611233640204;
            // 
            // m_erdiSDAlarmLabel
            // 
            this.m_erdiSDAlarmLabel.Name = "m_erdiSDAlarmLabel";
            this.m_erdiSDAlarmLabel.Text = "ERDI-PSD:";
            this.m_erdiSDAlarmLabel.Weight = 1.4744026812339124;
            // 
            // m_erdiSDAlarm
            // 
            this.m_erdiSDAlarm.Name = "m_erdiSDAlarm";
            this.m_erdiSDAlarm.Weight = 1.670989705398434;
            // 
            // m_plmAlarmRow
            // 
            this.m_plmAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_plmAlarmLabel,
            this.m_plmAlarm});
            this.m_plmAlarmRow.Name = "m_plmAlarmRow";
            this.m_plmAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_plmAlarmRow.StylePriority.UsePadding = false;
            this.m_plmAlarmRow.Weight = 0.7441611233640204;
            // 
            // m_plmAlarmLabel
            // 
            this.m_plmAlarmLabel.Name = "m_plmAlarmLabel";
            this.m_plmAlarmLabel.Text = "PLM-P:";
            this.m_plmAlarmLabel.Weight = 1.4744026812339124;
            // 
            // m_plmAlarm
            // 
            this.m_plmAlarm.Name = "m_plmAlarm";
            this.m_plmAlarm.Weight = 1.670989705398434;
            // 
            // m_uneqAlarmRow
            // 
            this.m_uneqAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_uneqAlarmLabel,
            this.m_uneqAlarm});
            this.m_uneqAlarmRow.Name = "m_uneqAlarmRow";
            this.m_uneqAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_uneqAlarmRow.StylePriority.UsePadding = false;
            this.m_uneqAlarmRow.Weight = 0.7441611233640204;
            // 
            // m_uneqAlarmLabel
            // 
            this.m_uneqAlarmLabel.Name = "m_uneqAlarmLabel";
            this.m_uneqAlarmLabel.Text = "UNEQ-P:";
            this.m_uneqAlarmLabel.Weight = 1.4744026812339124;
            // 
            // m_uneqAlarm
            // 
            this.m_uneqAlarm.Name = "m_uneqAlarm";
            this.m_uneqAlarm.Weight = 1.670989705398434;
            // 
            // m_timAlarmRow
            // 
            this.m_timAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_timAlarmLabel,
            this.m_timAlarm});
            this.m_timAlarmRow.Name = "m_timAlarmRow";
            this.m_timAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_timAlarmRow.StylePriority.UsePadding = false;
            this.m_timAlarmRow.Weight = 0.7441605826499198;
            // 
            // m_timAlarmLabel
            // 
            this.m_timAlarmLabel.Name = "m_timAlarmLabel";
            this.m_timAlarmLabel.Text = "TIM-P:";
            this.m_timAlarmLabel.Weight = 1.4744026812339124;
            // 
            // m_timAlarm
            // 
            this.m_timAlarm.Name = "m_timAlarm";
            this.m_timAlarm.Weight = 1.670989705398434;
            // 
            // m_tcmAlarms
            // 
            this.m_tcmAlarms.LocationFloat = new DevExpress.Utils.PointFloat(10F, 270F);
            this.m_tcmAlarms.Name = "m_tcmAlarms";
            this.m_tcmAlarms.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcmAlarms.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow3,
            this.xrTableRow2,
            this.m_tcUneqAlarmRow,
            this.m_tcLtcAlarmRow,
            this.m_tcIaisAlarmRow,
            this.m_tcRdiAlarmRow,
            this.m_tcOdiAlarmRow,
            this.m_tcTimAlarmRow});
            this.m_tcmAlarms.SizeF = new System.Drawing.SizeF(320f, 168f);
            this.m_tcmAlarms.StylePriority.UsePadding = false;
            this.m_tcmAlarms.StylePriority.UseTextAlignment = false;
            this.m_tcmAlarms.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcmAlarmsTitleCell});
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.Weight = 0.8399994272871917;
            // 
            // m_tcmAlarmsTitleCell
            // 
            this.m_tcmAlarmsTitleCell.Name = "m_tcmAlarmsTitleCell";
            this.m_tcmAlarmsTitleCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcmAlarmsTitleCell.StylePriority.UsePadding = false;
            this.m_tcmAlarmsTitleCell.StylePriority.UseTextAlignment = false;
            this.m_tcmAlarmsTitleCell.Text = "m_tcmAlarmsTitleCell";
            this.m_tcmAlarmsTitleCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcmAlarmsTitleCell.Weight = 3.279715188510788;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell2,
            this.m_tcmSecondsCell});
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 0.8399994272871917;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.Name = "xrTableCell2";
            this.xrTableCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell2.StylePriority.UsePadding = false;
            this.xrTableCell2.StylePriority.UseTextAlignment = false;
            this.xrTableCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell2.Weight = 1.5373664685495974;
            // 
            // m_tcmSecondsCell
            // 
            this.m_tcmSecondsCell.Name = "m_tcmSecondsCell";
            this.m_tcmSecondsCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcmSecondsCell.StylePriority.UsePadding = false;
            this.m_tcmSecondsCell.StylePriority.UseTextAlignment = false;
            this.m_tcmSecondsCell.Text = "m_tcmSecondsCell";
            this.m_tcmSecondsCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcmSecondsCell.Weight = 1.7423487199611905;
            // 
            // m_tcUneqAlarmRow
            // 
            this.m_tcUneqAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcUneqAlarmLabel,
            this.m_tcUneqAlarm});
            this.m_tcUneqAlarmRow.Name = "m_tcUneqAlarmRow";
            this.m_tcUneqAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcUneqAlarmRow.StylePriority.UsePadding = false;
            this.m_tcUneqAlarmRow.Weight = 0.8399994272871917;
            // 
            // m_tcUneqAlarmLabel
            // 
            this.m_tcUneqAlarmLabel.Name = "m_tcUneqAlarmLabel";
            this.m_tcUneqAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_tcUneqAlarmLabel.Text = "TC-UNEQ-P:";
            this.m_tcUneqAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcUneqAlarmLabel.Weight = 1.5373664685495974;
            // 
            // m_tcUneqAlarm
            // 
            this.m_tcUneqAlarm.Name = "m_tcUneqAlarm";
            this.m_tcUneqAlarm.StylePriority.UseTextAlignment = false;
            this.m_tcUneqAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcUneqAlarm.Weight = 1.7423487199611905;
            // 
            // m_tcLtcAlarmRow
            // 
            this.m_tcLtcAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcLtcAlarmLabel,
            this.m_tcLtcAlarm});
            this.m_tcLtcAlarmRow.Name = "m_tcLtcAlarmRow";
            this.m_tcLtcAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcLtcAlarmRow.StylePriority.UsePadding = false;
            this.m_tcLtcAlarmRow.Weight = 0.8399994272871918;
            // 
            // m_tcLtcAlarmLabel
            // 
            this.m_tcLtcAlarmLabel.Name = "m_tcLtcAlarmLabel";
            this.m_tcLtcAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_tcLtcAlarmLabel.Text = "TC-LTC-P:";
            this.m_tcLtcAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcLtcAlarmLabel.Weight = 1.5373664685495974;
            // 
            // m_tcLtcAlarm
            // 
            this.m_tcLtcAlarm.Name = "m_tcLtcAlarm";
            this.m_tcLtcAlarm.StylePriority.UseTextAlignment = false;
            this.m_tcLtcAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcLtcAlarm.Weight = 1.7423487199611905;
            // 
            // m_tcIaisAlarmRow
            // 
            this.m_tcIaisAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcIaisAlarmLabel,
            this.m_tcIaiaAlarm});
            this.m_tcIaisAlarmRow.Name = "m_tcIaisAlarmRow";
            this.m_tcIaisAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcIaisAlarmRow.StylePriority.UsePadding = false;
            this.m_tcIaisAlarmRow.Weight = 0.8399993509933007;
            // 
            // m_tcIaisAlarmLabel
            // 
            this.m_tcIaisAlarmLabel.Name = "m_tcIaisAlarmLabel";
            this.m_tcIaisAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_tcIaisAlarmLabel.Text = "TC-IAIS-P:";
            this.m_tcIaisAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcIaisAlarmLabel.Weight = 1.5373664685495974;
            // 
            // m_tcIaiaAlarm
            // 
            this.m_tcIaiaAlarm.Name = "m_tcIaiaAlarm";
            this.m_tcIaiaAlarm.StylePriority.UseTextAlignment = false;
            this.m_tcIaiaAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcIaiaAlarm.Weight = 1.7423487199611905;
            // 
            // m_tcRdiAlarmRow
            // 
            this.m_tcRdiAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcRdiAlarmLabel,
            this.m_tcRdiAlarm});
            this.m_tcRdiAlarmRow.Name = "m_tcRdiAlarmRow";
            this.m_tcRdiAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcRdiAlarmRow.StylePriority.UsePadding = false;
            this.m_tcRdiAlarmRow.Weight = 0.8399993509933008;
            // 
            // m_tcRdiAlarmLabel
            // 
            this.m_tcRdiAlarmLabel.Name = "m_tcRdiAlarmLabel";
            this.m_tcRdiAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_tcRdiAlarmLabel.Text = "TC-RDI-P:";
            this.m_tcRdiAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcRdiAlarmLabel.Weight = 1.5373664685495974;
            // 
            // m_tcRdiAlarm
            // 
            this.m_tcRdiAlarm.Name = "m_tcRdiAlarm";
            this.m_tcRdiAlarm.StylePriority.UseTextAlignment = false;
            this.m_tcRdiAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcRdiAlarm.Weight = 1.7423487199611905;
            // 
            // m_tcOdiAlarmRow
            // 
            this.m_tcOdiAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcOdiAlarmLabel,
            this.m_tcOdiAlarm});
            this.m_tcOdiAlarmRow.Name = "m_tcOdiAlarmRow";
            this.m_tcOdiAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcOdiAlarmRow.StylePriority.UsePadding = false;
            this.m_tcOdiAlarmRow.Weight = 0.8399993509933007;
            // 
            // m_tcOdiAlarmLabel
            // 
            this.m_tcOdiAlarmLabel.Name = "m_tcOdiAlarmLabel";
            this.m_tcOdiAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_tcOdiAlarmLabel.Text = "TC-ODI-P:";
            this.m_tcOdiAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcOdiAlarmLabel.Weight = 1.5373664685495974;
            // 
            // m_tcOdiAlarm
            // 
            this.m_tcOdiAlarm.Name = "m_tcOdiAlarm";
            this.m_tcOdiAlarm.StylePriority.UseTextAlignment = false;
            this.m_tcOdiAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcOdiAlarm.Weight = 1.7423487199611905;
            // 
            // m_tcTimAlarmRow
            // 
            this.m_tcTimAlarmRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcTimAlarmLabel,
            this.m_tcTimAlarm});
            this.m_tcTimAlarmRow.Name = "m_tcTimAlarmRow";
            this.m_tcTimAlarmRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcTimAlarmRow.StylePriority.UsePadding = false;
            this.m_tcTimAlarmRow.Weight = 0.8399995035810826;
            // 
            // m_tcTimAlarmLabel
            // 
            this.m_tcTimAlarmLabel.Name = "m_tcTimAlarmLabel";
            this.m_tcTimAlarmLabel.StylePriority.UseTextAlignment = false;
            this.m_tcTimAlarmLabel.Text = "TC-TIM-P:";
            this.m_tcTimAlarmLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcTimAlarmLabel.Weight = 1.5373664685495974;
            // 
            // m_tcTimAlarm
            // 
            this.m_tcTimAlarm.Name = "m_tcTimAlarm";
            this.m_tcTimAlarm.StylePriority.UseTextAlignment = false;
            this.m_tcTimAlarm.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcTimAlarm.Weight = 1.7423487199611905;
            // 
            // SonetSdhStsAuAlarmsReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_stsAuAlarms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tcmAlarms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
    }
}
