namespace Ralsanex.Protocol.Client.Telecom
{
    partial class DsnDecoupledScenarioParameterSettingsPage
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
            this.m_txPhysicalInterfaceConfigurationAppControl = new Ralsanex.Protocol.Client.Telecom.DecoupledDsnPhysicalInterfaceConfigurationAppControl(Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Tx);
            this.m_rxPhysicalInterfaceConfigurationAppControl = new Ralsanex.Protocol.Client.Telecom.DecoupledDsnPhysicalInterfaceConfigurationAppControl(Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Rx);
            this.m_patternAppControl = new Ralsanex.Protocol.Client.Pattern.PatternAppControl();
            this.m_decoupledDsnMuxedConfigAppCtrl = new Ralsanex.Protocol.Client.Telecom.DecoupledDsnMuxedConfigAppControl();
            this.m_autoDetectAppControl = new AutoDectectAppControl();
            this.SuspendLayout();
            // 
            // m_txPhysicalInterfaceConfigurationAppControl
            // 
            this.m_txPhysicalInterfaceConfigurationAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_txPhysicalInterfaceConfigurationAppControl.Location = new System.Drawing.Point(0, 0);
            this.m_txPhysicalInterfaceConfigurationAppControl.Margin = new System.Windows.Forms.Padding(1);
            this.m_txPhysicalInterfaceConfigurationAppControl.Name = "m_txPhysicalInterfaceConfigurationAppControl";
            this.m_txPhysicalInterfaceConfigurationAppControl.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.m_txPhysicalInterfaceConfigurationAppControl.TabIndex = 0;
            // 
            // m_rxPhysicalInterfaceConfigurationAppControl
            // 
            this.m_rxPhysicalInterfaceConfigurationAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_rxPhysicalInterfaceConfigurationAppControl.Location = new System.Drawing.Point(271, 0);
            this.m_rxPhysicalInterfaceConfigurationAppControl.Margin = new System.Windows.Forms.Padding(1);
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
            // m_decoupledDsnMuxedConfigAppCtrl
            // 
            this.m_decoupledDsnMuxedConfigAppCtrl.Location = new System.Drawing.Point(0, 150);
            this.m_decoupledDsnMuxedConfigAppCtrl.Name = "m_decoupledDsnMuxedConfigAppCtrl";
            this.m_decoupledDsnMuxedConfigAppCtrl.TabIndex = 3;
            // 
            // m_autoDetectAppControl
            // 
            this.m_autoDetectAppControl.Location = new System.Drawing.Point(271, 0);
            this.m_autoDetectAppControl.Name = "m_autoDetectAppControl";
            this.m_autoDetectAppControl.TabIndex = 4;
            // 
            // DsnDecoupledScenarioParameterSettingsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_decoupledDsnMuxedConfigAppCtrl);
            this.Controls.Add(this.m_txPhysicalInterfaceConfigurationAppControl);
            this.Controls.Add(this.m_rxPhysicalInterfaceConfigurationAppControl);
            this.Controls.Add(this.m_patternAppControl);
            this.Controls.Add(this.m_autoDetectAppControl);
            this.Name = "DsnDecoupledScenarioParameterSettingsPage";
            this.Size = new System.Drawing.Size(430, 270);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.DsnDecoupledScenarioParameterSettingsPage_Layout);
            this.ResumeLayout(false);
        }

        #endregion
        private DecoupledDsnPhysicalInterfaceConfigurationAppControl m_txPhysicalInterfaceConfigurationAppControl;
        private DecoupledDsnPhysicalInterfaceConfigurationAppControl m_rxPhysicalInterfaceConfigurationAppControl;
        private PatternAppControl m_patternAppControl;
        private DecoupledDsnMuxedConfigAppControl m_decoupledDsnMuxedConfigAppCtrl;
        private AutoDectectAppControl m_autoDetectAppControl;
    }
}
