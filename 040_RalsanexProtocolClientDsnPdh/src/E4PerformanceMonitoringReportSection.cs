/*
 * DevExpress report section implementing the E4 performance monitoring view, so the same presenter
 * can fill a printed report. It holds two single-port EPMS report controls in its detail band,
 * with G.826 ISM above M.2100 ISM.
 */
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.PerformanceMonitoring;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class E4PerformanceMonitoringReportSection : ApplicationReportSection, IE4PerformanceMonitoringView
    {
        private IContainer components;
        private SinglePortEpmsAppControlReportControl m_g826IsmStandard;
        private SinglePortEpmsAppControlReportControl m_m2100IsmStandard;

        public E4PerformanceMonitoringReportSection()
        {
            InitializeComponent();
            LoadStrings();

            // Registration follows InitializeComponent, which creates the two controls.
            RegisterApplicationReportControl(m_g826IsmStandard);
            RegisterApplicationReportControl(m_m2100IsmStandard);
        }

        private void LoadStrings()
        {
        }

        public ISinglePortEpmsAppControlView G826IsmControl
        {
            get { return this.m_g826IsmStandard; }
        }

        public ISinglePortEpmsAppControlView M2100IsmControl
        {
            get { return this.m_m2100IsmStandard; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The layout fits both controls in the detail band: G.826 spans y 10 to about 126.8 and
        /// M.2100 spans about 140.3 to 252.0, under a band height of about 262.8.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_m2100IsmStandard = new Ralsanex.Protocol.Client.PerformanceMonitoring.SinglePortEpmsAppControlReportControl();
            this.m_g826IsmStandard = new Ralsanex.Protocol.Client.PerformanceMonitoring.SinglePortEpmsAppControlReportControl();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_g826IsmStandard,
            this.m_m2100IsmStandard});
            this.m_detailBand.HeightF = 262.7916F;
            // 
            // m_m2100IsmStandard
            // 
            this.m_m2100IsmStandard.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 140.3333F);
            this.m_m2100IsmStandard.Name = "m_m2100IsmStandard";
            this.m_m2100IsmStandard.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_m2100IsmStandard.SizeF = new System.Drawing.SizeF(345F, 111.6249F);
            this.m_m2100IsmStandard.Standard = Ralsanex.Protocol.Client.PerformanceMonitoring.EpmsStandard.M2100Ism;
            this.m_m2100IsmStandard.StylePriority.UseTextAlignment = false;
            this.m_m2100IsmStandard.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // m_g826IsmStandard
            // 
            this.m_g826IsmStandard.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 10.00001F);
            this.m_g826IsmStandard.Name = "m_g826IsmStandard";
            this.m_g826IsmStandard.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_g826IsmStandard.SizeF = new System.Drawing.SizeF(345F, 116.8333F);
            this.m_g826IsmStandard.Standard = Ralsanex.Protocol.Client.PerformanceMonitoring.EpmsStandard.G826Ism;
            this.m_g826IsmStandard.StylePriority.UseTextAlignment = false;
            this.m_g826IsmStandard.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // E4PerformanceMonitoringReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
