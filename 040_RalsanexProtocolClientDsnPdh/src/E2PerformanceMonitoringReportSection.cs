/*
 * Printable report section for single-port E2 performance monitoring. It places a G826Ism report
 * control above an M2100Ism one in the detail band and exposes both through
 * IE2PerformanceMonitoringView. A presenter can therefore fill the report through the same view
 * properties that the on-screen pages expose.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.PerformanceMonitoring;

using Resources = Ralsanex.Protocol.Client.PerformanceMonitoring.Properties.LanguageResources;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class E2PerformanceMonitoringReportSection : ApplicationReportSection, IE2PerformanceMonitoringView
    {
        private IContainer components;
        private SinglePortEpmsAppControlReportControl m_g826IsmStandard;
        private SinglePortEpmsAppControlReportControl m_m2100IsmStandard;

        public E2PerformanceMonitoringReportSection()
        {
            // InitializeComponent creates both report controls, so registration must come after
            // it.
            InitializeComponent();
            LoadStrings();
            RegisterApplicationReportControl(m_g826IsmStandard);
            RegisterApplicationReportControl(m_m2100IsmStandard);
        }

        private void LoadStrings()
        {
        }

        /// <summary>
        /// Returns the G826Ism report control, which is placed at the top of the detail band.
        /// </summary>
        public ISinglePortEpmsAppControlView G826IsmControl
        {
            get { return m_g826IsmStandard; }
        }

        /// <summary>
        /// Returns the M2100Ism report control, placed below the G826Ism one.
        /// </summary>
        public ISinglePortEpmsAppControlView M2100IsmControl
        {
            get { return m_m2100IsmStandard; }
        }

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
            m_m2100IsmStandard = new SinglePortEpmsAppControlReportControl();
            m_g826IsmStandard = new SinglePortEpmsAppControlReportControl();
            ((ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            m_detailBand.Controls.AddRange(new XRControl[] {
            m_g826IsmStandard,
            m_m2100IsmStandard});
            m_detailBand.HeightF = 267.9999F;
            // 
            // m_m2100IsmStandard
            // 
            m_m2100IsmStandard.LocationFloat = new DevExpress.Utils.PointFloat(9.99999F, 150.75F);
            m_m2100IsmStandard.Name = "m_m2100IsmStandard";
            m_m2100IsmStandard.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            m_m2100IsmStandard.SizeF = new System.Drawing.SizeF(345F, 111.6249F);
            m_m2100IsmStandard.Standard = EpmsStandard.M2100Ism;
            m_m2100IsmStandard.StylePriority.UseTextAlignment = false;
            m_m2100IsmStandard.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // m_g826IsmStandard
            // 
            m_g826IsmStandard.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 10.00001F);
            m_g826IsmStandard.Name = "m_g826IsmStandard";
            m_g826IsmStandard.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            m_g826IsmStandard.SizeF = new System.Drawing.SizeF(345F, 119.9583F);
            m_g826IsmStandard.Standard = EpmsStandard.G826Ism;
            m_g826IsmStandard.StylePriority.UseTextAlignment = false;
            m_g826IsmStandard.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // E2PerformanceMonitoringReportSection
            // 
            this.Bands.AddRange(new Band[] {
            m_detailBand});
            this.Version = "10.2";
            ((ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
