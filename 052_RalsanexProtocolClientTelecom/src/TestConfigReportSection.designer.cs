namespace Ralsanex.Protocol.Client.Telecom
{
    partial class TestConfigReportSection
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraReports.UI.XRTable m_tableBitError;
        private DevExpress.XtraReports.UI.XRTableRow m_tcBitErrorVerdictRow;
        private DevExpress.XtraReports.UI.XRTableCell m_tcBitErrorVerdict;
        private DevExpress.XtraReports.UI.XRTableCell m_tcBitErrorVerdictValue;
        private DevExpress.XtraReports.UI.XRTableRow m_tcBitErrorBerThresholdRow;
        private DevExpress.XtraReports.UI.XRTableCell m_tcBitErrorBerThreshold;
        private DevExpress.XtraReports.UI.XRTableCell m_tcBitErrorBerThresholdValue;
        private DevExpress.XtraReports.UI.XRTableRow m_bitErrorRow;
        private DevExpress.XtraReports.UI.XRTableCell m_bitErrorCell;
        private DevExpress.XtraReports.UI.XRTableRow m_serviceDisruptionRow;
        private DevExpress.XtraReports.UI.XRTableCell m_serviceDisruptionCell;
        private DevExpress.XtraReports.UI.XRTableRow m_tcMonitoredDefectRow;
        private DevExpress.XtraReports.UI.XRTableCell m_tcMonitoredDefect;
        private DevExpress.XtraReports.UI.XRTableCell m_tcMonitoredDefectValue;
        private DevExpress.XtraReports.UI.XRTableRow m_tcSdtNoDefectTimeRow;
        private DevExpress.XtraReports.UI.XRTableCell m_tcSdtNoDefectTime;
        private DevExpress.XtraReports.UI.XRTableCell m_tcSdtNoDefectTimeValue;
        private DevExpress.XtraReports.UI.XRTableRow m_tcSdtVerdictRow;
        private DevExpress.XtraReports.UI.XRTableCell m_tcSdtVerdictValue;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow14;
        private DevExpress.XtraReports.UI.XRTableCell m_tcSdtThreshold;
        private DevExpress.XtraReports.UI.XRTableCell m_tcSdtThresholdValue;
        private DevExpress.XtraReports.UI.XRTableCell m_tcSdtVerdict;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        private DevExpress.XtraReports.UI.XRTableCell m_other;
        private DevExpress.XtraReports.UI.XRTableRow m_tcReiLComputationMethodRow;
        private DevExpress.XtraReports.UI.XRTableCell m_tcReiLComputationMethod;
        private DevExpress.XtraReports.UI.XRTableCell m_tcReiLComputationMethodValue;
        private DevExpress.XtraReports.UI.XRTableRow m_tcOverwriteSTS1FixedStuffColumnsRow;
        private DevExpress.XtraReports.UI.XRTableCell m_tcOverwriteSTS1FixedStuffColumns;
        private DevExpress.XtraReports.UI.XRTableCell m_tcOverwriteSTS1FixedStuffColumnsValue;
        private DevExpress.XtraReports.UI.XRTableRow m_tcSynchronizationStatusMessageRow;
        private DevExpress.XtraReports.UI.XRTableCell m_tcSynchronizationStatusMessage;
        private DevExpress.XtraReports.UI.XRTableCell m_tcSynchronizationStatusMessageValue;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tableBitError = new DevExpress.XtraReports.UI.XRTable();
            this.m_bitErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_bitErrorCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcBitErrorVerdictRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcBitErrorVerdict = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcBitErrorVerdictValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcBitErrorBerThresholdRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcBitErrorBerThreshold = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcBitErrorBerThresholdValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_serviceDisruptionRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_serviceDisruptionCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcMonitoredDefectRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcMonitoredDefect = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcMonitoredDefectValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcSdtNoDefectTimeRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcSdtNoDefectTime = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcSdtNoDefectTimeValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcSdtVerdictRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcSdtVerdict = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcSdtVerdictValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow14 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcSdtThreshold = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcSdtThresholdValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_other = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcReiLComputationMethodRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcReiLComputationMethod = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcReiLComputationMethodValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcOverwriteSTS1FixedStuffColumnsRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcOverwriteSTS1FixedStuffColumns = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcOverwriteSTS1FixedStuffColumnsValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcSynchronizationStatusMessageRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcSynchronizationStatusMessage = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcSynchronizationStatusMessageValue = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_tableBitError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_tableBitError});
            this.m_detailBand.HeightF = 310F;
            // 
            // m_xrlblSectionTitle
            // 
            this.m_xrlblSectionTitle.BackColor = System.Drawing.Color.Transparent;
            this.m_xrlblSectionTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.m_xrlblSectionTitle.StylePriority.UseBackColor = false;
            this.m_xrlblSectionTitle.StylePriority.UseFont = false;
            this.m_xrlblSectionTitle.StylePriority.UseForeColor = false;
            this.m_xrlblSectionTitle.StylePriority.UsePadding = false;
            // 
            // m_tableBitError
            // 
            this.m_tableBitError.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 10.00001F);
            this.m_tableBitError.Name = "m_tableBitError";
            this.m_tableBitError.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.m_bitErrorRow,
            this.m_tcBitErrorVerdictRow,
            this.m_tcBitErrorBerThresholdRow,
            this.m_serviceDisruptionRow,
            this.m_tcMonitoredDefectRow,
            this.m_tcSdtNoDefectTimeRow,
            this.m_tcSdtVerdictRow,
            this.xrTableRow14,
            this.xrTableRow3,
            this.m_tcReiLComputationMethodRow,
            this.m_tcOverwriteSTS1FixedStuffColumnsRow,
            this.m_tcSynchronizationStatusMessageRow});
            this.m_tableBitError.SizeF = new System.Drawing.SizeF(569.7916F, 300F);
            this.m_tableBitError.StylePriority.UseTextAlignment = false;
            this.m_tableBitError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // m_bitErrorRow
            // 
            this.m_bitErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_bitErrorCell});
            this.m_bitErrorRow.Name = "m_bitErrorRow";
            this.m_bitErrorRow.Weight = 1D;
            // 
            // m_bitErrorCell
            // 
            this.m_bitErrorCell.Name = "m_bitErrorCell";
            this.m_bitErrorCell.StylePriority.UseFont = false;
            this.m_bitErrorCell.Text = "[Bit Error]";
            this.m_bitErrorCell.Weight = 2.4052980026089146D;
            // 
            // m_tcBitErrorVerdictRow
            // 
            this.m_tcBitErrorVerdictRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcBitErrorVerdict,
            this.m_tcBitErrorVerdictValue});
            this.m_tcBitErrorVerdictRow.Name = "m_tcBitErrorVerdictRow";
            this.m_tcBitErrorVerdictRow.Weight = 1D;
            // 
            // m_tcBitErrorVerdict
            // 
            this.m_tcBitErrorVerdict.Name = "m_tcBitErrorVerdict";
            this.m_tcBitErrorVerdict.Text = "[Pass/Fail Verdict]";
            this.m_tcBitErrorVerdict.Weight = 0.8065208264571236D;
            // 
            // m_tcBitErrorVerdictValue
            // 
            this.m_tcBitErrorVerdictValue.Name = "m_tcBitErrorVerdictValue";
            this.m_tcBitErrorVerdictValue.Weight = 1.5987771761517906D;
            // 
            // m_tcBitErrorBerThresholdRow
            // 
            this.m_tcBitErrorBerThresholdRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcBitErrorBerThreshold,
            this.m_tcBitErrorBerThresholdValue});
            this.m_tcBitErrorBerThresholdRow.Name = "m_tcBitErrorBerThresholdRow";
            this.m_tcBitErrorBerThresholdRow.Weight = 1D;
            // 
            // m_tcBitErrorBerThreshold
            // 
            this.m_tcBitErrorBerThreshold.Name = "m_tcBitErrorBerThreshold";
            this.m_tcBitErrorBerThreshold.Text = "[BER Threshold]";
            this.m_tcBitErrorBerThreshold.Weight = 0.8065208908700304D;
            // 
            // m_tcBitErrorBerThresholdValue
            // 
            this.m_tcBitErrorBerThresholdValue.Name = "m_tcBitErrorBerThresholdValue";
            this.m_tcBitErrorBerThresholdValue.Weight = 1.5987771117388838D;
            // 
            // m_serviceDisruptionRow
            // 
            this.m_serviceDisruptionRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_serviceDisruptionCell});
            this.m_serviceDisruptionRow.Name = "m_serviceDisruptionRow";
            this.m_serviceDisruptionRow.Weight = 1D;
            // 
            // m_serviceDisruptionCell
            // 
            this.m_serviceDisruptionCell.Name = "m_serviceDisruptionCell";
            this.m_serviceDisruptionCell.Text = "[Service Disruption]";
            this.m_serviceDisruptionCell.Weight = 2.4052980026089146D;
            // 
            // m_tcMonitoredDefectRow
            // 
            this.m_tcMonitoredDefectRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcMonitoredDefect,
            this.m_tcMonitoredDefectValue});
            this.m_tcMonitoredDefectRow.Name = "m_tcMonitoredDefectRow";
            this.m_tcMonitoredDefectRow.Weight = 1D;
            // 
            // m_tcMonitoredDefect
            // 
            this.m_tcMonitoredDefect.Name = "m_tcMonitoredDefect";
            this.m_tcMonitoredDefect.Text = "[Monitored Defect]";
            this.m_tcMonitoredDefect.Weight = 0.8065208659632016D;
            // 
            // m_tcMonitoredDefectValue
            // 
            this.m_tcMonitoredDefectValue.Name = "m_tcMonitoredDefectValue";
            this.m_tcMonitoredDefectValue.Weight = 1.5987771366457126D;
            // 
            // m_tcSdtNoDefectTimeRow
            // 
            this.m_tcSdtNoDefectTimeRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcSdtNoDefectTime,
            this.m_tcSdtNoDefectTimeValue});
            this.m_tcSdtNoDefectTimeRow.Name = "m_tcSdtNoDefectTimeRow";
            this.m_tcSdtNoDefectTimeRow.Weight = 1D;
            // 
            // m_tcSdtNoDefectTime
            // 
            this.m_tcSdtNoDefectTime.Name = "m_tcSdtNoDefectTime";
            this.m_tcSdtNoDefectTime.Text = "[No Defect Time (ms)]";
            this.m_tcSdtNoDefectTime.Weight = 0.8065208908700304D;
            // 
            // m_tcSdtNoDefectTimeValue
            // 
            this.m_tcSdtNoDefectTimeValue.Name = "m_tcSdtNoDefectTimeValue";
            this.m_tcSdtNoDefectTimeValue.Weight = 1.598777111738884D;
            // 
            // m_tcSdtVerdictRow
            // 
            this.m_tcSdtVerdictRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcSdtVerdict,
            this.m_tcSdtVerdictValue});
            this.m_tcSdtVerdictRow.Name = "m_tcSdtVerdictRow";
            this.m_tcSdtVerdictRow.Weight = 1D;
            // 
            // m_tcSdtVerdict
            // 
            this.m_tcSdtVerdict.Name = "m_tcSdtVerdict";
            this.m_tcSdtVerdict.Text = "[Pass/Fail Verdict]";
            this.m_tcSdtVerdict.Weight = 0.8065208659632018D;
            // 
            // m_tcSdtVerdictValue
            // 
            this.m_tcSdtVerdictValue.Name = "m_tcSdtVerdictValue";
            this.m_tcSdtVerdictValue.Weight = 1.5987771366457129D;
            // 
            // xrTableRow14
            // 
            this.xrTableRow14.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcSdtThreshold,
            this.m_tcSdtThresholdValue});
            this.xrTableRow14.Name = "xrTableRow14";
            this.xrTableRow14.Weight = 1D;
            // 
            // m_tcSdtThreshold
            // 
            this.m_tcSdtThreshold.Name = "m_tcSdtThreshold";
            this.m_tcSdtThreshold.Text = "[SDT Threshold (ms)]";
            this.m_tcSdtThreshold.Weight = 0.8065208908700305D;
            // 
            // m_tcSdtThresholdValue
            // 
            this.m_tcSdtThresholdValue.Name = "m_tcSdtThresholdValue";
            this.m_tcSdtThresholdValue.Weight = 1.5987771117388838D;
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_other});
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.Weight = 1D;
            // 
            // m_other
            // 
            this.m_other.Name = "m_other";
            this.m_other.Text = "[Other]";
            this.m_other.Weight = 2.4052980026089146D;
            // 
            // m_tcReiLComputationMethodRow
            // 
            this.m_tcReiLComputationMethodRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcReiLComputationMethod,
            this.m_tcReiLComputationMethodValue});
            this.m_tcReiLComputationMethodRow.Name = "m_tcReiLComputationMethodRow";
            this.m_tcReiLComputationMethodRow.Weight = 1D;
            // 
            // m_tcReiLComputationMethod
            // 
            this.m_tcReiLComputationMethod.Name = "m_tcReiLComputationMethod";
            this.m_tcReiLComputationMethod.Text = "[REI-L Computation Method]";
            this.m_tcReiLComputationMethod.Weight = 0.9604247745237111D;
            // 
            // m_tcReiLComputationMethodValue
            // 
            this.m_tcReiLComputationMethodValue.Multiline = true;
            this.m_tcReiLComputationMethodValue.Name = "m_tcReiLComputationMethodValue";
            this.m_tcReiLComputationMethodValue.Weight = 1.4448732280852032D;
            // 
            // m_tcOverwriteSTS1FixedStuffColumnsRow
            // 
            this.m_tcOverwriteSTS1FixedStuffColumnsRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcOverwriteSTS1FixedStuffColumns,
            this.m_tcOverwriteSTS1FixedStuffColumnsValue});
            this.m_tcOverwriteSTS1FixedStuffColumnsRow.Name = "m_tcOverwriteSTS1FixedStuffColumnsRow";
            this.m_tcOverwriteSTS1FixedStuffColumnsRow.Weight = 1D;
            // 
            // m_tcOverwriteSTS1FixedStuffColumns
            // 
            this.m_tcOverwriteSTS1FixedStuffColumns.Name = "m_tcOverwriteSTS1FixedStuffColumns";
            this.m_tcOverwriteSTS1FixedStuffColumns.Text = "[Overwrite STS-1 Fixed Stuff Columns]";
            this.m_tcOverwriteSTS1FixedStuffColumns.Weight = 0.9604247745237111D;
            // 
            // m_tcOverwriteSTS1FixedStuffColumnsValue
            // 
            this.m_tcOverwriteSTS1FixedStuffColumnsValue.Multiline = true;
            this.m_tcOverwriteSTS1FixedStuffColumnsValue.Name = "m_tcOverwriteSTS1FixedStuffColumnsValue";
            this.m_tcOverwriteSTS1FixedStuffColumnsValue.Weight = 1.4448732280852032D;
            // 
            // m_tcSynchronizationStatusMessageRow
            // 
            this.m_tcSynchronizationStatusMessageRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcSynchronizationStatusMessage,
            this.m_tcSynchronizationStatusMessageValue});
            this.m_tcSynchronizationStatusMessageRow.Name = "m_tcSynchronizationStatusMessageRow";
            this.m_tcSynchronizationStatusMessageRow.Weight = 1D;
            // 
            // m_tcSynchronizationStatusMessage
            // 
            this.m_tcSynchronizationStatusMessage.Name = "m_tcSynchronizationStatusMessage";
            this.m_tcSynchronizationStatusMessage.Text = "[Synchronization Status Message (S1)]";
            this.m_tcSynchronizationStatusMessage.Weight = 0.9604247745237111D;
            // 
            // m_tcSynchronizationStatusMessageValue
            // 
            this.m_tcSynchronizationStatusMessageValue.Multiline = true;
            this.m_tcSynchronizationStatusMessageValue.Name = "m_tcSynchronizationStatusMessageValue";
            this.m_tcSynchronizationStatusMessageValue.Weight = 1.4448732280852032D;
            // 
            // TestConfigReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_tableBitError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

    }
}
