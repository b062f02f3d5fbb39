namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class E3AlarmsErrorsZoomInPage
    {
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.m_e3AlarmsErrorsAppControl = new E3AlarmsErrorsAppControl();
            this.SuspendLayout();
            // 
            // m_e3AlarmsErrorsAppControl
            // 
            this.m_e3AlarmsErrorsAppControl.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_e3AlarmsErrorsAppControl.Location = new System.Drawing.Point(5, 5);
            this.m_e3AlarmsErrorsAppControl.Name = "m_e3AlarmsErrorsAppControl";
            this.m_e3AlarmsErrorsAppControl.Size = new System.Drawing.Size(305, 245);
            this.m_e3AlarmsErrorsAppControl.TabIndex = 2;
            // 
            // E3AlarmsErrorsZoomInPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_e3AlarmsErrorsAppControl);
            this.ErrorinjectionStripPosition = new System.Drawing.Point(0, 315);
            this.Name = "E3AlarmsErrorsZoomInPage";
            this.Size = new System.Drawing.Size(666, 363);
            this.Controls.SetChildIndex(this.m_e3AlarmsErrorsAppControl, 0);
            this.ResumeLayout(false);
        }

        #endregion

        private E3AlarmsErrorsAppControl m_e3AlarmsErrorsAppControl;
    }
}
