namespace Ralsanex.Protocol.Client.Telecom
{
    partial class OpticalSonetShdBertCoupledScenarioParameterSettingsPage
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
            this.m_patternAppControl = new Pattern.PatternAppControl();
            this.m_hoLopConfigAppControl = new SonetSdh.HopLopConfigAppControl();
            this.m_coupledFreqAppControl = new Ralsanex.Protocol.Client.Connectors.CoupledFreqAppControl();
            this.SuspendLayout();
            // 
            // m_patternAppControl
            // 
            this.m_patternAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_patternAppControl.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_patternAppControl.Location = new System.Drawing.Point(0, 168);
            this.m_patternAppControl.Name = "m_patternAppControl";
            this.m_patternAppControl.Size = new System.Drawing.Size(418, 53);
            this.m_patternAppControl.ShowGroupBox = true;
            this.m_patternAppControl.ShowControlLabel = false;
            this.m_patternAppControl.ShowLiveTraffic = true;
            this.m_patternAppControl.TabIndex = 0;
            // 
            // m_hoLopConfigAppControl
            // 
            this.m_hoLopConfigAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_hoLopConfigAppControl.Location = new System.Drawing.Point(0, 82);
            this.m_hoLopConfigAppControl.Name = "m_hoLopConfigAppControl";
            this.m_hoLopConfigAppControl.TabIndex = 1;
            // 
            // m_coupledFreqAppControl
            // 
            this.m_coupledFreqAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_coupledFreqAppControl.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_coupledFreqAppControl.Location = new System.Drawing.Point(0, 0);
            this.m_coupledFreqAppControl.Name = "m_coupledFreqAppControl";
            this.m_coupledFreqAppControl.TabIndex = 2;
            // 
            // OpticalSonetShdBertCoupledScenarioParameterSettingsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_coupledFreqAppControl);
            this.Controls.Add(this.m_hoLopConfigAppControl);
            this.Controls.Add(this.m_patternAppControl);
            this.Name = "OpticalSonetShdBertCoupledScenarioParameterSettingsPage";
            this.Size = new System.Drawing.Size(474, 309);
            this.ResumeLayout(false);
        }

        #endregion

        private SonetSdh.HopLopConfigAppControl m_hoLopConfigAppControl;
        private Pattern.PatternAppControl m_patternAppControl;
        private Connectors.CoupledFreqAppControl m_coupledFreqAppControl;
    }
}
