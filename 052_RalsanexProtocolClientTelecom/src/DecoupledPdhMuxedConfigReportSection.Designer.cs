namespace Ralsanex.Protocol.Client.Telecom
{
    partial class DecoupledPdhMuxedConfigReportSection
    {
        private System.ComponentModel.IContainer components;
        private Ralsanex.Protocol.Client.DsnPdh.E0FractionalConfigurationReportCtrl m_e0ConfigCtrl;
        private DevExpress.XtraReports.UI.XRTable m_table;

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
            this.m_e0ConfigCtrl = new Ralsanex.Protocol.Client.DsnPdh.E0FractionalConfigurationReportCtrl();
            this.m_table = new DevExpress.XtraReports.UI.XRTable();
            ((System.ComponentModel.ISupportInitialize)(this.m_table)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_table});
            this.m_detailBand.HeightF = 35F;
             // 
            // m_e0ConfigCtrl
            // 
            this.m_e0ConfigCtrl.LocationFloat = new DevExpress.Utils.PointFloat(0F, 70.83334F);
            this.m_e0ConfigCtrl.Name = "m_e0ConfigCtrl";
            this.m_e0ConfigCtrl.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_e0ConfigCtrl.SizeF = new System.Drawing.SizeF(487.9167F, 480.2083F);
            this.m_e0ConfigCtrl.Text = "xrLabel1";
            // 
            // m_table
            // 
            this.m_table.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.m_table.Name = "m_table";
            this.m_table.SizeF = new System.Drawing.SizeF(560F, 25F);
            //
            // DecoupledPdhMuxedConfigReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";

            ((System.ComponentModel.ISupportInitialize)(this.m_table)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
