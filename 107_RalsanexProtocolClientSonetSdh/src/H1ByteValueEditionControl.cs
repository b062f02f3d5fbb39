#region Using Directives
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel.Design;

using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;

using Ralsanex.Protocol.Client.SonetSdh.Properties;
#endregion

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Edition control which is used to edit the H1 byte.
    /// </summary>
    internal partial class H1ByteValueEditionControl : EditionControl, IH1ByteValueEditionControlView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="H1ByteValueEditionControl"/> class.
        /// </summary>
        public H1ByteValueEditionControl()
        {
            this.InitializeComponent();
            this.SetStrings();
            // Clearing first removes the designer placeholder "0000". The four items then sit in
            // binary order, so Bit5to6SelectedIndex equals the two-bit value: index 2 is "10".
            // This mapping holds only until Bit5to6StringList replaces the items.
            this.m_cbBit5to6.Items.Clear();
            this.m_cbBit5to6.Items.Add("00");
            this.m_cbBit5to6.Items.Add("01");
            this.m_cbBit5to6.Items.Add("10");
            this.m_cbBit5to6.Items.Add("11");
        }

        /// <summary>
        /// Sets the strings.
        /// </summary>
        private void SetStrings()
        {
            this.m_lblBit5to6.Text = LanguageResources.VkbH1ByteBits5to6;
        }

        #region IConfigurableEditionControlView Members

        /// <summary>
        /// Gets or sets the title label text.
        /// </summary>
        /// <value>The title label text.</value>
        public override string TitleLabelText
        {
            get
            {
                return (string)this.m_lblTitle.Text;
            }
            set
            {
                this.m_lblTitle.Text = (string)value;
            }
        }

        /// <summary>
        /// Sets the focus.
        /// </summary>
        public override void SetFocus()
        {
            // The combo box is the only input on this control, so it takes the focus.
            this.m_cbBit5to6.Focus();
        }
        #endregion

        #region IMainView Members
        /// <summary>
        /// Sets the list of strings available for Bit5to6 selection.
        /// </summary>
        /// <value>The list of strings available for Bit5to6.</value>
        public List<string> Bit5to6StringList
        {
            set
            {
                // Clearing the items resets SelectedIndex to -1. Set Bit5to6SelectedIndex after
                // the list, not before. A null list throws in the foreach.
                this.m_cbBit5to6.Items.Clear();
                foreach (string id in (List<string>) value)
                {
                    this.m_cbBit5to6.Items.Add(id);
                }
            }
        }

        /// <summary>
        /// Gets/Sets the currently selected Bit5to6 index.
        /// </summary>
        /// <value>The selected index.</value>
        public int Bit5to6SelectedIndex
        {
            get
            {
                return this.m_cbBit5to6.SelectedIndex;
            }
            set
            {
                // Values run from -1, meaning no selection, to Items.Count - 1. Anything else
                // makes the ComboBox throw.
                this.m_cbBit5to6.SelectedIndex = (int)value;
            }
        }

        /// <summary>
        /// Bit5to6 selected index changed event.
        /// </summary>
        public event EventHandler Bit5to6SelectedIndexChanged
        {
            // Handlers attach straight to the combo box, so the sender is the combo box. The event
            // also fires when Bit5to6SelectedIndex is set from code.
            add { this.m_cbBit5to6.SelectedIndexChanged += value; }
            remove { this.m_cbBit5to6.SelectedIndexChanged -= value; }
        }

        #endregion
    }
}
