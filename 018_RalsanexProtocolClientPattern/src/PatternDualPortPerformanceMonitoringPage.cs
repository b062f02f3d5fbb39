/*
 * Builds a form page that holds two dual-port EPMS controls, one set to the G821 standard and one
 * to M2100Oosm, and exposes each through the view interface so a presenter can attach to it. The
 * constructor creates and lays out both controls first and then registers them with the base page.
 * The two view properties return those same control instances, so whatever a presenter sets on
 * them appears directly on this page. Dispose releases the components container, if there is one,
 * before handing disposal on to the base page.
 */
using System.ComponentModel;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Application.FrameworkTypes;

using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Pattern
{
    public class PatternDualPortPerformanceMonitoringPage : ApplicationPage, IPatternDualPortPerformanceMonitoringView, IApplicationViewContent
    {
        #region Private fields

        private IContainer components;
        private DualPortEpmsAppControlPage m_g821IsmStandard;
        private DualPortEpmsAppControlPage m_m2100OosmStandard;

        #endregion

        #region Constructors

        #region PatternDualPortPerformanceMonitoringPage

        public PatternDualPortPerformanceMonitoringPage()
        {
            // The controls must be created before they are registered, because the fields stay
            // null until InitializeComponent assigns them.
            InitializeComponent();

            RegisterApplicationControl(m_g821IsmStandard);
            RegisterApplicationControl(m_m2100OosmStandard);
        }

        #endregion

        #endregion

        #region IPatternDualPortPerformanceMonitoringView Members

        /// <summary>
        /// Gets the G.821 ISM control.
        /// </summary>
        public IDualPortEpmsAppControlView G821IsmControl
        {
            // Returns the control whose Standard was set to G821, so a presenter bound to this
            // property must supply G821 data.
            get { return m_g821IsmStandard; }
        }

        /// <summary>
        /// Gets the M.2100 OOSM control.
        /// </summary>
        public IDualPortEpmsAppControlView M2100OosmIsmControl
        {
            get { return m_m2100OosmStandard; }
        }


        #endregion

        #region Methods

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on explicit disposal and only when one exists; base
            // disposal runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region InitializeComponent

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            m_g821IsmStandard = new PerformanceMonitoring.DualPortEpmsAppControlPage();
            m_m2100OosmStandard = new PerformanceMonitoring.DualPortEpmsAppControlPage();
            SuspendLayout();
            // 
            // m_g821IsmStandard
            // 
            m_g821IsmStandard.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_g821IsmStandard.Location = new System.Drawing.Point(6, 2);
            m_g821IsmStandard.Name = "m_g821IsmStandard";
            m_g821IsmStandard.Size = new System.Drawing.Size(254, 152);
            m_g821IsmStandard.Standard = PerformanceMonitoring.EpmsStandard.G821;
            m_g821IsmStandard.TabIndex = 2;
            // 
            // m_m2100OosmStandard
            // 
            m_m2100OosmStandard.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_m2100OosmStandard.Location = new System.Drawing.Point(268, 3);
            m_m2100OosmStandard.Name = "m_m2100OosmStandard";
            m_m2100OosmStandard.Size = new System.Drawing.Size(254, 97);
            m_m2100OosmStandard.Standard = PerformanceMonitoring.EpmsStandard.M2100Oosm;
            m_m2100OosmStandard.TabIndex = 3;
            // 
            // PatternDualPortPerformanceMonitoringPage
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            Controls.Add(m_m2100OosmStandard);
            Controls.Add(m_g821IsmStandard);
            Name = "PatternDualPortPerformanceMonitoringPage";
            Size = new System.Drawing.Size(675, 326);
            ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
