/*
 * Shows a V5 byte both as two hex digits in MaskTree and as four bit-field controls, and keeps the
 * two in step. SetValue parses the hex text into an 8-character bit string and loads bit 3, bit 4,
 * bits 5–7 and bit 8 into the control. Any control change runs ConvertComboBoxSelectionToHexValue,
 * which writes those bits back into the current hex value. The selection lists must be filled
 * before SetValue, so the constructor fills them first. The default-value click reloads everything
 * through SetValue.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Presenter to <see cref="V5ByteValueEditionControl"/>.
    /// Handles the bitfield view (<see cref="V5ByteValueEditionControl.Bit3"/>, 
    /// <see cref="V5ByteValueEditionControl.Bit4"/>, <see cref="V5ByteValueEditionControl.Bit5to7SelectedIndex"/>,
    /// <see cref="V5ByteValueEditionControl.Bit8"/>) with masked hex edition (<see cref="EditionControlPresenter"/>).
    /// </summary>
    class V5ByteEditionControlPresenter : EditionControlPresenter
    {
        #region Attributes
        
        private readonly V5ByteValueEditionControl m_v5ByteEditionControl;

        private readonly IV5ByteTextInputSettings m_v5ByteTextInputSettings;

        /// <summary>
        /// Kept only to subscribe to its DefaultValueClick event.
        /// </summary>
        private readonly V5ByteEntryTextInputForm m_v5ByteEntryTextInputForm;
        #endregion

        #region Constructor
        public V5ByteEditionControlPresenter(MaskTree maskTree, V5ByteValueEditionControl editionControl, IV5ByteTextInputSettings v5ByteInputSettings, V5ByteEntryTextInputForm v5ByteEntryTextInputForm)
            : base(maskTree, editionControl, v5ByteInputSettings)
        {
            Guard.ThrowIfParamNull(editionControl, "editionControl");
            Guard.ThrowIfParamNull(v5ByteInputSettings, "v5ByteInputSettings");
            Guard.ThrowIfParamNull(v5ByteEntryTextInputForm, "v5ByteEntryTextInputForm");

            m_v5ByteEditionControl = editionControl;
            m_v5ByteTextInputSettings = v5ByteInputSettings;
            m_v5ByteEntryTextInputForm = v5ByteEntryTextInputForm;
            // Lists are filled before SetValue so the indexes it assigns refer to items that
            // exist.
            FillViewSelectionLists();
            SetValue(MaskTree.GetString());
            RegisterToControlEvents();
        }
        #endregion

        /// <summary>
        /// Sets value to edition control
        /// </summary>
        /// <param name="textValue">v5Byte value in Hex format (ex: "41")</param>
        public void SetValue(string textValue)
        {
            MaskTree.SetString(textValue);
            // Expects at most two hex digits (0x00–0xFF), so the padded bit string below is
            // exactly 8 characters. Non-hex text makes Int16.Parse throw FormatException.
            Int16 currentHexValue = Int16.Parse(textValue, NumberStyles.HexNumber);

            // binary value
            string v5byteBitmask = Convert.ToString(currentHexValue, 2);
            int maximumByteBinaryLength = 8;
            int toBeInserted = maximumByteBinaryLength - v5byteBitmask.Length;

            // In case of the value dosn't use all the 8 bits, an zero will 
            // be inserted
            v5byteBitmask = v5byteBitmask.Insert(0, new string('0', toBeInserted));

            // bit 3
            string b3Bit = v5byteBitmask.Substring(2, 1);
            // Bits are numbered 1 to 8 from the left of the padded string, so bit 3 is character
            // index 2. For "41" (01000001), bits 3 and 4 are 0, bits 5–7 are 000 and bit 8 is 1.
            bool b3Set = b3Bit != "0";

            // bit 4
            string b4Bit = v5byteBitmask.Substring(3, 1);
            bool b4Set = b4Bit != "0";

            // bit 5 - 7
            string b5b6b7Bits = v5byteBitmask.Substring(4, 3);
            // The 3-bit value 0–7 is used directly as the list index, matching the "(000)" to
            // "(111)" order of the Bit5to7 lists. For "5A" (01011010) this is 101, or index 5.
            Int16 b5b6b7BitsValue = Convert.ToInt16(b5b6b7Bits, 2);

            // bit 8
            string b8Bit = v5byteBitmask.Substring(7, 1);
            bool b8Set = b8Bit != "0";

            // These assignments may raise the controls' change events, which re-derive the same
            // hex value from the same bits.
            m_v5ByteEditionControl.Bit3 = b3Set;
            m_v5ByteEditionControl.Bit4 = b4Set;
            m_v5ByteEditionControl.Bit5to7SelectedIndex = b5b6b7BitsValue;
            m_v5ByteEditionControl.Bit8 = b8Set;
            // The title shows the hex text exactly as stored in MaskTree.
            SetHexValue();
        }

        private void SetHexValue()
        {
            // displays hex value in control's TitleLabel
            m_v5ByteEditionControl.TitleLabelText = String.Format(
                                                      "{0}   ({1} {2})",
                                                      Properties.LanguageResources.VkbTitleV5Byte,
                                                      Properties.LanguageResources.VkbTitleHex,
                                                      MaskTree.GetString());
        }

        private void RegisterToControlEvents()
        {
            m_v5ByteEditionControl.Bit3SelectedIndexChanged += m_v5ByteEditionControl_Bit3SelectedIndexChanged;
            m_v5ByteEditionControl.Bit4SelectedIndexChanged += m_v5ByteEditionControl_Bit4SelectedIndexChanged;
            m_v5ByteEditionControl.Bit5to7SelectedIndexChanged += m_v5ByteEditionControl_Bit5to7SelectedIndexChanged;
            m_v5ByteEditionControl.Bit8SelectedIndexChanged += m_v5ByteEditionControl_Bit8SelectedIndexChanged;
            m_v5ByteEntryTextInputForm.DefaultValueClick += m_v5ByteEntryTextInputForm_DefaultValueClick;
        }
        
        private void FillViewSelectionLists()
        {
            FillBit3ComboBox();
            FillBit4ComboBox();
            FillBit8ComboBox();
            // Only Sonet and Sdh fill the bits 5–7 list; any other network type leaves it unset.
            switch (m_v5ByteTextInputSettings.NetworkType)
            {
                case SonetSdhMode.Sonet:
                    FillBit5to7SonetComboBox();
                    break;
                case SonetSdhMode.Sdh:
                    FillBit5to7SdhComboBox();
                    break;
            }
        }

        private void FillBit3ComboBox()
        {
            List<string> bit3List = new List<string>();
            // List position equals bit value, so index 0 means 0 and index 1 means 1, matching the
            // boolean Bit3 property.
            bit3List.Add("0");
            bit3List.Add("1");
            m_v5ByteEditionControl.Bit3StringList = bit3List;
        }

        private void FillBit4ComboBox()
        {
            List<string> bit4List = new List<string>();
            bit4List.Add("0");
            bit4List.Add("1");
            m_v5ByteEditionControl.Bit4StringList = bit4List;
        }

        private void FillBit8ComboBox()
        {
            List<string> bit8List = new List<string>();
            bit8List.Add("0");
            bit8List.Add("1");
            m_v5ByteEditionControl.Bit8StringList = bit8List;
        }

        private void FillBit5to7SonetComboBox()
        {
            List<string> bit5to7List = new List<string>();
            // Entries must stay in binary order 000 to 111, because the selected index is taken as
            // the 3-bit value in both directions.
            bit5to7List.Add(String.Format("{0} {1}", Properties.LanguageResources.SonetTxLOP_V5_0x00, "(000)"));
            bit5to7List.Add(String.Format("{0} {1}", Properties.LanguageResources.SonetTxLOP_V5_0x01, "(001)"));
            bit5to7List.Add(String.Format("{0} {1}", Properties.LanguageResources.SonetTxLOP_V5_0x02, "(010)"));
            bit5to7List.Add(String.Format("{0} {1}", Properties.LanguageResources.SonetTxLOP_V5_0x03, "(011)"));
            bit5to7List.Add(String.Format("{0} {1}", Properties.LanguageResources.SonetTxLOP_V5_0x04, "(100)"));
            bit5to7List.Add(String.Format("{0} {1}", Properties.LanguageResources.SonetTxLOP_V5_0x05, "(101)"));
            bit5to7List.Add(String.Format("{0} {1}", Properties.LanguageResources.SonetTxLOP_V5_0x06, "(110)"));
            bit5to7List.Add(String.Format("{0} {1}", Properties.LanguageResources.SonetTxLOP_V5_0x07, "(111)"));
            m_v5ByteEditionControl.Bit5to7StringList = bit5to7List;
        }

        private void FillBit5to7SdhComboBox()
        {
            List<string> bit5to7List = new List<string>();
            bit5to7List.Add(String.Format("{0} {1}", Properties.LanguageResources.SdhTxLOP_V5_0x00, "(000)"));
            bit5to7List.Add(String.Format("{0} {1}", Properties.LanguageResources.SdhTxLOP_V5_0x01, "(001)"));
            bit5to7List.Add(String.Format("{0} {1}", Properties.LanguageResources.SdhTxLOP_V5_0x02, "(010)"));
            bit5to7List.Add(String.Format("{0} {1}", Properties.LanguageResources.SdhTxLOP_V5_0x03, "(011)"));
            bit5to7List.Add(String.Format("{0} {1}", Properties.LanguageResources.SdhTxLOP_V5_0x04, "(100)"));
            bit5to7List.Add(String.Format("{0} {1}", Properties.LanguageResources.SdhTxLOP_V5_0x05, "(101)"));
            bit5to7List.Add(String.Format("{0} {1}", Properties.LanguageResources.SdhTxLOP_V5_0x06, "(110)"));
            bit5to7List.Add(String.Format("{0} {1}", Properties.LanguageResources.SdhTxLOP_V5_0x07, "(111)"));
            m_v5ByteEditionControl.Bit5to7StringList = bit5to7List;
        }

        /// <summary>
        /// Converts the bit value (represented by controls) to hex value.
        /// </summary>
        private void ConvertComboBoxSelectionToHexValue()
        {
            string hexValue = MaskTree.GetString();
            // Starts from the current hex value, so bits 1 and 2, which have no control, keep
            // their existing state.
            Int16 currentHexValue = Int16.Parse(hexValue, NumberStyles.HexNumber);

            int resultValue = 
                BinaryStringConverterHelper.ReplaceBitsInIntegerValue(currentHexValue, 8, m_v5ByteEditionControl.Bit3 ? 1 : 0, 2, 2);
            resultValue = 
                BinaryStringConverterHelper.ReplaceBitsInIntegerValue(resultValue, 8, m_v5ByteEditionControl.Bit4 ? 1 : 0, 3, 3);
            resultValue = 
                BinaryStringConverterHelper.ReplaceBitsInIntegerValue(resultValue, 8, m_v5ByteEditionControl.Bit5to7SelectedIndex, 4, 6);
            resultValue =
                 BinaryStringConverterHelper.ReplaceBitsInIntegerValue(resultValue, 8, m_v5ByteEditionControl.Bit8 ? 1 : 0, 7, 7);

            // X2 always gives two uppercase hex digits, e.g. 5 becomes "05", so MaskTree keeps a
            // fixed width.
            string newHexValue = String.Format("{0:X2}", resultValue);
            MaskTree.SetString(newHexValue);
            SetHexValue();
        }

        #region Event Handlers
        private void m_v5ByteEditionControl_Bit5to7SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every bit control change recomputes the whole byte from all four controls, not only
            // the one that changed.
            ConvertComboBoxSelectionToHexValue();
        }

        private void m_v5ByteEditionControl_Bit3SelectedIndexChanged(object sender, EventArgs e)
        {
            ConvertComboBoxSelectionToHexValue();
        }

        private void m_v5ByteEditionControl_Bit4SelectedIndexChanged(object sender, EventArgs e)
        {
            ConvertComboBoxSelectionToHexValue();
        }

        private void m_v5ByteEditionControl_Bit8SelectedIndexChanged(object sender, EventArgs e)
        {
            ConvertComboBoxSelectionToHexValue();
        }

        void m_v5ByteEntryTextInputForm_DefaultValueClick(object sender, EventArgs e)
        {
            // Goes through SetValue so both the hex text and all bit controls take the default.
            SetValue(m_v5ByteTextInputSettings.DefaultValue);
        }
        #endregion
    }
}
