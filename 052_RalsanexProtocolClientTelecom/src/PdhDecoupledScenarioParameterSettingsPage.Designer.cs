namespace Ralsanex.Protocol.Client.Telecom
{
    partial class PdhDecoupledScenarioParameterSettingsPage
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
            if(disposing && components != null)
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
            this.m_txPhysicalInterfaceConfigurationAppControl =
                new Ralsanex.Protocol.Client.Telecom.DecoupledPdhPhysicalInterfaceConfigurationAppControl(Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Tx);
            this.m_rxPhysicalInterfaceConfigurationAppControl =
                new Ralsanex.Protocol.Client.Telecom.DecoupledPdhPhysicalInterfaceConfigurationAppControl(Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Rx);
            this.m_patternAppControl = new Ralsanex.Protocol.Client.Pattern.PatternAppControl();
            this.m_pdhMuxedConfigAppControl = new Ralsanex.Protocol.Client.Telecom.DecoupledPdhMuxedConfigAppControl();
            this.SuspendLayout();
            // 
            // m_txPhysicalInterfaceConfigurationAppControl
            // 
            this.m_txPhysicalInterfaceConfigurationAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_txPhysicalInterfaceConfigurationAppControl.Location = new System.Drawing.Point(0, 0);
            this.m_txPhysicalInterfaceConfigurationAppControl.Name = "m_txPhysicalInterfaceConfigurationAppControl";
            this.m_txPhysicalInterfaceConfigurationAppControl.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.m_txPhysicalInterfaceConfigurationAppControl.TabIndex = 0;
            // 
            // m_rxPhysicalInterfaceConfigurationAppControl
            // 
            this.m_rxPhysicalInterfaceConfigurationAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_rxPhysicalInterfaceConfigurationAppControl.Location = new System.Drawing.Point(271, 0);
            this.m_rxPhysicalInterfaceConfigurationAppControl.Name = "m_rxPhysicalInterfaceConfigurationAppControl";
            this.m_rxPhysicalInterfaceConfigurationAppControl.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.m_rxPhysicalInterfaceConfigurationAppControl.TabIndex = 0;
            // 
            // m_patternAppControl
            // 
            this.m_patternAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_patternAppControl.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_patternAppControl.Location = new System.Drawing.Point(0, 232);
            this.m_patternAppControl.Size = new System.Drawing.Size(418, 53);
            this.m_patternAppControl.Name = "m_patternAppControl";
            this.m_patternAppControl.ShowGroupBox = true;
            this.m_patternAppControl.ShowControlLabel = false;
            this.m_patternAppControl.ShowLiveTraffic = true;
            this.m_patternAppControl.TabIndex = 2;
            // 
            // m_pdhMuxedConfigAppControl
            // 
            this.m_pdhMuxedConfigAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_pdhMuxedConfigAppControl.Location = new System.Drawing.Point(3, 150);
            this.m_pdhMuxedConfigAppControl.Name = "m_pdhMuxedConfigAppControl";
            this.m_pdhMuxedConfigAppControl.TabIndex = 3;
            // 
            // PdhDecoupledScenarioParameterSettingsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_pdhMuxedConfigAppControl);
            this.Controls.Add(this.m_txPhysicalInterfaceConfigurationAppControl);
            this.Controls.Add(this.m_rxPhysicalInterfaceConfigurationAppControl);
            this.Controls.Add(this.m_patternAppControl);
            this.Name = "PdhDecoupledScenarioParameterSettingsPage";
            this.Size = new System.Drawing.Size(430, 270);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.PdhDecoupledScenarioParameterSettingsPage_Layout);
            this.ResumeLayout(false);
        }
        #endregion

        private DecoupledPdhPhysicalInterfaceConfigurationAppControl m_txPhysicalInterfaceConfigurationAppControl;
        private DecoupledPdhPhysicalInterfaceConfigurationAppControl m_rxPhysicalInterfaceConfigurationAppControl;
        private Pattern.PatternAppControl m_patternAppControl;
        private DecoupledPdhMuxedConfigAppControl m_pdhMuxedConfigAppControl;

    }
}
