using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;

namespace Ralsanex.Protocol.Application.Framework
{
    partial class LogoReportSection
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
            this.m_xrPictureBoxLogo = new DevExpress.XtraReports.UI.XRPictureBox();
            this.m_logoTable = new DevExpress.XtraReports.UI.XRTable();
            this.m_logoRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_logoCell = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.m_logoTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_logoTable});
            this.m_detailBand.HeightF = 70F;
            // 
            // m_xrPictureBoxLogo
            // 
            this.m_xrPictureBoxLogo.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.m_xrPictureBoxLogo.Name = "m_xrPictureBoxLogo";
            this.m_xrPictureBoxLogo.SizeF = new System.Drawing.SizeF(170F, 70F);
            this.m_xrPictureBoxLogo.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            // 
            // m_logoTable
            // 
            this.m_logoTable.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.m_logoTable.Name = "m_logoTable";
            this.m_logoTable.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.m_logoRow});
            this.m_logoTable.SizeF = new System.Drawing.SizeF(170F, 70F);
            // 
            // m_logoRow
            // 
            this.m_logoRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_logoCell});
            this.m_logoRow.Name = "m_logoRow";
            this.m_logoRow.StylePriority.UseTextAlignment = false;
            this.m_logoRow.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.m_logoRow.Weight = 2.8;
            // 
            // m_logoCell
            // 
            this.m_logoCell.BorderWidth = 0;
            this.m_logoCell.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_xrPictureBoxLogo});
            this.m_logoCell.Name = "m_logoCell";
            this.m_logoCell.StylePriority.UseBorderWidth = false;
            this.m_logoCell.Text = "m_logoCell";
            this.m_logoCell.Weight = 1.7000000000000004;
            // 
            // LogoReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.m_logoTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private DevExpress.XtraReports.UI.XRPictureBox m_xrPictureBoxLogo;
        private DevExpress.XtraReports.UI.XRTable m_logoTable;
        private DevExpress.XtraReports.UI.XRTableRow m_logoRow;
        private DevExpress.XtraReports.UI.XRTableCell m_logoCell;
        
    }
}
