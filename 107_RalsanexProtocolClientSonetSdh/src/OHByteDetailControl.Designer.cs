namespace Ralsanex.Protocol.Client.SonetSdh
{
    partial class OHByteDetailControl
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

        private void InitializeComponent()
        {
            this.m_gbByteName = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_tbBits1_8Label = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_tbBits1_8 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_gbByteName.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbByteName
            // 
            this.m_gbByteName.AvsRegistrationName = null;
            this.m_gbByteName.Controls.Add(this.m_tbBits1_8Label);
            this.m_gbByteName.Controls.Add(this.m_tbBits1_8);
            this.m_gbByteName.Location = new System.Drawing.Point(0, 0);
            this.m_gbByteName.Name = "m_gbByteName";
            this.m_gbByteName.Size = new System.Drawing.Size(139, 51);
            this.m_gbByteName.TabIndex = 200;
            this.m_gbByteName.TabStop = false;
            this.m_gbByteName.Text = "A1";
            // 
            // m_tbBits1_8Label
            // 
            this.m_tbBits1_8Label.AvsRegistrationName = null;
            this.m_tbBits1_8Label.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_tbBits1_8Label.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbBits1_8Label.Location = new System.Drawing.Point(8, 20);
            this.m_tbBits1_8Label.Name = "m_tbBits1_8Label";
            this.m_tbBits1_8Label.ReadOnly = true;
            this.m_tbBits1_8Label.Size = new System.Drawing.Size(56, 22);
            this.m_tbBits1_8Label.TabIndex = 183;
            this.m_tbBits1_8Label.TabStop = false;
            this.m_tbBits1_8Label.Text = "Bits 1-8";
            this.m_tbBits1_8Label.TextInputManager = null;
            // 
            // m_tbBits1_8
            // 
            this.m_tbBits1_8.AvsRegistrationName = null;
            this.m_tbBits1_8.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_tbBits1_8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbBits1_8.Location = new System.Drawing.Point(65, 20);
            this.m_tbBits1_8.Name = "m_tbBits1_8";
            this.m_tbBits1_8.ReadOnly = true;
            this.m_tbBits1_8.Size = new System.Drawing.Size(68, 22);
            this.m_tbBits1_8.TabIndex = 193;
            this.m_tbBits1_8.TabStop = false;
            this.m_tbBits1_8.Text = "00000000";
            this.m_tbBits1_8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbBits1_8.TextInputManager = null;
            // 
            // OHByteDetailControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_gbByteName);
            this.Name = "OHByteDetailControl";
            this.Size = new System.Drawing.Size(141, 55);
            this.m_gbByteName.ResumeLayout(false);
            this.m_gbByteName.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private Ralsanex.Selnerix.Windows.Controls.XGroupBox m_gbByteName;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbBits1_8Label;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbBits1_8;
    }
}
