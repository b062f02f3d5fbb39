namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class E3AlarmsErrorsZoomInBoxAppControl
    {
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.m_zbE3 = new Ralsanex.Protocol.Application.UI.ZoomInBox();
            this.m_e3ErrorsCondensedAppControl = new E3ErrorsCondensedAppControl();
            this.m_e3AlarmsCondensedAppControl = new E3AlarmsCondensedAppControl();
            this.m_zbE3.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_zbE3
            // 
            this.m_zbE3.Action = null;
            this.m_zbE3.Controls.Add(this.m_e3ErrorsCondensedAppControl);
            this.m_zbE3.Controls.Add(this.m_e3AlarmsCondensedAppControl);
            this.m_zbE3.ForeColor = System.Drawing.Color.White;
            this.m_zbE3.Location = new System.Drawing.Point(0, 0);
            this.m_zbE3.Margin = new System.Windows.Forms.Padding(0);
            this.m_zbE3.Name = "m_zbE3";
            this.m_zbE3.PaintSelection = false;
            this.m_zbE3.Size = new System.Drawing.Size(135, 130);
            this.m_zbE3.TabIndex = 1;
            // 
            // m_e3ErrorsCondensedAppControl
            // 
            this.m_e3ErrorsCondensedAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_e3ErrorsCondensedAppControl.Location = new System.Drawing.Point(25, 97);
            this.m_e3ErrorsCondensedAppControl.Name = "m_e3ErrorsCondensedAppControl";
            this.m_e3ErrorsCondensedAppControl.Size = new System.Drawing.Size(90, 22);
            this.m_e3ErrorsCondensedAppControl.TabIndex = 1;
            // 
            // m_e3AlarmsCondensedAppControl
            // 
            this.m_e3AlarmsCondensedAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_e3AlarmsCondensedAppControl.Location = new System.Drawing.Point(25, 29);
            this.m_e3AlarmsCondensedAppControl.Name = "m_e3AlarmsCondensedAppControl";
            this.m_e3AlarmsCondensedAppControl.Size = new System.Drawing.Size(90, 62);
            this.m_e3AlarmsCondensedAppControl.TabIndex = 0;
            // 
            // E3AlarmsErrorsZoomInBoxAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_zbE3);
            this.Name = "E3AlarmsErrorsZoomInBoxAppControl";
            this.Size = new System.Drawing.Size(135, 130);
            this.m_zbE3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Ralsanex.Protocol.Application.UI.ZoomInBox m_zbE3;
        private E3AlarmsCondensedAppControl m_e3AlarmsCondensedAppControl;
        private E3ErrorsCondensedAppControl m_e3ErrorsCondensedAppControl;
    }
}
