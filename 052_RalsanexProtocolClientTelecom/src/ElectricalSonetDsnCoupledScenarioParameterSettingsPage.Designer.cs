namespace Ralsanex.Protocol.Client.Telecom
{
    partial class ElectricalSonetDsnCoupledScenarioParameterSettingsPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_interfaceConfigurationAppControl = new Client.Connectors.InterfaceConfigurationAppControl(Instrument.FrameworkTypes.TestSetup.Topology.SinglePort, Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Tx);
            this.m_hopLopConfigAppControl = new Client.SonetSdh.HopLopConfigAppControl();
            this.m_patternAppControl = new Client.Pattern.PatternAppControl();
            this.m_coupledFreqAppControl = new Client.Connectors.CoupledFreqAppControl();
            this.m_framingConfigurationControlAppControl = new Client.DsnPdh.FramingConfigurationControlAppControl();
            this.m_ds1LoopbackAppControl = new Client.DsnPdh.Ds1LoopbackAppControl();
            this.SuspendLayout();
            // 
            // m_interfaceConfigurationAppControl
            // 
            this.m_interfaceConfigurationAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_interfaceConfigurationAppControl.Location = new System.Drawing.Point(0, 0);
            this.m_interfaceConfigurationAppControl.Margin = new System.Windows.Forms.Padding(1);
            this.m_interfaceConfigurationAppControl.Name = "m_interfaceConfigurationAppControl";
            this.m_interfaceConfigurationAppControl.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.m_interfaceConfigurationAppControl.Size = new System.Drawing.Size(255, 110);
            this.m_interfaceConfigurationAppControl.TabIndex = 0;
            // 
            // m_hopLopConfigAppControl
            // 
            this.m_hopLopConfigAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_hopLopConfigAppControl.Location = new System.Drawing.Point(0, 138);
            this.m_hopLopConfigAppControl.Name = "m_hopLopConfigAppControl";
            this.m_hopLopConfigAppControl.Size = new System.Drawing.Size(327, 84);
            this.m_hopLopConfigAppControl.TabIndex = 2;
            // 
            // m_patternAppControl
            // 
            this.m_patternAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_patternAppControl.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_patternAppControl.Location = new System.Drawing.Point(0, 262);
            this.m_patternAppControl.Name = "m_patternAppControl";
            this.m_patternAppControl.PatternNameLabelText = "*Tx Pattern";
            this.m_patternAppControl.ShowControlLabel = false;
            this.m_patternAppControl.ShowGroupBox = true;
            this.m_patternAppControl.ShowLiveTraffic = true;
            this.m_patternAppControl.Size = new System.Drawing.Size(418, 53);
            this.m_patternAppControl.TabIndex = 1;
            // 
            // m_coupledFreqAppControl
            // 
            this.m_coupledFreqAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_coupledFreqAppControl.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_coupledFreqAppControl.Location = new System.Drawing.Point(271, 0);
            this.m_coupledFreqAppControl.Name = "m_coupledFreqAppControl";
            this.m_coupledFreqAppControl.Size = new System.Drawing.Size(393, 77);
            this.m_coupledFreqAppControl.TabIndex = 3;
            // 
            // m_framingConfigurationControlAppControl
            // 
            this.m_framingConfigurationControlAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_framingConfigurationControlAppControl.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_framingConfigurationControlAppControl.Location = new System.Drawing.Point(0, 170);
            this.m_framingConfigurationControlAppControl.Name = "m_framingConfigurationControlAppControl";
            this.m_framingConfigurationControlAppControl.Size = new System.Drawing.Size(243, 51);
            this.m_framingConfigurationControlAppControl.TabIndex = 1;
            // 
            // m_ds1LoopbackAppControl
            // 
            this.m_ds1LoopbackAppControl.Location = new System.Drawing.Point(232, 190);
            this.m_ds1LoopbackAppControl.Name = "m_ds1LoopbackAppControl";
            this.m_ds1LoopbackAppControl.Size = new System.Drawing.Size(547, 79);
            this.m_ds1LoopbackAppControl.TabIndex = 6;
            this.m_ds1LoopbackAppControl.Visible = false;
            // 
            // ElectricalSonetDsnCoupledScenarioParameterSettingsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_ds1LoopbackAppControl);
            this.Controls.Add(this.m_coupledFreqAppControl);
            this.Controls.Add(this.m_interfaceConfigurationAppControl);
            this.Controls.Add(this.m_patternAppControl);
            this.Controls.Add(this.m_hopLopConfigAppControl);
            this.Controls.Add(this.m_framingConfigurationControlAppControl);
            this.Name = "ElectricalSonetDsnCoupledScenarioParameterSettingsPage";
            this.Size = new System.Drawing.Size(796, 385);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(OnUpdateLayout);
            this.ResumeLayout(false);

        }

        #endregion

        private Client.Connectors.InterfaceConfigurationAppControl m_interfaceConfigurationAppControl;
        private Client.Connectors.CoupledFreqAppControl m_coupledFreqAppControl;
        private Client.SonetSdh.HopLopConfigAppControl m_hopLopConfigAppControl;
        private Client.Pattern.PatternAppControl m_patternAppControl;
        private Client.DsnPdh.FramingConfigurationControlAppControl m_framingConfigurationControlAppControl;
        private Client.DsnPdh.Ds1LoopbackAppControl m_ds1LoopbackAppControl;
    }
}
