namespace Ralsanex.Protocol.Client.SonetSdh
{
    partial class H1ByteDetailsControl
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
            this.m_gbH1Name = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_tbSSBitsLabel = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_tbBits5_6 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_tbSSBits = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_gbH1Name.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbH1Name
            // 
            this.m_gbH1Name.AvsRegistrationName = null;
            this.m_gbH1Name.Controls.Add(this.m_tbSSBitsLabel);
            this.m_gbH1Name.Controls.Add(this.m_tbBits5_6);
            this.m_gbH1Name.Controls.Add(this.m_tbSSBits);
            this.m_gbH1Name.Location = new System.Drawing.Point(0, 0);
            this.m_gbH1Name.Name = "m_gbH1Name";
            this.m_gbH1Name.Size = new System.Drawing.Size(152, 51);
            this.m_gbH1Name.TabIndex = 201;
            this.m_gbH1Name.TabStop = false;
            this.m_gbH1Name.Text = "H1";
            // 
            // m_tbSSBitsLabel
            // 
            this.m_tbSSBitsLabel.AvsRegistrationName = null;
            this.m_tbSSBitsLabel.BackColor = System.Drawing.Color.MistyRose;
            this.m_tbSSBitsLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbSSBitsLabel.Location = new System.Drawing.Point(59, 20);
            this.m_tbSSBitsLabel.Name = "m_tbSSBitsLabel";
            this.m_tbSSBitsLabel.ReadOnly = true;
            this.m_tbSSBitsLabel.Size = new System.Drawing.Size(47, 22);
            this.m_tbSSBitsLabel.TabIndex = 194;
            this.m_tbSSBitsLabel.TabStop = false;
            this.m_tbSSBitsLabel.Text = "SS Bits";
            this.m_tbSSBitsLabel.TextInputManager = null;
            // 
            // m_tbBits5_6
            // 
            this.m_tbBits5_6.AvsRegistrationName = null;
            this.m_tbBits5_6.BackColor = System.Drawing.Color.MistyRose;
            this.m_tbBits5_6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbBits5_6.Location = new System.Drawing.Point(8, 20);
            this.m_tbBits5_6.Name = "m_tbBits5_6";
            this.m_tbBits5_6.ReadOnly = true;
            this.m_tbBits5_6.Size = new System.Drawing.Size(50, 22);
            this.m_tbBits5_6.TabIndex = 183;
            this.m_tbBits5_6.TabStop = false;
            this.m_tbBits5_6.Text = "Bits 5-6";
            this.m_tbBits5_6.TextInputManager = null;
            // 
            // m_tbSSBits
            // 
            this.m_tbSSBits.AvsRegistrationName = null;
            this.m_tbSSBits.BackColor = System.Drawing.Color.MistyRose;
            this.m_tbSSBits.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbSSBits.Location = new System.Drawing.Point(107, 20);
            this.m_tbSSBits.Name = "m_tbSSBits";
            this.m_tbSSBits.ReadOnly = true;
            this.m_tbSSBits.Size = new System.Drawing.Size(37, 22);
            this.m_tbSSBits.TabIndex = 193;
            this.m_tbSSBits.TabStop = false;
            this.m_tbSSBits.Text = "00";
            this.m_tbSSBits.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbSSBits.TextInputManager = null;
            // 
            // H1ByteDetailsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_gbH1Name);
            this.Name = "H1ByteDetailsControl";
            this.Size = new System.Drawing.Size(159, 58);
            this.m_gbH1Name.ResumeLayout(false);
            this.m_gbH1Name.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Ralsanex.Selnerix.Windows.Controls.XGroupBox m_gbH1Name;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbBits5_6;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbSSBits;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbSSBitsLabel;
    }
}
