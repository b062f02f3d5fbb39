namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class FramingConfigurationControlAppControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.m_grbFraming = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_lblFraming = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_cboFraming = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_grbFraming.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_grbFraming
            // 
            this.m_grbFraming.AvsRegistrationName = "m_grbFraming";
            this.m_grbFraming.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_grbFraming.Controls.Add(this.m_lblFraming);
            this.m_grbFraming.Controls.Add(this.m_cboFraming);
            this.m_grbFraming.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_grbFraming.Location = new System.Drawing.Point(3, 3);
            this.m_grbFraming.Name = "m_grbFraming";
            this.m_grbFraming.Size = new System.Drawing.Size(200, 40);
            this.m_grbFraming.TabIndex = 0;
            this.m_grbFraming.TabStop = false;
            this.m_grbFraming.Text = "DS1";
            // 
            // m_lblFraming
            // 
            this.m_lblFraming.AvsRegistrationName = "m_lblFraming";
            this.m_lblFraming.BackColor = System.Drawing.Color.Transparent;
            this.m_lblFraming.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblFraming.Location = new System.Drawing.Point(3, 15);
            this.m_lblFraming.Name = "m_lblFraming";
            this.m_lblFraming.Size = new System.Drawing.Size(50, 22);
            this.m_lblFraming.TabIndex = 10;
            this.m_lblFraming.Text = "Framing";
            this.m_lblFraming.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_cboFraming
            // 
            this.m_cboFraming.AvsRegistrationName = "m_cboFraming";
            this.m_cboFraming.BackColor = System.Drawing.Color.White;
            this.m_cboFraming.DropDownHeight = 243;
            this.m_cboFraming.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cboFraming.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cboFraming.Location = new System.Drawing.Point(56, 13);
            this.m_cboFraming.Name = "m_cboFraming";
            this.m_cboFraming.NavigationStopCriteria = ((Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria)(System.Windows.Forms.AnchorStyles.Bottom));
            this.m_cboFraming.Size = new System.Drawing.Size(135, 23);
            this.m_cboFraming.TabIndex = 1;
            // 
            // FramingConfigurationControlAppControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.m_grbFraming);
            this.Name = "FramingConfigurationControlAppControl";
            this.Size = new System.Drawing.Size(208, 47);
            this.m_grbFraming.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Ralsanex.Selnerix.Windows.Controls.XGroupBox m_grbFraming;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblFraming;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cboFraming;  
        #endregion
    }
}
