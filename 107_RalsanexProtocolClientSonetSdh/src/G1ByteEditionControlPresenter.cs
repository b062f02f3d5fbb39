/*
 * Edits one byte held in MaskTree as two hex digits through three lists: bits 1 to 4, bits 5 to 7
 * and bit 8, with bit 1 the most significant. SetValue splits the hex text into the three list
 * selections. Any selection change runs ConvertComboBoxSelectionToHexValue, which rebuilds the hex
 * text from the three selections using BinaryStringConverterHelper. The title shows the current
 * hex text after each change, and the form's DefaultValueClick reloads the settings' default
 * through SetValue.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.Core.View.TextInput;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal class G1ByteEditionControlPresenter : EditionControlPresenter
    {
        #region Const Methods Definition
        #region Construction

        /// <summary>
        /// The lists are filled before SetValue assigns indices into them, and handlers are
        /// attached only after the initial value has been shown.
        /// </summary>
        public G1ByteEditionControlPresenter(MaskTree maskTree, G1ByteValueEditionControl editionControl,
                                             IDefaultValueTextInputSettings g1ByteInputSettings, G1ByteEntryTextInputForm g1ByteEntryTextInputForm)
            : base(maskTree, editionControl, g1ByteInputSettings)
        {
            Guard.ThrowIfParamNull(editionControl, "editionControl");
            Guard.ThrowIfParamNull(g1ByteInputSettings, "g1ByteInputSettings");
            Guard.ThrowIfParamNull(g1ByteEntryTextInputForm, "g1ByteEntryTextInputForm");
            m_g1ByteEditionControl = editionControl;
            m_g1ByteTextInputSettings = g1ByteInputSettings;
            m_g1ByteEntryTextInputForm = g1ByteEntryTextInputForm;
            FillViewSelectionLists();
            SetValue(MaskTree.GetString());
            RegisterToControlEvents();
        }
        #endregion
        /// <summary>
        /// Expects at most two hex digits: a larger value gives more than eight binary digits,
        /// which makes the padding count negative, and new string rejects that. For "A5", 165 is
        /// 10100101, so bits 1 to 4 ("1010") select index 10, bits 5 to 7 ("010") select index 2,
        /// and bit 8 is set.
        /// </summary>
        public void SetValue(string textValue)
        {
            MaskTree.SetString(textValue);

            var hexValue = short.Parse(textValue, System.Globalization.NumberStyles.HexNumber);

            var binValue = Convert.ToString(hexValue, 2);

            var numberOfLeadingZeros = 8 - binValue.Length;

            binValue = binValue.Insert(0, new string('0', numberOfLeadingZeros));

            var bit1to4 = binValue.Substring(0, 4);
            var bit1To4Index = Convert.ToInt16(bit1to4, 2);

            var bit5to7 = binValue.Substring(4, 3);
            var bit5To7Index = Convert.ToInt16(bit5to7, 2);

            var bit8 = binValue.Substring(7, 1);
            var bit8Index = bit8 != "0";

            m_g1ByteEditionControl.Bit1to4SelectedIndex = bit1To4Index;
            m_g1ByteEditionControl.Bit5to7SelectedIndex = bit5To7Index;
            m_g1ByteEditionControl.Bit8 = bit8Index;

            SetHexValue();
        }

        private void SetHexValue()
        {
            m_g1ByteEditionControl.TitleLabelText = string.Format("{0}   ({1} {2})", Properties.LanguageResources.VkbTitleG1Byte, Properties.LanguageResources.VkbTitleHex, MaskTree.GetString());
        }

        private void RegisterToControlEvents()
        {
            m_g1ByteEditionControl.Bit1to4SelectedIndexChanged += m_g1ByteEditionControl_Bit1to4SelectedIndexChanged;
            m_g1ByteEditionControl.Bit5to7SelectedIndexChanged += m_g1ByteEditionControl_Bit5to7SelectedIndexChanged;
            m_g1ByteEditionControl.Bit8SelectedIndexChanged += m_g1ByteEditionControl_Bit8SelectedIndexChanged;
            m_g1ByteEntryTextInputForm.DefaultValueClick += m_g1ByteEntryTextInputForm_DefaultValueClick;
        }

        private void FillViewSelectionLists()
        {
            FillBit1to4ComboBox();
            FillBit5to7ComboBox();
            FillBit8ComboBox();
        }

        /// <summary>
        /// Entries are in ascending binary order, so a list index equals the value of its bits;
        /// SetValue and the conversion both rely on this.
        /// </summary>
        private void FillBit1to4ComboBox()
        {
           var list = new List<string>();
                    list.Clear();
                    list.Add("0000");
                    list.Add("0001");
                    list.Add("0010");
                    list.Add("0011");
                    list.Add("0100");
                    list.Add("0101");
                    list.Add("0110");
                    list.Add("0111");
                    list.Add("1000");
                    list.Add("1001");
                    list.Add("1010");
                    list.Add("1011");
                    list.Add("1100");
                    list.Add("1101");
                    list.Add("1110");
                    list.Add("1111");
                   m_g1ByteEditionControl.Bit1to4StringList = list;

        }

        private void FillBit5to7ComboBox()
        {
         var list = new List<string>();
                    list.Add("000");
                    list.Add("001");
                    list.Add("010");
                    list.Add("011");
                    list.Add("100");
                    list.Add("101");
                    list.Add("110");
                    list.Add("111");
                   m_g1ByteEditionControl.Bit5to7StringList = list;

        }
        private void FillBit8ComboBox()
        {
            var list = new List<string>();
                    list.Add("0");
                    list.Add("1");
            m_g1ByteEditionControl.Bit8StringList = list;
        }
        /// <summary>
        /// Overwrites all eight bits from the three selections, so the previous value only serves
        /// as the base string. With indices 10 and 2 and bit 8 set, the bits become 1010, 010 and
        /// 1, that is 10100101, written as "A5".
        /// </summary>
        private void ConvertComboBoxSelectionToHexValue()
        {
            var previousHexValue = MaskTree.GetString();
            var previousDecimalValue = short.Parse(previousHexValue, System.Globalization.NumberStyles.HexNumber);

            // Begin
            var valueToWriteOnDestinationString = m_g1ByteEditionControl.Bit1to4SelectedIndex; 
            const int startBitPosition = 0;
            const int endBitPosition = 3;
            const int totalBits = 8; // Byte
            var previousToConvertDecimalValue =
                        BinaryStringConverterHelper.ReplaceBitsInIntegerValue(
                                                        previousDecimalValue, totalBits,
                                                        valueToWriteOnDestinationString,
                                                        startBitPosition, endBitPosition);

            valueToWriteOnDestinationString = m_g1ByteEditionControl.Bit5to7SelectedIndex;
            const int startBitPosition5to7 = 4;
            const int endBitPosition5to7 = 6;
            previousToConvertDecimalValue =
                        BinaryStringConverterHelper.ReplaceBitsInIntegerValue(
                                                        previousToConvertDecimalValue, totalBits,
                                                        valueToWriteOnDestinationString,
                                                        startBitPosition5to7, endBitPosition5to7);

            // Bit 8 is the last, least significant bit, so it is a single-bit slice at 7..7.
            valueToWriteOnDestinationString = m_g1ByteEditionControl.Bit8 ? 1 : 0;
            const int startBitPosition8 = 7;
            const int endBitPosition8 = 7;
            previousToConvertDecimalValue =
                        BinaryStringConverterHelper.ReplaceBitsInIntegerValue(
                                                        previousToConvertDecimalValue, totalBits,
                                                        valueToWriteOnDestinationString,
                                                        startBitPosition8, endBitPosition8);
           // End
           var finalHexString = string.Format("{0:X2}", previousToConvertDecimalValue);
           MaskTree.SetString(finalHexString);
           SetHexValue();
        }

        #region Private Methods Definition

        private void m_g1ByteEditionControl_Bit1to4SelectedIndexChanged(object sender, EventArgs e)
        {
            ConvertComboBoxSelectionToHexValue();
        }
        private void m_g1ByteEditionControl_Bit5to7SelectedIndexChanged(object sender, EventArgs e)
        {
            ConvertComboBoxSelectionToHexValue();
        }
        private void m_g1ByteEditionControl_Bit8SelectedIndexChanged(object sender, EventArgs e)
        {
            ConvertComboBoxSelectionToHexValue();
        }
        /// <summary>
        /// Resets both the lists and the hex text to the settings' default.
        /// </summary>
        void m_g1ByteEntryTextInputForm_DefaultValueClick(object sender, EventArgs e)
        {
            SetValue(m_g1ByteTextInputSettings.DefaultValue);
        }
        #endregion
        #endregion

        #region private field
        private readonly G1ByteValueEditionControl m_g1ByteEditionControl;
        private readonly IDefaultValueTextInputSettings m_g1ByteTextInputSettings;
        private readonly G1ByteEntryTextInputForm m_g1ByteEntryTextInputForm;
        #endregion
       
    }
}
