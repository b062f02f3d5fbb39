namespace Ralsanex.Protocol.Client.SonetSdh
{
    partial class SonetSdhSectionLineRsMsErrorsReportSection
    {	
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.m_sectionLineRsMsErrors = new DevExpress.XtraReports.UI.XRTable();
            this.m_fasErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_fasErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_fasSecondsError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_fasCountError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_fasRateError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_b1ErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_b1ErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_b1SecondsError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_b1CountError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_b1RateError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_b2ErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_b2ErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_b2SecondsError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_b2CountError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_b2RateError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_reiErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_reiErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_reiSeondsError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_reiCountError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_reiRateError = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_secondsLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_countLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_rateLabel = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_sectionLineRsMsErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_sectionLineRsMsErrors});
            this.m_detailBand.HeightF = 115F;
            // 
            // m_sectionLineRsMsErrors
            // 
            this.m_sectionLineRsMsErrors.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.m_sectionLineRsMsErrors.Name = "m_sectionLineRsMsErrors";
            this.m_sectionLineRsMsErrors.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_sectionLineRsMsErrors.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1,
            this.m_fasErrorRow,
            this.m_b1ErrorRow,
            this.m_b2ErrorRow,
            this.m_reiErrorRow});
            this.m_sectionLineRsMsErrors.SizeF = new System.Drawing.SizeF(620F, 105F);
            this.m_sectionLineRsMsErrors.StylePriority.UsePadding = false;
            this.m_sectionLineRsMsErrors.StylePriority.UseTextAlignment = false;
            this.m_sectionLineRsMsErrors.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // m_fasErrorRow
            // 
            this.m_fasErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_fasErrorLabel,
            this.m_fasSecondsError,
            this.m_fasCountError,
            this.m_fasRateError});
            this.m_fasErrorRow.Name = "m_fasErrorRow";
            this.m_fasErrorRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_fasErrorRow.StylePriority.UsePadding = false;
            this.m_fasErrorRow.Weight = 0.77538489876565794;
            // 
            // m_fasErrorLabel
            // 
            this.m_fasErrorLabel.Name = "m_fasErrorLabel";
            this.m_fasErrorLabel.StylePriority.UseTextAlignment = false;
            this.m_fasErrorLabel.Text = "FAS:";
            this.m_fasErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_fasErrorLabel.Weight = 0.85351388485509082;
            // 
            // m_fasSecondsError
            // 
            this.m_fasSecondsError.Name = "m_fasSecondsError";
            this.m_fasSecondsError.StylePriority.UseTextAlignment = false;
            this.m_fasSecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_fasSecondsError.Weight = 0.975444302104418;
            // 
            // m_fasCountError
            // 
            this.m_fasCountError.Name = "m_fasCountError";
            this.m_fasCountError.StylePriority.UseTextAlignment = false;
            this.m_fasCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_fasCountError.Weight = 0.97544443536085021;
            // 
            // m_fasRateError
            // 
            this.m_fasRateError.Name = "m_fasRateError";
            this.m_fasRateError.StylePriority.UseTextAlignment = false;
            this.m_fasRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_fasRateError.Weight = 0.97544437415091967;
            // 
            // m_b1ErrorRow
            // 
            this.m_b1ErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_b1ErrorLabel,
            this.m_b1SecondsError,
            this.m_b1CountError,
            this.m_b1RateError});
            this.m_b1ErrorRow.Name = "m_b1ErrorRow";
            this.m_b1ErrorRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_b1ErrorRow.StylePriority.UsePadding = false;
            this.m_b1ErrorRow.Weight = 0.77538489876549591;
            // 
            // m_b1ErrorLabel
            // 
            this.m_b1ErrorLabel.Name = "m_b1ErrorLabel";
            this.m_b1ErrorLabel.StylePriority.UseTextAlignment = false;
            this.m_b1ErrorLabel.Text = "B1:";
            this.m_b1ErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_b1ErrorLabel.Weight = 0.85351388485509082;
            // 
            // m_b1SecondsError
            // 
            this.m_b1SecondsError.Name = "m_b1SecondsError";
            this.m_b1SecondsError.StylePriority.UseTextAlignment = false;
            this.m_b1SecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_b1SecondsError.Weight = 0.975444302104418;
            // 
            // m_b1CountError
            // 
            this.m_b1CountError.Name = "m_b1CountError";
            this.m_b1CountError.StylePriority.UseTextAlignment = false;
            this.m_b1CountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_b1CountError.Weight = 0.97544443536085021;
            // 
            // m_b1RateError
            // 
            this.m_b1RateError.Name = "m_b1RateError";
            this.m_b1RateError.StylePriority.UseTextAlignment = false;
            this.m_b1RateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_b1RateError.Weight = 0.97544437415091967;
            // 
            // m_b2ErrorRow
            // 
            this.m_b2ErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_b2ErrorLabel,
            this.m_b2SecondsError,
            this.m_b2CountError,
            this.m_b2RateError});
            this.m_b2ErrorRow.Name = "m_b2ErrorRow";
            this.m_b2ErrorRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_b2ErrorRow.StylePriority.UsePadding = false;
            this.m_b2ErrorRow.Weight = 0.77538489876565794;
            // 
            // m_b2ErrorLabel
            // 
            this.m_b2ErrorLabel.Name = "m_b2ErrorLabel";
            this.m_b2ErrorLabel.StylePriority.UseTextAlignment = false;
            this.m_b2ErrorLabel.Text = "B2:";
            this.m_b2ErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_b2ErrorLabel.Weight = 0.85351388485509082;
            // 
            // m_b2SecondsError
            // 
            this.m_b2SecondsError.Name = "m_b2SecondsError";
            this.m_b2SecondsError.StylePriority.UseTextAlignment = false;
            this.m_b2SecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_b2SecondsError.Weight = 0.975444302104418;
            // 
            // m_b2CountError
            // 
            this.m_b2CountError.Name = "m_b2CountError";
            this.m_b2CountError.StylePriority.UseTextAlignment = false;
            this.m_b2CountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_b2CountError.Weight = 0.97544443536085021;
            // 
            // m_b2RateError
            // 
            this.m_b2RateError.Name = "m_b2RateError";
            this.m_b2RateError.StylePriority.UseTextAlignment = false;
            this.m_b2RateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_b2RateError.Weight = 0.97544437415091967;
            // 
            // m_reiErrorRow
            // 
            this.m_reiErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_reiErrorLabel,
            this.m_reiSeondsError,
            this.m_reiCountError,
            this.m_reiRateError});
            this.m_reiErrorRow.Name = "m_reiErrorRow";
            this.m_reiErrorRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_reiErrorRow.StylePriority.UsePadding = false;
            this.m_reiErrorRow.Weight = 0.77538489876565794;
            // 
            // m_reiErrorLabel
            // 
            this.m_reiErrorLabel.Name = "m_reiErrorLabel";
            this.m_reiErrorLabel.StylePriority.UseTextAlignment = false;
            this.m_reiErrorLabel.Text = "REI:";
            this.m_reiErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_reiErrorLabel.Weight = 0.85351388485509082;
            // 
            // m_reiSeondsError
            // 
            this.m_reiSeondsError.Name = "m_reiSeondsError";
            this.m_reiSeondsError.StylePriority.UseTextAlignment = false;
            this.m_reiSeondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_reiSeondsError.Weight = 0.975444302104418;
            // 
            // m_reiCountError
            // 
            this.m_reiCountError.Name = "m_reiCountError";
            this.m_reiCountError.StylePriority.UseTextAlignment = false;
            this.m_reiCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_reiCountError.Weight = 0.97544443536085021;
            // 
            // m_reiRateError
            // 
            this.m_reiRateError.Name = "m_reiRateError";
            this.m_reiRateError.StylePriority.UseTextAlignment = false;
            this.m_reiRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_reiRateError.Weight = 0.97544437415091967;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell1,
            this.m_secondsLabel,
            this.m_countLabel,
            this.m_rateLabel});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 0.77538489876565794;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.Weight = 0.85351388485509082;
            // 
            // m_secondsLabel
            // 
            this.m_secondsLabel.Name = "m_secondsLabel";
            this.m_secondsLabel.Text = "Seconds:";
            this.m_secondsLabel.Weight = 0.975444302104418;
            // 
            // m_countLabel
            // 
            this.m_countLabel.Name = "m_countLabel";
            this.m_countLabel.Text = "Count:";
            this.m_countLabel.Weight = 0.97544443536085021;
            // 
            // m_rateLabel
            // 
            this.m_rateLabel.Name = "m_rateLabel";
            this.m_rateLabel.Text = "Rate:";
            this.m_rateLabel.Weight = 0.97544437415091967;
            // 
            // SonetSdhSectionLineRsMsErrorsReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_sectionLineRsMsErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private DevExpress.XtraReports.UI.XRTable m_sectionLineRsMsErrors;
        private DevExpress.XtraReports.UI.XRTableRow m_fasErrorRow;
        private DevExpress.XtraReports.UI.XRTableCell m_fasErrorLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_fasSecondsError;
        private DevExpress.XtraReports.UI.XRTableCell m_fasCountError;
        private DevExpress.XtraReports.UI.XRTableCell m_fasRateError;
        private DevExpress.XtraReports.UI.XRTableRow m_b1ErrorRow;
        private DevExpress.XtraReports.UI.XRTableCell m_b1ErrorLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_b1SecondsError;
        private DevExpress.XtraReports.UI.XRTableCell m_b1CountError;
        private DevExpress.XtraReports.UI.XRTableCell m_b1RateError;
        private DevExpress.XtraReports.UI.XRTableRow m_b2ErrorRow;
        private DevExpress.XtraReports.UI.XRTableCell m_b2ErrorLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_b2SecondsError;
        private DevExpress.XtraReports.UI.XRTableCell m_b2CountError;
        private DevExpress.XtraReports.UI.XRTableCell m_b2RateError;
        private DevExpress.XtraReports.UI.XRTableRow m_reiErrorRow;
        private DevExpress.XtraReports.UI.XRTableCell m_reiErrorLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_reiSeondsError;
        private DevExpress.XtraReports.UI.XRTableCell m_reiCountError;
        private DevExpress.XtraReports.UI.XRTableCell m_reiRateError;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell m_secondsLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_countLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_rateLabel;
    }
}
