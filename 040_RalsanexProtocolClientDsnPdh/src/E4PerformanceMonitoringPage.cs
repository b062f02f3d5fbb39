/*
 * WinForms page that implements the E4 performance monitoring view. It holds two single-port EPMS
 * controls side by side, G.826 ISM on the left and M.2100 ISM on the right, and exposes them
 * through the view interface for the presenter to bind.
 */
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.PerformanceMonitoring;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class E4PerformanceMonitoringPage : ApplicationPage, IE4PerformanceMonitoringView
    {
        private System.ComponentModel.IContainer components;
        private SinglePortEpmsAppControlPage m_g826IsmStandard;
        private SinglePortEpmsAppControlPage m_m2100IsmStandard;

        public E4PerformanceMonitoringPage()
        {
            // The controls must exist before they are registered, so InitializeComponent has to
            // run first.
            InitializeComponent();

            RegisterApplicationControl(m_g826IsmStandard);
            RegisterApplicationControl(m_m2100IsmStandard);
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each control's Standard is set to match the property that exposes it.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_m2100IsmStandard = new Ralsanex.Protocol.Client.PerformanceMonitoring.SinglePortEpmsAppControlPage();
            this.m_g826IsmStandard = new Ralsanex.Protocol.Client.PerformanceMonitoring.SinglePortEpmsAppControlPage();
            this.SuspendLayout();
            // 
            // m_m2100IsmStandard
            // 
            this.m_m2100IsmStandard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_m2100IsmStandard.Location = new System.Drawing.Point(271, 2);
            this.m_m2100IsmStandard.Name = "m_m2100IsmStandard";
            this.m_m2100IsmStandard.Size = new System.Drawing.Size(263, 85);
            this.m_m2100IsmStandard.Standard = Ralsanex.Protocol.Client.PerformanceMonitoring.EpmsStandard.M2100Ism;
            this.m_m2100IsmStandard.TabIndex = 3;
            this.m_m2100IsmStandard.TabStop = false;
            // 
            // m_g826IsmStandard
            // 
            this.m_g826IsmStandard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_g826IsmStandard.Location = new System.Drawing.Point(6, 2);
            this.m_g826IsmStandard.Name = "m_g826IsmStandard";
            this.m_g826IsmStandard.Size = new System.Drawing.Size(259, 85);
            this.m_g826IsmStandard.Standard = Ralsanex.Protocol.Client.PerformanceMonitoring.EpmsStandard.G826Ism;
            this.m_g826IsmStandard.TabIndex = 2;
            this.m_g826IsmStandard.TabStop = false;
            // 
            // E4PerformanceMonitoringPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_m2100IsmStandard);
            this.Controls.Add(this.m_g826IsmStandard);
            this.Name = "E4PerformanceMonitoringPage";
            this.Size = new System.Drawing.Size(736, 424);
            this.ResumeLayout(false);
        }

    }
}
