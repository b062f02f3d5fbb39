using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;

using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Report section control for the DS1 PM control
    /// </summary>
    public class Ds1PerformanceMonitoringReportSection : ApplicationReportSection, IDs1PerformanceMonitoringView, IApplicationViewContent
    {
        #region Components

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Both report controls are created in InitializeComponent and placed in the detail band.
        /// </summary>
        private SinglePortEpmsAppControlReportControl m_g826IsmStandard;
        private SinglePortEpmsAppControlReportControl m_m2100IsmStandard;

        #endregion

        #region Construction

        /// <summary>
        /// Creates a new instance of the DS1 PM report section
        /// </summary>
        public Ds1PerformanceMonitoringReportSection()
        {
            // InitializeComponent creates the controls and adds them to m_detailBand. It has to
            // finish before anything below touches them.
            InitializeComponent();
            LoadStrings();

            // Registers each report control with the section so the section manages it. The G.826
            // control is registered before the M.2100 one.
            RegisterApplicationReportControl(m_g826IsmStandard);
            RegisterApplicationReportControl(m_m2100IsmStandard);
        }

        /// <summary>
        /// Loads string resources for the report section
        /// </summary>
        private void LoadStrings()
        {
        }

        #endregion

        #region Destruction
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The report controls belong to the band
            // and are handled by the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code
       
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_m2100IsmStandard = new SinglePortEpmsAppControlReportControl();
            this.m_g826IsmStandard = new SinglePortEpmsAppControlReportControl();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Controls.AddRange(new XRControl[] {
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
            this.m_m2100IsmStandard.Standard = EpmsStandard.M2100Ism;
            this.m_m2100IsmStandard.StylePriority.UseTextAlignment = false;
            this.m_m2100IsmStandard.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // m_g826IsmStandard
            // 
            this.m_g826IsmStandard.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 10.00001F);
            this.m_g826IsmStandard.Name = "m_g826IsmStandard";
            this.m_g826IsmStandard.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_g826IsmStandard.SizeF = new System.Drawing.SizeF(345F, 268.9167F);
            this.m_g826IsmStandard.Standard = EpmsStandard.G826Ism;
            this.m_g826IsmStandard.StylePriority.UseTextAlignment = false;
            this.m_g826IsmStandard.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // Ds1PerformanceMonitoringReportSection
            // 
            this.Bands.AddRange(new Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        #region IDs1PerformanceMonitoringView

        /// <summary>
        /// Retrieves the EPMS G.826 ISM control
        /// </summary>
        public ISinglePortEpmsAppControlView G826IsmControl
        {
            // Returns the G826 control to the presenter. The panels stack vertically: G.826 spans
            // y 10 to 278.92, and M.2100 spans y 309.08 to 420.71. Both fit inside the band height
            // of 434.67.
            get { return m_g826IsmStandard; }
        }

        /// <summary>
        /// Retrieves the EPMS M2100 ISM control
        /// </summary>
        public ISinglePortEpmsAppControlView M2100IsmControl
        {
            get { return m_m2100IsmStandard; }
        }

        #endregion
    }
}
