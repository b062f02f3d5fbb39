using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace Ralsanex.Protocol.Client.Telecom
{
    partial class CoupledSignalStructureAreaReportSection
    {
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
            this.m_signalStructureTable = new DevExpress.XtraReports.UI.XRTable();
            this.m_signalStructureRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_signalStructureCell = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_signalStructureTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_signalStructureTable});
            this.m_detailBand.HeightF = 35.00001F;
            // 
            // m_xrlblSectionTitle
            // 
            this.m_xrlblSectionTitle.Text = "Signal Structure";
            // 
            // m_signalStructureTable
            // 
            this.m_signalStructureTable.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 10.00001F);
            this.m_signalStructureTable.Name = "m_signalStructureTable";
            this.m_signalStructureTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.m_signalStructureRow});
            this.m_signalStructureTable.SizeF = new System.Drawing.SizeF(580F, 25F);
            // 
            // m_signalStructureRow
            // 
            this.m_signalStructureRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_signalStructureCell});
            this.m_signalStructureRow.Name = "m_signalStructureRow";
            this.m_signalStructureRow.Weight = 1;
            // 
            // m_signalStructureCell
            // 
            this.m_signalStructureCell.Name = "m_signalStructureCell";
            this.m_signalStructureCell.StylePriority.UseTextAlignment = false;
            this.m_signalStructureCell.Text = "P1 (Connector Name) TX <-> Rate <-> Signal Content";
            this.m_signalStructureCell.TextAlignment = TextAlignment.MiddleLeft;
            this.m_signalStructureCell.Weight = 3;
            // 
            // CoupledSignalStructureAreaReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_signalStructureTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.XRTable m_signalStructureTable;
        private DevExpress.XtraReports.UI.XRTableRow m_signalStructureRow;
        private DevExpress.XtraReports.UI.XRTableCell m_signalStructureCell;
    }
}
