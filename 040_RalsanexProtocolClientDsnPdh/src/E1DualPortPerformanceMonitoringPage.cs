/*
 * Windows Forms page that hosts two dual-port EPMS controls, one set to the G826Ism standard and
 * one to M2100Ism, stacked vertically, and hands them out through
 * IE1DualPortPerformanceMonitoringView. The constructor creates the controls before registering
 * them, and a presenter then binds each control through the two properties.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.PerformanceMonitoring;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class E1DualPortPerformanceMonitoringPage : ApplicationPage, IE1DualPortPerformanceMonitoringView
    {
        private IContainer components;
        private DualPortEpmsAppControlPage m_g826IsmStandard;
        private DualPortEpmsAppControlPage m_m2100IsmStandard;

        public E1DualPortPerformanceMonitoringPage()
        {
            // InitializeComponent must run first, because it creates both controls; registering
            // before it would pass null fields.
            InitializeComponent();
            RegisterApplicationControl(m_g826IsmStandard);
            RegisterApplicationControl(m_m2100IsmStandard);
        }

        /// <summary>
        /// The control whose Standard is G826Ism; the presenter pairs it with the G826Ism model
        /// provider.
        /// </summary>
        public IDualPortEpmsAppControlView G826IsmControl
        {
            get { return m_g826IsmStandard; }
        }

        /// <summary>
        /// The control whose Standard is M2100Ism.
        /// </summary>
        public IDualPortEpmsAppControlView M2100IsmControl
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
            m_m2100IsmStandard = new DualPortEpmsAppControlPage();
            m_g826IsmStandard = new DualPortEpmsAppControlPage();
            SuspendLayout();
            // 
            // m_m2100IsmStandard
            // 
            m_m2100IsmStandard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            m_m2100IsmStandard.Location = new System.Drawing.Point(6, 198);
            m_m2100IsmStandard.Name = "m_m2100IsmStandard";
            m_m2100IsmStandard.Size = new System.Drawing.Size(432, 112);
            m_m2100IsmStandard.Standard = EpmsStandard.M2100Ism;
            m_m2100IsmStandard.TabIndex = 3;
            // 
            // m_g826IsmStandard
            // 
            m_g826IsmStandard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            m_g826IsmStandard.Location = new System.Drawing.Point(6, 2);
            m_g826IsmStandard.Name = "m_g826IsmStandard";
            m_g826IsmStandard.Size = new System.Drawing.Size(432, 197);
            m_g826IsmStandard.Standard = EpmsStandard.G826Ism;
            m_g826IsmStandard.TabIndex = 2;
            // 
            // E1DualPortPerformanceMonitoringPage
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            Controls.Add(m_m2100IsmStandard);
            Controls.Add(m_g826IsmStandard);
            Name = "E1DualPortPerformanceMonitoringPage";
            Size = new System.Drawing.Size(736, 424);
            ResumeLayout(false);
        }

        #endregion
    }
}
