using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class G1ByteDetailsControl : XUserControl, IG1ByteDetailViewItem
    {
        #region Private Members

        private System.ComponentModel.IContainer components = null;

        #endregion Private Members


        #region Private components

        private XGroupBox       m_gbG1Name;
        private XTextBox m_tbResLabel;
        private XTextBox m_tbBit8;
        private XTextBox m_tbRes;
        private XTextBox m_tbRdiLabel;
        private XTextBox m_tbBits5_7;
        private XTextBox m_tbRdi;
        private XTextBox m_tbReiLabel;
        private XTextBox m_tbBits1_4;
        private XTextBox m_tbRei;

        #endregion components


        public G1ByteDetailsControl()
        {
            InitializeComponent();
            LoadStrings();
        }

        private void LoadStrings()
        {
            m_tbBits1_4.Text = LanguageResources.Bits1_4;
            m_tbBits5_7.Text = LanguageResources.Bits5_7;
            m_tbBit8.Text = LanguageResources.Bit8;
            m_tbReiLabel.Text = LanguageResources.REI;
            m_tbRdiLabel.Text = LanguageResources.RDI;
            m_tbResLabel.Text = LanguageResources.Res;
            m_gbG1Name.Text = LanguageResources.G1;
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            this.m_gbG1Name = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_tbResLabel = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_tbBit8 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_tbRes = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_tbRdiLabel = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_tbBits5_7 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_tbRdi = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_tbReiLabel = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_tbBits1_4 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_tbRei = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_gbG1Name.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbG1Name
            // 
            this.m_gbG1Name.AvsRegistrationName = null;
            this.m_gbG1Name.Controls.Add(this.m_tbResLabel);
            this.m_gbG1Name.Controls.Add(this.m_tbBit8);
            this.m_gbG1Name.Controls.Add(this.m_tbRes);
            this.m_gbG1Name.Controls.Add(this.m_tbRdiLabel);
            this.m_gbG1Name.Controls.Add(this.m_tbBits5_7);
            this.m_gbG1Name.Controls.Add(this.m_tbRdi);
            this.m_gbG1Name.Controls.Add(this.m_tbReiLabel);
            this.m_gbG1Name.Controls.Add(this.m_tbBits1_4);
            this.m_gbG1Name.Controls.Add(this.m_tbRei);
            this.m_gbG1Name.Location = new System.Drawing.Point(0, 0);
            this.m_gbG1Name.Name = "m_gbG1Name";
            this.m_gbG1Name.Size = new System.Drawing.Size(152, 96);
            this.m_gbG1Name.TabIndex = 203;
            this.m_gbG1Name.TabStop = false;
            this.m_gbG1Name.Text = "G1";
            // 
            // m_tbResLabel
            // 
            this.m_tbResLabel.AvsRegistrationName = null;
            this.m_tbResLabel.BackColor = System.Drawing.Color.MistyRose;
            this.m_tbResLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbResLabel.Location = new System.Drawing.Point(57, 66);
            this.m_tbResLabel.Name = "m_tbResLabel";
            this.m_tbResLabel.ReadOnly = true;
            this.m_tbResLabel.Size = new System.Drawing.Size(44, 22);
            this.m_tbResLabel.TabIndex = 200;
            this.m_tbResLabel.TabStop = false;
            this.m_tbResLabel.Text = "Res";
            this.m_tbResLabel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbResLabel.TextInputManager = null;
            // 
            // m_tbBit8
            // 
            this.m_tbBit8.AvsRegistrationName = null;
            this.m_tbBit8.BackColor = System.Drawing.Color.MistyRose;
            this.m_tbBit8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbBit8.Location = new System.Drawing.Point(8, 66);
            this.m_tbBit8.Name = "m_tbBit8";
            this.m_tbBit8.ReadOnly = true;
            this.m_tbBit8.Size = new System.Drawing.Size(48, 22);
            this.m_tbBit8.TabIndex = 198;
            this.m_tbBit8.TabStop = false;
            this.m_tbBit8.Text = "Bit 8";
            this.m_tbBit8.TextInputManager = null;
            // 
            // m_tbRes
            // 
            this.m_tbRes.AvsRegistrationName = null;
            this.m_tbRes.BackColor = System.Drawing.Color.MistyRose;
            this.m_tbRes.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbRes.Location = new System.Drawing.Point(102, 66);
            this.m_tbRes.Name = "m_tbRes";
            this.m_tbRes.ReadOnly = true;
            this.m_tbRes.Size = new System.Drawing.Size(42, 22);
            this.m_tbRes.TabIndex = 199;
            this.m_tbRes.TabStop = false;
            this.m_tbRes.Text = "0";
            this.m_tbRes.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbRes.TextInputManager = null;
            // 
            // m_tbRdiLabel
            // 
            this.m_tbRdiLabel.AvsRegistrationName = null;
            this.m_tbRdiLabel.BackColor = System.Drawing.Color.MistyRose;
            this.m_tbRdiLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbRdiLabel.Location = new System.Drawing.Point(57, 43);
            this.m_tbRdiLabel.Name = "m_tbRdiLabel";
            this.m_tbRdiLabel.ReadOnly = true;
            this.m_tbRdiLabel.Size = new System.Drawing.Size(44, 22);
            this.m_tbRdiLabel.TabIndex = 197;
            this.m_tbRdiLabel.TabStop = false;
            this.m_tbRdiLabel.Text = "RDI";
            this.m_tbRdiLabel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbRdiLabel.TextInputManager = null;
            // 
            // m_tbBits5_7
            // 
            this.m_tbBits5_7.AvsRegistrationName = null;
            this.m_tbBits5_7.BackColor = System.Drawing.Color.MistyRose;
            this.m_tbBits5_7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbBits5_7.Location = new System.Drawing.Point(8, 43);
            this.m_tbBits5_7.Name = "m_tbBits5_7";
            this.m_tbBits5_7.ReadOnly = true;
            this.m_tbBits5_7.Size = new System.Drawing.Size(48, 22);
            this.m_tbBits5_7.TabIndex = 195;
            this.m_tbBits5_7.TabStop = false;
            this.m_tbBits5_7.Text = "Bits 5-7";
            this.m_tbBits5_7.TextInputManager = null;
            // 
            // m_tbRdi
            // 
            this.m_tbRdi.AvsRegistrationName = null;
            this.m_tbRdi.BackColor = System.Drawing.Color.MistyRose;
            this.m_tbRdi.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbRdi.Location = new System.Drawing.Point(102, 43);
            this.m_tbRdi.Name = "m_tbRdi";
            this.m_tbRdi.ReadOnly = true;
            this.m_tbRdi.Size = new System.Drawing.Size(42, 22);
            this.m_tbRdi.TabIndex = 196;
            this.m_tbRdi.TabStop = false;
            this.m_tbRdi.Text = "000";
            this.m_tbRdi.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbRdi.TextInputManager = null;
            // 
            // m_tbReiLabel
            // 
            this.m_tbReiLabel.AvsRegistrationName = null;
            this.m_tbReiLabel.BackColor = System.Drawing.Color.MistyRose;
            this.m_tbReiLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbReiLabel.Location = new System.Drawing.Point(57, 20);
            this.m_tbReiLabel.Name = "m_tbReiLabel";
            this.m_tbReiLabel.ReadOnly = true;
            this.m_tbReiLabel.Size = new System.Drawing.Size(44, 22);
            this.m_tbReiLabel.TabIndex = 194;
            this.m_tbReiLabel.TabStop = false;
            this.m_tbReiLabel.Text = "REI";
            this.m_tbReiLabel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbReiLabel.TextInputManager = null;
            // 
            // m_tbBits1_4
            // 
            this.m_tbBits1_4.AvsRegistrationName = null;
            this.m_tbBits1_4.BackColor = System.Drawing.Color.MistyRose;
            this.m_tbBits1_4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbBits1_4.Location = new System.Drawing.Point(8, 20);
            this.m_tbBits1_4.Name = "m_tbBits1_4";
            this.m_tbBits1_4.ReadOnly = true;
            this.m_tbBits1_4.Size = new System.Drawing.Size(48, 22);
            this.m_tbBits1_4.TabIndex = 183;
            this.m_tbBits1_4.TabStop = false;
            this.m_tbBits1_4.Text = "Bits 1-4";
            this.m_tbBits1_4.TextInputManager = null;
            // 
            // m_tbRei
            // 
            this.m_tbRei.AvsRegistrationName = null;
            this.m_tbRei.BackColor = System.Drawing.Color.MistyRose;
            this.m_tbRei.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbRei.Location = new System.Drawing.Point(102, 20);
            this.m_tbRei.Name = "m_tbRei";
            this.m_tbRei.ReadOnly = true;
            this.m_tbRei.Size = new System.Drawing.Size(42, 22);
            this.m_tbRei.TabIndex = 193;
            this.m_tbRei.TabStop = false;
            this.m_tbRei.Text = "0000";
            this.m_tbRei.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tbRei.TextInputManager = null;
            // 
            // G1ByteDetailsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_gbG1Name);
            this.Name = "G1ByteDetailsControl";
            this.Size = new System.Drawing.Size(152, 101);
            this.m_gbG1Name.ResumeLayout(false);
            this.m_gbG1Name.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code


        #region IG1ByteDetail Members

        public void SetReiBits(string value)
        {
            m_tbRei.Text = value;
        }

        public void SetRdiBits(string value)
        {
            m_tbRdi.Text = value;
        }

        public void SetResBits(string value)
        {
            m_tbRes.Text = value;
        }

        public void SetByteName(string byteName)
        {
            m_gbG1Name.Text = byteName;
        }

        public void SetByteLayer(OhByteLayer layer)
        {
            System.Drawing.Color layerColor = OhByteLayerColorConverter.FromOhByteLayer(layer);

            m_tbBit8.BackColor = layerColor;
            m_tbBits1_4.BackColor = layerColor;
            m_tbBits5_7.BackColor = layerColor;
            m_tbRdi.BackColor = layerColor;
            m_tbRdiLabel.BackColor = layerColor;
            m_tbRei.BackColor = layerColor;
            m_tbReiLabel.BackColor = layerColor;
            m_tbRes.BackColor = layerColor;
            m_tbResLabel.BackColor = layerColor;
        }

        #endregion IG1ByteDetail Members

        #region IViewItem Members

        bool Ralsanex.Protocol.Application.FrameworkTypes.IViewItem.Enabled
        {
            get
            {
                return Enabled;
            }
            set
            {
                Enabled = value;
            }
        }

        bool Ralsanex.Protocol.Application.FrameworkTypes.IViewItem.Visible
        {
            get
            {
                return Visible;
            }
            set
            {
                Visible = value;
            }
        }

        #endregion
    }
}
