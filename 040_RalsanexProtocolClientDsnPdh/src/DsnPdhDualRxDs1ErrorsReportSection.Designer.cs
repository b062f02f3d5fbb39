namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class DsnPdhDualRxDs1ErrorsReportSection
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

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_p1Ds1Errors = new DevExpress.XtraReports.UI.XRTable();
            this.m_p1FramingBitErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p1FramingBitErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1FramingBitSecondsError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1FramingBitCountError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1FramingBitRateError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1Crc6ErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p1Crc6ErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1Crc6SecondsError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1Crc6CountError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1Crc6RateError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2Ds1Errors = new DevExpress.XtraReports.UI.XRTable();
            this.m_p2FramingBitErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p2FramingBitErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2FramingBitSecondsError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2FramingBitCountError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2FramingBitRateError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2Crc6ErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p2Crc6ErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2Crc6SecondsError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2Crc6CountError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2Crc6RateError = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1SecondsLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1CountLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1RateLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lblP1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2SecondsLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2CountLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2RateLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lblP2 = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_p1Ds1Errors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_p2Ds1Errors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_p2Ds1Errors,
            this.m_p1Ds1Errors});
            this.m_detailBand.HeightF = 192.5F;
            // 
            // m_p1Ds1Errors
            // 
            this.m_p1Ds1Errors.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.m_p1Ds1Errors.Name = "m_p1Ds1Errors";
            this.m_p1Ds1Errors.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1Ds1Errors.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow2,
            this.xrTableRow1,
            this.m_p1FramingBitErrorRow,
            this.m_p1Crc6ErrorRow});
            this.m_p1Ds1Errors.SizeF = new System.Drawing.SizeF(619.9999F, 84F);
            this.m_p1Ds1Errors.StylePriority.UsePadding = false;
            this.m_p1Ds1Errors.StylePriority.UseTextAlignment = false;
            this.m_p1Ds1Errors.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // m_p1FramingBitErrorRow
            // 
            this.m_p1FramingBitErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1FramingBitErrorLabel,
            this.m_p1FramingBitSecondsError,
            this.m_p1FramingBitCountError,
            this.m_p1FramingBitRateError});
            this.m_p1FramingBitErrorRow.Name = "m_p1FramingBitErrorRow";
            this.m_p1FramingBitErrorRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1FramingBitErrorRow.StylePriority.UsePadding = false;
            this.m_p1FramingBitErrorRow.Weight = 0.77538470639562832D;
            // 
            // m_p1FramingBitErrorLabel
            // 
            this.m_p1FramingBitErrorLabel.Name = "m_p1FramingBitErrorLabel";
            this.m_p1FramingBitErrorLabel.StylePriority.UseTextAlignment = false;
            this.m_p1FramingBitErrorLabel.Text = "Framing-Bit:";
            this.m_p1FramingBitErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p1FramingBitErrorLabel.Weight = 0.92269532406279222D;
            // 
            // m_p1FramingBitSecondsError
            // 
            this.m_p1FramingBitSecondsError.Name = "m_p1FramingBitSecondsError";
            this.m_p1FramingBitSecondsError.StylePriority.UseTextAlignment = false;
            this.m_p1FramingBitSecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p1FramingBitSecondsError.Weight = 1.0545089707851973D;
            // 
            // m_p1FramingBitCountError
            // 
            this.m_p1FramingBitCountError.Name = "m_p1FramingBitCountError";
            this.m_p1FramingBitCountError.StylePriority.UseTextAlignment = false;
            this.m_p1FramingBitCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p1FramingBitCountError.Weight = 1.0545089587711927D;
            // 
            // m_p1FramingBitRateError
            // 
            this.m_p1FramingBitRateError.Name = "m_p1FramingBitRateError";
            this.m_p1FramingBitRateError.StylePriority.UseTextAlignment = false;
            this.m_p1FramingBitRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p1FramingBitRateError.Weight = 1.05450885397704D;
            // 
            // m_p1Crc6ErrorRow
            // 
            this.m_p1Crc6ErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1Crc6ErrorLabel,
            this.m_p1Crc6SecondsError,
            this.m_p1Crc6CountError,
            this.m_p1Crc6RateError});
            this.m_p1Crc6ErrorRow.Name = "m_p1Crc6ErrorRow";
            this.m_p1Crc6ErrorRow.Weight = 0.77538470639562832D;
            // 
            // m_p1Crc6ErrorLabel
            // 
            this.m_p1Crc6ErrorLabel.Name = "m_p1Crc6ErrorLabel";
            this.m_p1Crc6ErrorLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p1Crc6ErrorLabel.StylePriority.UsePadding = false;
            this.m_p1Crc6ErrorLabel.StylePriority.UseTextAlignment = false;
            this.m_p1Crc6ErrorLabel.Text = "CRC-6:";
            this.m_p1Crc6ErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p1Crc6ErrorLabel.Weight = 0.92269532406279222D;
            // 
            // m_p1Crc6SecondsError
            // 
            this.m_p1Crc6SecondsError.Name = "m_p1Crc6SecondsError";
            this.m_p1Crc6SecondsError.Weight = 1.0545089707851973D;
            // 
            // m_p1Crc6CountError
            // 
            this.m_p1Crc6CountError.Name = "m_p1Crc6CountError";
            this.m_p1Crc6CountError.Weight = 1.0545089587711927D;
            // 
            // m_p1Crc6RateError
            // 
            this.m_p1Crc6RateError.Name = "m_p1Crc6RateError";
            this.m_p1Crc6RateError.Weight = 1.05450885397704D;
            // 
            // m_p2Ds1Errors
            // 
            this.m_p2Ds1Errors.LocationFloat = new DevExpress.Utils.PointFloat(10F, 108.5F);
            this.m_p2Ds1Errors.Name = "m_p2Ds1Errors";
            this.m_p2Ds1Errors.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2Ds1Errors.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow4,
            this.xrTableRow3,
            this.m_p2FramingBitErrorRow,
            this.m_p2Crc6ErrorRow});
            this.m_p2Ds1Errors.SizeF = new System.Drawing.SizeF(619.9999F, 84F);
            this.m_p2Ds1Errors.StylePriority.UsePadding = false;
            this.m_p2Ds1Errors.StylePriority.UseTextAlignment = false;
            this.m_p2Ds1Errors.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // m_p2FramingBitErrorRow
            // 
            this.m_p2FramingBitErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2FramingBitErrorLabel,
            this.m_p2FramingBitSecondsError,
            this.m_p2FramingBitCountError,
            this.m_p2FramingBitRateError});
            this.m_p2FramingBitErrorRow.Name = "m_p2FramingBitErrorRow";
            this.m_p2FramingBitErrorRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2FramingBitErrorRow.StylePriority.UsePadding = false;
            this.m_p2FramingBitErrorRow.Weight = 0.77538470639562832D;
            // 
            // m_p2FramingBitErrorLabel
            // 
            this.m_p2FramingBitErrorLabel.Name = "m_p2FramingBitErrorLabel";
            this.m_p2FramingBitErrorLabel.StylePriority.UseTextAlignment = false;
            this.m_p2FramingBitErrorLabel.Text = "Framing-Bit:";
            this.m_p2FramingBitErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p2FramingBitErrorLabel.Weight = 0.92269532406279222D;
            // 
            // m_p2FramingBitSecondsError
            // 
            this.m_p2FramingBitSecondsError.Name = "m_p2FramingBitSecondsError";
            this.m_p2FramingBitSecondsError.StylePriority.UseTextAlignment = false;
            this.m_p2FramingBitSecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p2FramingBitSecondsError.Weight = 1.0545089707851973D;
            // 
            // m_p2FramingBitCountError
            // 
            this.m_p2FramingBitCountError.Name = "m_p2FramingBitCountError";
            this.m_p2FramingBitCountError.StylePriority.UseTextAlignment = false;
            this.m_p2FramingBitCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p2FramingBitCountError.Weight = 1.0545089587711927D;
            // 
            // m_p2FramingBitRateError
            // 
            this.m_p2FramingBitRateError.Name = "m_p2FramingBitRateError";
            this.m_p2FramingBitRateError.StylePriority.UseTextAlignment = false;
            this.m_p2FramingBitRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p2FramingBitRateError.Weight = 1.05450885397704D;
            // 
            // m_p2Crc6ErrorRow
            // 
            this.m_p2Crc6ErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2Crc6ErrorLabel,
            this.m_p2Crc6SecondsError,
            this.m_p2Crc6CountError,
            this.m_p2Crc6RateError});
            this.m_p2Crc6ErrorRow.Name = "m_p2Crc6ErrorRow";
            this.m_p2Crc6ErrorRow.Weight = 0.77538470639562832D;
            // 
            // m_p2Crc6ErrorLabel
            // 
            this.m_p2Crc6ErrorLabel.Name = "m_p2Crc6ErrorLabel";
            this.m_p2Crc6ErrorLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_p2Crc6ErrorLabel.StylePriority.UsePadding = false;
            this.m_p2Crc6ErrorLabel.StylePriority.UseTextAlignment = false;
            this.m_p2Crc6ErrorLabel.Text = "CRC-6:";
            this.m_p2Crc6ErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_p2Crc6ErrorLabel.Weight = 0.92269532406279222D;
            // 
            // m_p2Crc6SecondsError
            // 
            this.m_p2Crc6SecondsError.Name = "m_p2Crc6SecondsError";
            this.m_p2Crc6SecondsError.Weight = 1.0545089707851973D;
            // 
            // m_p2Crc6CountError
            // 
            this.m_p2Crc6CountError.Name = "m_p2Crc6CountError";
            this.m_p2Crc6CountError.Weight = 1.0545089587711927D;
            // 
            // m_p2Crc6RateError
            // 
            this.m_p2Crc6RateError.Name = "m_p2Crc6RateError";
            this.m_p2Crc6RateError.Weight = 1.05450885397704D;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell1,
            this.m_p1SecondsLabel,
            this.m_p1CountLabel,
            this.m_p1RateLabel});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 0.77538470639562832D;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.Weight = 0.92269532406279222D;
            // 
            // m_p1SecondsLabel
            // 
            this.m_p1SecondsLabel.Name = "m_p1SecondsLabel";
            this.m_p1SecondsLabel.Text = "Seconds";
            this.m_p1SecondsLabel.Weight = 1.0545089707851973D;
            // 
            // m_p1CountLabel
            // 
            this.m_p1CountLabel.Name = "m_p1CountLabel";
            this.m_p1CountLabel.Text = "Count";
            this.m_p1CountLabel.Weight = 1.0545089587711927D;
            // 
            // m_p1RateLabel
            // 
            this.m_p1RateLabel.Name = "m_p1RateLabel";
            this.m_p1RateLabel.Text = "Rate";
            this.m_p1RateLabel.Weight = 1.05450885397704D;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblP1});
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 0.77538470639562832D;
            // 
            // m_lblP1
            // 
            this.m_lblP1.Name = "m_lblP1";
            this.m_lblP1.Text = "P1";
            this.m_lblP1.Weight = 4.0862221075962229D;
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell2,
            this.m_p2SecondsLabel,
            this.m_p2CountLabel,
            this.m_p2RateLabel});
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.Weight = 0.77538470639562832D;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.Name = "xrTableCell2";
            this.xrTableCell2.Weight = 0.92269532406279222D;
            // 
            // m_p2SecondsLabel
            // 
            this.m_p2SecondsLabel.Name = "m_p2SecondsLabel";
            this.m_p2SecondsLabel.Text = "Seconds";
            this.m_p2SecondsLabel.Weight = 1.0545089707851973D;
            // 
            // m_p2CountLabel
            // 
            this.m_p2CountLabel.Name = "m_p2CountLabel";
            this.m_p2CountLabel.Text = "Count";
            this.m_p2CountLabel.Weight = 1.0545089587711927D;
            // 
            // m_p2RateLabel
            // 
            this.m_p2RateLabel.Name = "m_p2RateLabel";
            this.m_p2RateLabel.Text = "Rate";
            this.m_p2RateLabel.Weight = 1.05450885397704D;
            // 
            // xrTableRow4
            // 
            this.xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblP2});
            this.xrTableRow4.Name = "xrTableRow4";
            this.xrTableRow4.Weight = 0.77538470639562832D;
            // 
            // m_lblP2
            // 
            this.m_lblP2.Name = "m_lblP2";
            this.m_lblP2.Text = "P2";
            this.m_lblP2.Weight = 4.0862221075962219D;
            // 
            // DsnPdhDualRxDs1ErrorsReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_p1Ds1Errors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_p2Ds1Errors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private DevExpress.XtraReports.UI.XRTable m_p1Ds1Errors;
        private DevExpress.XtraReports.UI.XRTableRow m_p1FramingBitErrorRow;
        private DevExpress.XtraReports.UI.XRTableCell m_p1FramingBitErrorLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_p1FramingBitSecondsError;
        private DevExpress.XtraReports.UI.XRTableCell m_p1FramingBitCountError;
        private DevExpress.XtraReports.UI.XRTableCell m_p1FramingBitRateError;
        private DevExpress.XtraReports.UI.XRTableRow m_p1Crc6ErrorRow;
        private DevExpress.XtraReports.UI.XRTableCell m_p1Crc6ErrorLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_p1Crc6SecondsError;
        private DevExpress.XtraReports.UI.XRTableCell m_p1Crc6CountError;
        private DevExpress.XtraReports.UI.XRTableCell m_p1Crc6RateError;
        private DevExpress.XtraReports.UI.XRTable m_p2Ds1Errors;
        private DevExpress.XtraReports.UI.XRTableRow m_p2FramingBitErrorRow;
        private DevExpress.XtraReports.UI.XRTableCell m_p2FramingBitErrorLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_p2FramingBitSecondsError;
        private DevExpress.XtraReports.UI.XRTableCell m_p2FramingBitCountError;
        private DevExpress.XtraReports.UI.XRTableCell m_p2FramingBitRateError;
        private DevExpress.XtraReports.UI.XRTableRow m_p2Crc6ErrorRow;
        private DevExpress.XtraReports.UI.XRTableCell m_p2Crc6ErrorLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_p2Crc6SecondsError;
        private DevExpress.XtraReports.UI.XRTableCell m_p2Crc6CountError;
        private DevExpress.XtraReports.UI.XRTableCell m_p2Crc6RateError;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell m_p1SecondsLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_p1CountLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_p1RateLabel;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell m_lblP1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRTableCell m_p2SecondsLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_p2CountLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_p2RateLabel;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow4;
        private DevExpress.XtraReports.UI.XRTableCell m_lblP2;
    }
}
