/*
 * Shows the V5 byte as a grid of read-only text boxes, one row per bit field: bits 1-2 BIP-2, bit
 * 3 REI, bit 4 RFI, bits 5-7 label, and bit 8 RDI. The constructor builds the designer layout and
 * then swaps the captions for localized resources. Callers fill the value boxes through the
 * IV5OhByteDetailViewItem setters. Each setter writes its string as given, with no parsing or
 * checks. SetByteLayer recolors all sixteen boxes.
 */
#region Using Directives

using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

#endregion

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public partial class V5ByteDetailsControl : XUserControl, IV5OhByteDetailViewItem
    {
        public V5ByteDetailsControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the boxes only exist afterwards and the
            // designer would otherwise overwrite the localized captions.
            LoadStrings();
        }

        #region Private Methods

        private void LoadStrings()
        {
            m_tbBit3.Text = Properties.LanguageResources.Bit3;
            m_tbBit4.Text = Properties.LanguageResources.Bit4;
            m_tbBit5_7.Text = Properties.LanguageResources.Bits5_7;
            m_tbBit8.Text = Properties.LanguageResources.Bit8;
            m_tbBip2Label.Text = Properties.LanguageResources.BIP2;
            m_tbReiLabel.Text = Properties.LanguageResources.REI;
            m_tbRfiLabel.Text = Properties.LanguageResources.RFI;
            m_tbLabel.Text = Properties.LanguageResources.Label;
            m_tbRdiLabel.Text = Properties.LanguageResources.RDI;
            m_gbV5Name.Text = Properties.LanguageResources.V5;
        }
        #endregion

        #region IV5OhByteDetailViewItem Members

        public void SetByteName(string byteName)
        {
            // Replaces the localized "V5" caption that LoadStrings set.
            m_gbV5Name.Text = byteName;
        }

        public void SetByteLayer(OhByteLayer layer)
        {
            // All sixteen text boxes, captions and values alike, get this one color. The group box
            // keeps its own.
            Color backColor = OhByteLayerColorConverter.FromOhByteLayer(layer);
            m_tbBip2.BackColor = backColor;
            m_tbBip2Label.BackColor = backColor;
            m_tbBit3.BackColor = backColor;
            m_tbBit4.BackColor = backColor;
            m_tbBit5_7.BackColor = backColor;
            m_tbBit8.BackColor = backColor;
            m_tbBits1_2.BackColor = backColor;
            m_tbLabel.BackColor = backColor;
            m_tbLabelValue.BackColor = backColor;
            m_tbRdi.BackColor = backColor;
            m_tbRdiLabel.BackColor = backColor;
            m_tbRei.BackColor = backColor;
            m_tbReiLabel.BackColor = backColor;
            m_tbRfi.BackColor = backColor;
            m_tbRfiLabel.BackColor = backColor;
            m_tbSignalLabel.BackColor = backColor;
        }

        public void SetBip2Bits(string value)
        {
            // The designer shows "00" until this is called.
            m_tbBip2.Text = value;
        }

        public void SetReiBit(string value)
        {
            m_tbRei.Text = value;
        }

        public void SetRfiBit(string value)
        {
            m_tbRfi.Text = value;
        }

        public void SetLabelBits(string value)
        {
            // Holds the three label bits, shown as "000" until set.
            m_tbLabelValue.Text = value;
        }

        public void SetSignalLabel(string value)
        {
            // Writes into the multiline box under the label row, replacing its designer text.
            m_tbSignalLabel.Text = value;
        }

        public void SetRdi(string value)
        {
            m_tbRdi.Text = value;
        }

        #endregion
    }
}
