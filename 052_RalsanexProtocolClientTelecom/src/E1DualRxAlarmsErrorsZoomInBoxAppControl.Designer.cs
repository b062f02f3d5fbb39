namespace Ralsanex.Protocol.Client.Telecom
{
    partial class E1DualRxAlarmsErrorsZoomInBoxAppControl
    {
        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_zbE1DualRx = new Ralsanex.Protocol.Application.UI.ZoomInBox();
            this.m_lblPort2 = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lblPort1 = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_e1ErrorsP2 = new Ralsanex.Protocol.Client.DsnPdh.E1ErrorsCondensedAppControl();
            this.m_e1AlarmsP2 = new Ralsanex.Protocol.Client.DsnPdh.E1AlarmsCondensedAppControl();
            this.m_e1ErrorsP1 = new Ralsanex.Protocol.Client.DsnPdh.E1ErrorsCondensedAppControl();
            this.m_e1AlarmsP1 = new Ralsanex.Protocol.Client.DsnPdh.E1AlarmsCondensedAppControl();
            this.m_zbE1DualRx.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_zbE1DualRx
            // 
            this.m_zbE1DualRx.Action = null;
            this.m_zbE1DualRx.Controls.Add(this.m_lblPort2);
            this.m_zbE1DualRx.Controls.Add(this.m_lblPort1);
            this.m_zbE1DualRx.Controls.Add(this.m_e1ErrorsP2);
            this.m_zbE1DualRx.Controls.Add(this.m_e1AlarmsP2);
            this.m_zbE1DualRx.Controls.Add(this.m_e1ErrorsP1);
            this.m_zbE1DualRx.Controls.Add(this.m_e1AlarmsP1);
            this.m_zbE1DualRx.ForeColor = System.Drawing.Color.White;
            this.m_zbE1DualRx.Location = new System.Drawing.Point(0, 0);
            this.m_zbE1DualRx.Margin = new System.Windows.Forms.Padding(0);
            this.m_zbE1DualRx.Name = "m_zbE1DualRx";
            this.m_zbE1DualRx.PaintSelection = false;
            this.m_zbE1DualRx.Size = new System.Drawing.Size(210, 252);
            this.m_zbE1DualRx.TabIndex = 1;
            // 
            // m_lblPort2
            // 
            this.m_lblPort2.AvsRegistrationName = null;
            this.m_lblPort2.BackColor = System.Drawing.Color.Transparent;
            this.m_lblPort2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblPort2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblPort2.Location = new System.Drawing.Point(105, 25);
            this.m_lblPort2.Name = "m_lblPort2";
            this.m_lblPort2.Size = new System.Drawing.Size(105, 14);
            this.m_lblPort2.TabIndex = 3;
            this.m_lblPort2.Text = "P2";
            this.m_lblPort2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblPort1
            // 
            this.m_lblPort1.AvsRegistrationName = null;
            this.m_lblPort1.BackColor = System.Drawing.Color.Transparent;
            this.m_lblPort1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblPort1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblPort1.Location = new System.Drawing.Point(0, 25);
            this.m_lblPort1.Name = "m_lblPort1";
            this.m_lblPort1.Size = new System.Drawing.Size(105, 14);
            this.m_lblPort1.TabIndex = 2;
            this.m_lblPort1.Text = "P1";
            this.m_lblPort1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_e1ErrorsP2
            // 
            this.m_e1ErrorsP2.BackColor = System.Drawing.Color.Transparent;
            this.m_e1ErrorsP2.Location = new System.Drawing.Point(108, 179);
            this.m_e1ErrorsP2.Name = "m_e1ErrorsP2";
            this.m_e1ErrorsP2.Size = new System.Drawing.Size(90, 62);
            this.m_e1ErrorsP2.TabIndex = 8;
            // 
            // m_e1AlarmsP2
            // 
            this.m_e1AlarmsP2.BackColor = System.Drawing.Color.Transparent;
            this.m_e1AlarmsP2.Location = new System.Drawing.Point(108, 51);
            this.m_e1AlarmsP2.Name = "m_e1AlarmsP2";
            this.m_e1AlarmsP2.Size = new System.Drawing.Size(90, 122);
            this.m_e1AlarmsP2.TabIndex = 6;
            // 
            // m_e1ErrorsP1
            // 
            this.m_e1ErrorsP1.BackColor = System.Drawing.Color.Transparent;
            this.m_e1ErrorsP1.Location = new System.Drawing.Point(11, 179);
            this.m_e1ErrorsP1.Name = "m_e1ErrorsP1";
            this.m_e1ErrorsP1.Size = new System.Drawing.Size(90, 62);
            this.m_e1ErrorsP1.TabIndex = 7;
            // 
            // m_e1AlarmsP1
            // 
            this.m_e1AlarmsP1.BackColor = System.Drawing.Color.Transparent;
            this.m_e1AlarmsP1.Location = new System.Drawing.Point(11, 51);
            this.m_e1AlarmsP1.Name = "m_e1AlarmsP1";
            this.m_e1AlarmsP1.Size = new System.Drawing.Size(90, 122);
            this.m_e1AlarmsP1.TabIndex = 5;
            // 
            // E1DualRxAlarmsErrorsZoomInBoxAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_zbE1DualRx);
            this.Name = "E1DualRxAlarmsErrorsZoomInBoxAppControl";
            this.Size = new System.Drawing.Size(210, 252);
            this.m_zbE1DualRx.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private Ralsanex.Protocol.Application.UI.ZoomInBox m_zbE1DualRx;
        private Ralsanex.Protocol.Client.DsnPdh.E1ErrorsCondensedAppControl m_e1ErrorsP2;
        private Ralsanex.Protocol.Client.DsnPdh.E1AlarmsCondensedAppControl m_e1AlarmsP2;
        private Ralsanex.Protocol.Client.DsnPdh.E1ErrorsCondensedAppControl m_e1ErrorsP1;
        private Ralsanex.Protocol.Client.DsnPdh.E1AlarmsCondensedAppControl m_e1AlarmsP1;
        private Application.UI.XTransparentLabel m_lblPort2;
        private Application.UI.XTransparentLabel m_lblPort1;

    }
}
