using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;

namespace Ralsanex.Protocol.Application.Framework
{
    partial class ReportDetailsReportSection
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
            this.m_reportDetailsTable = new DevExpress.XtraReports.UI.XRTable();
            this.m_headerRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_headerCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_headerCellValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_titleRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_titleCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_titleCellValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_dateRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_dateCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_dateCellValue = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_reportDetailsTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_reportDetailsTable});
            this.m_detailBand.HeightF = 75F;
            // 
            // m_reportDetailsTable
            // 
            this.m_reportDetailsTable.LocationFloat = new DevExpress.Utils.PointFloat(36F, 0F);
            this.m_reportDetailsTable.Name = "m_reportDetailsTable";
            this.m_reportDetailsTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.m_headerRow,
            this.m_titleRow,
            this.m_dateRow});
            this.m_reportDetailsTable.SizeF = new System.Drawing.SizeF(560F, 75F);
            this.m_reportDetailsTable.StylePriority.UseTextAlignment = false;
            this.m_reportDetailsTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // m_headerRow
            // 
            this.m_headerRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_headerCell,
            this.m_headerCellValue});
            this.m_headerRow.Name = "m_headerRow";
            this.m_headerRow.Weight = 1D;
            // 
            // m_headerCell
            // 
            this.m_headerCell.Name = "m_headerCell";
            this.m_headerCell.Text = "[Header]";
            this.m_headerCell.Weight = 0.7605634067976594D;
            // 
            // m_headerCellValue
            // 
            this.m_headerCellValue.Name = "m_headerCellValue";
            this.m_headerCellValue.Text = "[Header Value]";
            this.m_headerCellValue.Weight = 2.2394365932023406D;
            // 
            // m_titleRow
            // 
            this.m_titleRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_titleCell,
            this.m_titleCellValue});
            this.m_titleRow.Name = "m_titleRow";
            this.m_titleRow.Weight = 1D;
            // 
            // m_titleCell
            // 
            this.m_titleCell.Name = "m_titleCell";
            this.m_titleCell.Text = "[Title]";
            this.m_titleCell.Weight = 0.7605634067976594D;
            // 
            // m_titleCellValue
            // 
            this.m_titleCellValue.Name = "m_titleCellValue";
            this.m_titleCellValue.Text = "[Title Value]";
            this.m_titleCellValue.Weight = 2.2394365932023406D;
            // 
            // m_dateRow
            // 
            this.m_dateRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_dateCell,
            this.m_dateCellValue});
            this.m_dateRow.Name = "m_dateRow";
            this.m_dateRow.Weight = 1D;
            // 
            // m_dateCell
            // 
            this.m_dateCell.Name = "m_dateCell";
            this.m_dateCell.Text = "[Date]";
            this.m_dateCell.Weight = 0.7605634067976594D;
            // 
            // m_dateCellValue
            // 
            this.m_dateCellValue.Name = "m_dateCellValue";
            this.m_dateCellValue.Text = "[Date Value]";
            this.m_dateCellValue.Weight = 2.2394365932023406D;
            // 
            // ReportDetailsReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_reportDetailsTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private XRTable m_reportDetailsTable;
        private XRTableRow m_headerRow;
        private XRTableCell m_headerCell;
        private XRTableCell m_headerCellValue;
        private XRTableRow m_titleRow;
        private XRTableCell m_titleCell;
        private XRTableCell m_titleCellValue;
        private XRTableRow m_dateRow;
        private XRTableCell m_dateCell;
        private XRTableCell m_dateCellValue;
    }
}
