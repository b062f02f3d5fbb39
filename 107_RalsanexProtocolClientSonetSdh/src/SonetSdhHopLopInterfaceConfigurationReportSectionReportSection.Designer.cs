namespace Ralsanex.Protocol.Client.SonetSdh
{
    partial class SonetSdhHopLopInterfaceConfigurationReportSectionReportSection
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow m_rowHo;
        private DevExpress.XtraReports.UI.XRTableCell m_lblHoTimeslot;
        private DevExpress.XtraReports.UI.XRTableCell m_lblHoTimeslotValue;
        private DevExpress.XtraReports.UI.XRTableCell m_lblHoTcm;
        private DevExpress.XtraReports.UI.XRTableCell m_lblHoTcmValue;
        private DevExpress.XtraReports.UI.XRTableCell m_lblHoUneq;
        private DevExpress.XtraReports.UI.XRTableCell m_lblHoUneqValue;
        private DevExpress.XtraReports.UI.XRTableRow m_rowLo;
        private DevExpress.XtraReports.UI.XRTableCell m_lblLoNumber;
        private DevExpress.XtraReports.UI.XRTableCell m_lblLoNumberValue;
        private DevExpress.XtraReports.UI.XRTableCell m_lblLoTcm;
        private DevExpress.XtraReports.UI.XRTableCell m_lblLoTcmValue;
        private DevExpress.XtraReports.UI.XRTableCell m_lblLoUneq;
        private DevExpress.XtraReports.UI.XRTableCell m_lblLoUneqValue;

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
            this.m_rowHo = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lblHoTimeslot = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lblHoTimeslotValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lblHoTcm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lblHoTcmValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lblHoUneq = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lblHoUneqValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_rowLo = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_lblLoNumber = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lblLoNumberValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lblLoTcm = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lblLoTcmValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lblLoUneq = new DevExpress.XtraReports.UI.XRTableCell();
            this.m_lblLoUneqValue = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable1});
            this.m_detailBand.HeightF = 51.04176F;
            // 
            // m_xrlblSectionTitle
            // 
            this.m_xrlblSectionTitle.Text = "";
            // 
            // xrTable1
            // 
            this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable1.Name = "xrTable1";
            this.xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.m_rowHo,
            this.m_rowLo});
            this.xrTable1.SizeF = new System.Drawing.SizeF(612.0419F, 50F);
            // 
            // m_rowHo
            // 
            this.m_rowHo.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblHoTimeslot,
            this.m_lblHoTimeslotValue,
            this.m_lblHoTcm,
            this.m_lblHoTcmValue,
            this.m_lblHoUneq,
            this.m_lblHoUneqValue});
            this.m_rowHo.Name = "m_rowHo";
            this.m_rowHo.Weight = 1;
            // 
            // m_lblHoTimeslot
            // 
            this.m_lblHoTimeslot.Name = "m_lblHoTimeslot";
            this.m_lblHoTimeslot.Text = "*STS Timeslot";
            this.m_lblHoTimeslot.Weight = 1.0791664123535156;
            // 
            // m_lblHoTimeslotValue
            // 
            this.m_lblHoTimeslotValue.Name = "m_lblHoTimeslotValue";
            this.m_lblHoTimeslotValue.Text = "--";
            this.m_lblHoTimeslotValue.Weight = 1.0412492370605468;
            // 
            // m_lblHoTcm
            // 
            this.m_lblHoTcm.Name = "m_lblHoTcm";
            this.m_lblHoTcm.Text = "*TCM";
            this.m_lblHoTcm.Weight = 1.0000015258789063;
            // 
            // m_lblHoTcmValue
            // 
            this.m_lblHoTcmValue.Name = "m_lblHoTcmValue";
            this.m_lblHoTcmValue.Text = "--";
            this.m_lblHoTcmValue.Weight = 1;
            // 
            // m_lblHoUneq
            // 
            this.m_lblHoUneq.Name = "m_lblHoUneq";
            this.m_lblHoUneq.Text = "*TC-UNEQ-V";
            this.m_lblHoUneq.Weight = 1.0000002420978467;
            // 
            // m_lblHoUneqValue
            // 
            this.m_lblHoUneqValue.Name = "m_lblHoUneqValue";
            this.m_lblHoUneqValue.Text = "--";
            this.m_lblHoUneqValue.Weight = 1.0000009786052784;
            // 
            // m_rowLo
            // 
            this.m_rowLo.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_lblLoNumber,
            this.m_lblLoNumberValue,
            this.m_lblLoTcm,
            this.m_lblLoTcmValue,
            this.m_lblLoUneq,
            this.m_lblLoUneqValue});
            this.m_rowLo.Name = "m_rowLo";
            this.m_rowLo.Weight = 1;
            // 
            // m_lblLoNumber
            // 
            this.m_lblLoNumber.Name = "m_lblLoNumber";
            this.m_lblLoNumber.Text = "*VT Number";
            this.m_lblLoNumber.Weight = 1.0791664123535156;
            // 
            // m_lblLoNumberValue
            // 
            this.m_lblLoNumberValue.Name = "m_lblLoNumberValue";
            this.m_lblLoNumberValue.Text = "--";
            this.m_lblLoNumberValue.Weight = 1.0412492370605468;
            // 
            // m_lblLoTcm
            // 
            this.m_lblLoTcm.Name = "m_lblLoTcm";
            this.m_lblLoTcm.Text = "*TCM";
            this.m_lblLoTcm.Weight = 1.0000015258789063;
            // 
            // m_lblLoTcmValue
            // 
            this.m_lblLoTcmValue.Name = "m_lblLoTcmValue";
            this.m_lblLoTcmValue.Text = "--";
            this.m_lblLoTcmValue.Weight = 1;
            // 
            // m_lblLoUneq
            // 
            this.m_lblLoUneq.Name = "m_lblLoUneq";
            this.m_lblLoUneq.Text = "*TC-UNEQ-V";
            this.m_lblLoUneq.Weight = 1.0000002420978467;
            // 
            // m_lblLoUneqValue
            // 
            this.m_lblLoUneqValue.Name = "m_lblLoUneqValue";
            this.m_lblLoUneqValue.Text = "--";
            this.m_lblLoUneqValue.Weight = 1.0000009786052784;
            // 
            // SonetSdhHopLopInterfaceConfigurationReportSectionReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

    }
}
