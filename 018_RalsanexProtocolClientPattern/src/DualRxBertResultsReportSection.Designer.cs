using DevExpress.Utils;
using DevExpress.XtraReports.UI;

namespace Ralsanex.Protocol.Client.Pattern
{
    partial class DualRxBertResultsReportSection
    {
        #region Class

        #region Members

        private System.ComponentModel.IContainer components;

        private XRTable m_dualRxBertResultsTable;

        private XRTableRow xrTableRow7;

        private XRTableCell m_bertverdictLabel;

        private XRTableCell m_bertverdict;

        private XRTableRow xrTableRow2;

        private XRTableCell m_lblP1;

        private XRTableRow xrTableRow1;

        private XRTableCell xrTableCell1;

        private XRTableCell m_p1SecondsLabel;

        private XRTableRow m_p1PatternLossRow;

        private XRTableCell m_p1PatternLossLabel;

        private XRTableCell m_p1PatternLoss;

        private XRTableRow xrTableRow3;

        private XRTableCell xrTableCell2;

        private XRTableCell m_p1BitErrorSecondsLabel;

        private XRTableCell m_p1BitErrorCountLabel;

        private XRTableCell m_p1BitErrorRateLabel;

        private XRTableRow m_p1BitErrorRow;

        private XRTableCell m_p1BitErrorLabel;

        private XRTableCell m_p1BitSecondsError;

        private XRTableCell m_p1BitCountError;

        private XRTableCell m_p1BitRateError;

        private XRTableRow xrTableRow5;

        private XRTableCell m_lblP2;

        private XRTableRow xrTableRow4;

        private XRTableCell xrTableCell3;

        private XRTableCell m_p2SecondsLabel;

        private XRTableRow m_p2PatternLossRow;

        private XRTableCell m_p2PatternLossLabel;

        private XRTableCell m_p2PatternLoss;

        private XRTableRow xrTableRow6;

        private XRTableCell xrTableCell4;

        private XRTableCell m_p2BitErrorSecondsLabel;

        private XRTableCell m_p2BitErrorCountLabel;

        private XRTableCell m_p2BitErrorRateLabel;

        private XRTableRow m_p2BitErrorRow;

        private XRTableCell m_p2BitErrorLabel;

        private XRTableCell m_p2BitSecondsError;

        private XRTableCell m_p2BitCountError;

        private XRTableCell m_p2BitRateError;

        private XRTableRow xrTableRow9;

        private XRTableCell xrTableCell6;

        private XRTableRow xrTableRow10;

        private XRTableCell xrTableCell7;

        private XRTableRow m_receivingLiveTrafficRow;

        private XRTableCell m_receivingLiveTrafficCell;
        #endregion Members

        #region Methods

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


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_dualRxBertResultsTable = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow7 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_bertverdictLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_bertverdict = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow9 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lblP1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1SecondsLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1PatternLossRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p1PatternLossLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1PatternLoss = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1BitErrorSecondsLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1BitErrorCountLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1BitErrorRateLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1BitErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p1BitErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1BitSecondsError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1BitCountError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1BitRateError = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow10 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell7 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow5 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lblP2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2SecondsLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2PatternLossRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p2PatternLossLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2PatternLoss = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow6 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2BitErrorSecondsLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2BitErrorCountLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2BitErrorRateLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2BitErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p2BitErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2BitSecondsError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2BitCountError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2BitRateError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_receivingLiveTrafficRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_receivingLiveTrafficCell = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_dualRxBertResultsTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_dualRxBertResultsTable});
            this.m_detailBand.HeightF = 304F;
            this.m_detailBand.LockedInUserDesigner = true;
            // 
            // m_dualRxBertResultsTable
            // 
            this.m_dualRxBertResultsTable.Borders = ((DevExpress.XtraPrinting.BorderSide)(0));
            this.m_dualRxBertResultsTable.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.m_dualRxBertResultsTable.Name = "m_dualRxBertResultsTable";
            this.m_dualRxBertResultsTable.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_dualRxBertResultsTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow7,
            this.xrTableRow9,
            this.xrTableRow2,
            this.xrTableRow1,
            this.m_p1PatternLossRow,
            this.xrTableRow3,
            this.m_p1BitErrorRow,
            this.xrTableRow10,
            this.xrTableRow5,
            this.xrTableRow4,
            this.m_p2PatternLossRow,
            this.xrTableRow6,
            this.m_p2BitErrorRow,
            this.m_receivingLiveTrafficRow});
            this.m_dualRxBertResultsTable.SizeF = new System.Drawing.SizeF(580F, 294F);
            this.m_dualRxBertResultsTable.StylePriority.UseBorders = false;
            this.m_dualRxBertResultsTable.StylePriority.UsePadding = false;
            this.m_dualRxBertResultsTable.StylePriority.UseTextAlignment = false;
            this.m_dualRxBertResultsTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrTableRow7
            // 
            this.xrTableRow7.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_bertverdictLabel,
            this.m_bertverdict});
            this.xrTableRow7.Name = "xrTableRow7";
            this.xrTableRow7.Weight = 0.7515030465678941;
            // 
            // m_bertverdictLabel
            // 
            this.m_bertverdictLabel.Name = "m_bertverdictLabel";
            this.m_bertverdictLabel.Text = "BERT Pass/Fail Verdict:";
            this.m_bertverdictLabel.Weight = 0.644800222471859;
            // 
            // m_bertverdict
            // 
            this.m_bertverdict.Name = "m_bertverdict";
            this.m_bertverdict.Weight = 1.8071864760634226;
            // 
            // xrTableRow9
            // 
            this.xrTableRow9.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell6});
            this.xrTableRow9.Name = "xrTableRow9";
            this.xrTableRow9.Weight = 0.7515030331449124;
            // 
            // xrTableCell6
            // 
            this.xrTableCell6.Name = "xrTableCell6";
            this.xrTableCell6.Weight = 3.091933140761842;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblP1});
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 0.7515030331449124;
            // 
            // m_lblP1
            // 
            this.m_lblP1.Name = "m_lblP1";
            this.m_lblP1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_lblP1.StylePriority.UsePadding = false;
            this.m_lblP1.Text = "P1";
            this.m_lblP1.Weight = 3.091933140761842;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell1,
            this.m_p1SecondsLabel});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 0.7515030331449123;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrTableCell1.StylePriority.UsePadding = false;
            this.xrTableCell1.Weight = 0.8150766559614342;
            // 
            // m_p1SecondsLabel
            // 
            this.m_p1SecondsLabel.Name = "m_p1SecondsLabel";
            this.m_p1SecondsLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1SecondsLabel.StylePriority.UsePadding = false;
            this.m_p1SecondsLabel.Text = "Seconds";
            this.m_p1SecondsLabel.Weight = 2.2768564848004074;
            // 
            // m_p1PatternLossRow
            // 
            this.m_p1PatternLossRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1PatternLossLabel,
            this.m_p1PatternLoss});
            this.m_p1PatternLossRow.Name = "m_p1PatternLossRow";
            this.m_p1PatternLossRow.Weight = 0.7515030331449124;
            // 
            // m_p1PatternLossLabel
            // 
            this.m_p1PatternLossLabel.Name = "m_p1PatternLossLabel";
            this.m_p1PatternLossLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1PatternLossLabel.StylePriority.UsePadding = false;
            this.m_p1PatternLossLabel.Text = "Pattern Loss:";
            this.m_p1PatternLossLabel.Weight = 1.578250608169644;
            // 
            // m_p1PatternLoss
            // 
            this.m_p1PatternLoss.Name = "m_p1PatternLoss";
            this.m_p1PatternLoss.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1PatternLoss.StylePriority.UsePadding = false;
            this.m_p1PatternLoss.Weight = 1.5136825325921979;
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell2,
            this.m_p1BitErrorSecondsLabel,
            this.m_p1BitErrorCountLabel,
            this.m_p1BitErrorRateLabel});
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.Weight = 0.7515030616918594;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.Name = "xrTableCell2";
            this.xrTableCell2.Weight = 0.8180490206116269;
            // 
            // m_p1BitErrorSecondsLabel
            // 
            this.m_p1BitErrorSecondsLabel.Name = "m_p1BitErrorSecondsLabel";
            this.m_p1BitErrorSecondsLabel.Text = "Seconds";
            this.m_p1BitErrorSecondsLabel.Weight = 0.7685020988096791;
            // 
            // m_p1BitErrorCountLabel
            // 
            this.m_p1BitErrorCountLabel.Name = "m_p1BitErrorCountLabel";
            this.m_p1BitErrorCountLabel.Text = "Count";
            this.m_p1BitErrorCountLabel.Weight = 0.7475959337367998;
            // 
            // m_p1BitErrorRateLabel
            // 
            this.m_p1BitErrorRateLabel.Name = "m_p1BitErrorRateLabel";
            this.m_p1BitErrorRateLabel.Text = "Rate";
            this.m_p1BitErrorRateLabel.Weight = 0.7766542347202258;
            // 
            // m_p1BitErrorRow
            // 
            this.m_p1BitErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1BitErrorLabel,
            this.m_p1BitSecondsError,
            this.m_p1BitCountError,
            this.m_p1BitRateError});
            this.m_p1BitErrorRow.Name = "m_p1BitErrorRow";
            this.m_p1BitErrorRow.Weight = 0.7515030616918594;
            // 
            // m_p1BitErrorLabel
            // 
            this.m_p1BitErrorLabel.Name = "m_p1BitErrorLabel";
            this.m_p1BitErrorLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1BitErrorLabel.StylePriority.UsePadding = false;
            this.m_p1BitErrorLabel.Text = "Bit Error:";
            this.m_p1BitErrorLabel.Weight = 0.8180490206116269;
            // 
            // m_p1BitSecondsError
            // 
            this.m_p1BitSecondsError.Name = "m_p1BitSecondsError";
            this.m_p1BitSecondsError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1BitSecondsError.StylePriority.UsePadding = false;
            this.m_p1BitSecondsError.Weight = 0.7685020988096791;
            // 
            // m_p1BitCountError
            // 
            this.m_p1BitCountError.Name = "m_p1BitCountError";
            this.m_p1BitCountError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1BitCountError.StylePriority.UsePadding = false;
            this.m_p1BitCountError.Weight = 0.7475959337367998;
            // 
            // m_p1BitRateError
            // 
            this.m_p1BitRateError.Name = "m_p1BitRateError";
            this.m_p1BitRateError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1BitRateError.StylePriority.UsePadding = false;
            this.m_p1BitRateError.Weight = 0.7766542347202258;
            // 
            // xrTableRow10
            // 
            this.xrTableRow10.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell7});
            this.xrTableRow10.Name = "xrTableRow10";
            this.xrTableRow10.Weight = 0.7515030331449124;
            // 
            // xrTableCell7
            // 
            this.xrTableCell7.Name = "xrTableCell7";
            this.xrTableCell7.Weight = 3.081762853948251;
            // 
            // xrTableRow5
            // 
            this.xrTableRow5.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblP2});
            this.xrTableRow5.Name = "xrTableRow5";
            this.xrTableRow5.Weight = 0.7515030331449124;
            // 
            // m_lblP2
            // 
            this.m_lblP2.Name = "m_lblP2";
            this.m_lblP2.Text = "P2";
            this.m_lblP2.Weight = 3.081762853948251;
            // 
            // xrTableRow4
            // 
            this.xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell3,
            this.m_p2SecondsLabel});
            this.xrTableRow4.Name = "xrTableRow4";
            this.xrTableRow4.Weight = 0.7515030331449124;
            // 
            // xrTableCell3
            // 
            this.xrTableCell3.Name = "xrTableCell3";
            this.xrTableCell3.Weight = 0.8123955699404016;
            // 
            // m_p2SecondsLabel
            // 
            this.m_p2SecondsLabel.Name = "m_p2SecondsLabel";
            this.m_p2SecondsLabel.Text = "Sceonds";
            this.m_p2SecondsLabel.Weight = 2.2693672840078496;
            // 
            // m_p2PatternLossRow
            // 
            this.m_p2PatternLossRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2PatternLossLabel,
            this.m_p2PatternLoss});
            this.m_p2PatternLossRow.Name = "m_p2PatternLossRow";
            this.m_p2PatternLossRow.Weight = 0.7515030331449123;
            // 
            // m_p2PatternLossLabel
            // 
            this.m_p2PatternLossLabel.Name = "m_p2PatternLossLabel";
            this.m_p2PatternLossLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2PatternLossLabel.StylePriority.UsePadding = false;
            this.m_p2PatternLossLabel.Text = "Pattern Loss:";
            this.m_p2PatternLossLabel.Weight = 1.5717409668198188;
            // 
            // m_p2PatternLoss
            // 
            this.m_p2PatternLoss.Name = "m_p2PatternLoss";
            this.m_p2PatternLoss.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2PatternLoss.StylePriority.UsePadding = false;
            this.m_p2PatternLoss.Weight = 1.5100218871284325;
            // 
            // xrTableRow6
            // 
            this.xrTableRow6.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell4,
            this.m_p2BitErrorSecondsLabel,
            this.m_p2BitErrorCountLabel,
            this.m_p2BitErrorRateLabel});
            this.xrTableRow6.Name = "xrTableRow6";
            this.xrTableRow6.Weight = 0.7515030616918594;
            // 
            // xrTableCell4
            // 
            this.xrTableCell4.Name = "xrTableCell4";
            this.xrTableCell4.Weight = 0.8207671221786881;
            // 
            // m_p2BitErrorSecondsLabel
            // 
            this.m_p2BitErrorSecondsLabel.Name = "m_p2BitErrorSecondsLabel";
            this.m_p2BitErrorSecondsLabel.Text = "Seconds";
            this.m_p2BitErrorSecondsLabel.Weight = 0.7685023278690841;
            // 
            // m_p2BitErrorCountLabel
            // 
            this.m_p2BitErrorCountLabel.Name = "m_p2BitErrorCountLabel";
            this.m_p2BitErrorCountLabel.Text = "Count";
            this.m_p2BitErrorCountLabel.Weight = 0.7475957806172492;
            // 
            // m_p2BitErrorRateLabel
            // 
            this.m_p2BitErrorRateLabel.Name = "m_p2BitErrorRateLabel";
            this.m_p2BitErrorRateLabel.Text = "Rate";
            this.m_p2BitErrorRateLabel.Weight = 0.7766546940788774;
            // 
            // m_p2BitErrorRow
            // 
            this.m_p2BitErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2BitErrorLabel,
            this.m_p2BitSecondsError,
            this.m_p2BitCountError,
            this.m_p2BitRateError});
            this.m_p2BitErrorRow.Name = "m_p2BitErrorRow";
            this.m_p2BitErrorRow.Weight = 0.7515032664601938;
            // 
            // m_p2BitErrorLabel
            // 
            this.m_p2BitErrorLabel.Name = "m_p2BitErrorLabel";
            this.m_p2BitErrorLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2BitErrorLabel.StylePriority.UsePadding = false;
            this.m_p2BitErrorLabel.Text = "Bit Error:";
            this.m_p2BitErrorLabel.Weight = 0.8207671221786881;
            // 
            // m_p2BitSecondsError
            // 
            this.m_p2BitSecondsError.Name = "m_p2BitSecondsError";
            this.m_p2BitSecondsError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2BitSecondsError.StylePriority.UsePadding = false;
            this.m_p2BitSecondsError.Weight = 0.7685023278690841;
            // 
            // m_p2BitCountError
            // 
            this.m_p2BitCountError.Name = "m_p2BitCountError";
            this.m_p2BitCountError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2BitCountError.StylePriority.UsePadding = false;
            this.m_p2BitCountError.Weight = 0.7475957806172492;
            // 
            // m_p2BitRateError
            // 
            this.m_p2BitRateError.Name = "m_p2BitRateError";
            this.m_p2BitRateError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2BitRateError.StylePriority.UsePadding = false;
            this.m_p2BitRateError.Weight = 0.7766546940788774;
            // 
            // m_receivingLiveTrafficRow
            // 
            this.m_receivingLiveTrafficRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_receivingLiveTrafficCell});
            this.m_receivingLiveTrafficRow.Name = "m_receivingLiveTrafficRow";
            this.m_receivingLiveTrafficRow.Weight = 0.7515032664601938;
            // 
            // m_receivingLiveTrafficCell
            // 
            this.m_receivingLiveTrafficCell.Name = "m_receivingLiveTrafficCell";
            this.m_receivingLiveTrafficCell.Text = "Receiving Live Traffic – BER Monitoring Disabled";
            this.m_receivingLiveTrafficCell.Weight = 3.113519924743899;
            // 
            // DualRxBertResultsReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_dualRxBertResultsTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion Methods
        #endregion Class
    }
}
