namespace Ralsanex.Protocol.Client.Clock
{
    partial class ClockSyncReportSection
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraReports.UI.XRTable m_clockTable;
        private DevExpress.XtraReports.UI.XRTableRow m_clockModeRow;
        private DevExpress.XtraReports.UI.XRTableCell m_clockModeCell;
        private DevExpress.XtraReports.UI.XRTableCell m_clockModeCellValue;
        private DevExpress.XtraReports.UI.XRTableRow m_clockInConfigRow;
        private DevExpress.XtraReports.UI.XRTableCell m_clockInConfigCell;
        private DevExpress.XtraReports.UI.XRTableRow m_interfaceRow;
        private DevExpress.XtraReports.UI.XRTableCell m_interfaceCell;
        private DevExpress.XtraReports.UI.XRTableCell m_interfaceCellValue;
        private DevExpress.XtraReports.UI.XRTableRow m_statusRow;
        private DevExpress.XtraReports.UI.XRTableCell m_statusCell;
        private DevExpress.XtraReports.UI.XRTableCell m_statusCellValue;
        private DevExpress.XtraReports.UI.XRTableRow m_terminationModeRow;
        private DevExpress.XtraReports.UI.XRTableCell m_terminationModeCell;
        private DevExpress.XtraReports.UI.XRTableCell m_terminationModeCellValue;
        private DevExpress.XtraReports.UI.XRTableRow m_lineCodingRow;
        private DevExpress.XtraReports.UI.XRTableCell m_lineCodingCell;
        private DevExpress.XtraReports.UI.XRTableCell m_lineCodingCellValue;
        private DevExpress.XtraReports.UI.XRTableRow m_framingRow;
        private DevExpress.XtraReports.UI.XRTableCell m_framingCell;
        private DevExpress.XtraReports.UI.XRTableCell m_framingCellValue;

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
            this.m_clockTable = new DevExpress.XtraReports.UI.XRTable();
            this.m_clockModeRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_clockModeCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_clockModeCellValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_clockInConfigRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_clockInConfigCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_statusRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_statusCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_statusCellValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_interfaceRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_interfaceCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_interfaceCellValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_terminationModeRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_terminationModeCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_terminationModeCellValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_framingRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_framingCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_framingCellValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lineCodingRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lineCodingCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lineCodingCellValue = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_clockTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_clockTable});
            this.m_detailBand.HeightF = 185F;
            // 
            // m_clockTable
            // 
            this.m_clockTable.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 10.00001F);
            this.m_clockTable.Name = "m_clockTable";
            this.m_clockTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.m_clockModeRow,
            this.m_clockInConfigRow,
            this.m_interfaceRow,
            this.m_statusRow,
            this.m_terminationModeRow,
            this.m_lineCodingRow,
            this.m_framingRow});
            this.m_clockTable.SizeF = new System.Drawing.SizeF(540F, 175F);
            this.m_clockTable.StylePriority.UseTextAlignment = false;
            this.m_clockTable.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // m_clockModeRow
            // 
            this.m_clockModeRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_clockModeCell,
            this.m_clockModeCellValue});
            this.m_clockModeRow.Name = "m_clockModeRow";
            this.m_clockModeRow.Weight = 1D;
            // 
            // m_clockModeCell
            // 
            this.m_clockModeCell.Name = "m_clockModeCell";
            this.m_clockModeCell.StylePriority.UseTextAlignment = false;
            this.m_clockModeCell.Text = "[Clock Mode]";
            this.m_clockModeCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_clockModeCell.Weight = 1D;
            // 
            // m_clockModeCellValue
            // 
            this.m_clockModeCellValue.Name = "m_clockModeCellValue";
            this.m_clockModeCellValue.Text = "--";
            this.m_clockModeCellValue.Weight = 2D;
            // 
            // m_clockInConfigRow
            // 
            this.m_clockInConfigRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_clockInConfigCell});
            this.m_clockInConfigRow.Name = "m_clockInConfigRow";
            this.m_clockInConfigRow.Weight = 1D;
            // 
            // m_clockInConfigCell
            // 
            this.m_clockInConfigCell.Name = "m_clockInConfigCell";
            this.m_clockInConfigCell.StylePriority.UseTextAlignment = false;
            this.m_clockInConfigCell.Text = "[Clock In Configuration:]";
            this.m_clockInConfigCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_clockInConfigCell.Weight = 3D;
            // 
            // m_statusRow
            // 
            this.m_statusRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_statusCell,
            this.m_statusCellValue});
            this.m_statusRow.Name = "m_statusRow";
            this.m_statusRow.Weight = 1D;
            // 
            // m_statusCell
            // 
            this.m_statusCell.Name = "m_statusCell";
            this.m_statusCell.Text = "[Status]";
            this.m_statusCell.Weight = 1D;
            // 
            // m_statusCellValue
            // 
            this.m_statusCellValue.Name = "m_statusCellValue";
            this.m_statusCellValue.Text = "--";
            this.m_statusCellValue.Weight = 2D;
            // 
            // m_interfaceRow
            // 
            this.m_interfaceRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_interfaceCell,
            this.m_interfaceCellValue});
            this.m_interfaceRow.Name = "m_interfaceRow";
            this.m_interfaceRow.Weight = 1D;
            // 
            // m_interfaceCell
            // 
            this.m_interfaceCell.Name = "m_interfaceCell";
            this.m_interfaceCell.Text = "[Interface]";
            this.m_interfaceCell.Weight = 1D;
            // 
            // m_interfaceCellValue
            // 
            this.m_interfaceCellValue.Name = "m_interfaceCellValue";
            this.m_interfaceCellValue.Text = "--";
            this.m_interfaceCellValue.Weight = 2D;
            // 
            // m_terminationModeRow
            // 
            this.m_terminationModeRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_terminationModeCell,
            this.m_terminationModeCellValue});
            this.m_terminationModeRow.Name = "m_terminationModeRow";
            this.m_terminationModeRow.Weight = 1D;
            // 
            // m_terminationModeCell
            // 
            this.m_terminationModeCell.Name = "m_terminationModeCell";
            this.m_terminationModeCell.Text = "[Termination Mode:]";
            this.m_terminationModeCell.Weight = 1D;
            // 
            // m_terminationModeCellValue
            // 
            this.m_terminationModeCellValue.Name = "m_terminationModeCellValue";
            this.m_terminationModeCellValue.Text = "--";
            this.m_terminationModeCellValue.Weight = 2D;
            // 
            // m_framingRow
            // 
            this.m_framingRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_framingCell,
            this.m_framingCellValue});
            this.m_framingRow.Name = "m_framingRow";
            this.m_framingRow.Weight = 1D;
            // 
            // m_framingCell
            // 
            this.m_framingCell.Name = "m_framingCell";
            this.m_framingCell.Text = "[Framing]";
            this.m_framingCell.Weight = 1D;
            // 
            // m_framingCellValue
            // 
            this.m_framingCellValue.Name = "m_framingCellValue";
            this.m_framingCellValue.Text = "--";
            this.m_framingCellValue.Weight = 2D;
            // 
            // m_lineCodingRow
            // 
            this.m_lineCodingRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lineCodingCell,
            this.m_lineCodingCellValue});
            this.m_lineCodingRow.Name = "m_lineCodingRow";
            this.m_lineCodingRow.Weight = 1D;
            // 
            // m_lineCodingCell
            // 
            this.m_lineCodingCell.Name = "m_lineCodingCell";
            this.m_lineCodingCell.Text = "[Line Coding]";
            this.m_lineCodingCell.Weight = 1D;
            // 
            // m_lineCodingCellValue
            // 
            this.m_lineCodingCellValue.Name = "m_lineCodingCellValue";
            this.m_lineCodingCellValue.Text = "--";
            this.m_lineCodingCellValue.Weight = 2D;
            // 
            // ClockSyncReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_clockTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
