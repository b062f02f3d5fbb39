namespace Ralsanex.Protocol.Client.Telecom
{
    partial class Ds3DualRxAlarmsErrorsZoomInBoxAppControl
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
            this.m_zbDs3DualRx = new Ralsanex.Protocol.Application.UI.ZoomInBox();
            this.m_lblPort2 = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lblPort1 = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_ds3ErrorsP2 = new Ralsanex.Protocol.Client.DsnPdh.DS3ErrorsCondensedAppControl();
            this.m_ds3AlarmsP2 = new Ralsanex.Protocol.Client.DsnPdh.DS3AlarmsCondensedAppControl();
            this.m_ds3ErrorsP1 = new Ralsanex.Protocol.Client.DsnPdh.DS3ErrorsCondensedAppControl();
            this.m_ds3AlarmsP1 = new Ralsanex.Protocol.Client.DsnPdh.DS3AlarmsCondensedAppControl();
            this.m_zbDs3DualRx.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_zbDs3DualRx
            // 
            this.m_zbDs3DualRx.Action = null;
            this.m_zbDs3DualRx.Controls.Add(this.m_lblPort2);
            this.m_zbDs3DualRx.Controls.Add(this.m_lblPort1);
            this.m_zbDs3DualRx.Controls.Add(this.m_ds3ErrorsP2);
            this.m_zbDs3DualRx.Controls.Add(this.m_ds3AlarmsP2);
            this.m_zbDs3DualRx.Controls.Add(this.m_ds3ErrorsP1);
            this.m_zbDs3DualRx.Controls.Add(this.m_ds3AlarmsP1);
            this.m_zbDs3DualRx.ForeColor = System.Drawing.Color.White;
            this.m_zbDs3DualRx.Location = new System.Drawing.Point(0, 0);
            this.m_zbDs3DualRx.Margin = new System.Windows.Forms.Padding(0);
            this.m_zbDs3DualRx.Name = "m_zbDs3DualRx";
            this.m_zbDs3DualRx.PaintSelection = false;
            this.m_zbDs3DualRx.Size = new System.Drawing.Size(210, 234);
            this.m_zbDs3DualRx.TabIndex = 1;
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
            // m_ds3ErrorsP2
            // 
            this.m_ds3ErrorsP2.BackColor = System.Drawing.Color.Transparent;
            this.m_ds3ErrorsP2.Location = new System.Drawing.Point(108, 139);
            this.m_ds3ErrorsP2.Name = "m_ds3ErrorsP2";
            this.m_ds3ErrorsP2.Size = new System.Drawing.Size(90, 82);
            this.m_ds3ErrorsP2.TabIndex = 8;
            // 
            // m_ds3AlarmsP2
            // 
            this.m_ds3AlarmsP2.BackColor = System.Drawing.Color.Transparent;
            this.m_ds3AlarmsP2.Location = new System.Drawing.Point(108, 51);
            this.m_ds3AlarmsP2.Name = "m_ds3AlarmsP2";
            this.m_ds3AlarmsP2.Size = new System.Drawing.Size(90, 82);
            this.m_ds3AlarmsP2.TabIndex = 6;
            // 
            // m_ds3ErrorsP1
            // 
            this.m_ds3ErrorsP1.BackColor = System.Drawing.Color.Transparent;
            this.m_ds3ErrorsP1.Location = new System.Drawing.Point(11, 139);
            this.m_ds3ErrorsP1.Name = "m_ds3ErrorsP1";
            this.m_ds3ErrorsP1.Size = new System.Drawing.Size(90, 82);
            this.m_ds3ErrorsP1.TabIndex = 7;
            // 
            // m_ds3AlarmsP1
            // 
            this.m_ds3AlarmsP1.BackColor = System.Drawing.Color.Transparent;
            this.m_ds3AlarmsP1.Location = new System.Drawing.Point(11, 51);
            this.m_ds3AlarmsP1.Name = "m_ds3AlarmsP1";
            this.m_ds3AlarmsP1.Size = new System.Drawing.Size(90, 82);
            this.m_ds3AlarmsP1.TabIndex = 5;
            // 
            // Ds3DualRxAlarmsErrorsZoomInBoxAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242))))); ;
            this.Controls.Add(this.m_zbDs3DualRx);
            this.Name = "Ds3DualRxAlarmsErrorsZoomInBoxAppControl";
            this.Size = new System.Drawing.Size(210, 234);
            this.m_zbDs3DualRx.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Private Member Declarations
        private Ralsanex.Protocol.Application.UI.ZoomInBox m_zbDs3DualRx;
        private Ralsanex.Protocol.Client.DsnPdh.DS3ErrorsCondensedAppControl m_ds3ErrorsP2;
        private Ralsanex.Protocol.Client.DsnPdh.DS3AlarmsCondensedAppControl m_ds3AlarmsP2;
        private Ralsanex.Protocol.Client.DsnPdh.DS3ErrorsCondensedAppControl m_ds3ErrorsP1;
        private Ralsanex.Protocol.Client.DsnPdh.DS3AlarmsCondensedAppControl m_ds3AlarmsP1;
        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblPort2;
        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblPort1;
        #endregion
    }
}
