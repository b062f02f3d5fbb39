using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal partial class S1ByteValueEditionControl
    {
        #region Instance Variables

        // All Designer Stuff (leave this code alone)
        private System.ComponentModel.IContainer components;

        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblTitle;

        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblBit1to4;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblBit5to8;

        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbBit1to4;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbBit5to8;
        #endregion

        public S1ByteValueEditionControl()
        {
            // Layout controls
            InitializeComponent();

            SetStrings();
        }

        private void SetStrings()
        {
            m_lblBit1to4.Text   = Ralsanex.Protocol.Client.SonetSdh.Properties.LanguageResources.VkbS1ByteBits1to4;
            m_lblBit5to8.Text   = Ralsanex.Protocol.Client.SonetSdh.Properties.LanguageResources.VkbS1ByteBits5to8;
        }

        // Public getter/setter overriding the title of the base edition control
        public override string TitleLabelText
        {
            get
            {
                return m_lblTitle.Text;
            }
            set
            {
                m_lblTitle.Text = value;
            }
        }


        // ---------------------------------
        // S1 Byte - specific properties

        public List<String> Bit1to4StringList
        {
            set
            {
                // Loop through all items and put them on
                m_cbBit1to4.Items.Clear();
                foreach (string item in value)
                {
                    m_cbBit1to4.Items.Add(item);
                }
            }
        }

        public List<String> Bit5to8StringList
        {
            set
            {
                // Loop through all items and put them on
                m_cbBit5to8.Items.Clear();
                foreach (string item in value)
                {
                    m_cbBit5to8.Items.Add(item);
                }
            }
        }

        public int Bit1to4SelectedIndex
        {
            get
            {
                return m_cbBit1to4.SelectedIndex;
            }
            set
            {
                m_cbBit1to4.SelectedIndex = value;
            }
        }

        public int Bit5to8SelectedIndex
        {
            get
            {
                return m_cbBit5to8.SelectedIndex;
            }
            set
            {
                m_cbBit5to8.SelectedIndex = value;
            }
        }


        // ---------------------------------
        // Event Hookups
        public event EventHandler Bit1to4SelectedIndexChanged
        {
            add
            {
                m_cbBit1to4.SelectedIndexChanged += value;
            }
            remove
            {
                m_cbBit1to4.SelectedIndexChanged -= value;
            }
        }

        public event EventHandler Bit5to8SelectedIndexChanged
        {
            add
            {
                m_cbBit5to8.SelectedIndexChanged += value;
            }
            remove
            {
                m_cbBit5to8.SelectedIndexChanged -= value;
            }
        }

        // ---------------------------------

        #region Component Designer generated code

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

        private void InitializeComponent()
        {
            m_lblTitle = new Ralsanex.Kernos.Windows.Controls.XLabel();
            m_lblBit1to4 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            m_lblBit5to8 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            m_cbBit1to4 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            m_cbBit5to8 = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            SuspendLayout();
            // 
            // m_lblTitle
            // 
            m_lblTitle.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            m_lblTitle.AvsRegistrationName = null;
            m_lblTitle.BackColor = System.Drawing.Color.Transparent;
            m_lblTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            m_lblTitle.ForeColor = System.Drawing.Color.White;
            m_lblTitle.Location = new System.Drawing.Point(0, 0);
            m_lblTitle.Name = "m_lblTitle";
            m_lblTitle.Size = new System.Drawing.Size(234, 21);
            m_lblTitle.TabIndex = 1;
            m_lblTitle.Text = "S1 Byte   (Hex: 00)";
            // 
            // m_lblBit1to4
            // 
            m_lblBit1to4.AvsRegistrationName = null;
            m_lblBit1to4.BackColor = System.Drawing.Color.Transparent;
            m_lblBit1to4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            m_lblBit1to4.ForeColor = System.Drawing.Color.White;
            m_lblBit1to4.Location = new System.Drawing.Point(12, 24);
            m_lblBit1to4.Name = "m_lblBit1to4";
            m_lblBit1to4.Size = new System.Drawing.Size(328, 21);
            m_lblBit1to4.TabIndex = 3;
            m_lblBit1to4.Text = "Bits 1-4";
            // 
            // m_lblBit5to8
            // 
            m_lblBit5to8.AvsRegistrationName = null;
            m_lblBit5to8.BackColor = System.Drawing.Color.Transparent;
            m_lblBit5to8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            m_lblBit5to8.ForeColor = System.Drawing.Color.White;
            m_lblBit5to8.Location = new System.Drawing.Point(12, 78);
            m_lblBit5to8.Name = "m_lblBit5to8";
            m_lblBit5to8.Size = new System.Drawing.Size(328, 21);
            m_lblBit5to8.TabIndex = 5;
            m_lblBit5to8.Text = "Status Messaging Bits 5-8";
            // 
            // m_cbBit1to4
            // 
            m_cbBit1to4.AvsRegistrationName = null;
            m_cbBit1to4.DropDownHeight = 243;
            m_cbBit1to4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            m_cbBit1to4.DropDownWidth = 120;
            m_cbBit1to4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            m_cbBit1to4.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_cbBit1to4.Location = new System.Drawing.Point(12, 48);
            m_cbBit1to4.Name = "m_cbBit1to4";
            m_cbBit1to4.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            m_cbBit1to4.Size = new System.Drawing.Size(328, 23);
            m_cbBit1to4.TabIndex = 44;
            // 
            // m_cbBit5to8
            // 
            m_cbBit5to8.AvsRegistrationName = null;
            m_cbBit5to8.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_cbBit5to8.DropDownHeight = 243;
            m_cbBit5to8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            m_cbBit5to8.DropDownWidth = 400;
            m_cbBit5to8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            m_cbBit5to8.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_cbBit5to8.Location = new System.Drawing.Point(12, 102);
            m_cbBit5to8.Name = "m_cbBit5to8";
            m_cbBit5to8.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            m_cbBit5to8.Size = new System.Drawing.Size(328, 23);
            m_cbBit5to8.TabIndex = 66;
            // 
            // S1ByteValueEditionControl
            // 
            BackColor = System.Drawing.Color.Black;
            Controls.Add(m_lblBit1to4);
            Controls.Add(m_cbBit1to4);
            Controls.Add(m_lblTitle);
            Controls.Add(m_cbBit5to8);
            Controls.Add(m_lblBit5to8);
            Name = "S1ByteValueEditionControl";
            Size = new System.Drawing.Size(354, 138);
            ResumeLayout(false);

        }
        #endregion
    }
}
