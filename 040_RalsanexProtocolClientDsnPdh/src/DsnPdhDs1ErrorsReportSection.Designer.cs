namespace Ralsanex.Protocol.Client.DsnPdh
{
  partial class DsnPdhDs1ErrorsReportSection
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose (bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose ();
      }
      base.Dispose (disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent ()
    {
      this.m_ds1Errors = new DevExpress.XtraReports.UI.XRTable ();
      this.m_framingBitErrorRow = new DevExpress.XtraReports.UI.XRTableRow ();
      this.m_framingBitErrorLabel = new DevExpress.XtraReports.UI.XRTableCell ();
      this.m_framingBitSecondsError = new DevExpress.XtraReports.UI.XRTableCell ();
      this.m_framingBitCountError = new DevExpress.XtraReports.UI.XRTableCell ();
      this.m_framingBitRateError = new DevExpress.XtraReports.UI.XRTableCell ();
      this.m_crc6ErrorRow = new DevExpress.XtraReports.UI.XRTableRow ();
      this.m_crc6ErrorLabel = new DevExpress.XtraReports.UI.XRTableCell ();
      this.m_crc6SecondsError = new DevExpress.XtraReports.UI.XRTableCell ();
      this.m_crc6CountError = new DevExpress.XtraReports.UI.XRTableCell ();
      this.m_crc6RateError = new DevExpress.XtraReports.UI.XRTableCell ();
      this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow ();
      this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell ();
      this.m_secondsLabel = new DevExpress.XtraReports.UI.XRTableCell ();
      this.m_countLabel = new DevExpress.XtraReports.UI.XRTableCell ();
      this.m_rateLabel = new DevExpress.XtraReports.UI.XRTableCell ();
      ((System.ComponentModel.ISupportInitialize)(this.m_ds1Errors)).BeginInit ();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit ();
      // 
      // m_detailBand
      // 
      this.m_detailBand.Controls.AddRange (new DevExpress.XtraReports.UI.XRControl[] {
            this.m_ds1Errors});
      this.m_detailBand.HeightF = 73F;
      // 
      // m_ds1Errors
      // 
      this.m_ds1Errors.LocationFloat = new DevExpress.Utils.PointFloat (10F, 10F);
      this.m_ds1Errors.Name = "m_ds1Errors";
      this.m_ds1Errors.Padding = new DevExpress.XtraPrinting.PaddingInfo (2, 2, 0, 0, 100F);
      this.m_ds1Errors.Rows.AddRange (new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1,
            this.m_framingBitErrorRow,
            this.m_crc6ErrorRow});
      this.m_ds1Errors.SizeF = new System.Drawing.SizeF (619.9999F, 63F);
      this.m_ds1Errors.StylePriority.UsePadding = false;
      this.m_ds1Errors.StylePriority.UseTextAlignment = false;
      this.m_ds1Errors.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      // 
      // m_framingBitErrorRow
      // 
      this.m_framingBitErrorRow.Cells.AddRange (new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_framingBitErrorLabel,
            this.m_framingBitSecondsError,
            this.m_framingBitCountError,
            this.m_framingBitRateError});
      this.m_framingBitErrorRow.Name = "m_framingBitErrorRow";
      this.m_framingBitErrorRow.Padding = new DevExpress.XtraPrinting.PaddingInfo (2, 2, 0, 0, 100F);
      this.m_framingBitErrorRow.StylePriority.UsePadding = false;
      this.m_framingBitErrorRow.Weight = 0.7753847063956283D;
      // 
      // m_framingBitErrorLabel
      // 
      this.m_framingBitErrorLabel.Name = "m_framingBitErrorLabel";
      this.m_framingBitErrorLabel.StylePriority.UseTextAlignment = false;
      this.m_framingBitErrorLabel.Text = "Framing-Bit:";
      this.m_framingBitErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      this.m_framingBitErrorLabel.Weight = 0.9226953240627922D;
      // 
      // m_framingBitSecondsError
      // 
      this.m_framingBitSecondsError.Name = "m_framingBitSecondsError";
      this.m_framingBitSecondsError.StylePriority.UseTextAlignment = false;
      this.m_framingBitSecondsError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      this.m_framingBitSecondsError.Weight = 1.0545089707851973D;
      // 
      // m_framingBitCountError
      // 
      this.m_framingBitCountError.Name = "m_framingBitCountError";
      this.m_framingBitCountError.StylePriority.UseTextAlignment = false;
      this.m_framingBitCountError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      this.m_framingBitCountError.Weight = 1.0545089587711927D;
      // 
      // m_framingBitRateError
      // 
      this.m_framingBitRateError.Name = "m_framingBitRateError";
      this.m_framingBitRateError.StylePriority.UseTextAlignment = false;
      this.m_framingBitRateError.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      this.m_framingBitRateError.Weight = 1.05450885397704D;
      // 
      // m_crc6ErrorRow
      // 
      this.m_crc6ErrorRow.Cells.AddRange (new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_crc6ErrorLabel,
            this.m_crc6SecondsError,
            this.m_crc6CountError,
            this.m_crc6RateError});
      this.m_crc6ErrorRow.Name = "m_crc6ErrorRow";
      this.m_crc6ErrorRow.Weight = 0.7753847063956283D;
      // 
      // m_crc6ErrorLabel
      // 
      this.m_crc6ErrorLabel.Name = "m_crc6ErrorLabel";
      this.m_crc6ErrorLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo (2, 2, 0, 0, 100F);
      this.m_crc6ErrorLabel.StylePriority.UsePadding = false;
      this.m_crc6ErrorLabel.StylePriority.UseTextAlignment = false;
      this.m_crc6ErrorLabel.Text = "CRC-6:";
      this.m_crc6ErrorLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
      this.m_crc6ErrorLabel.Weight = 0.9226953240627922D;
      // 
      // m_crc6SecondsError
      // 
      this.m_crc6SecondsError.Name = "m_crc6SecondsError";
      this.m_crc6SecondsError.Weight = 1.0545089707851973D;
      // 
      // m_crc6CountError
      // 
      this.m_crc6CountError.Name = "m_crc6CountError";
      this.m_crc6CountError.Weight = 1.0545089587711927D;
      // 
      // m_crc6RateError
      // 
      this.m_crc6RateError.Name = "m_crc6RateError";
      this.m_crc6RateError.Weight = 1.05450885397704D;
      // 
      // xrTableRow1
      // 
      this.xrTableRow1.Cells.AddRange (new DevExpress.XtraReports.UI.XRTableCell[] {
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
      // DsnPdhDs1ErrorsReportSection
      // 
      this.Bands.AddRange (new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
      this.Version = "10.2";
      ((System.ComponentModel.ISupportInitialize)(this.m_ds1Errors)).EndInit ();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit ();
    }

    #endregion

    private DevExpress.XtraReports.UI.XRTable m_ds1Errors;
    private DevExpress.XtraReports.UI.XRTableRow m_framingBitErrorRow;
    private DevExpress.XtraReports.UI.XRTableCell m_framingBitErrorLabel;
    private DevExpress.XtraReports.UI.XRTableCell m_framingBitSecondsError;
    private DevExpress.XtraReports.UI.XRTableCell m_framingBitCountError;
    private DevExpress.XtraReports.UI.XRTableCell m_framingBitRateError;
    private DevExpress.XtraReports.UI.XRTableRow m_crc6ErrorRow;
    private DevExpress.XtraReports.UI.XRTableCell m_crc6ErrorLabel;
    private DevExpress.XtraReports.UI.XRTableCell m_crc6SecondsError;
    private DevExpress.XtraReports.UI.XRTableCell m_crc6CountError;
    private DevExpress.XtraReports.UI.XRTableCell m_crc6RateError;
    private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
    private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
    private DevExpress.XtraReports.UI.XRTableCell m_secondsLabel;
    private DevExpress.XtraReports.UI.XRTableCell m_countLabel;
    private DevExpress.XtraReports.UI.XRTableCell m_rateLabel;
  }
}
