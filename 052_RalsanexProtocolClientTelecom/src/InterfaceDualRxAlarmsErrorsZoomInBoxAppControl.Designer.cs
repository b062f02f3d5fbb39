namespace Ralsanex.Protocol.Client.Telecom
{
    partial class InterfaceDualRxAlarmsErrorsZoomInBoxAppControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Ralsanex.Protocol.Application.UI.ZoomInBox m_zbInterfaceDualRx;
        private Ralsanex.Protocol.Client.Connectors.InterfaceErrorsCondensedAppControl m_interfaceErrorsP2;
        private Ralsanex.Protocol.Client.Connectors.InterfaceDualRxAlarmsCondensedAppControl m_interfaceAlarmsP2;
        private Ralsanex.Protocol.Client.Connectors.InterfaceErrorsCondensedAppControl m_interfaceErrorsP1;
        private Ralsanex.Protocol.Client.Connectors.InterfaceAlarmsCondensedAppControl m_interfaceAlarmsP1;
        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblPort2;
        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblPort1;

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
            this.m_zbInterfaceDualRx = new Ralsanex.Protocol.Application.UI.ZoomInBox();
            this.m_lblPort2 = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lblPort1 = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_interfaceErrorsP2 = new Ralsanex.Protocol.Client.Connectors.InterfaceErrorsCondensedAppControl();
            this.m_interfaceAlarmsP2 = new Ralsanex.Protocol.Client.Connectors.InterfaceDualRxAlarmsCondensedAppControl();
            this.m_interfaceErrorsP1 = new Ralsanex.Protocol.Client.Connectors.InterfaceErrorsCondensedAppControl();
            this.m_interfaceAlarmsP1 = new Ralsanex.Protocol.Client.Connectors.InterfaceAlarmsCondensedAppControl();
            this.m_zbInterfaceDualRx.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_zbInterfaceDualRx
            // 
            this.m_zbInterfaceDualRx.Action = null;
            this.m_zbInterfaceDualRx.Controls.Add(this.m_lblPort2);
            this.m_zbInterfaceDualRx.Controls.Add(this.m_lblPort1);
            this.m_zbInterfaceDualRx.Controls.Add(this.m_interfaceErrorsP2);
            this.m_zbInterfaceDualRx.Controls.Add(this.m_interfaceAlarmsP2);
            this.m_zbInterfaceDualRx.Controls.Add(this.m_interfaceErrorsP1);
            this.m_zbInterfaceDualRx.Controls.Add(this.m_interfaceAlarmsP1);
            this.m_zbInterfaceDualRx.ForeColor = System.Drawing.Color.White;
            this.m_zbInterfaceDualRx.Location = new System.Drawing.Point(0, 0);
            this.m_zbInterfaceDualRx.Margin = new System.Windows.Forms.Padding(0);
            this.m_zbInterfaceDualRx.Name = "m_zbInterfaceDualRx";
            this.m_zbInterfaceDualRx.PaintSelection = false;
            this.m_zbInterfaceDualRx.Size = new System.Drawing.Size(210, 175);
            this.m_zbInterfaceDualRx.TabIndex = 1;
            // 
            // m_lblPort2
            // 
            this.m_lblPort2.AvsRegistrationName = null;
            this.m_lblPort2.BackColor = System.Drawing.Color.Transparent;
            this.m_lblPort2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblPort2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblPort2.Location = new System.Drawing.Point(105, 25);
            this.m_lblPort2.Name = "m_lblPort2";
            this.m_lblPort2.Size = new System.Drawing.Size(107, 14);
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
            this.m_lblPort1.Size = new System.Drawing.Size(107, 14);
            this.m_lblPort1.TabIndex = 2;
            this.m_lblPort1.Text = "P1";
            this.m_lblPort1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_interfaceErrorsP2
            // 
            this.m_interfaceErrorsP2.BackColor = System.Drawing.Color.Transparent;
            this.m_interfaceErrorsP2.Location = new System.Drawing.Point(109, 119);
            this.m_interfaceErrorsP2.Name = "m_interfaceErrorsP2";
            this.m_interfaceErrorsP2.Size = new System.Drawing.Size(87, 42);
            this.m_interfaceErrorsP2.TabIndex = 8;
            // 
            // m_interfaceAlarmsP2
            // 
            this.m_interfaceAlarmsP2.BackColor = System.Drawing.Color.Transparent;
            this.m_interfaceAlarmsP2.Location = new System.Drawing.Point(109, 51);
            this.m_interfaceAlarmsP2.Name = "m_interfaceAlarmsP2";
            this.m_interfaceAlarmsP2.Size = new System.Drawing.Size(87, 62);
            this.m_interfaceAlarmsP2.TabIndex = 6;
            // 
            // m_interfaceErrorsP1
            // 
            this.m_interfaceErrorsP1.BackColor = System.Drawing.Color.Transparent;
            this.m_interfaceErrorsP1.Location = new System.Drawing.Point(11, 119);
            this.m_interfaceErrorsP1.Name = "m_interfaceErrorsP1";
            this.m_interfaceErrorsP1.Size = new System.Drawing.Size(87, 42);
            this.m_interfaceErrorsP1.TabIndex = 7;
            // 
            // m_interfaceAlarmsP1
            // 
            this.m_interfaceAlarmsP1.BackColor = System.Drawing.Color.Transparent;
            this.m_interfaceAlarmsP1.Location = new System.Drawing.Point(11, 51);
            this.m_interfaceAlarmsP1.Name = "m_interfaceAlarmsP1";
            this.m_interfaceAlarmsP1.Size = new System.Drawing.Size(87, 62);
            this.m_interfaceAlarmsP1.TabIndex = 5;
            // 
            // InterfaceDualRxAlarmsErrorsZoomInBoxAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_zbInterfaceDualRx);
            this.Name = "InterfaceDualRxAlarmsErrorsZoomInBoxAppControl";
            this.Size = new System.Drawing.Size(210, 175);
            this.m_zbInterfaceDualRx.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
