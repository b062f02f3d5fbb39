using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Pattern.Properties;

namespace Ralsanex.Protocol.Client.Pattern
{
	partial class BertResultsReportSection
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private DevExpress.XtraReports.UI.XRTable m_bertErrorsTable;
		private DevExpress.XtraReports.UI.XRTableRow m_bitErrorErrorRow;
		private DevExpress.XtraReports.UI.XRTableCell m_bitErrorLabel;
		private DevExpress.XtraReports.UI.XRTableCell m_bitErrorSecondsError;
		private DevExpress.XtraReports.UI.XRTableCell m_bitErrorCountError;
		private DevExpress.XtraReports.UI.XRTableCell m_bitErrorRateError;
		private DevExpress.XtraReports.UI.XRTableRow m_bitErrorSecondsCountRateRow;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
		private DevExpress.XtraReports.UI.XRTableCell m_bitErrorSecondsLabel;
		private DevExpress.XtraReports.UI.XRTableCell m_bitErrorCountLabel;
		private DevExpress.XtraReports.UI.XRTableCell m_bitErrorRateLabel;
		private DevExpress.XtraReports.UI.XRTableRow m_patternLossSecondsRow;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell10;
		private DevExpress.XtraReports.UI.XRTableCell m_secondsLabel;
		private DevExpress.XtraReports.UI.XRTableRow m_patternLossRow;
		private DevExpress.XtraReports.UI.XRTableCell m_patternLossLabel;
		private DevExpress.XtraReports.UI.XRTableCell m_patternLoss;
		private DevExpress.XtraReports.UI.XRTableRow m_separationRow;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell4;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell7;
		private DevExpress.XtraReports.UI.XRTableRow m_bertPassFailVerdictRow;
		private DevExpress.XtraReports.UI.XRTableCell m_bertverdictLabel;
		private DevExpress.XtraReports.UI.XRTableCell m_bertverdict;
		private DevExpress.XtraReports.UI.XRTableRow m_berResultDisabledRow;
		private DevExpress.XtraReports.UI.XRTableCell m_berResultDisabledCell;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_bertErrorsTable = new DevExpress.XtraReports.UI.XRTable();
			this.m_bertPassFailVerdictRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.m_bertverdictLabel = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_bertverdict = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_patternLossSecondsRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.xrTableCell10 = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_secondsLabel = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_patternLossRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.m_patternLossLabel = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_patternLoss = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_separationRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.xrTableCell4 = new DevExpress.XtraReports.UI.XRTableCell();
			this.xrTableCell5 = new DevExpress.XtraReports.UI.XRTableCell();
			this.xrTableCell6 = new DevExpress.XtraReports.UI.XRTableCell();
			this.xrTableCell7 = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_bitErrorSecondsCountRateRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_bitErrorSecondsLabel = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_bitErrorCountLabel = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_bitErrorRateLabel = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_bitErrorErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.m_bitErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_bitErrorSecondsError = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_bitErrorCountError = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_bitErrorRateError = new DevExpress.XtraReports.UI.XRTableCell();
			this.m_berResultDisabledRow = new DevExpress.XtraReports.UI.XRTableRow();
			this.m_berResultDisabledCell = new DevExpress.XtraReports.UI.XRTableCell();
			((System.ComponentModel.ISupportInitialize)(this.m_bertErrorsTable)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// m_detailBand
			// 
			this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_bertErrorsTable});
			this.m_detailBand.HeightF = 151f;
			// 
			// m_bertErrorsTable
			// 
			this.m_bertErrorsTable.Borders = DevExpress.XtraPrinting.BorderSide.None;
			this.m_bertErrorsTable.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
			this.m_bertErrorsTable.Name = "m_bertErrorsTable";
			this.m_bertErrorsTable.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_bertErrorsTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.m_bertPassFailVerdictRow,
            this.m_patternLossSecondsRow,
            this.m_patternLossRow,
            this.m_separationRow,
            this.m_bitErrorSecondsCountRateRow,
            this.m_bitErrorErrorRow,
            this.m_berResultDisabledRow});
			this.m_bertErrorsTable.SizeF = new System.Drawing.SizeF(575f, 141f);
			this.m_bertErrorsTable.StylePriority.UseBorders = false;
			this.m_bertErrorsTable.StylePriority.UsePadding = false;
			this.m_bertErrorsTable.StylePriority.UseTextAlignment = false;
			this.m_bertErrorsTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			// 
			// m_bertPassFailVerdictRow
			// 
			this.m_bertPassFailVerdictRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_bertverdictLabel,
            this.m_bertverdict});
			this.m_bertPassFailVerdictRow.Name = "m_bertPassFailVerdictRow";
			this.m_bertPassFailVerdictRow.Weight = 0.91636389059278748D;
			// 
			// m_bertverdictLabel
			// 
			this.m_bertverdictLabel.Name = "m_bertverdictLabel";
			this.m_bertverdictLabel.Text = "BERT Pass/Fail Verdict:";
			this.m_bertverdictLabel.Weight = 0.93639472178091123D;
			// 
			// m_bertverdict
			// 
			this.m_bertverdict.Name = "m_bertverdict";
			this.m_bertverdict.Weight = 2.1744065660974203D;
			// 
			// m_patternLossSecondsRow
			// 
			this.m_patternLossSecondsRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell10,
            this.m_secondsLabel});
			this.m_patternLossSecondsRow.Name = "m_patternLossSecondsRow";
			this.m_patternLossSecondsRow.Weight = 0.91636389059278748D;
			// 
			// xrTableCell10
			// 
			this.xrTableCell10.Name = "xrTableCell10";
			this.xrTableCell10.Weight = 0.93639472178091123D;
			// 
			// m_secondsLabel
			// 
			this.m_secondsLabel.Name = "m_secondsLabel";
			this.m_secondsLabel.Text = "Seconds";
			this.m_secondsLabel.Weight = 2.1744065660974203D;
			// 
			// m_patternLossRow
			// 
			this.m_patternLossRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_patternLossLabel,
            this.m_patternLoss});
			this.m_patternLossRow.Name = "m_patternLossRow";
			this.m_patternLossRow.Weight = 0.91636389059278748D;
			// 
			// m_patternLossLabel
			// 
			this.m_patternLossLabel.Name = "m_patternLossLabel";
			this.m_patternLossLabel.Text = "Pattern Loss:";
			this.m_patternLossLabel.Weight = 0.93639472178091123D;
			// 
			// m_patternLoss
			// 
			this.m_patternLoss.Name = "m_patternLoss";
			this.m_patternLoss.Weight = 2.1744065660974203D;
			// 
			// m_separationRow
			// 
			this.m_separationRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell4,
            this.xrTableCell5,
            this.xrTableCell6,
            this.xrTableCell7});
			this.m_separationRow.Name = "m_separationRow";
			this.m_separationRow.Weight = 0.65454563613770532D;
			// 
			// xrTableCell4
			// 
			this.xrTableCell4.Name = "xrTableCell4";
			this.xrTableCell4.Weight = 0.93639472178091123D;
			// 
			// xrTableCell5
			// 
			this.xrTableCell5.Name = "xrTableCell5";
			this.xrTableCell5.Weight = 0.70651168605524855D;
			// 
			// xrTableCell6
			// 
			this.xrTableCell6.Name = "xrTableCell6";
			this.xrTableCell6.Weight = 0.69124064532194612D;
			// 
			// xrTableCell7
			// 
			this.xrTableCell7.Name = "xrTableCell7";
			this.xrTableCell7.Weight = 0.77665423472022577D;
			// 
			// m_bitErrorSecondsCountRateRow
			// 
			this.m_bitErrorSecondsCountRateRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell2,
            this.m_bitErrorSecondsLabel,
            this.m_bitErrorCountLabel,
            this.m_bitErrorRateLabel});
			this.m_bitErrorSecondsCountRateRow.Name = "m_bitErrorSecondsCountRateRow";
			this.m_bitErrorSecondsCountRateRow.Weight = 0.91636389059278748D;
			// 
			// xrTableCell2
			// 
			this.xrTableCell2.Name = "xrTableCell2";
			this.xrTableCell2.Weight = 0.93639472178091123D;
			// 
			// m_bitErrorSecondsLabel
			// 
			this.m_bitErrorSecondsLabel.Name = "m_bitErrorSecondsLabel";
			this.m_bitErrorSecondsLabel.Text = "Seconds";
			this.m_bitErrorSecondsLabel.Weight = 0.70651168605524855D;
			// 
			// m_bitErrorCountLabel
			// 
			this.m_bitErrorCountLabel.Name = "m_bitErrorCountLabel";
			this.m_bitErrorCountLabel.Text = "Count";
			this.m_bitErrorCountLabel.Weight = 0.69124064532194612D;
			// 
			// m_bitErrorRateLabel
			// 
			this.m_bitErrorRateLabel.Name = "m_bitErrorRateLabel";
			this.m_bitErrorRateLabel.Text = "Rate";
			this.m_bitErrorRateLabel.Weight = 0.77665423472022577D;
			// 
			// m_bitErrorErrorRow
			// 
			this.m_bitErrorErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_bitErrorLabel,
            this.m_bitErrorSecondsError,
            this.m_bitErrorCountError,
            this.m_bitErrorRateError});
			this.m_bitErrorErrorRow.Name = "m_bitErrorErrorRow";
			this.m_bitErrorErrorRow.Weight = 0.91636389059278748D;
			// 
			// m_bitErrorLabel
			// 
			this.m_bitErrorLabel.Name = "m_bitErrorLabel";
			this.m_bitErrorLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_bitErrorLabel.StylePriority.UsePadding = false;
			this.m_bitErrorLabel.Text = "Bit Error:";
			this.m_bitErrorLabel.Weight = 0.93639472178091123D;
			// 
			// m_bitErrorSecondsError
			// 
			this.m_bitErrorSecondsError.Name = "m_bitErrorSecondsError";
			this.m_bitErrorSecondsError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_bitErrorSecondsError.StylePriority.UsePadding = false;
			this.m_bitErrorSecondsError.Weight = 0.70651168605524855D;
			// 
			// m_bitErrorCountError
			// 
			this.m_bitErrorCountError.Name = "m_bitErrorCountError";
			this.m_bitErrorCountError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_bitErrorCountError.StylePriority.UsePadding = false;
			this.m_bitErrorCountError.Weight = 0.69124064532194612D;
			// 
			// m_bitErrorRateError
			// 
			this.m_bitErrorRateError.Name = "m_bitErrorRateError";
			this.m_bitErrorRateError.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.m_bitErrorRateError.StylePriority.UsePadding = false;
			this.m_bitErrorRateError.Weight = 0.77665423472022577D;
			// 
			// m_berResultDisabledRow
			// 
			this.m_berResultDisabledRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_berResultDisabledCell});
			this.m_berResultDisabledRow.Name = "m_berResultDisabledRow";
			this.m_berResultDisabledRow.Weight = 0.91636389059278748D;
			// 
			// m_berResultDisabledCell
			// 
			this.m_berResultDisabledCell.Name = "m_berResultDisabledCell";
			this.m_berResultDisabledCell.Text = "Receiving Live Traffic – BER Monitoring Disabled";
			this.m_berResultDisabledCell.Weight = 3.1108012878783313D;
			// 
			// BertResultsReportSection
			// 
			this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
			this.Version = "10.2";
			((System.ComponentModel.ISupportInitialize)(this.m_bertErrorsTable)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}

		#endregion
	}
}
