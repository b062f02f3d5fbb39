using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Control for the DS1 PM screen
    /// </summary>
    public class Ds1PerformanceMonitoringPage : ApplicationPage, IDs1PerformanceMonitoringView, IApplicationViewContent
    {
        #region Components

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private SinglePortEpmsAppControlPage m_g826IsmStandard;
        private SinglePortEpmsAppControlPage m_m2100IsmStandard;

        #endregion

        #region Construction

        /// <summary>
        /// Creates a new instance of the DS1 PM control
        /// </summary>
        public Ds1PerformanceMonitoringPage()
        {
            // InitializeComponent must run first, because it creates both panels. Until it does,
            // both fields are null and the registrations below would receive null.
            InitializeComponent();

            // Registers each panel with the page so the page manages it as one of its application
            // controls. Each panel's Standard is set in the designer, so G.826 is registered first
            // and M.2100 second.
            RegisterApplicationControl(m_g826IsmStandard);
            RegisterApplicationControl(m_m2100IsmStandard);
        }

        #endregion

        #region Destruction
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The two panels are in Controls, so the
            // base class disposes them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Control Management

        #region Component Designer Generated Code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_m2100IsmStandard = new SinglePortEpmsAppControlPage();
            this.m_g826IsmStandard = new SinglePortEpmsAppControlPage();
            this.SuspendLayout();
            // 
            // m_m2100IsmStandard
            // 
            this.m_m2100IsmStandard.BackColor = Color.FromArgb(242, 242, 242);
            this.m_m2100IsmStandard.Location = new System.Drawing.Point(272, 2);
            this.m_m2100IsmStandard.Name = "m_m2100IsmStandard";
            this.m_m2100IsmStandard.Size = new System.Drawing.Size(260, 89);
            this.m_m2100IsmStandard.Standard = EpmsStandard.M2100Ism;
            this.m_m2100IsmStandard.TabIndex = 3;
            this.m_m2100IsmStandard.TabStop = false;
            // 
            // m_g826IsmStandard
            // 
            this.m_g826IsmStandard.BackColor = Color.FromArgb(242, 242, 242);
            this.m_g826IsmStandard.Location = new System.Drawing.Point(6, 2);
            this.m_g826IsmStandard.Name = "m_g826IsmStandard";
            this.m_g826IsmStandard.Size = new System.Drawing.Size(261, 189);
            this.m_g826IsmStandard.Standard = EpmsStandard.G826Ism;
            this.m_g826IsmStandard.TabIndex = 2;
            this.m_g826IsmStandard.TabStop = false;
            // 
            // Ds1PerformanceMonitoringPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_m2100IsmStandard);
            this.Controls.Add(this.m_g826IsmStandard);
            this.Name = "Ds1PerformanceMonitoringPage";
            this.Size = new System.Drawing.Size(736, 424);
            this.ResumeLayout(false);
        }
        
        #endregion

        #endregion

        #region IDs1PerformanceMonitoringView

        /// <summary>
        /// Retrieves the EPMS G.826 ISM control
        /// </summary>
        public ISinglePortEpmsAppControlView G826IsmControl
        {
            // Returns the panel whose Standard is G826. The presenter pairs this property with the
            // G.826 model provider, so the two must keep pointing at the same standard.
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
