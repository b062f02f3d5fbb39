/*
 * Lays out a report section as one 320 by 105 table of five label and value rows: start time,
 * duration, test status, pass/fail verdict and power recovery. The constructor runs
 * InitializeComponent before LoadStrings, so localized label texts replace the placeholder texts
 * set here.
 */
namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    using Ralsanex.Protocol.Application.Report;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    
    public partial class TestResultsReportSection : ApplicationReportSection, ITestResultsReportView
    {
        #region Protected Methods
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on explicit disposal; the base section is
            // disposed either way.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Equal row weights split the 105 height into five rows of 21; cell weights 1.051 and
        /// 1.191 make label and value columns of about 150 and 170 of the 320 width.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_testResults = new DevExpress.XtraReports.UI.XRTable();
            this.m_startTimeRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_startTimeLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_startTime = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_durationRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_durationLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_duration = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_testStatusRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_testStatusLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_testStatus = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_verdictRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_verdictLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_verdict = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_powerRecoveryRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_powerRecoveryLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_powerRecovery = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_testResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_testResults});
            this.m_detailBand.HeightF = 105F;
            // 
            // m_testResults
            // 
            this.m_testResults.LocationFloat = new DevExpress.Utils.PointFloat(36F, 0F);
            this.m_testResults.Name = "m_testResults";
            this.m_testResults.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.m_startTimeRow,
            this.m_durationRow,
            this.m_testStatusRow,
            this.m_verdictRow,
            this.m_powerRecoveryRow});
            this.m_testResults.SizeF = new System.Drawing.SizeF(320F, 105F);
            this.m_testResults.StylePriority.UseTextAlignment = false;
            this.m_testResults.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // m_startTimeRow
            // 
            this.m_startTimeRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_startTimeLabel,
            this.m_startTime});
            this.m_startTimeRow.Name = "m_startTimeRow";
            this.m_startTimeRow.Weight = 1D;
            // 
            // m_startTimeLabel
            // 
            this.m_startTimeLabel.Name = "m_startTimeLabel";
            this.m_startTimeLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_startTimeLabel.StylePriority.UsePadding = false;
            this.m_startTimeLabel.Text = "StartTime:";
            this.m_startTimeLabel.Weight = 1.0510949279729886D;
            // 
            // m_startTime
            // 
            this.m_startTime.Name = "m_startTime";
            this.m_startTime.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_startTime.StylePriority.UsePadding = false;
            this.m_startTime.Weight = 1.191240918369387D;
            // 
            // m_durationRow
            // 
            this.m_durationRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_durationLabel,
            this.m_duration});
            this.m_durationRow.Name = "m_durationRow";
            this.m_durationRow.Weight = 1D;
            // 
            // m_durationLabel
            // 
            this.m_durationLabel.Name = "m_durationLabel";
            this.m_durationLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_durationLabel.StylePriority.UsePadding = false;
            this.m_durationLabel.Text = "Duration:";
            this.m_durationLabel.Weight = 1.0510949279729886D;
            // 
            // m_duration
            // 
            this.m_duration.Name = "m_duration";
            this.m_duration.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_duration.StylePriority.UsePadding = false;
            this.m_duration.Weight = 1.191240918369387D;
            // 
            // m_testStatusRow
            // 
            this.m_testStatusRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_testStatusLabel,
            this.m_testStatus});
            this.m_testStatusRow.Name = "m_testStatusRow";
            this.m_testStatusRow.Weight = 1D;
            // 
            // m_testStatusLabel
            // 
            this.m_testStatusLabel.Name = "m_testStatusLabel";
            this.m_testStatusLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_testStatusLabel.StylePriority.UsePadding = false;
            this.m_testStatusLabel.Text = "Test Status:";
            this.m_testStatusLabel.Weight = 1.0510949279729886D;
            // 
            // m_testStatus
            // 
            this.m_testStatus.Name = "m_testStatus";
            this.m_testStatus.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_testStatus.StylePriority.UsePadding = false;
            this.m_testStatus.Weight = 1.191240918369387D;
            // 
            // m_verdictRow
            // 
            this.m_verdictRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_verdictLabel,
            this.m_verdict});
            this.m_verdictRow.Name = "m_verdictRow";
            this.m_verdictRow.Weight = 1D;
            // 
            // m_verdictLabel
            // 
            this.m_verdictLabel.Name = "m_verdictLabel";
            this.m_verdictLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_verdictLabel.StylePriority.UsePadding = false;
            this.m_verdictLabel.Text = "Pass/Fail Verdict:";
            this.m_verdictLabel.Weight = 1.0510949279729886D;
            // 
            // m_verdict
            // 
            this.m_verdict.Name = "m_verdict";
            this.m_verdict.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_verdict.StylePriority.UsePadding = false;
            this.m_verdict.Weight = 1.191240918369387D;
            // 
            // m_powerRecoveryRow
            // 
            this.m_powerRecoveryRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_powerRecoveryLabel,
            this.m_powerRecovery});
            this.m_powerRecoveryRow.Name = "m_powerRecoveryRow";
            this.m_powerRecoveryRow.Weight = 1D;
            // 
            // m_powerRecoveryLabel
            // 
            this.m_powerRecoveryLabel.Name = "m_powerRecoveryLabel";
            this.m_powerRecoveryLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_powerRecoveryLabel.StylePriority.UsePadding = false;
            this.m_powerRecoveryLabel.Text = "Power Recovery:";
            this.m_powerRecoveryLabel.Weight = 1.0510949279729886D;
            // 
            // m_powerRecovery
            // 
            this.m_powerRecovery.Name = "m_powerRecovery";
            this.m_powerRecovery.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_powerRecovery.StylePriority.UsePadding = false;
            this.m_powerRecovery.Weight = 1.191240918369387D;
            // 
            // TestResultsReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_testResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.XRTable m_testResults;
        private DevExpress.XtraReports.UI.XRTableRow m_startTimeRow;
        private DevExpress.XtraReports.UI.XRTableCell m_startTimeLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_startTime;
        private DevExpress.XtraReports.UI.XRTableRow m_durationRow;
        private DevExpress.XtraReports.UI.XRTableCell m_durationLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_duration;
        private DevExpress.XtraReports.UI.XRTableRow m_testStatusRow;
        private DevExpress.XtraReports.UI.XRTableCell m_testStatusLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_testStatus;
        private DevExpress.XtraReports.UI.XRTableRow m_verdictRow;
        private DevExpress.XtraReports.UI.XRTableCell m_verdictLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_verdict;
        private DevExpress.XtraReports.UI.XRTableRow m_powerRecoveryRow;
        private DevExpress.XtraReports.UI.XRTableCell m_powerRecoveryLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_powerRecovery;
        #endregion
    }
}
