namespace Ralsanex.Protocol.Client.Telecom
{
    using System.Drawing;
    using System.Windows.Forms;
    using Ralsanex.Protocol.Client.Connectors;
    using Ralsanex.Protocol.Client.SonetSdh;

    public partial class InterfaceAndRsMsAlarmsErrorsZoomInPage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private RsMsAlarmsErrorsDetailedDisplay1AppControl m_rsMsAlarmsErrorsDetailedDisplay1AppControl;
        private InterfaceAlarmsErrorsDetailedAppControl m_interfaceAlarmsErrorsDetailedAppControl;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.m_rsMsAlarmsErrorsDetailedDisplay1AppControl = new RsMsAlarmsErrorsDetailedDisplay1AppControl();
            this.m_interfaceAlarmsErrorsDetailedAppControl = new InterfaceAlarmsErrorsDetailedAppControl();
            this.SuspendLayout();
            // 
            // m_rsMsAlarmsErrorsDetailedDisplay1AppControl
            // 
            this.m_rsMsAlarmsErrorsDetailedDisplay1AppControl.BackColor = Color.FromArgb(242, 242, 242);
            this.m_rsMsAlarmsErrorsDetailedDisplay1AppControl.Location = new Point(325, 3);
            this.m_rsMsAlarmsErrorsDetailedDisplay1AppControl.Name = "m_rsMsAlarmsErrorsDetailedDisplay1AppControl";
            this.m_rsMsAlarmsErrorsDetailedDisplay1AppControl.Size = new Size(320, 243);
            this.m_rsMsAlarmsErrorsDetailedDisplay1AppControl.TabIndex = 3;
            // 
            // m_interfaceAlarmsErrorsDetailedAppControl
            // 
            this.m_interfaceAlarmsErrorsDetailedAppControl.BackColor = Color.FromArgb(242, 242, 242);
            this.m_interfaceAlarmsErrorsDetailedAppControl.Location = new Point(5, 3);
            this.m_interfaceAlarmsErrorsDetailedAppControl.Name = "m_interfaceAlarmsErrorsDetailedAppControl";
            this.m_interfaceAlarmsErrorsDetailedAppControl.Size = new Size(305, 163);
            this.m_interfaceAlarmsErrorsDetailedAppControl.TabIndex = 2;
            // 
            // InterfaceAndRsMsAlarmsErrorsZoomInPage
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_rsMsAlarmsErrorsDetailedDisplay1AppControl);
            this.Controls.Add(this.m_interfaceAlarmsErrorsDetailedAppControl);
            this.ErrorinjectionStripPosition = new Point(0, 315);
            this.Name = "InterfaceAndRsMsAlarmsErrorsZoomInPage";
            this.Size = new Size(666, 363);
            this.Controls.SetChildIndex(this.m_interfaceAlarmsErrorsDetailedAppControl, 0);
            this.Controls.SetChildIndex(this.m_rsMsAlarmsErrorsDetailedDisplay1AppControl, 0);
            this.ResumeLayout(false);
        }
    }
}
