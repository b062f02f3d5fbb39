namespace Ralsanex.Protocol.Application.Framework
{
    partial class BodyHeaderReportSection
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
            this.m_xrLabelReportHeaderName = new DevExpress.XtraReports.UI.XRLabel();
            this.m_xrPageInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_xrPageInfo,
            this.m_xrLabelReportHeaderName,
            this.m_xrLine});
            this.m_detailBand.HeightF = 32F;
            // 
            // m_xrLine
            // 
            this.m_xrLine.LineWidth = 3;
            this.m_xrLine.LocationFloat = new DevExpress.Utils.PointFloat(0F, 22.99999F);
            this.m_xrLine.Name = "m_xrLine";
            this.m_xrLine.SizeF = new System.Drawing.SizeF(650F, 9F);
            // 
            // m_xrLabelReportHeaderName
            // 
            this.m_xrLabelReportHeaderName.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.m_xrLabelReportHeaderName.Name = "m_xrLabelCompanyName";
            this.m_xrLabelReportHeaderName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.m_xrLabelReportHeaderName.SizeF = new System.Drawing.SizeF(350F, 23F);
            this.m_xrLabelReportHeaderName.Text = "m_xrLabelCompanyName";
            // 
            // m_xrPageInfo
            // 
            this.m_xrPageInfo.Format = "Page {0} of {1}";
            this.m_xrPageInfo.LocationFloat = new DevExpress.Utils.PointFloat(523.9583F, 0F);
            this.m_xrPageInfo.Name = "m_xrPageInfo";
            this.m_xrPageInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.m_xrPageInfo.SizeF = new System.Drawing.SizeF(126.0417F, 23F);
            this.m_xrPageInfo.StylePriority.UseTextAlignment = false;
            this.m_xrPageInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // BodyHeaderReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private DevExpress.XtraReports.UI.XRLabel m_xrLabelReportHeaderName;
        private DevExpress.XtraReports.UI.XRLine m_xrLine;
        private DevExpress.XtraReports.UI.XRPageInfo m_xrPageInfo;
    }
}
