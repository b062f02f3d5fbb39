/*
 * Lays out a report section with two dual-port EPMS report controls stacked in its detail band,
 * one set to the G826Ism standard and one to M2100Ism. The constructor builds both controls and
 * then registers each with the base report section. The view interface hands them out as
 * IDualPortEpmsAppControlView, so a presenter can fill each one without knowing the report types.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class Ds1DualPortPerformanceMonitoringReportSection : ApplicationReportSection, IDs1DualPortPerformanceMonitoringView
    {
        #region Data members

        private IContainer components;

        private DualPortEpmsAppControlReportControl m_g826IsmStandard;
        private DualPortEpmsAppControlReportControl m_m2100IsmStandard; 
        
        #endregion

        #region Ctor/Dtor

        /// <summary>
        /// Constructor
        /// </summary>
        public Ds1DualPortPerformanceMonitoringReportSection()
        {
            InitializeComponent();

            LoadStrings();

            // Registration has to come after InitializeComponent, because both fields stay null
            // until that method creates the controls.
            RegisterApplicationReportControl(m_g826IsmStandard);
            RegisterApplicationReportControl(m_m2100IsmStandard);
        } // constructor

        #endregion

        #region IDs1DualPortPerformanceMonitoringView interface

        /// <summary>
        /// Returns the same instance that InitializeComponent placed in the detail band, so data
        /// written through this view ends up in the printed section.
        /// </summary>
        public IDualPortEpmsAppControlView G826IsmControl
        {
            get { return m_g826IsmStandard; }
        }

        public IDualPortEpmsAppControlView M2100IsmControl
        {
            get { return m_m2100IsmStandard; }
        }

        #endregion

        #region Private functions

        private void LoadStrings()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_m2100IsmStandard = new DualPortEpmsAppControlReportControl();
            this.m_g826IsmStandard = new DualPortEpmsAppControlReportControl();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_g826IsmStandard,
            this.m_m2100IsmStandard});
            this.m_detailBand.HeightF = 434.6666F;
            // 
            // m_m2100IsmStandard
            // 
            this.m_m2100IsmStandard.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 309.0833F);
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
            this.m_g826IsmStandard.SizeF = new System.Drawing.SizeF(345F, 268.9167F);
            this.m_g826IsmStandard.Standard = Ralsanex.Protocol.Client.PerformanceMonitoring.EpmsStandard.G826Ism;
            this.m_g826IsmStandard.StylePriority.UseTextAlignment = false;
            this.m_g826IsmStandard.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // Ds1DualPortPerformanceMonitoringReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion
    }
} // namespace
