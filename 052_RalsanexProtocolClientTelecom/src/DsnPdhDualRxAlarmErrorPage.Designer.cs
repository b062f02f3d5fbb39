using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Client.Telecom
{
    partial class DsnPdhDualRxAlarmErrorPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private InterfaceDualRxAlarmsErrorsZoomInBoxAppControl m_interfaceDualRXAlarmsErrorsZoomInBoxAppControl;
        private Ds3DualRxAlarmsErrorsZoomInBoxAppControl m_ds3DualRxAlarmsErrorsZoomInBoxAppControl;
        private Ds1DualRxAlarmsErrorsZoomInBoxAppControl m_ds1DualRxAlarmsErrorsZoomInBoxAppControl;
        private E1DualRxAlarmsErrorsZoomInBoxAppControl m_e1DualRxAlarmsErrorsZoomInBoxAppControl;
        private XGroupBox m_gbBert;
        private PatternDualRxAlarmsErrorsAppControl m_patternDualRxAlarmsErrorsAppControl;
        #region Component Designer generated code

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
            this.m_e1DualRxAlarmsErrorsZoomInBoxAppControl = new Ralsanex.Protocol.Client.Telecom.E1DualRxAlarmsErrorsZoomInBoxAppControl();
            this.m_ds1DualRxAlarmsErrorsZoomInBoxAppControl = new Ralsanex.Protocol.Client.Telecom.Ds1DualRxAlarmsErrorsZoomInBoxAppControl();
            this.m_ds3DualRxAlarmsErrorsZoomInBoxAppControl = new Ralsanex.Protocol.Client.Telecom.Ds3DualRxAlarmsErrorsZoomInBoxAppControl();
            this.m_interfaceDualRXAlarmsErrorsZoomInBoxAppControl = new Ralsanex.Protocol.Client.Telecom.InterfaceDualRxAlarmsErrorsZoomInBoxAppControl();
            this.m_gbBert = new XGroupBox();
            this.m_patternDualRxAlarmsErrorsAppControl = new Ralsanex.Protocol.Client.Telecom.PatternDualRxAlarmsErrorsAppControl();
            this.m_gbBert.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_e1DualRxAlarmsErrorsZoomInBoxAppControl
            // 
            this.m_e1DualRxAlarmsErrorsZoomInBoxAppControl.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_e1DualRxAlarmsErrorsZoomInBoxAppControl.Location = new System.Drawing.Point(436, 4);
            this.m_e1DualRxAlarmsErrorsZoomInBoxAppControl.Name = "m_e1DualRxAlarmsErrorsZoomInBoxAppControl";
            this.m_e1DualRxAlarmsErrorsZoomInBoxAppControl.Size = new System.Drawing.Size(210, 252);
            this.m_e1DualRxAlarmsErrorsZoomInBoxAppControl.TabIndex = 5;
            // 
            // m_ds1DualRxAlarmsErrorsZoomInBoxAppControl
            // 
            this.m_ds1DualRxAlarmsErrorsZoomInBoxAppControl.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_ds1DualRxAlarmsErrorsZoomInBoxAppControl.Location = new System.Drawing.Point(436, 4);
            this.m_ds1DualRxAlarmsErrorsZoomInBoxAppControl.Name = "m_ds1DualRxAlarmsErrorsZoomInBoxAppControl";
            this.m_ds1DualRxAlarmsErrorsZoomInBoxAppControl.Size = new System.Drawing.Size(210, 176);
            this.m_ds1DualRxAlarmsErrorsZoomInBoxAppControl.TabIndex = 4;
            // 
            // m_ds3DualRxAlarmsErrorsZoomInBoxAppControl
            // 
            this.m_ds3DualRxAlarmsErrorsZoomInBoxAppControl.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_ds3DualRxAlarmsErrorsZoomInBoxAppControl.Location = new System.Drawing.Point(220, 4);
            this.m_ds3DualRxAlarmsErrorsZoomInBoxAppControl.Name = "m_ds3DualRxAlarmsErrorsZoomInBoxAppControl";
            this.m_ds3DualRxAlarmsErrorsZoomInBoxAppControl.Size = new System.Drawing.Size(210, 234);
            this.m_ds3DualRxAlarmsErrorsZoomInBoxAppControl.TabIndex = 3;
            // 
            // m_interfaceDualRXAlarmsErrorsZoomInBoxAppControl
            // 
            this.m_interfaceDualRXAlarmsErrorsZoomInBoxAppControl.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_interfaceDualRXAlarmsErrorsZoomInBoxAppControl.Location = new System.Drawing.Point(4, 4);
            this.m_interfaceDualRXAlarmsErrorsZoomInBoxAppControl.Name = "m_interfaceDualRXAlarmsErrorsZoomInBoxAppControl";
            this.m_interfaceDualRXAlarmsErrorsZoomInBoxAppControl.Size = new System.Drawing.Size(210, 175);
            this.m_interfaceDualRXAlarmsErrorsZoomInBoxAppControl.TabIndex = 2;
            // 
            // m_gbBert
            // 
            this.m_gbBert.AvsRegistrationName = "m_gbBert";
            this.m_gbBert.Controls.Add(this.m_patternDualRxAlarmsErrorsAppControl);
            this.m_gbBert.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbBert.Location = new System.Drawing.Point(341, 264);
            this.m_gbBert.Margin = new System.Windows.Forms.Padding(0);
            this.m_gbBert.Name = "m_gbBert";
            this.m_gbBert.Size = new System.Drawing.Size(305, 147);
            this.m_gbBert.TabIndex = 264;
            this.m_gbBert.TabStop = false;
            this.m_gbBert.Text = "BERT";
            // 
            // m_patternDualRxAlarmsErrorsAppControl
            // 
            this.m_patternDualRxAlarmsErrorsAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_patternDualRxAlarmsErrorsAppControl.Location = new System.Drawing.Point(5, 10);
            this.m_patternDualRxAlarmsErrorsAppControl.Name = "m_patternDualRxAlarmsErrorsAppControl";
            this.m_patternDualRxAlarmsErrorsAppControl.Size = new System.Drawing.Size(293, 132);
            this.m_patternDualRxAlarmsErrorsAppControl.TabIndex = 7;
            // 
            // DsnPdhDualRxAlarmErrorPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_gbBert);
            this.Controls.Add(this.m_e1DualRxAlarmsErrorsZoomInBoxAppControl);
            this.Controls.Add(this.m_ds1DualRxAlarmsErrorsZoomInBoxAppControl);
            this.Controls.Add(this.m_ds3DualRxAlarmsErrorsZoomInBoxAppControl);
            this.Controls.Add(this.m_interfaceDualRXAlarmsErrorsZoomInBoxAppControl);
            this.Name = "DsnPdhDualRxAlarmErrorPage";
            this.Controls.SetChildIndex(this.m_interfaceDualRXAlarmsErrorsZoomInBoxAppControl, 0);
            this.Controls.SetChildIndex(this.m_ds3DualRxAlarmsErrorsZoomInBoxAppControl, 0);
            this.Controls.SetChildIndex(this.m_ds1DualRxAlarmsErrorsZoomInBoxAppControl, 0);
            this.Controls.SetChildIndex(this.m_e1DualRxAlarmsErrorsZoomInBoxAppControl, 0);
            this.Controls.SetChildIndex(this.m_gbBert, 0);
            this.m_gbBert.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
