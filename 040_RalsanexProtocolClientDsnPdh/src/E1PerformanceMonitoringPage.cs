/*
 * Windows Forms page for single-port E1 performance monitoring. It places a G826Ism control on the
 * left and an M2100Ism control beside it, and exposes both through IE1PerformanceMonitoringView
 * for a presenter to bind. Both controls have TabStop off.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.PerformanceMonitoring;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class E1PerformanceMonitoringPage : ApplicationPage, IE1PerformanceMonitoringView
    {
        private IContainer components;
        private SinglePortEpmsAppControlPage m_g826IsmStandard;
        private SinglePortEpmsAppControlPage m_m2100IsmStandard;

        public E1PerformanceMonitoringPage()
        {
            // The controls exist only after InitializeComponent, so registration must follow it.
            InitializeComponent();
            RegisterApplicationControl(m_g826IsmStandard);
            RegisterApplicationControl(m_m2100IsmStandard);
        }

        /// <summary>
        /// Returns the control whose Standard is G826Ism, which the presenter pairs with the
        /// G826Ism model provider.
        /// </summary>
        public ISinglePortEpmsAppControlView G826IsmControl
        {
            get { return m_g826IsmStandard; }
        }

        /// <summary>
        /// Returns the control whose Standard is M2100Ism.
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
            m_m2100IsmStandard = new SinglePortEpmsAppControlPage();
            m_g826IsmStandard = new SinglePortEpmsAppControlPage();
            SuspendLayout();
            // 
            // m_m2100IsmStandard
            // 
            m_m2100IsmStandard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            m_m2100IsmStandard.Location = new System.Drawing.Point(271, 2);
            m_m2100IsmStandard.Name = "m_m2100IsmStandard";
            m_m2100IsmStandard.Size = new System.Drawing.Size(260, 86);
            m_m2100IsmStandard.Standard = EpmsStandard.M2100Ism;
            m_m2100IsmStandard.TabIndex = 3;
            m_m2100IsmStandard.TabStop = false;
            // 
            // m_g826IsmStandard
            // 
            m_g826IsmStandard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            m_g826IsmStandard.Location = new System.Drawing.Point(6, 2);
            m_g826IsmStandard.Name = "m_g826IsmStandard";
            m_g826IsmStandard.Size = new System.Drawing.Size(259, 189);
            m_g826IsmStandard.Standard = EpmsStandard.G826Ism;
            m_g826IsmStandard.TabIndex = 2;
            m_g826IsmStandard.TabStop = false;
            // 
            // E1PerformanceMonitoringPage
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            Controls.Add(m_m2100IsmStandard);
            Controls.Add(m_g826IsmStandard);
            Name = "E1PerformanceMonitoringPage";
            Size = new System.Drawing.Size(736, 424);
            ResumeLayout(false);
        }

        #endregion
    }
}
