/*
 * Lays out a page with two dual-port EPMS controls, G.826 ISM above M.2100 ISM, and exposes them
 * through the view interface so a presenter can bind a child presenter to each one.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Kernos.Framework.Core;


namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class Ds1DualPortPerformanceMonitoringPage : ApplicationPage, IDs1DualPortPerformanceMonitoringView
    {
        #region Constructor

        public Ds1DualPortPerformanceMonitoringPage()
        {
            // InitializeComponent must run first, because the control fields are null until it
            // creates them and RegisterApplicationControl would otherwise get null.
            InitializeComponent();

            RegisterApplicationControl(m_g826IsmStandard);
            RegisterApplicationControl(m_m2100IsmStandard);
        }

        #endregion

        #region IDs1DualPortPerformanceMonitoringView

        public IDualPortEpmsAppControlView G826IsmControl { get { return m_g826IsmStandard; } }
        public IDualPortEpmsAppControlView M2100IsmControl { get { return m_m2100IsmStandard; } }
        #endregion

        #region ApplicationPage

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        private void InitializeComponent()
        {
            this.m_m2100IsmStandard = new Ralsanex.Protocol.Client.PerformanceMonitoring.DualPortEpmsAppControlPage();
            this.m_g826IsmStandard = new Ralsanex.Protocol.Client.PerformanceMonitoring.DualPortEpmsAppControlPage();
            this.SuspendLayout();
            // 
            // m_m2100IsmStandard
            // 
            this.m_m2100IsmStandard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_m2100IsmStandard.Location = new System.Drawing.Point(6, 198);
            this.m_m2100IsmStandard.Name = "m_m2100IsmStandard";
            this.m_m2100IsmStandard.Size = new System.Drawing.Size(432, 112);
            this.m_m2100IsmStandard.Standard = Ralsanex.Protocol.Client.PerformanceMonitoring.EpmsStandard.M2100Ism;
            this.m_m2100IsmStandard.TabIndex = 3;
            // 
            // m_g826IsmStandard
            // 
            this.m_g826IsmStandard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_g826IsmStandard.Location = new System.Drawing.Point(6, 2);
            this.m_g826IsmStandard.Name = "m_g826IsmStandard";
            this.m_g826IsmStandard.Size = new System.Drawing.Size(432, 197);
            this.m_g826IsmStandard.Standard = Ralsanex.Protocol.Client.PerformanceMonitoring.EpmsStandard.G826Ism;
            this.m_g826IsmStandard.TabIndex = 2;
            // 
            // Ds1DualPortPerformanceMonitoringPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_m2100IsmStandard);
            this.Controls.Add(this.m_g826IsmStandard);
            this.Name = "Ds1DualPortPerformanceMonitoringPage";
            this.Size = new System.Drawing.Size(736, 424);
            this.ResumeLayout(false);

        }

        #endregion

        #region Private Attributes
        /// <summary>
        /// Each control's Standard is set in InitializeComponent and must match the model provider
        /// that the presenter pairs with it.
        /// </summary>
        private DualPortEpmsAppControlPage m_g826IsmStandard;
        private DualPortEpmsAppControlPage m_m2100IsmStandard;

        private IContainer components;
        #endregion


    }
}
