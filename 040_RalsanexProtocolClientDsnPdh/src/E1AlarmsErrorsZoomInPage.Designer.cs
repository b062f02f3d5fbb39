namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class E1AlarmsErrorsZoomInPage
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
            this.m_e1AlarmsErrorsAppControl = new Ralsanex.Protocol.Client.DsnPdh.E1AlarmsErrorsAppControl();
            this.SuspendLayout();
            // 
            // m_e1AlarmsErrorsAppControl
            // 
            this.m_e1AlarmsErrorsAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_e1AlarmsErrorsAppControl.Location = new System.Drawing.Point(5, 5);
            this.m_e1AlarmsErrorsAppControl.Name = "m_e1AlarmsErrorsAppControl";
            this.m_e1AlarmsErrorsAppControl.Size = new System.Drawing.Size(305, 245);
            this.m_e1AlarmsErrorsAppControl.TabIndex = 2;
            // 
            // E1AlarmsErrorsZoomInPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_e1AlarmsErrorsAppControl);
            this.ErrorinjectionStripPosition = new System.Drawing.Point(0, 315);
            this.Name = "E1AlarmsErrorsZoomInPage";
            this.Size = new System.Drawing.Size(666, 363);
            this.Controls.SetChildIndex(this.m_e1AlarmsErrorsAppControl, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private E1AlarmsErrorsAppControl m_e1AlarmsErrorsAppControl;
    }
}
