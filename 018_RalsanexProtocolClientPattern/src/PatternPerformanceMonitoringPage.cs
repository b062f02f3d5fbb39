/*
 * Builds a form page that holds two single-port EPMS controls, one set to the G821 standard and
 * one to M2100Oosm, and exposes each through the view interface so a presenter can bind to it. The
 * constructor creates and lays out both controls and then registers them with the base page. Both
 * controls have TabStop set to false, so keyboard tabbing does not stop on them. Dispose releases
 * the components container, if there is one, before calling the base page.
 */
using System.ComponentModel;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Pattern
{
    public class PatternPerformanceMonitoringPage : ApplicationPage, IPatternPerformanceMonitoringView, IApplicationViewContent
    {
        #region Private fields

        private IContainer components;
        private SinglePortEpmsAppControlPage m_g821IsmStandard;
        private SinglePortEpmsAppControlPage m_m2100OosmStandard;

        #endregion

        #region Constructors

        #region PatternPerformanceMonitoringPage

        public PatternPerformanceMonitoringPage()
        {
            // Registration uses the fields assigned here, so this call must come first.
            InitializeComponent();

            RegisterApplicationControl(m_g821IsmStandard);
            RegisterApplicationControl(m_m2100OosmStandard);
        }

        #endregion

        #endregion

        #region IPatternPerformanceMonitoringView Members

        /// <summary>
        /// Gets the G.821 ISM control.
        /// </summary>
        public ISinglePortEpmsAppControlView G821IsmControl
        {
            get { return m_g821IsmStandard; }
        }

        /// <summary>
        /// Gets the M.2100 OOSM control.
        /// </summary>
        public ISinglePortEpmsAppControlView M2100OosmIsmControl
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
            // The container is disposed only when disposal is explicit and the container exists;
            // base disposal always follows.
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
            m_g821IsmStandard = new PerformanceMonitoring.SinglePortEpmsAppControlPage();
            m_m2100OosmStandard = new PerformanceMonitoring.SinglePortEpmsAppControlPage();
            SuspendLayout();
            // 
            // m_g821IsmStandard
            // 
            m_g821IsmStandard.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_g821IsmStandard.Location = new System.Drawing.Point(6, 2);
            m_g821IsmStandard.Name = "m_g821IsmStandard";
            m_g821IsmStandard.Size = new System.Drawing.Size(174, 184);
            m_g821IsmStandard.Standard = PerformanceMonitoring.EpmsStandard.G821;
            m_g821IsmStandard.TabIndex = 2;
            m_g821IsmStandard.TabStop = false;
            // 
            // m_m2100OosmStandard
            // 
            m_m2100OosmStandard.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_m2100OosmStandard.Location = new System.Drawing.Point(186, 2);
            m_m2100OosmStandard.Name = "m_m2100OosmStandard";
            m_m2100OosmStandard.Size = new System.Drawing.Size(179, 81);
            m_m2100OosmStandard.Standard = PerformanceMonitoring.EpmsStandard.M2100Oosm;
            m_m2100OosmStandard.TabIndex = 3;
            m_m2100OosmStandard.TabStop = false;


            // 
            // PatternPerformanceMonitoringPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.Controls.Add(m_m2100OosmStandard);
            this.Controls.Add(m_g821IsmStandard);
            this.Name = "PatternPerformanceMonitoringPage";
            this.Size = new System.Drawing.Size(399, 189);
            ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
