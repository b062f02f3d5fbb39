namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class DsnPdhDs3ErrorsReportSection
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
            this.m_ds3Errors = new DevExpress.XtraReports.UI.XRTable();
            this.m_cpBitErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_cpBitErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_cpBitSecondsError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_cpBitCountError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_cpBitRateError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_fBitErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_fBitErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_fBitSecondsError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_fBitCountError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_fBitRateError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_pBitErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_pBitErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_pBitSecondsError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_pBitCountError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_pBitRateError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_feBeErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_feBeErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_feBeSecondsError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_feBeCountError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_feBeRateError = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_secondsLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_countLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_rateLabel = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_ds3Errors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_ds3Errors
            // 
            this.m_ds3Errors.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.m_ds3Errors.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_ds3Errors.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1,
            this.m_cpBitErrorRow,
            this.m_fBitErrorRow,
            this.m_pBitErrorRow,
            this.m_feBeErrorRow});
            this.m_ds3Errors.SizeF = new System.Drawing.SizeF(620F, 105F);
            this.m_ds3Errors.StylePriority.UsePadding = false;
            this.m_ds3Errors.StylePriority.UseTextAlignment = false;
            this.m_ds3Errors.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // m_cpBitErrorRow
            // 
            this.m_cpBitErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_cpBitErrorLabel,
            this.m_cpBitSecondsError,
            this.m_cpBitCountError,
            this.m_cpBitRateError});
            this.m_cpBitErrorRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_cpBitErrorRow.StylePriority.UsePadding = false;
            this.m_cpBitErrorRow.Weight = 0.77538468528725122D;
            // 
            // m_cpBitErrorLabel
            // 
            this.m_cpBitErrorLabel.StylePriority.UseTextAlignment = false;
            this.m_cpBitErrorLabel.Text = "CP-Bit:";
            this.m_cpBitErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_cpBitErrorLabel.Weight = 0.92269528404648692D;
            // 
            // m_cpBitSecondsError
            // 
            this.m_cpBitSecondsError.StylePriority.UseTextAlignment = false;
            this.m_cpBitSecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.m_cpBitSecondsError.Weight = 1.0545089943175194D;
            // 
            // m_cpBitCountError
            // 
            this.m_cpBitCountError.StylePriority.UseTextAlignment = false;
            this.m_cpBitCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.m_cpBitCountError.Weight = 1.0545089930160593D;
            // 
            // m_cpBitRateError
            // 
            this.m_cpBitRateError.StylePriority.UseTextAlignment = false;
            this.m_cpBitRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.m_cpBitRateError.Weight = 1.0545089964765732D;
            // 
            // m_fBitErrorRow
            // 
            this.m_fBitErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_fBitErrorLabel,
            this.m_fBitSecondsError,
            this.m_fBitCountError,
            this.m_fBitRateError});
            this.m_fBitErrorRow.Weight = 0.77538468528725122D;
            // 
            // m_fBitErrorLabel
            // 
            this.m_fBitErrorLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_fBitErrorLabel.StylePriority.UsePadding = false;
            this.m_fBitErrorLabel.StylePriority.UseTextAlignment = false;
            this.m_fBitErrorLabel.Text = "F-Bit:";
            this.m_fBitErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_fBitErrorLabel.Weight = 0.92269528404648692D;
            // 
            // m_fBitSecondsError
            // 
            this.m_fBitSecondsError.StylePriority.UseTextAlignment = false;
            this.m_fBitSecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.m_fBitSecondsError.Weight = 1.0545089943175194D;
            // 
            // m_fBitCountError
            // 
            this.m_fBitCountError.StylePriority.UseTextAlignment = false;
            this.m_fBitCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.m_fBitCountError.Weight = 1.0545089930160593D;
            // 
            // m_fBitRateError
            // 
            this.m_fBitRateError.StylePriority.UseTextAlignment = false;
            this.m_fBitRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.m_fBitRateError.Weight = 1.0545089964765732D;
            // 
            // m_pBitErrorRow
            // 
            this.m_pBitErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_pBitErrorLabel,
            this.m_pBitSecondsError,
            this.m_pBitCountError,
            this.m_pBitRateError});
            this.m_pBitErrorRow.Weight = 0.77538468528725122D;
            // 
            // m_pBitErrorLabel
            // 
            this.m_pBitErrorLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_pBitErrorLabel.StylePriority.UsePadding = false;
            this.m_pBitErrorLabel.StylePriority.UseTextAlignment = false;
            this.m_pBitErrorLabel.Text = "P-Bit:";
            this.m_pBitErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_pBitErrorLabel.Weight = 0.92269528404648692D;
            // 
            // m_pBitSecondsError
            // 
            this.m_pBitSecondsError.StylePriority.UseTextAlignment = false;
            this.m_pBitSecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.m_pBitSecondsError.Weight = 1.0545089943175194D;
            // 
            // m_pBitCountError
            // 
            this.m_pBitCountError.StylePriority.UseTextAlignment = false;
            this.m_pBitCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.m_pBitCountError.Weight = 1.0545089930160593D;
            // 
            // m_pBitRateError
            // 
            this.m_pBitRateError.StylePriority.UseTextAlignment = false;
            this.m_pBitRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.m_pBitRateError.Weight = 1.0545089964765732D;
            // 
            // m_feBeErrorRow
            // 
            this.m_feBeErrorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_feBeErrorLabel,
            this.m_feBeSecondsError,
            this.m_feBeCountError,
            this.m_feBeRateError});
            this.m_feBeErrorRow.Weight = 0.77538468528725122D;
            // 
            // m_feBeErrorLabel
            // 
            this.m_feBeErrorLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_feBeErrorLabel.StylePriority.UsePadding = false;
            this.m_feBeErrorLabel.StylePriority.UseTextAlignment = false;
            this.m_feBeErrorLabel.Text = "FEBE:";
            this.m_feBeErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_feBeErrorLabel.Weight = 0.92269528404648692D;
            // 
            // m_feBeSecondsError
            // 
            this.m_feBeSecondsError.StylePriority.UseTextAlignment = false;
            this.m_feBeSecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.m_feBeSecondsError.Weight = 1.0545089943175194D;
            // 
            // m_feBeCountError
            // 
            this.m_feBeCountError.StylePriority.UseTextAlignment = false;
            this.m_feBeCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.m_feBeCountError.Weight = 1.0545089930160593D;
            // 
            // m_feBeRateError
            // 
            this.m_feBeRateError.StylePriority.UseTextAlignment = false;
            this.m_feBeRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.m_feBeRateError.Weight = 1.0545089964765732D;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell1,
            this.m_secondsLabel,
            this.m_countLabel,
            this.m_rateLabel});
            this.xrTableRow1.Weight = 0.77538468528725122D;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.Weight = 0.92269528404648692D;
            // 
            // m_secondsLabel
            // 
            this.m_secondsLabel.Text = "Seconds";
            this.m_secondsLabel.Weight = 1.0545089943175194D;
            // 
            // m_countLabel
            // 
            this.m_countLabel.Text = "Count";
            this.m_countLabel.Weight = 1.0545089930160593D;
            // 
            // m_rateLabel
            // 
            this.m_rateLabel.Text = "Rate";
            this.m_rateLabel.Weight = 1.0545089964765732D;
            // 
            // DsnPdhDs3ErrorsReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_ds3Errors});
            this.m_detailBand.HeightF = 115F;
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_ds3Errors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion

        private DevExpress.XtraReports.UI.XRTable m_ds3Errors;
        private DevExpress.XtraReports.UI.XRTableRow m_cpBitErrorRow;
        private DevExpress.XtraReports.UI.XRTableCell m_cpBitErrorLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_cpBitSecondsError;
        private DevExpress.XtraReports.UI.XRTableCell m_cpBitCountError;
        private DevExpress.XtraReports.UI.XRTableCell m_cpBitRateError;
        private DevExpress.XtraReports.UI.XRTableRow m_fBitErrorRow;
        private DevExpress.XtraReports.UI.XRTableCell m_fBitErrorLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_fBitSecondsError;
        private DevExpress.XtraReports.UI.XRTableCell m_fBitCountError;
        private DevExpress.XtraReports.UI.XRTableCell m_fBitRateError;
        private DevExpress.XtraReports.UI.XRTableRow m_pBitErrorRow;
        private DevExpress.XtraReports.UI.XRTableCell m_pBitErrorLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_pBitSecondsError;
        private DevExpress.XtraReports.UI.XRTableCell m_pBitCountError;
        private DevExpress.XtraReports.UI.XRTableCell m_pBitRateError;
        private DevExpress.XtraReports.UI.XRTableRow m_feBeErrorRow;
        private DevExpress.XtraReports.UI.XRTableCell m_feBeErrorLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_feBeSecondsError;
        private DevExpress.XtraReports.UI.XRTableCell m_feBeCountError;
        private DevExpress.XtraReports.UI.XRTableCell m_feBeRateError;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell m_secondsLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_countLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_rateLabel;
    }
}
