namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class DS1AlarmsErrorsZoomInBoxAppControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Ralsanex.Protocol.Application.UI.ZoomInBox m_zbDs1;
        private DS1AlarmsCondensedAppControl m_ds1AlarmsCondensedAppControl;
        private DS1ErrorsCondensedAppControl m_ds1ErrorsCondensedAppControl;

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
            this.m_zbDs1 = new Ralsanex.Protocol.Application.UI.ZoomInBox();
            this.m_ds1ErrorsCondensedAppControl = new DS1ErrorsCondensedAppControl();
            this.m_ds1AlarmsCondensedAppControl = new DS1AlarmsCondensedAppControl();
            this.m_zbDs1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_zbDs1
            // 
            this.m_zbDs1.Action = null;
            this.m_zbDs1.Controls.Add(this.m_ds1ErrorsCondensedAppControl);
            this.m_zbDs1.Controls.Add(this.m_ds1AlarmsCondensedAppControl);
            this.m_zbDs1.ForeColor = System.Drawing.Color.White;
            this.m_zbDs1.Location = new System.Drawing.Point(0, 0);
            this.m_zbDs1.Margin = new System.Windows.Forms.Padding(0);
            this.m_zbDs1.Name = "m_zbDs1";
            this.m_zbDs1.PaintSelection = false;
            this.m_zbDs1.Size = new System.Drawing.Size(135, 160);
            this.m_zbDs1.TabIndex = 1;
            //
            //  m_ds1ErrorsCondensedAppControl
            // 
            this.m_ds1ErrorsCondensedAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_ds1ErrorsCondensedAppControl.Location = new System.Drawing.Point(25, 102);
            this.m_ds1ErrorsCondensedAppControl.Name = "m_ds1ErrorsCondensedAppControl";
            this.m_ds1ErrorsCondensedAppControl.Size = new System.Drawing.Size(90, 45);
            this.m_ds1ErrorsCondensedAppControl.TabIndex = 1;
            // 
            // m_ds1AlarmsCondensedAppControl
            // 
            this.m_ds1AlarmsCondensedAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_ds1AlarmsCondensedAppControl.Location = new System.Drawing.Point(25, 30);
            this.m_ds1AlarmsCondensedAppControl.Name = "m_ds1AlarmsCondensedAppControl";
            this.m_ds1AlarmsCondensedAppControl.Size = new System.Drawing.Size(90, 65);
            this.m_ds1AlarmsCondensedAppControl.TabIndex = 0;
            // 
            // DS1AlarmsErrorsZoomInBoxAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_zbDs1);
            this.Name = "DS1AlarmsErrorsZoomInBoxAppControl";
            this.Size = new System.Drawing.Size(135, 160);
            this.m_zbDs1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
