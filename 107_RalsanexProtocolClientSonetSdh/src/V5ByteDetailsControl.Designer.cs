namespace Ralsanex.Protocol.Client.SonetSdh
{
    partial class V5ByteDetailsControl
    {
        private System.ComponentModel.IContainer components = null;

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
            this.m_gbV5Name = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_tbSignalLabel = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_tbRdiLabel = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_tbBit8 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_tbRdi = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_tbLabel = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_tbBit5_7 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_tbLabelValue = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_tbRfiLabel = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_tbBit4 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_tbRfi = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_tbReiLabel = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_tbBit3 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_tbRei = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_tbBip2Label = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_tbBits1_2 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_tbBip2 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_gbV5Name.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbV5Name
            // 
            this.m_gbV5Name.AvsRegistrationName = null;
            this.m_gbV5Name.Controls.Add(this.m_tbSignalLabel);
            this.m_gbV5Name.Controls.Add(this.m_tbRdiLabel);
            this.m_gbV5Name.Controls.Add(this.m_tbBit8);
            this.m_gbV5Name.Controls.Add(this.m_tbRdi);
            this.m_gbV5Name.Controls.Add(this.m_tbLabel);
            this.m_gbV5Name.Controls.Add(this.m_tbBit5_7);
            this.m_gbV5Name.Controls.Add(this.m_tbLabelValue);
            this.m_gbV5Name.Controls.Add(this.m_tbRfiLabel);
            this.m_gbV5Name.Controls.Add(this.m_tbBit4);
            this.m_gbV5Name.Controls.Add(this.m_tbRfi);
            this.m_gbV5Name.Controls.Add(this.m_tbReiLabel);
            this.m_gbV5Name.Controls.Add(this.m_tbBit3);
            this.m_gbV5Name.Controls.Add(this.m_tbRei);
            this.m_gbV5Name.Controls.Add(this.m_tbBip2Label);
            this.m_gbV5Name.Controls.Add(this.m_tbBits1_2);
            this.m_gbV5Name.Controls.Add(this.m_tbBip2);
            this.m_gbV5Name.Location = new System.Drawing.Point(0, 0);
            this.m_gbV5Name.Name = "m_gbV5Name";
            this.m_gbV5Name.Size = new System.Drawing.Size(152, 168);
            this.m_gbV5Name.TabIndex = 204;
            this.m_gbV5Name.TabStop = false;
            this.m_gbV5Name.Text = "V5";
            // 
            // m_tbSignalLabel
            // 
            this.m_tbSignalLabel.AvsRegistrationName = null;
            this.m_tbSignalLabel.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_tbSignalLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbSignalLabel.Location = new System.Drawing.Point(8, 108);
            this.m_tbSignalLabel.Multiline = true;
            this.m_tbSignalLabel.Name = "m_tbSignalLabel";
            this.m_tbSignalLabel.ReadOnly = true;
            this.m_tbSignalLabel.Size = new System.Drawing.Size(138, 32);
            this.m_tbSignalLabel.TabIndex = 207;
            this.m_tbSignalLabel.TabStop = false;
            this.m_tbSignalLabel.Text = "Test signal, ITU-T O.181 specific mapping";
            this.m_tbSignalLabel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbSignalLabel.TextInputManager = null;
            // 
            // m_tbRdiLabel
            // 
            this.m_tbRdiLabel.AvsRegistrationName = null;
            this.m_tbRdiLabel.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_tbRdiLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbRdiLabel.Location = new System.Drawing.Point(57, 141);
            this.m_tbRdiLabel.Name = "m_tbRdiLabel";
            this.m_tbRdiLabel.ReadOnly = true;
            this.m_tbRdiLabel.Size = new System.Drawing.Size(49, 22);
            this.m_tbRdiLabel.TabIndex = 206;
            this.m_tbRdiLabel.TabStop = false;
            this.m_tbRdiLabel.Text = "RDI";
            this.m_tbRdiLabel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbRdiLabel.TextInputManager = null;
            // 
            // m_tbBit8
            // 
            this.m_tbBit8.AvsRegistrationName = null;
            this.m_tbBit8.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_tbBit8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbBit8.Location = new System.Drawing.Point(8, 141);
            this.m_tbBit8.Name = "m_tbBit8";
            this.m_tbBit8.ReadOnly = true;
            this.m_tbBit8.Size = new System.Drawing.Size(48, 22);
            this.m_tbBit8.TabIndex = 204;
            this.m_tbBit8.TabStop = false;
            this.m_tbBit8.Text = "Bit 8";
            this.m_tbBit8.TextInputManager = null;
            // 
            // m_tbRdi
            // 
            this.m_tbRdi.AvsRegistrationName = null;
            this.m_tbRdi.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_tbRdi.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbRdi.Location = new System.Drawing.Point(107, 141);
            this.m_tbRdi.Name = "m_tbRdi";
            this.m_tbRdi.ReadOnly = true;
            this.m_tbRdi.Size = new System.Drawing.Size(39, 22);
            this.m_tbRdi.TabIndex = 205;
            this.m_tbRdi.TabStop = false;
            this.m_tbRdi.Text = "0";
            this.m_tbRdi.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbRdi.TextInputManager = null;
            // 
            // m_tbLabel
            // 
            this.m_tbLabel.AvsRegistrationName = null;
            this.m_tbLabel.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_tbLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbLabel.Location = new System.Drawing.Point(57, 85);
            this.m_tbLabel.Name = "m_tbLabel";
            this.m_tbLabel.ReadOnly = true;
            this.m_tbLabel.Size = new System.Drawing.Size(49, 22);
            this.m_tbLabel.TabIndex = 203;
            this.m_tbLabel.TabStop = false;
            this.m_tbLabel.Text = "Label";
            this.m_tbLabel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbLabel.TextInputManager = null;
            // 
            // m_tbBit5_7
            // 
            this.m_tbBit5_7.AvsRegistrationName = null;
            this.m_tbBit5_7.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_tbBit5_7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbBit5_7.Location = new System.Drawing.Point(8, 85);
            this.m_tbBit5_7.Name = "m_tbBit5_7";
            this.m_tbBit5_7.ReadOnly = true;
            this.m_tbBit5_7.Size = new System.Drawing.Size(48, 22);
            this.m_tbBit5_7.TabIndex = 201;
            this.m_tbBit5_7.TabStop = false;
            this.m_tbBit5_7.Text = "Bit 5-7";
            this.m_tbBit5_7.TextInputManager = null;
            // 
            // m_tbLabelValue
            // 
            this.m_tbLabelValue.AvsRegistrationName = null;
            this.m_tbLabelValue.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_tbLabelValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbLabelValue.Location = new System.Drawing.Point(107, 85);
            this.m_tbLabelValue.Name = "m_tbLabelValue";
            this.m_tbLabelValue.ReadOnly = true;
            this.m_tbLabelValue.Size = new System.Drawing.Size(39, 22);
            this.m_tbLabelValue.TabIndex = 202;
            this.m_tbLabelValue.TabStop = false;
            this.m_tbLabelValue.Text = "000";
            this.m_tbLabelValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbLabelValue.TextInputManager = null;
            // 
            // m_tbRfiLabel
            // 
            this.m_tbRfiLabel.AvsRegistrationName = null;
            this.m_tbRfiLabel.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_tbRfiLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbRfiLabel.Location = new System.Drawing.Point(57, 62);
            this.m_tbRfiLabel.Name = "m_tbRfiLabel";
            this.m_tbRfiLabel.ReadOnly = true;
            this.m_tbRfiLabel.Size = new System.Drawing.Size(49, 22);
            this.m_tbRfiLabel.TabIndex = 200;
            this.m_tbRfiLabel.TabStop = false;
            this.m_tbRfiLabel.Text = "RFI";
            this.m_tbRfiLabel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbRfiLabel.TextInputManager = null;
            // 
            // m_tbBit4
            // 
            this.m_tbBit4.AvsRegistrationName = null;
            this.m_tbBit4.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_tbBit4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbBit4.Location = new System.Drawing.Point(8, 62);
            this.m_tbBit4.Name = "m_tbBit4";
            this.m_tbBit4.ReadOnly = true;
            this.m_tbBit4.Size = new System.Drawing.Size(48, 22);
            this.m_tbBit4.TabIndex = 198;
            this.m_tbBit4.TabStop = false;
            this.m_tbBit4.Text = "Bit 4";
            this.m_tbBit4.TextInputManager = null;
            // 
            // m_tbRfi
            // 
            this.m_tbRfi.AvsRegistrationName = null;
            this.m_tbRfi.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_tbRfi.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbRfi.Location = new System.Drawing.Point(107, 62);
            this.m_tbRfi.Name = "m_tbRfi";
            this.m_tbRfi.ReadOnly = true;
            this.m_tbRfi.Size = new System.Drawing.Size(39, 22);
            this.m_tbRfi.TabIndex = 199;
            this.m_tbRfi.TabStop = false;
            this.m_tbRfi.Text = "0";
            this.m_tbRfi.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbRfi.TextInputManager = null;
            // 
            // m_tbReiLabel
            // 
            this.m_tbReiLabel.AvsRegistrationName = null;
            this.m_tbReiLabel.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_tbReiLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbReiLabel.Location = new System.Drawing.Point(57, 39);
            this.m_tbReiLabel.Name = "m_tbReiLabel";
            this.m_tbReiLabel.ReadOnly = true;
            this.m_tbReiLabel.Size = new System.Drawing.Size(49, 22);
            this.m_tbReiLabel.TabIndex = 197;
            this.m_tbReiLabel.TabStop = false;
            this.m_tbReiLabel.Text = "REI";
            this.m_tbReiLabel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbReiLabel.TextInputManager = null;
            // 
            // m_tbBit3
            // 
            this.m_tbBit3.AvsRegistrationName = null;
            this.m_tbBit3.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_tbBit3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbBit3.Location = new System.Drawing.Point(8, 39);
            this.m_tbBit3.Name = "m_tbBit3";
            this.m_tbBit3.ReadOnly = true;
            this.m_tbBit3.Size = new System.Drawing.Size(48, 22);
            this.m_tbBit3.TabIndex = 195;
            this.m_tbBit3.TabStop = false;
            this.m_tbBit3.Text = "Bit 3";
            this.m_tbBit3.TextInputManager = null;
            // 
            // m_tbRei
            // 
            this.m_tbRei.AvsRegistrationName = null;
            this.m_tbRei.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_tbRei.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbRei.Location = new System.Drawing.Point(107, 39);
            this.m_tbRei.Name = "m_tbRei";
            this.m_tbRei.ReadOnly = true;
            this.m_tbRei.Size = new System.Drawing.Size(39, 22);
            this.m_tbRei.TabIndex = 196;
            this.m_tbRei.TabStop = false;
            this.m_tbRei.Text = "0";
            this.m_tbRei.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbRei.TextInputManager = null;
            // 
            // m_tbBip2Label
            // 
            this.m_tbBip2Label.AvsRegistrationName = null;
            this.m_tbBip2Label.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_tbBip2Label.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbBip2Label.Location = new System.Drawing.Point(57, 16);
            this.m_tbBip2Label.Name = "m_tbBip2Label";
            this.m_tbBip2Label.ReadOnly = true;
            this.m_tbBip2Label.Size = new System.Drawing.Size(49, 22);
            this.m_tbBip2Label.TabIndex = 194;
            this.m_tbBip2Label.TabStop = false;
            this.m_tbBip2Label.Text = "BIP-2";
            this.m_tbBip2Label.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbBip2Label.TextInputManager = null;
            // 
            // m_tbBits1_2
            // 
            this.m_tbBits1_2.AvsRegistrationName = null;
            this.m_tbBits1_2.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_tbBits1_2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbBits1_2.Location = new System.Drawing.Point(8, 16);
            this.m_tbBits1_2.Name = "m_tbBits1_2";
            this.m_tbBits1_2.ReadOnly = true;
            this.m_tbBits1_2.Size = new System.Drawing.Size(48, 22);
            this.m_tbBits1_2.TabIndex = 183;
            this.m_tbBits1_2.TabStop = false;
            this.m_tbBits1_2.Text = "Bits 1-2";
            this.m_tbBits1_2.TextInputManager = null;
            // 
            // m_tbBip2
            // 
            this.m_tbBip2.AvsRegistrationName = null;
            this.m_tbBip2.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_tbBip2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbBip2.Location = new System.Drawing.Point(107, 16);
            this.m_tbBip2.Name = "m_tbBip2";
            this.m_tbBip2.ReadOnly = true;
            this.m_tbBip2.Size = new System.Drawing.Size(39, 22);
            this.m_tbBip2.TabIndex = 193;
            this.m_tbBip2.TabStop = false;
            this.m_tbBip2.Text = "00";
            this.m_tbBip2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbBip2.TextInputManager = null;
            // 
            // V5ByteDetailsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_gbV5Name);
            this.Name = "V5ByteDetailsControl";
            this.Size = new System.Drawing.Size(161, 172);
            this.m_gbV5Name.ResumeLayout(false);
            this.m_gbV5Name.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private Ralsanex.Selnerix.Windows.Controls.XGroupBox m_gbV5Name;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbRdiLabel;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbBit8;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbRdi;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbLabel;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbBit5_7;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbLabelValue;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbRfiLabel;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbBit4;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbRfi;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbReiLabel;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbBit3;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbRei;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbBip2Label;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbBits1_2;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbBip2;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbSignalLabel;
    }
}
