namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class DS3AlarmsErrorsDetailedDisplay2AppControl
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
            this.m_gbDs3 = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_dS3ErrorsDetailedAppControl = new Ralsanex.Protocol.Client.DsnPdh.DS3ErrorsDetailedAppControl();
            this.m_dS3AlarmsDetailedDisplay2AppControl = new Ralsanex.Protocol.Client.DsnPdh.DS3AlarmsDetailedDisplay2AppControl();
            this.m_gbDs3.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbDs3
            // 
            this.m_gbDs3.AvsRegistrationName = "m_gbDs3";
            this.m_gbDs3.Controls.Add(this.m_dS3AlarmsDetailedDisplay2AppControl);
            this.m_gbDs3.Controls.Add(this.m_dS3ErrorsDetailedAppControl);
            this.m_gbDs3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbDs3.Location = new System.Drawing.Point(0, 0);
            this.m_gbDs3.Margin = new System.Windows.Forms.Padding(0);
            this.m_gbDs3.Name = "m_gbDs3";
            this.m_gbDs3.Size = new System.Drawing.Size(305, 180);
            this.m_gbDs3.TabIndex = 262;
            this.m_gbDs3.TabStop = false;
            this.m_gbDs3.Text = "DS3";
            // 
            // m_dS3ErrorsDetailedAppControl
            // 
            this.m_dS3ErrorsDetailedAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_dS3ErrorsDetailedAppControl.Location = new System.Drawing.Point(4, 75);
            this.m_dS3ErrorsDetailedAppControl.Name = "m_dS3ErrorsDetailedAppControl";
            this.m_dS3ErrorsDetailedAppControl.Size = new System.Drawing.Size(295, 102);
            this.m_dS3ErrorsDetailedAppControl.TabIndex = 0;
            // 
            // m_dS3AlarmsDetailedDisplay2AppControl
            // 
            this.m_dS3AlarmsDetailedDisplay2AppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_dS3AlarmsDetailedDisplay2AppControl.Location = new System.Drawing.Point(4, 12);
            this.m_dS3AlarmsDetailedDisplay2AppControl.Name = "m_dS3AlarmsDetailedDisplay2AppControl";
            this.m_dS3AlarmsDetailedDisplay2AppControl.Size = new System.Drawing.Size(295, 62);
            this.m_dS3AlarmsDetailedDisplay2AppControl.TabIndex = 1;
            // 
            // DS3AlarmsErrorsDetailedDisplay2AppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_gbDs3);
            this.Name = "DS3AlarmsErrorsDetailedDisplay2AppControl";
            this.Size = new System.Drawing.Size(305, 180);
            this.m_gbDs3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Ralsanex.Selnerix.Windows.Controls.XGroupBox m_gbDs3;
        private DS3AlarmsDetailedDisplay2AppControl m_dS3AlarmsDetailedDisplay2AppControl;
        private DS3ErrorsDetailedAppControl m_dS3ErrorsDetailedAppControl;

    }
}
