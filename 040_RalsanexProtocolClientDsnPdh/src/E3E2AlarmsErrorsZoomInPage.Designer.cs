namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class E3E2AlarmsErrorsZoomInPage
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
            this.m_e3AlarmsErrorsAppControl = new Ralsanex.Protocol.Client.DsnPdh.E3AlarmsErrorsAppControl();
            this.m_e2AlarmsErrorsAppControl = new Ralsanex.Protocol.Client.DsnPdh.E2AlarmsErrorsAppControl();
            this.SuspendLayout();
            // 
            // m_e3AlarmsErrorsAppControl
            // 
            this.m_e3AlarmsErrorsAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_e3AlarmsErrorsAppControl.Location = new System.Drawing.Point(5, 3);
            this.m_e3AlarmsErrorsAppControl.Name = "m_e3AlarmsErrorsAppControl";
            this.m_e3AlarmsErrorsAppControl.Size = new System.Drawing.Size(305, 145);
            this.m_e3AlarmsErrorsAppControl.TabIndex = 0;
            // 
            // m_e2AlarmsErrorsAppControl
            // 
            this.m_e2AlarmsErrorsAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_e2AlarmsErrorsAppControl.Location = new System.Drawing.Point(325, 3);
            this.m_e2AlarmsErrorsAppControl.Name = "m_e2AlarmsErrorsAppControl";
            this.m_e2AlarmsErrorsAppControl.Size = new System.Drawing.Size(305, 145);
            this.m_e2AlarmsErrorsAppControl.TabIndex = 1;
            // 
            // E3E2AlarmsErrorsZoomInPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_e2AlarmsErrorsAppControl);
            this.Controls.Add(this.m_e3AlarmsErrorsAppControl);
            this.ErrorinjectionStripPosition = new System.Drawing.Point(0, 315);
            this.Name = "E3E2AlarmsErrorsZoomInPage";
            this.Size = new System.Drawing.Size(666, 363);
            this.Controls.SetChildIndex(this.m_e3AlarmsErrorsAppControl, 0);
            this.Controls.SetChildIndex(this.m_e2AlarmsErrorsAppControl, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private E3AlarmsErrorsAppControl m_e3AlarmsErrorsAppControl;
        private E2AlarmsErrorsAppControl m_e2AlarmsErrorsAppControl;
    }
}
