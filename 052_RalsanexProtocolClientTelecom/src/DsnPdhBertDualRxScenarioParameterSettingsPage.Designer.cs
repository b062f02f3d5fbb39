namespace Ralsanex.Protocol.Client.Telecom
{
    partial class DsnPdhBertDualRxScenarioParameterSettingsPage
    {
        private System.ComponentModel.IContainer components;

        private Ralsanex.Protocol.Client.Connectors.InterfaceConfigurationAppControl m_tx1InterfaceConfigurationAppControl;
        private Ralsanex.Protocol.Client.Connectors.InterfaceConfigurationAppControl m_rx1InterfaceConfigurationAppControl;
        private Ralsanex.Protocol.Client.Connectors.InterfaceConfigurationAppControl m_rx2InterfaceConfigurationAppControl;
        private DualRxDsnPdhMuxedConfigurationAppControl m_dsnPdhMuxedConfigurationAppControl;
        private Ralsanex.Protocol.Client.DsnPdh.Ds1LoopbackAppControl m_ds1LoopbackAppControl;
        private Ralsanex.Protocol.Client.Pattern.PatternAppControl m_patternAppControl;
        private AutoDectectAppControl m_autoDetectAppControl;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            m_tx1InterfaceConfigurationAppControl = new Ralsanex.Protocol.Client.Connectors.InterfaceConfigurationAppControl(Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Tx, Ralsanex.Protocol.Client.Connectors.PortPosition.Main, true);
            m_rx1InterfaceConfigurationAppControl = new Ralsanex.Protocol.Client.Connectors.InterfaceConfigurationAppControl(Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Rx, Ralsanex.Protocol.Client.Connectors.PortPosition.Main, true);
            m_rx2InterfaceConfigurationAppControl = new Ralsanex.Protocol.Client.Connectors.InterfaceConfigurationAppControl(Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Rx, Ralsanex.Protocol.Client.Connectors.PortPosition.Auxiliary, true);
            m_dsnPdhMuxedConfigurationAppControl = new DualRxDsnPdhMuxedConfigurationAppControl();
            m_patternAppControl = new Ralsanex.Protocol.Client.Pattern.PatternAppControl();
            m_autoDetectAppControl = new AutoDectectAppControl();
            m_ds1LoopbackAppControl = new Ralsanex.Protocol.Client.DsnPdh.Ds1LoopbackAppControl();
            SuspendLayout();
            // 
            // m_tx1InterfaceConfigurationAppControl
            // 
            m_tx1InterfaceConfigurationAppControl.BackColor = System.Drawing.Color.Transparent;
            m_tx1InterfaceConfigurationAppControl.Location = new System.Drawing.Point(0, 0);
            m_tx1InterfaceConfigurationAppControl.Margin = new System.Windows.Forms.Padding(1);
            m_tx1InterfaceConfigurationAppControl.Name = "m_tx1InterfaceConfigurationAppControl";
            m_tx1InterfaceConfigurationAppControl.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            m_tx1InterfaceConfigurationAppControl.TabIndex = 0;
            //
            // m_rx1InterfaceConfigurationAppControl
            // 
            m_rx1InterfaceConfigurationAppControl.BackColor = System.Drawing.Color.Transparent;
            m_rx1InterfaceConfigurationAppControl.Location = new System.Drawing.Point(0, 0);
            m_rx1InterfaceConfigurationAppControl.Margin = new System.Windows.Forms.Padding(1);
            m_rx1InterfaceConfigurationAppControl.Name = "m_rx1InterfaceConfigurationAppControl";
            m_rx1InterfaceConfigurationAppControl.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            m_rx1InterfaceConfigurationAppControl.TabIndex = 0;
            //
            // m_rx2InterfaceConfigurationAppControl
            // 
            m_rx2InterfaceConfigurationAppControl.BackColor = System.Drawing.Color.Transparent;
            m_rx2InterfaceConfigurationAppControl.Location = new System.Drawing.Point(0, 0);
            m_rx2InterfaceConfigurationAppControl.Margin = new System.Windows.Forms.Padding(1);
            m_rx2InterfaceConfigurationAppControl.Name = "m_rx2InterfaceConfigurationAppControl";
            m_rx2InterfaceConfigurationAppControl.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            m_rx2InterfaceConfigurationAppControl.TabIndex = 0;
            // 
            // m_dsnPdhMuxedConfigurationAppControl
            //
            this.m_dsnPdhMuxedConfigurationAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_dsnPdhMuxedConfigurationAppControl.Location = new System.Drawing.Point(0, 133);
            this.m_dsnPdhMuxedConfigurationAppControl.Name = "m_dsnPdhMuxedConfigurationAppControl";
            this.m_dsnPdhMuxedConfigurationAppControl.TabIndex = 0;
            // 
            // m_patternAppControl
            //
            m_patternAppControl.BackColor = System.Drawing.Color.Transparent;
            m_patternAppControl.Font = new System.Drawing.Font("Tahoma", 9F);
            m_patternAppControl.Location = new System.Drawing.Point(0, 232);
            m_patternAppControl.Size = new System.Drawing.Size(418,53);
            m_patternAppControl.Name = "m_patternAppControl";
            m_patternAppControl.ShowGroupBox = true;
            m_patternAppControl.ShowControlLabel = false;
            m_patternAppControl.ShowLiveTraffic = true;
            m_patternAppControl.TabIndex = 2;
            // 
            // m_autoDetectAppControl 
            // 
            m_autoDetectAppControl.Location = new System.Drawing.Point(0, 240);
            m_autoDetectAppControl.Name = "m_autoDetectAppControl";
            m_autoDetectAppControl.TabIndex = 4;

            // 
            // m_ds1LoopbackAppControl
            // 
            m_ds1LoopbackAppControl.Location = new System.Drawing.Point(0, m_tx1InterfaceConfigurationAppControl.Height);
            m_ds1LoopbackAppControl.Name = "m_ds1LoopbackAppControl";
            m_ds1LoopbackAppControl.TabIndex = 5;

            // DsnPdhBertDualRxScenarioParameterSettingsPage
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;

            Controls.Add(m_dsnPdhMuxedConfigurationAppControl);
            Controls.Add(m_tx1InterfaceConfigurationAppControl);
            Controls.Add(m_rx1InterfaceConfigurationAppControl);
            Controls.Add(m_rx2InterfaceConfigurationAppControl);
            Controls.Add(m_dsnPdhMuxedConfigurationAppControl);
            Controls.Add(m_patternAppControl);
            Controls.Add(m_autoDetectAppControl);
            Controls.Add(m_ds1LoopbackAppControl);
            Name = "DsnCoupledScenarioParameterSettingsPage";
            Size = new System.Drawing.Size(702, 270);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.DsnPdhBertDualRxScenarioParameterSettingsPage_Layout);
            ResumeLayout(false);

        }
    }
}
