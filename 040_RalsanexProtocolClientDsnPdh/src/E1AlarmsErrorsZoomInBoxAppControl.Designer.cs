namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class E1AlarmsErrorsZoomInBoxAppControl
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
            this.m_zbE1 = new Ralsanex.Protocol.Application.UI.ZoomInBox();
            this.m_e1ErrorsCondensedAppControl = new Ralsanex.Protocol.Client.DsnPdh.E1ErrorsCondensedAppControl();
            this.m_e1AlarmsCondensedAppControl = new Ralsanex.Protocol.Client.DsnPdh.E1AlarmsCondensedAppControl();
            this.m_zbE1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_zbE1
            // 
            this.m_zbE1.Action = null;
            this.m_zbE1.Controls.Add(this.m_e1ErrorsCondensedAppControl);
            this.m_zbE1.Controls.Add(this.m_e1AlarmsCondensedAppControl);
            this.m_zbE1.ForeColor = System.Drawing.Color.White;
            this.m_zbE1.Location = new System.Drawing.Point(0, 0);
            this.m_zbE1.Margin = new System.Windows.Forms.Padding(0);
            this.m_zbE1.Name = "m_zbE1";
            this.m_zbE1.PaintSelection = false;
            this.m_zbE1.Size = new System.Drawing.Size(135, 230);
            this.m_zbE1.TabIndex = 1;
            // 
            // m_e1ErrorsCondensedAppControl
            // 
            this.m_e1ErrorsCondensedAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_e1ErrorsCondensedAppControl.Location = new System.Drawing.Point(25, 160);
            this.m_e1ErrorsCondensedAppControl.Name = "m_e1ErrorsCondensedAppControl";
            this.m_e1ErrorsCondensedAppControl.Size = new System.Drawing.Size(90, 62);
            this.m_e1ErrorsCondensedAppControl.TabIndex = 1;
            // 
            // m_e1AlarmsCondensedAppControl
            // 
            this.m_e1AlarmsCondensedAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_e1AlarmsCondensedAppControl.Location = new System.Drawing.Point(25, 29);
            this.m_e1AlarmsCondensedAppControl.Name = "m_e1AlarmsCondensedAppControl";
            this.m_e1AlarmsCondensedAppControl.Size = new System.Drawing.Size(90, 122);
            this.m_e1AlarmsCondensedAppControl.TabIndex = 0;
            // 
            // E1AlarmsErrorsZoomInBoxAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_zbE1);
            this.Name = "E1AlarmsErrorsZoomInBoxAppControl";
            this.Size = new System.Drawing.Size(135, 230);
            this.m_zbE1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Ralsanex.Protocol.Application.UI.ZoomInBox m_zbE1;
        private E1AlarmsCondensedAppControl m_e1AlarmsCondensedAppControl;
        private E1ErrorsCondensedAppControl m_e1ErrorsCondensedAppControl;
    }
}
