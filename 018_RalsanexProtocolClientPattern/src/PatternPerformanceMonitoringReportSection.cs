/*
 * Lays out a report section holding two EPMS report controls and exposes them through the
 * performance monitoring view interface. One control is set to the G821 standard at the top, and
 * the other to the M2100Oosm standard below it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Client.Pattern.Properties;

namespace Ralsanex.Protocol.Client.Pattern
{
    public class PatternPerformanceMonitoringReportSection : ApplicationReportSection, IPatternPerformanceMonitoringView
    {
        private IContainer components;
        private SinglePortEpmsAppControlReportControl m_g821IsmStandard;
        private SinglePortEpmsAppControlReportControl m_m2100OosmStandard;

        /// <summary>
        /// InitializeComponent must run first because it creates both controls; registering before
        /// it would pass null fields.
        /// </summary>
        public PatternPerformanceMonitoringReportSection()
        {
            InitializeComponent();
            LoadStrings();
            RegisterApplicationReportControl(m_g821IsmStandard);
            RegisterApplicationReportControl(m_m2100OosmStandard);
        }

        private void LoadStrings()
        {
        }

        #region IPatternPerformanceMonitoringView Members

        /// <summary>
        /// Returns the control configured with EpmsStandard.G821, the upper one in the band.
        /// </summary>
        public ISinglePortEpmsAppControlView G821IsmControl
        {
            get { return m_g821IsmStandard; }
        }

        /// <summary>
        /// Exposes the control configured with EpmsStandard.M2100Oosm, placed below the
        /// G.821 one.
        /// </summary>
        public ISinglePortEpmsAppControlView M2100OosmIsmControl
        {
            get { return m_m2100OosmStandard; }
        }

        #endregion

        #region Dispose, InitializeComponent, and undesigneable members

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The controls are stacked without overlap: G821 spans y 10 to about 245.6, M2100Oosm
        /// spans about 258.0 to 366.5, and both fit inside the detail band's height of about 368.
        /// </summary>
        private void InitializeComponent()
        {
            m_m2100OosmStandard = new SinglePortEpmsAppControlReportControl();
            m_g821IsmStandard = new SinglePortEpmsAppControlReportControl();
            ((ISupportInitialize)(this)).BeginInit();
            // 
            // detailBand
            // 
            m_detailBand.Controls.AddRange(new XRControl[] {
            m_g821IsmStandard,
            m_m2100OosmStandard});
            m_detailBand.HeightF = 367.9999F;
            // 
            // m_m2100OosmStandard
            // 
            m_m2100OosmStandard.LocationFloat = new PointFloat(10.00001F, 258.0416F);
            m_m2100OosmStandard.Name = "m_m2100OosmStandard";
            m_m2100OosmStandard.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            m_m2100OosmStandard.SizeF = new System.Drawing.SizeF(227.2916F, 108.4999F);
            m_m2100OosmStandard.Standard = EpmsStandard.M2100Oosm;
            m_m2100OosmStandard.StylePriority.UseTextAlignment = false;
            m_m2100OosmStandard.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // m_g821IsmStandard
            // 
            m_g821IsmStandard.LocationFloat = new PointFloat(10.00001F, 10.00001F);
            m_g821IsmStandard.Name = "m_g821IsmStandard";
            m_g821IsmStandard.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            m_g821IsmStandard.SizeF = new System.Drawing.SizeF(227.2916F, 235.5833F);
            m_g821IsmStandard.Standard = EpmsStandard.G821;
            m_g821IsmStandard.StylePriority.UseTextAlignment = false;
            m_g821IsmStandard.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // PatternPerformanceMonitoringReportSection
            // 
            Bands.AddRange(new Band[] {
            m_detailBand});
            Version = "10.2";
            ((ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
