namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class DsnPdhE3ErrorsReportSection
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
            this.m_e3Errors = new DevExpress.XtraReports.UI.XRTable();
            this.m_fasErrorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_fasErrorLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_fasSecondsError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_fasCountError = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_fasRateError = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_secondsLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_countLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_rateLabel = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_e3Errors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_e3Errors});
            this.m_detailBand.HeightF = 52F;
            // 
            // m_e3Errors
            // 
            this.m_e3Errors.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.m_e3Errors.Name = "m_e3Errors";
            this.m_e3Errors.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_e3Errors.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1,
            this.m_fasErrorRow});
            this.m_e3Errors.SizeF = new System.Drawing.SizeF(619.9999F, 42F);
            this.m_e3Errors.StylePriority.UsePadding = false;
            this.m_e3Errors.StylePriority.UseTextAlignment = false;
            this.m_e3Errors.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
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
            this.m_fasErrorRow.Weight = 0.7753847063956283D;
            // 
            // m_fasErrorLabel
            // 
            this.m_fasErrorLabel.Name = "m_fasErrorLabel";
            this.m_fasErrorLabel.StylePriority.UseTextAlignment = false;
            this.m_fasErrorLabel.Text = "FAS:";
            this.m_fasErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_fasErrorLabel.Weight = 0.9226953240627922D;
            // 
            // m_fasSecondsError
            // 
            this.m_fasSecondsError.Name = "m_fasSecondsError";
            this.m_fasSecondsError.StylePriority.UseTextAlignment = false;
            this.m_fasSecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_fasSecondsError.Weight = 1.0545089707851973D;
            // 
            // m_fasCountError
            // 
            this.m_fasCountError.Name = "m_fasCountError";
            this.m_fasCountError.StylePriority.UseTextAlignment = false;
            this.m_fasCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_fasCountError.Weight = 1.0545089587711927D;
            // 
            // m_fasRateError
            // 
            this.m_fasRateError.Name = "m_fasRateError";
            this.m_fasRateError.StylePriority.UseTextAlignment = false;
            this.m_fasRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_fasRateError.Weight = 1.05450885397704D;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell1,
            this.m_secondsLabel,
            this.m_countLabel,
            this.m_rateLabel});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 0.7753847063956283D;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.Weight = 0.9226953240627922D;
            // 
            // m_secondsLabel
            // 
            this.m_secondsLabel.Name = "m_secondsLabel";
            this.m_secondsLabel.Text = "Seconds";
            this.m_secondsLabel.Weight = 1.0545089707851973D;
            // 
            // m_countLabel
            // 
            this.m_countLabel.Name = "m_countLabel";
            this.m_countLabel.Text = "Count";
            this.m_countLabel.Weight = 1.0545089587711927D;
            // 
            // m_rateLabel
            // 
            this.m_rateLabel.Name = "m_rateLabel";
            this.m_rateLabel.Text = "Rate";
            this.m_rateLabel.Weight = 1.05450885397704D;
            // 
            // DsnPdhE3ErrorsReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_e3Errors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion

        private DevExpress.XtraReports.UI.XRTable m_e3Errors;
        private DevExpress.XtraReports.UI.XRTableRow m_fasErrorRow;
        private DevExpress.XtraReports.UI.XRTableCell m_fasErrorLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_fasSecondsError;
        private DevExpress.XtraReports.UI.XRTableCell m_fasCountError;
        private DevExpress.XtraReports.UI.XRTableCell m_fasRateError;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell m_secondsLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_countLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_rateLabel;
    }
}
