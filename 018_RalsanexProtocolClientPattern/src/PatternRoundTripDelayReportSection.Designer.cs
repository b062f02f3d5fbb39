namespace Ralsanex.Protocol.Client.Pattern
{
    partial class PatternRoundTripDelayReportSection
    {
        private System.ComponentModel.IContainer components;

        #region Designer generated code

        private DevExpress.XtraReports.UI.XRTable m_tblDelay;
        private DevExpress.XtraReports.UI.XRTableRow m_rowDelayLast;
        private DevExpress.XtraReports.UI.XRTableCell m_tcDelayLast;
        private DevExpress.XtraReports.UI.XRTableCell m_tcDelayLastValue;
        private DevExpress.XtraReports.UI.XRTableRow m_rowDelayMinimum;
        private DevExpress.XtraReports.UI.XRTableCell m_tcDelayMinimum;
        private DevExpress.XtraReports.UI.XRTableCell m_tcDelayMinimumValue;
        private DevExpress.XtraReports.UI.XRTableRow m_rowDelayMaximum;
        private DevExpress.XtraReports.UI.XRTableCell m_tcDelayMaximum;
        private DevExpress.XtraReports.UI.XRTableCell m_tcDelayMaximumValue;
        private DevExpress.XtraReports.UI.XRTableRow m_rowDelayAverage;
        private DevExpress.XtraReports.UI.XRTableCell m_tcDelayAverage;
        private DevExpress.XtraReports.UI.XRTableCell m_tcDelayAverageValue;
        private DevExpress.XtraReports.UI.XRTable m_tblCount;
        private DevExpress.XtraReports.UI.XRTableRow m_trCountSuccessful;
        private DevExpress.XtraReports.UI.XRTableCell m_tcCountSuccessful;
        private DevExpress.XtraReports.UI.XRTableCell m_tcCountSuccessfulValue;
        private DevExpress.XtraReports.UI.XRTableRow m_trCountFailed;
        private DevExpress.XtraReports.UI.XRTableCell m_tcCountFailed;
        private DevExpress.XtraReports.UI.XRTableCell m_tcCountFailedValue;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell m_lblDelay;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRTableCell m_lblCount;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tblDelay = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lblDelay = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_rowDelayLast = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcDelayLast = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcDelayLastValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_rowDelayMinimum = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcDelayMinimum = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcDelayMinimumValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_rowDelayMaximum = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcDelayMaximum = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcDelayMaximumValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_rowDelayAverage = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcDelayAverage = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcDelayAverageValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tblCount = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lblCount = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_trCountSuccessful = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcCountSuccessful = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcCountSuccessfulValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_trCountFailed = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_tcCountFailed = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_tcCountFailedValue = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_tblDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tblCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_tblCount,
            this.m_tblDelay});
            this.m_detailBand.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.m_detailBand.HeightF = 189.8333F;
            this.m_detailBand.StylePriority.UseFont = false;
            // 
            // m_tblDelay
            // 
            this.m_tblDelay.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.m_tblDelay.Name = "m_tblDelay";
            this.m_tblDelay.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tblDelay.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1,
            this.m_rowDelayLast,
            this.m_rowDelayMinimum,
            this.m_rowDelayMaximum,
            this.m_rowDelayAverage});
            this.m_tblDelay.SizeF = new System.Drawing.SizeF(320F, 105F);
            this.m_tblDelay.StylePriority.UsePadding = false;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell1,
            this.m_lblDelay});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 0.8399991668709434D;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.Weight = 1.5373664685495974D;
            // 
            // m_lblDelay
            // 
            this.m_lblDelay.Name = "m_lblDelay";
            this.m_lblDelay.Text = "Delay";
            this.m_lblDelay.Weight = 1.7423487199611905D;
            // 
            // m_rowDelayLast
            // 
            this.m_rowDelayLast.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcDelayLast,
            this.m_tcDelayLastValue});
            this.m_rowDelayLast.Name = "m_rowDelayLast";
            this.m_rowDelayLast.Weight = 0.8399991668709434D;
            // 
            // m_tcDelayLast
            // 
            this.m_tcDelayLast.Name = "m_tcDelayLast";
            this.m_tcDelayLast.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcDelayLast.StylePriority.UsePadding = false;
            this.m_tcDelayLast.StylePriority.UseTextAlignment = false;
            this.m_tcDelayLast.Text = "Last:";
            this.m_tcDelayLast.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcDelayLast.Weight = 1.5373664685495974D;
            // 
            // m_tcDelayLastValue
            // 
            this.m_tcDelayLastValue.Name = "m_tcDelayLastValue";
            this.m_tcDelayLastValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcDelayLastValue.StylePriority.UsePadding = false;
            this.m_tcDelayLastValue.StylePriority.UseTextAlignment = false;
            this.m_tcDelayLastValue.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcDelayLastValue.Weight = 1.7423487199611905D;
            // 
            // m_rowDelayMinimum
            // 
            this.m_rowDelayMinimum.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcDelayMinimum,
            this.m_tcDelayMinimumValue});
            this.m_rowDelayMinimum.Name = "m_rowDelayMinimum";
            this.m_rowDelayMinimum.Weight = 0.8399991668709436D;
            // 
            // m_tcDelayMinimum
            // 
            this.m_tcDelayMinimum.Name = "m_tcDelayMinimum";
            this.m_tcDelayMinimum.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcDelayMinimum.StylePriority.UsePadding = false;
            this.m_tcDelayMinimum.StylePriority.UseTextAlignment = false;
            this.m_tcDelayMinimum.Text = "Minimum:";
            this.m_tcDelayMinimum.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcDelayMinimum.Weight = 1.5373664685495974D;
            // 
            // m_tcDelayMinimumValue
            // 
            this.m_tcDelayMinimumValue.Name = "m_tcDelayMinimumValue";
            this.m_tcDelayMinimumValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcDelayMinimumValue.StylePriority.UsePadding = false;
            this.m_tcDelayMinimumValue.StylePriority.UseTextAlignment = false;
            this.m_tcDelayMinimumValue.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcDelayMinimumValue.Weight = 1.7423487199611905D;
            // 
            // m_rowDelayMaximum
            // 
            this.m_rowDelayMaximum.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcDelayMaximum,
            this.m_tcDelayMaximumValue});
            this.m_rowDelayMaximum.Name = "m_rowDelayMaximum";
            this.m_rowDelayMaximum.Weight = 0.839999090577074D;
            // 
            // m_tcDelayMaximum
            // 
            this.m_tcDelayMaximum.Name = "m_tcDelayMaximum";
            this.m_tcDelayMaximum.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcDelayMaximum.StylePriority.UsePadding = false;
            this.m_tcDelayMaximum.StylePriority.UseTextAlignment = false;
            this.m_tcDelayMaximum.Text = "Maximum:";
            this.m_tcDelayMaximum.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcDelayMaximum.Weight = 1.5373664685495974D;
            // 
            // m_tcDelayMaximumValue
            // 
            this.m_tcDelayMaximumValue.Name = "m_tcDelayMaximumValue";
            this.m_tcDelayMaximumValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcDelayMaximumValue.StylePriority.UsePadding = false;
            this.m_tcDelayMaximumValue.StylePriority.UseTextAlignment = false;
            this.m_tcDelayMaximumValue.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcDelayMaximumValue.Weight = 1.7423487199611905D;
            // 
            // m_rowDelayAverage
            // 
            this.m_rowDelayAverage.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcDelayAverage,
            this.m_tcDelayAverageValue});
            this.m_rowDelayAverage.Name = "m_rowDelayAverage";
            this.m_rowDelayAverage.Weight = 0.8399992431648131D;
            // 
            // m_tcDelayAverage
            // 
            this.m_tcDelayAverage.Name = "m_tcDelayAverage";
            this.m_tcDelayAverage.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcDelayAverage.StylePriority.UsePadding = false;
            this.m_tcDelayAverage.StylePriority.UseTextAlignment = false;
            this.m_tcDelayAverage.Text = "Average:";
            this.m_tcDelayAverage.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcDelayAverage.Weight = 1.5373664685495974D;
            // 
            // m_tcDelayAverageValue
            // 
            this.m_tcDelayAverageValue.Name = "m_tcDelayAverageValue";
            this.m_tcDelayAverageValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcDelayAverageValue.StylePriority.UsePadding = false;
            this.m_tcDelayAverageValue.StylePriority.UseTextAlignment = false;
            this.m_tcDelayAverageValue.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcDelayAverageValue.Weight = 1.7423487199611905D;
            // 
            // m_tblCount
            // 
            this.m_tblCount.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 126.8333F);
            this.m_tblCount.Name = "m_tblCount";
            this.m_tblCount.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tblCount.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow2,
            this.m_trCountSuccessful,
            this.m_trCountFailed});
            this.m_tblCount.SizeF = new System.Drawing.SizeF(320F, 63F);
            this.m_tblCount.StylePriority.UsePadding = false;
            this.m_tblCount.StylePriority.UseTextAlignment = false;
            this.m_tblCount.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell2,
            this.m_lblCount});
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 0.8399994873050004D;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.Name = "xrTableCell2";
            this.xrTableCell2.Weight = 1.5373664685495974D;
            // 
            // m_lblCount
            // 
            this.m_lblCount.Name = "m_lblCount";
            this.m_lblCount.Text = "Count";
            this.m_lblCount.Weight = 1.7423487199611905D;
            // 
            // m_trCountSuccessful
            // 
            this.m_trCountSuccessful.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcCountSuccessful,
            this.m_tcCountSuccessfulValue});
            this.m_trCountSuccessful.Name = "m_trCountSuccessful";
            this.m_trCountSuccessful.Weight = 0.8399994873050004D;
            // 
            // m_tcCountSuccessful
            // 
            this.m_tcCountSuccessful.Name = "m_tcCountSuccessful";
            this.m_tcCountSuccessful.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcCountSuccessful.StylePriority.UsePadding = false;
            this.m_tcCountSuccessful.StylePriority.UseTextAlignment = false;
            this.m_tcCountSuccessful.Text = "Successful:";
            this.m_tcCountSuccessful.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcCountSuccessful.Weight = 1.5373664685495974D;
            // 
            // m_tcCountSuccessfulValue
            // 
            this.m_tcCountSuccessfulValue.Name = "m_tcCountSuccessfulValue";
            this.m_tcCountSuccessfulValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcCountSuccessfulValue.StylePriority.UsePadding = false;
            this.m_tcCountSuccessfulValue.StylePriority.UseTextAlignment = false;
            this.m_tcCountSuccessfulValue.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcCountSuccessfulValue.Weight = 1.7423487199611905D;
            // 
            // m_trCountFailed
            // 
            this.m_trCountFailed.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_tcCountFailed,
            this.m_tcCountFailedValue});
            this.m_trCountFailed.Name = "m_trCountFailed";
            this.m_trCountFailed.Weight = 0.8399994873050003D;
            // 
            // m_tcCountFailed
            // 
            this.m_tcCountFailed.Name = "m_tcCountFailed";
            this.m_tcCountFailed.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcCountFailed.StylePriority.UsePadding = false;
            this.m_tcCountFailed.StylePriority.UseTextAlignment = false;
            this.m_tcCountFailed.Text = "Failed:";
            this.m_tcCountFailed.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcCountFailed.Weight = 1.5373664685495974D;
            // 
            // m_tcCountFailedValue
            // 
            this.m_tcCountFailedValue.Name = "m_tcCountFailedValue";
            this.m_tcCountFailedValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_tcCountFailedValue.StylePriority.UsePadding = false;
            this.m_tcCountFailedValue.StylePriority.UseTextAlignment = false;
            this.m_tcCountFailedValue.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_tcCountFailedValue.Weight = 1.7423487199611905D;
            // 
            // PatternRoundTripDelayReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_tblDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tblCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
