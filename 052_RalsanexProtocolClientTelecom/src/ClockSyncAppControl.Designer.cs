namespace Ralsanex.Protocol.Client.Telecom
{
    partial class ClockSyncAppControl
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
            this.m_lblClockMode = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_grbClockSync = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_cbxClockMode = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_grbClockSync.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblClockMode
            //
            this.m_lblClockMode.AvsRegistrationName = "m_lblClockMode";
            this.m_lblClockMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblClockMode.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblClockMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblClockMode.Location = new System.Drawing.Point(6, 15);
            this.m_lblClockMode.Name = "m_lblClockMode";
            this.m_lblClockMode.Size = new System.Drawing.Size(71, 24);
            this.m_lblClockMode.TabIndex = 0;
            this.m_lblClockMode.Text = "Clock Mode";
            this.m_lblClockMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_grbClockSync
            // 
            this.m_grbClockSync.AvsRegistrationName = "m_grbClockSync";
            this.m_grbClockSync.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_grbClockSync.Controls.Add(this.m_lblClockMode);
            this.m_grbClockSync.Controls.Add(this.m_cbxClockMode);
            this.m_grbClockSync.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_grbClockSync.Location = new System.Drawing.Point(3, 3);
            this.m_grbClockSync.Name = "m_grbClockSync";
            this.m_grbClockSync.Size = new System.Drawing.Size(381, 45);
            this.m_grbClockSync.TabIndex = 6;
            this.m_grbClockSync.TabStop = false;
            this.m_grbClockSync.Text = "Clock Sync";
            // 
            // m_cbxClockMode
            //
            this.m_cbxClockMode.AvsRegistrationName = "m_cbxClockMode";
            this.m_cbxClockMode.DropDownHeight = 243;
            this.m_cbxClockMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbxClockMode.Enabled = false;
            this.m_cbxClockMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbxClockMode.Location = new System.Drawing.Point(83, 15);
            this.m_cbxClockMode.Name = "m_cbxClockMode";
            this.m_cbxClockMode.NavigationStopCriteria = Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbxClockMode.ReadOnly = false;
            this.m_cbxClockMode.Size = new System.Drawing.Size(106, 23);
            this.m_cbxClockMode.TabIndex = 13;
            // 
            // ClockSyncAppControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.m_grbClockSync);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Name = "ClockSyncAppControl";
            this.Size = new System.Drawing.Size(393, 78);
            this.m_grbClockSync.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblClockMode;
        private Ralsanex.Selnerix.Windows.Controls.XGroupBox m_grbClockSync;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbxClockMode;
    }
}
