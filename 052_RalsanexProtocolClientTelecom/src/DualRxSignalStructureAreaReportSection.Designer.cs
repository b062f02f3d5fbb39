namespace Ralsanex.Protocol.Client.Telecom
{
    partial class DualRxSignalStructureAreaReportSection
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
            this.xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_xrlblSignalStructureTx = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_xrlblSignalStructureRx = new DevExpress.XtraReports.UI.XRTableCell();

            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();

            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { this.xrTable1 });
            this.m_detailBand.HeightF = 60f;

            this.m_xrlblSectionTitle.Text = "Signal Structure";

            this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(10f, 10f);
            this.xrTable1.Name = "xrTable1";
            this.xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { this.xrTableRow1, this.xrTableRow2 });
            this.xrTable1.SizeF = new System.Drawing.SizeF(580f, 50f);

            //
            // xrTableRow1
            //
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { this.m_xrlblSignalStructureTx });
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 1D;
            //
            // m_xrlblSignalStructureTx
            //
            this.m_xrlblSignalStructureTx.Name = "m_xrlblSignalStructureTx";
            this.m_xrlblSignalStructureTx.Text = "TX <-> P1 (Connector Name) TX <-> Rate <-> Signal Content";
            this.m_xrlblSignalStructureTx.Weight = 3D;
            //
            // xrTableRow2
            //
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { this.m_xrlblSignalStructureRx });
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 1D;
            //
            // m_xrlblSignalStructureRx
            //
            this.m_xrlblSignalStructureRx.Name = "m_xrlblSignalStructureRx";
            this.m_xrlblSignalStructureRx.Text = "RX <-> P1 (Connector Name) TX <-> Rate <-> Signal Content";
            this.m_xrlblSignalStructureRx.Weight = 3D;

            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { this.m_detailBand });
            this.Version = "10.2";

            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell m_xrlblSignalStructureTx;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell m_xrlblSignalStructureRx;
    }
}
