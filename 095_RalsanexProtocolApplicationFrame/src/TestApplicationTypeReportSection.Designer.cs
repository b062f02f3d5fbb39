using Ralsanex.Protocol.Application.Framework.Properties;
using DevExpress.XtraReports.UI;

namespace Ralsanex.Protocol.Application.Framework
{
    partial class TestApplicationTypeReportSection
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
        /// Designer Generated. Initializes component.
        /// </summary>
        private void InitializeComponent()
        {
            this.xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_testApplicationTypeCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_testApplicationTypeCellValue = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable1});
            this.m_detailBand.HeightF = 21F;
            // 
            // xrTable1
            // 
            this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(36F, 0F);
            this.xrTable1.Name = "xrTable1";
            this.xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1});
            this.xrTable1.SizeF = new System.Drawing.SizeF(560F, 21F);
            this.xrTable1.StylePriority.UseTextAlignment = false;
            this.xrTable1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_testApplicationTypeCell,
            this.m_testApplicationTypeCellValue});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 0.84D;
            // 
            // m_testApplicationTypeCell
            // 
            this.m_testApplicationTypeCell.Name = "m_testApplicationTypeCell";
            this.m_testApplicationTypeCell.Text = "[Test Application Type]";
            this.m_testApplicationTypeCell.Weight = 1.5D;
            // 
            // m_testApplicationTypeCellValue
            // 
            this.m_testApplicationTypeCellValue.Name = "m_testApplicationTypeCellValue";
            this.m_testApplicationTypeCellValue.Text = "m_testApplicationTypeCellValue";
            this.m_testApplicationTypeCellValue.Weight = 4.40625D;
            // 
            // TestApplicationTypeReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #region Member Variables

        private XRTableCell m_testApplicationTypeCellValue;
        private XRTableCell m_testApplicationTypeCell;
      
        #endregion

        private XRTable xrTable1;
        private XRTableRow xrTableRow1;
        #endregion
    }
}
