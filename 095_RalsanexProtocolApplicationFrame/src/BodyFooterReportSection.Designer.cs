namespace Ralsanex.Protocol.Application.Framework
{
    partial class BodyFooterReportSection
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
            this.m_xrLine = new DevExpress.XtraReports.UI.XRLine();
            this.m_xrLabelFileName = new DevExpress.XtraReports.UI.XRLabel();
            this.m_xrLabelDate = new DevExpress.XtraReports.UI.XRLabel();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_xrLabelDate,
            this.m_xrLabelFileName,
            this.m_xrLine});
            this.m_detailBand.HeightF = 33.00001F;
            // 
            // m_xrLine
            // 
            this.m_xrLine.LineWidth = 3;
            this.m_xrLine.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.m_xrLine.Name = "m_xrLine";
            this.m_xrLine.SizeF = new System.Drawing.SizeF(650F, 9F);
            // 
            // m_xrLabelFileName
            // 
            this.m_xrLabelFileName.LocationFloat = new DevExpress.Utils.PointFloat(0F, 10.00001F);
            this.m_xrLabelFileName.Name = "m_xrLabelFileName";
            this.m_xrLabelFileName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_xrLabelFileName.SizeF = new System.Drawing.SizeF(401.0417F, 23F);
            this.m_xrLabelFileName.StylePriority.UseTextAlignment = false;
            this.m_xrLabelFileName.Text = "m_xrLabelFileName";
            this.m_xrLabelFileName.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // m_xrLabelDate
            // 
            this.m_xrLabelDate.LocationFloat = new DevExpress.Utils.PointFloat(413.5417F, 10.00001F);
            this.m_xrLabelDate.Name = "m_xrLabelDate";
            this.m_xrLabelDate.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.m_xrLabelDate.SizeF = new System.Drawing.SizeF(236.4583F, 23F);
            this.m_xrLabelDate.StylePriority.UseTextAlignment = false;
            this.m_xrLabelDate.Text = "m_xrLabelDate";
            this.m_xrLabelDate.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // BodyFooterReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private DevExpress.XtraReports.UI.XRLabel m_xrLabelFileName;
        private DevExpress.XtraReports.UI.XRLine m_xrLine;
        private DevExpress.XtraReports.UI.XRLabel m_xrLabelDate;
    }
}
