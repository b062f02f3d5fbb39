namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class DS1AlarmsErrorsZoomInPage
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_ds1AlarmsErrorsAppControl = new Ralsanex.Protocol.Client.DsnPdh.DS1AlarmsErrorsAppControl();
            this.SuspendLayout();
            // 
            // m_ds1AlarmsErrorsAppControl
            // 
            this.m_ds1AlarmsErrorsAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_ds1AlarmsErrorsAppControl.Location = new System.Drawing.Point(5, 5);
            this.m_ds1AlarmsErrorsAppControl.Name = "m_ds1AlarmsErrorsAppControl";
            this.m_ds1AlarmsErrorsAppControl.Size = new System.Drawing.Size(305, 168);
            this.m_ds1AlarmsErrorsAppControl.TabIndex = 2;
            // 
            // DS1AlarmsErrorsZoomInPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_ds1AlarmsErrorsAppControl);
            this.ErrorinjectionStripPosition = new System.Drawing.Point(0, 315);
            this.Name = "DS1AlarmsErrorsZoomInPage";
            this.Size = new System.Drawing.Size(666, 363);
            this.Controls.SetChildIndex(this.m_ds1AlarmsErrorsAppControl, 0);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
