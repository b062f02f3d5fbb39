using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace Ralsanex.Protocol.Client.Pattern
{
    partial class PatternBertDualRxErrorsReportSection
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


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
            this.m_P1BertErrors = new global::DevExpress.XtraReports.UI.XRTable();
            this.m_p1BitErrorErrorRow = new global::DevExpress.XtraReports.UI.XRTableRow();
            this.m_p1BitErrorErrorLabel = new global::DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1BitErrorSecondsError = new global::DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1BitErrorCountError = new global::DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1BitErrorRateError = new global::DevExpress.XtraReports.UI.XRTableCell();
            this.m_P2BertErrors = new global::DevExpress.XtraReports.UI.XRTable();
            this.m_p2BitErrorErrorRow = new global::DevExpress.XtraReports.UI.XRTableRow();
            this.m_p2BitErrorErrorLabel = new global::DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2BitErrorSecondsError = new global::DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2BitErrorCountError = new global::DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2BitErrorRateError = new global::DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow1 = new global::DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell1 = new global::DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1SecondsLabel = new global::DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1CountLabel = new global::DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1RateLabel = new global::DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow2 = new global::DevExpress.XtraReports.UI.XRTableRow();
            this.m_lblP1 = new global::DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow3 = new global::DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell2 = new global::DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2SecondsLabel = new global::DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2CountLabel = new global::DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2RateLabel = new global::DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow4 = new global::DevExpress.XtraReports.UI.XRTableRow();
            this.m_lblP2 = new global::DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_P1BertErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_P2BertErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new global::DevExpress.XtraReports.UI.XRControl[] {
            this.m_P2BertErrors,
            this.m_P1BertErrors});
            this.m_detailBand.HeightF = 150.5833F;
            // 
            // m_P1BertErrors
            // 
            this.m_P1BertErrors.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.m_P1BertErrors.Name = "m_P1BertErrors";
            this.m_P1BertErrors.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_P1BertErrors.Rows.AddRange(new global::DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow2,
            this.xrTableRow1,
            this.m_p1BitErrorErrorRow});
            this.m_P1BertErrors.SizeF = new System.Drawing.SizeF(620F, 63F);
            this.m_P1BertErrors.StylePriority.UsePadding = false;
            this.m_P1BertErrors.StylePriority.UseTextAlignment = false;
            this.m_P1BertErrors.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // m_p1BitErrorErrorRow
            // 
            this.m_p1BitErrorErrorRow.Cells.AddRange(new global::DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1BitErrorErrorLabel,
            this.m_p1BitErrorSecondsError,
            this.m_p1BitErrorCountError,
            this.m_p1BitErrorRateError});
            this.m_p1BitErrorErrorRow.Name = "m_p1BitErrorErrorRow";
            this.m_p1BitErrorErrorRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1BitErrorErrorRow.StylePriority.UsePadding = false;
            this.m_p1BitErrorErrorRow.Weight = 0.91636389059278734D;
            // 
            // m_p1BitErrorErrorLabel
            // 
            this.m_p1BitErrorErrorLabel.Name = "m_p1BitErrorErrorLabel";
            this.m_p1BitErrorErrorLabel.Text = "Bit Error:";
            this.m_p1BitErrorErrorLabel.Weight = 0.70243901324861813D;
            // 
            // m_p1BitErrorSecondsError
            // 
            this.m_p1BitErrorSecondsError.Name = "m_p1BitErrorSecondsError";
            this.m_p1BitErrorSecondsError.Weight = 0.80278740360996688D;
            // 
            // m_p1BitErrorCountError
            // 
            this.m_p1BitErrorCountError.Name = "m_p1BitErrorCountError";
            this.m_p1BitErrorCountError.Weight = 0.80278741636992929D;
            // 
            // m_p1BitErrorRateError
            // 
            this.m_p1BitErrorRateError.Name = "m_p1BitErrorRateError";
            this.m_p1BitErrorRateError.Weight = 0.80278745464981732D;
            // 
            // m_P2BertErrors
            // 
            this.m_P2BertErrors.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 87.58335F);
            this.m_P2BertErrors.Name = "m_P2BertErrors";
            this.m_P2BertErrors.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_P2BertErrors.Rows.AddRange(new global::DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow4,
            this.xrTableRow3,
            this.m_p2BitErrorErrorRow});
            this.m_P2BertErrors.SizeF = new System.Drawing.SizeF(620F, 63F);
            this.m_P2BertErrors.StylePriority.UsePadding = false;
            this.m_P2BertErrors.StylePriority.UseTextAlignment = false;
            this.m_P2BertErrors.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // m_p2BitErrorErrorRow
            // 
            this.m_p2BitErrorErrorRow.Cells.AddRange(new global::DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2BitErrorErrorLabel,
            this.m_p2BitErrorSecondsError,
            this.m_p2BitErrorCountError,
            this.m_p2BitErrorRateError});
            this.m_p2BitErrorErrorRow.Name = "m_p2BitErrorErrorRow";
            this.m_p2BitErrorErrorRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2BitErrorErrorRow.StylePriority.UsePadding = false;
            this.m_p2BitErrorErrorRow.Weight = 0.91636389059278734D;
            // 
            // m_p2BitErrorErrorLabel
            // 
            this.m_p2BitErrorErrorLabel.Name = "m_p2BitErrorErrorLabel";
            this.m_p2BitErrorErrorLabel.Text = "Bit Error:";
            this.m_p2BitErrorErrorLabel.Weight = 0.70243901324861813D;
            // 
            // m_p2BitErrorSecondsError
            // 
            this.m_p2BitErrorSecondsError.Name = "m_p2BitErrorSecondsError";
            this.m_p2BitErrorSecondsError.Weight = 0.80278740360996688D;
            // 
            // m_p2BitErrorCountError
            // 
            this.m_p2BitErrorCountError.Name = "m_p2BitErrorCountError";
            this.m_p2BitErrorCountError.Weight = 0.80278741636992929D;
            // 
            // m_p2BitErrorRateError
            // 
            this.m_p2BitErrorRateError.Name = "m_p2BitErrorRateError";
            this.m_p2BitErrorRateError.Weight = 0.80278745464981732D;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new global::DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell1,
            this.m_p1SecondsLabel,
            this.m_p1CountLabel,
            this.m_p1RateLabel});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 0.91636389059278734D;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.Weight = 0.70243901324861813D;
            // 
            // m_p1SecondsLabel
            // 
            this.m_p1SecondsLabel.Name = "m_p1SecondsLabel";
            this.m_p1SecondsLabel.Text = "Seconds:";
            this.m_p1SecondsLabel.Weight = 0.80278740360996688D;
            // 
            // m_p1CountLabel
            // 
            this.m_p1CountLabel.Name = "m_p1CountLabel";
            this.m_p1CountLabel.Text = "Count:";
            this.m_p1CountLabel.Weight = 0.80278741636992929D;
            // 
            // m_p1RateLabel
            // 
            this.m_p1RateLabel.Name = "m_p1RateLabel";
            this.m_p1RateLabel.Text = "Rate:";
            this.m_p1RateLabel.Weight = 0.80278745464981732D;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new global::DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblP1});
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 0.91636389059278734D;
            // 
            // m_lblP1
            // 
            this.m_lblP1.Name = "m_lblP1";
            this.m_lblP1.Text = "P1:";
            this.m_lblP1.Weight = 3.1108012878783318D;
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new global::DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell2,
            this.m_p2SecondsLabel,
            this.m_p2CountLabel,
            this.m_p2RateLabel});
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.Weight = 0.91636389059278734D;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.Name = "xrTableCell2";
            this.xrTableCell2.Weight = 0.70243901324861813D;
            // 
            // m_p2SecondsLabel
            // 
            this.m_p2SecondsLabel.Name = "m_p2SecondsLabel";
            this.m_p2SecondsLabel.Text = "Seconds:";
            this.m_p2SecondsLabel.Weight = 0.80278740360996688D;
            // 
            // m_p2CountLabel
            // 
            this.m_p2CountLabel.Name = "m_p2CountLabel";
            this.m_p2CountLabel.Text = "Count:";
            this.m_p2CountLabel.Weight = 0.80278741636992929D;
            // 
            // m_p2RateLabel
            // 
            this.m_p2RateLabel.Name = "m_p2RateLabel";
            this.m_p2RateLabel.Text = "Rate:";
            this.m_p2RateLabel.Weight = 0.80278745464981732D;
            // 
            // xrTableRow4
            // 
            this.xrTableRow4.Cells.AddRange(new global::DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblP2});
            this.xrTableRow4.Name = "xrTableRow4";
            this.xrTableRow4.Weight = 0.91636389059278734D;
            // 
            // m_lblP2
            // 
            this.m_lblP2.Name = "m_lblP2";
            this.m_lblP2.Text = "P2:";
            this.m_lblP2.Weight = 3.1108012878783318D;
            // 
            // PatternBertDualRxErrorsReportSection
            // 
            this.Bands.AddRange(new global::DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_P1BertErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_P2BertErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private XRTable m_P1BertErrors;
        private XRTableRow m_p1BitErrorErrorRow;
        private XRTableCell m_p1BitErrorErrorLabel;
        private XRTableCell m_p1BitErrorSecondsError;
        private XRTableCell m_p1BitErrorCountError;
        private XRTableCell m_p1BitErrorRateError;
        private XRTable m_P2BertErrors;
        private XRTableRow m_p2BitErrorErrorRow;
        private XRTableCell m_p2BitErrorErrorLabel;
        private XRTableCell m_p2BitErrorSecondsError;
        private XRTableCell m_p2BitErrorCountError;
        private XRTableCell m_p2BitErrorRateError;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell1;
        private XRTableCell m_p1SecondsLabel;
        private XRTableCell m_p1CountLabel;
        private XRTableCell m_p1RateLabel;
        private XRTableRow xrTableRow2;
        private XRTableCell m_lblP1;
        private XRTableRow xrTableRow3;
        private XRTableCell xrTableCell2;
        private XRTableCell m_p2SecondsLabel;
        private XRTableCell m_p2CountLabel;
        private XRTableCell m_p2RateLabel;
        private XRTableRow xrTableRow4;
        private XRTableCell m_lblP2;
    }
}
