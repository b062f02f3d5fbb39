namespace Ralsanex.Protocol.Client.Telecom
{
    partial class DsnPdhDualRxFrequencyResultsReportSection
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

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
            this.xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lblP1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p1FrequencyLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1FrequencyValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_P1OffsetLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1OffsetValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p1MaxPositiveOffsetLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1MaxPositiveOffsetValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow5 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p1MaxNegativeOffsetLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p1MaxNegativeOffsetValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow6 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lblP2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow7 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p2FrequencyLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2FrequencyValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow8 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p2OffsetLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2OffsetValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow9 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p2MaxPositiveOffsetLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2MaxPositiveOffsetValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow10 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_p2MaxNegativeOffsetLabel = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_p2MaxNegativeOffsetValue = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable1});
            this.m_detailBand.HeightF = 219.9999F;
            // 
            // xrTable1
            // 
            this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.xrTable1.Name = "xrTable1";
            this.xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1,
            this.xrTableRow2,
            this.xrTableRow3,
            this.xrTableRow4,
            this.xrTableRow5,
            this.xrTableRow6,
            this.xrTableRow7,
            this.xrTableRow8,
            this.xrTableRow9,
            this.xrTableRow10});
            this.xrTable1.SizeF = new System.Drawing.SizeF(342.4167F, 209.9999F);
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblP1});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 1D;
            // 
            // m_lblP1
            // 
            this.m_lblP1.Name = "m_lblP1";
            this.m_lblP1.Text = "_P1";
            this.m_lblP1.Weight = 2.75999951869428D;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1FrequencyLabel,
            this.m_p1FrequencyValue});
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 1D;
            // 
            // m_p1FrequencyLabel
            // 
            this.m_p1FrequencyLabel.Name = "m_p1FrequencyLabel";
            this.m_p1FrequencyLabel.Text = "_RX (MHz or GHz)";
            this.m_p1FrequencyLabel.Weight = 1.3885711864238304D;
            // 
            // m_p1FrequencyValue
            // 
            this.m_p1FrequencyValue.Name = "m_p1FrequencyValue";
            this.m_p1FrequencyValue.Weight = 1.37142833227045D;
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_P1OffsetLabel,
            this.m_p1OffsetValue});
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.Weight = 1D;
            // 
            // m_P1OffsetLabel
            // 
            this.m_P1OffsetLabel.Name = "m_P1OffsetLabel";
            this.m_P1OffsetLabel.Text = "_Offset (ppm)";
            this.m_P1OffsetLabel.Weight = 1.3885711864238304D;
            // 
            // m_p1OffsetValue
            // 
            this.m_p1OffsetValue.Name = "m_p1OffsetValue";
            this.m_p1OffsetValue.Weight = 1.37142833227045D;
            // 
            // xrTableRow4
            // 
            this.xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1MaxPositiveOffsetLabel,
            this.m_p1MaxPositiveOffsetValue});
            this.xrTableRow4.Name = "xrTableRow4";
            this.xrTableRow4.Weight = 1D;
            // 
            // m_p1MaxPositiveOffsetLabel
            // 
            this.m_p1MaxPositiveOffsetLabel.Name = "m_p1MaxPositiveOffsetLabel";
            this.m_p1MaxPositiveOffsetLabel.Text = "_Max (+) Offset (ppm)";
            this.m_p1MaxPositiveOffsetLabel.Weight = 1.3885711864238304D;
            // 
            // m_p1MaxPositiveOffsetValue
            // 
            this.m_p1MaxPositiveOffsetValue.Name = "m_p1MaxPositiveOffsetValue";
            this.m_p1MaxPositiveOffsetValue.Weight = 1.37142833227045D;
            // 
            // xrTableRow5
            // 
            this.xrTableRow5.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p1MaxNegativeOffsetLabel,
            this.m_p1MaxNegativeOffsetValue});
            this.xrTableRow5.Name = "xrTableRow5";
            this.xrTableRow5.Weight = 1D;
            // 
            // m_p1MaxNegativeOffsetLabel
            // 
            this.m_p1MaxNegativeOffsetLabel.Name = "m_p1MaxNegativeOffsetLabel";
            this.m_p1MaxNegativeOffsetLabel.Text = "_Max (-) Offset (ppm)";
            this.m_p1MaxNegativeOffsetLabel.Weight = 1.3885711864238304D;
            // 
            // m_p1MaxNegativeOffsetValue
            // 
            this.m_p1MaxNegativeOffsetValue.Name = "m_p1MaxNegativeOffsetValue";
            this.m_p1MaxNegativeOffsetValue.Weight = 1.37142833227045D;
            // 
            // xrTableRow6
            // 
            this.xrTableRow6.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblP2});
            this.xrTableRow6.Name = "xrTableRow6";
            this.xrTableRow6.Weight = 1D;
            // 
            // m_lblP2
            // 
            this.m_lblP2.Name = "m_lblP2";
            this.m_lblP2.Text = "_P2";
            this.m_lblP2.Weight = 2.75999951869428D;
            // 
            // xrTableRow7
            // 
            this.xrTableRow7.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2FrequencyLabel,
            this.m_p2FrequencyValue});
            this.xrTableRow7.Name = "xrTableRow7";
            this.xrTableRow7.Weight = 1D;
            // 
            // m_p2FrequencyLabel
            // 
            this.m_p2FrequencyLabel.Name = "m_p2FrequencyLabel";
            this.m_p2FrequencyLabel.Text = "_RX (MHz or GHz)";
            this.m_p2FrequencyLabel.Weight = 1.37999975934714D;
            // 
            // m_p2FrequencyValue
            // 
            this.m_p2FrequencyValue.Name = "m_p2FrequencyValue";
            this.m_p2FrequencyValue.Weight = 1.37999975934714D;
            // 
            // xrTableRow8
            // 
            this.xrTableRow8.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2OffsetLabel,
            this.m_p2OffsetValue});
            this.xrTableRow8.Name = "xrTableRow8";
            this.xrTableRow8.Weight = 1D;
            // 
            // m_p2OffsetLabel
            // 
            this.m_p2OffsetLabel.Name = "m_p2OffsetLabel";
            this.m_p2OffsetLabel.Text = "_Offset (ppm)";
            this.m_p2OffsetLabel.Weight = 1.37999975934714D;
            // 
            // m_p2OffsetValue
            // 
            this.m_p2OffsetValue.Name = "m_p2OffsetValue";
            this.m_p2OffsetValue.Weight = 1.37999975934714D;
            // 
            // xrTableRow9
            // 
            this.xrTableRow9.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2MaxPositiveOffsetLabel,
            this.m_p2MaxPositiveOffsetValue});
            this.xrTableRow9.Name = "xrTableRow9";
            this.xrTableRow9.Weight = 1D;
            // 
            // m_p2MaxPositiveOffsetLabel
            // 
            this.m_p2MaxPositiveOffsetLabel.Name = "m_p2MaxPositiveOffsetLabel";
            this.m_p2MaxPositiveOffsetLabel.Text = "_Max (+) Offset (ppm)";
            this.m_p2MaxPositiveOffsetLabel.Weight = 1.37999975934714D;
            // 
            // m_p2MaxPositiveOffsetValue
            // 
            this.m_p2MaxPositiveOffsetValue.Name = "m_p2MaxPositiveOffsetValue";
            this.m_p2MaxPositiveOffsetValue.Weight = 1.37999975934714D;
            // 
            // xrTableRow10
            // 
            this.xrTableRow10.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_p2MaxNegativeOffsetLabel,
            this.m_p2MaxNegativeOffsetValue});
            this.xrTableRow10.Name = "xrTableRow10";
            this.xrTableRow10.Weight = 1D;
            // 
            // m_p2MaxNegativeOffsetLabel
            // 
            this.m_p2MaxNegativeOffsetLabel.Name = "m_p2MaxNegativeOffsetLabel";
            this.m_p2MaxNegativeOffsetLabel.Text = "_Max (-) Offset (ppm)";
            this.m_p2MaxNegativeOffsetLabel.Weight = 1.37999975934714D;
            // 
            // m_p2MaxNegativeOffsetValue
            // 
            this.m_p2MaxNegativeOffsetValue.Name = "m_p2MaxNegativeOffsetValue";
            this.m_p2MaxNegativeOffsetValue.Weight = 1.37999975934714D;
            // 
            // DsnPdhDualRxFrequencyResultsReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell m_lblP1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell m_p1FrequencyLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_p1FrequencyValue;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        private DevExpress.XtraReports.UI.XRTableCell m_P1OffsetLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_p1OffsetValue;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow4;
        private DevExpress.XtraReports.UI.XRTableCell m_p1MaxPositiveOffsetLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_p1MaxPositiveOffsetValue;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow5;
        private DevExpress.XtraReports.UI.XRTableCell m_p1MaxNegativeOffsetLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_p1MaxNegativeOffsetValue;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow6;
        private DevExpress.XtraReports.UI.XRTableCell m_lblP2;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow7;
        private DevExpress.XtraReports.UI.XRTableCell m_p2FrequencyValue;
        private DevExpress.XtraReports.UI.XRTableCell m_p2FrequencyLabel;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow8;
        private DevExpress.XtraReports.UI.XRTableCell m_p2OffsetLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_p2OffsetValue;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow9;
        private DevExpress.XtraReports.UI.XRTableCell m_p2MaxPositiveOffsetLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_p2MaxPositiveOffsetValue;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow10;
        private DevExpress.XtraReports.UI.XRTableCell m_p2MaxNegativeOffsetLabel;
        private DevExpress.XtraReports.UI.XRTableCell m_p2MaxNegativeOffsetValue;

    }
}
