namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class E3AlarmsErrorsAppControl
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
            this.m_gbE3 = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_e3AlarmsDetailedAppControl = new Ralsanex.Protocol.Client.DsnPdh.E3AlarmsDetailedAppControl();
            this.m_e3ErrorsDetailedAppControl = new Ralsanex.Protocol.Client.DsnPdh.E3ErrorsDetailedAppControl();
            this.m_gbE3.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbE3
            // 
            this.m_gbE3.AvsRegistrationName = "m_gbE3";
            this.m_gbE3.Controls.Add(this.m_e3ErrorsDetailedAppControl);
            this.m_gbE3.Controls.Add(this.m_e3AlarmsDetailedAppControl);
            this.m_gbE3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbE3.Location = new System.Drawing.Point(0, 0);
            this.m_gbE3.Margin = new System.Windows.Forms.Padding(0);
            this.m_gbE3.Name = "m_gbE3";
            this.m_gbE3.Size = new System.Drawing.Size(305, 145);
            this.m_gbE3.TabIndex = 263;
            this.m_gbE3.TabStop = false;
            this.m_gbE3.Text = "E3";
            // 
            // m_e3AlarmsDetailedAppControl
            // 
            this.m_e3AlarmsDetailedAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_e3AlarmsDetailedAppControl.Location = new System.Drawing.Point(5, 15);
            this.m_e3AlarmsDetailedAppControl.Name = "m_e3AlarmsDetailedAppControl";
            this.m_e3AlarmsDetailedAppControl.Size = new System.Drawing.Size(150, 82);
            this.m_e3AlarmsDetailedAppControl.TabIndex = 0;
            // 
            // m_e3ErrorsDetailedAppControl
            // 
            this.m_e3ErrorsDetailedAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_e3ErrorsDetailedAppControl.Location = new System.Drawing.Point(5, 99);
            this.m_e3ErrorsDetailedAppControl.Name = "m_e3ErrorsDetailedAppControl";
            this.m_e3ErrorsDetailedAppControl.Size = new System.Drawing.Size(295, 42);
            this.m_e3ErrorsDetailedAppControl.TabIndex = 1;
            // 
            // E3AlarmsErrorsAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_gbE3);
            this.Name = "E3AlarmsErrorsAppControl";
            this.Size = new System.Drawing.Size(305, 145);
            this.m_gbE3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Ralsanex.Selnerix.Windows.Controls.XGroupBox m_gbE3;
        private E3ErrorsDetailedAppControl m_e3ErrorsDetailedAppControl;
        private E3AlarmsDetailedAppControl m_e3AlarmsDetailedAppControl;
    }
}
