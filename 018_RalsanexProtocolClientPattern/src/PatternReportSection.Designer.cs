namespace Ralsanex.Protocol.Client.Pattern
{
    partial class PatternReportSection
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.m_tblPattern = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow5 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lblPatternSelection = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lblPatternSelectionValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lblInverted = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lblInvertedValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lblUserPattern = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lblUserPatternValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lblRxLiveEnabled = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lblRxLiveEnabledValue = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_tblPattern)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_tblPattern});
            this.m_detailBand.HeightF = 110F;
            // 
            // m_tblPattern
            // 
            this.m_tblPattern.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.m_tblPattern.Name = "m_tblPattern";
            this.m_tblPattern.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow5,
            this.xrTableRow4,
            this.xrTableRow3,
            this.xrTableRow2});
            this.m_tblPattern.SizeF = new System.Drawing.SizeF(240F, 100F);
            // 
            // xrTableRow5
            // 
            this.xrTableRow5.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblPatternSelection,
            this.m_lblPatternSelectionValue});
            this.xrTableRow5.Name = "xrTableRow5";
            this.xrTableRow5.Weight = 1D;
            // 
            // m_lblPatternSelection
            // 
            this.m_lblPatternSelection.Name = "m_lblPatternSelection";
            this.m_lblPatternSelection.Text = "Pattern";
            this.m_lblPatternSelection.Weight = 1.2D;
            // 
            // m_lblPatternSelectionValue
            // 
            this.m_lblPatternSelectionValue.Name = "m_lblPatternSelectionValue";
            this.m_lblPatternSelectionValue.Weight = 1.2000000000000002D;
            // 
            // xrTableRow4
            // 
            this.xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblInverted,
            this.m_lblInvertedValue});
            this.xrTableRow4.Name = "xrTableRow4";
            this.xrTableRow4.Weight = 1D;
            // 
            // m_lblInverted
            // 
            this.m_lblInverted.Name = "m_lblInverted";
            this.m_lblInverted.Text = "Inverted";
            this.m_lblInverted.Weight = 1.2D;
            // 
            // m_lblInvertedValue
            // 
            this.m_lblInvertedValue.Name = "m_lblInvertedValue";
            this.m_lblInvertedValue.Weight = 1.2000000000000002D;
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblUserPattern,
            this.m_lblUserPatternValue});
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.Weight = 1D;
            // 
            // m_lblUserPattern
            // 
            this.m_lblUserPattern.Name = "m_lblUserPattern";
            this.m_lblUserPattern.Text = "User Pattern";
            this.m_lblUserPattern.Weight = 1.2D;
            // 
            // m_lblUserPatternValue
            // 
            this.m_lblUserPatternValue.Name = "m_lblUserPatternValue";
            this.m_lblUserPatternValue.Weight = 1.2000000000000002D;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblRxLiveEnabled,
            this.m_lblRxLiveEnabledValue});
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 1D;
            // 
            // m_lblRxLiveEnabled
            // 
            this.m_lblRxLiveEnabled.Name = "m_lblRxLiveEnabled";
            this.m_lblRxLiveEnabled.Text = "Live Traffic";
            this.m_lblRxLiveEnabled.Weight = 1.2D;
            // 
            // m_lblRxLiveEnabledValue
            // 
            this.m_lblRxLiveEnabledValue.Name = "m_lblRxLiveEnabledValue";
            this.m_lblRxLiveEnabledValue.Weight = 1.2000000000000002D;
            // 
            // PatternReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_tblPattern)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion

        private DevExpress.XtraReports.UI.XRTable m_tblPattern;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell m_lblRxLiveEnabled;
        private DevExpress.XtraReports.UI.XRTableCell m_lblRxLiveEnabledValue;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow5;
        private DevExpress.XtraReports.UI.XRTableCell m_lblPatternSelection;
        private DevExpress.XtraReports.UI.XRTableCell m_lblPatternSelectionValue;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow4;
        private DevExpress.XtraReports.UI.XRTableCell m_lblInverted;
        private DevExpress.XtraReports.UI.XRTableCell m_lblInvertedValue;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        private DevExpress.XtraReports.UI.XRTableCell m_lblUserPattern;
        private DevExpress.XtraReports.UI.XRTableCell m_lblUserPatternValue;
    }
}
