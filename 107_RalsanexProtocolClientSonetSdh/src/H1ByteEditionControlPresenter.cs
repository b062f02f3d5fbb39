/*
 * Shows an H1 byte as a two-digit hexadecimal string held in the shared MaskTree and lets the user
 * change only its bits 5 and 6 through a four-entry selector. The constructor fills the selector,
 * decodes the current string into a selected index, and only then subscribes to events. A selector
 * change writes the chosen index back into those two bits. The default-value button runs the
 * decode path again with the settings' default. Both paths rebuild the title so it shows the
 * current hex text.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework.TextInput;
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Protocol.Client.SonetSdh.Properties;

    internal class H1ByteEditionControlPresenter : EditionControlPresenter
    {
        private readonly H1ByteValueEditionControl m_h1ByteEditionControl;
        private readonly IH1ByteTextInputSettings  m_h1ByteTextInputSettings;
        private readonly H1ByteEntryTextInputForm  m_h1ByteEntryTextInputForm;

        public H1ByteEditionControlPresenter(
            MaskTree                  maskTree,
            H1ByteValueEditionControl editionControl,
            IH1ByteTextInputSettings  h1ByteInputSettings,
            H1ByteEntryTextInputForm  h1ByteEntryTextInputForm) :
            base(maskTree, editionControl, h1ByteInputSettings)
        {
            Guard.ThrowIfParamNull(
                editionControl,
                "editionControl");
            Guard.ThrowIfParamNull(
                h1ByteInputSettings,
                "H1ByteInputSettings");
            Guard.ThrowIfParamNull(
                h1ByteEntryTextInputForm,
                "H1ByteEntryTextInputForm");

            m_h1ByteEditionControl    = editionControl;
            m_h1ByteTextInputSettings = h1ByteInputSettings;
            m_h1ByteEntryTextInputForm = h1ByteEntryTextInputForm;

            // The list is filled before SetValue, so the index SetValue assigns points to an entry
            // that already exists.
            FillViewSelectionLists();

            SetValue(MaskTree.GetString());

            // Subscribing last means the index assignment made by SetValue above cannot reach
            // ConvertComboBoxSelectionToHexValue and rewrite the mask tree during construction.
            RegisterToControlEvents();
        }

        #region Public Methods

        /// <summary>
        /// Stores the text unchanged, then decodes it. The text must parse as hexadecimal, and its
        /// binary form must fit in eight digits for the padding to work. Example: "6A" is 106,
        /// binary "1101010", padded to "01101010"; characters 4 and 5 give "10", so index 2 is
        /// selected.
        /// </summary>
        public void SetValue(string textValue)
        {
             MaskTree.SetString(textValue);

             short h1Value = Int16.Parse(textValue, NumberStyles.HexNumber);
             string binaryValue = Convert.ToString(h1Value, 2);

             // Pad the string to have always the same length
             int shift = 8 - binaryValue.Length;
             binaryValue = binaryValue.Insert(0, new String('0',shift));

             // Extracts bits 5 and 6
             string binaryBit5to6Value = binaryValue.Substring(4, 2);
             short shortBit5to6Value = Convert.ToInt16(binaryBit5to6Value, 2);

             // The two-bit value, 0 to 3, is used directly as the index because the list holds
             // "00" to "11" in ascending order.
             m_h1ByteEditionControl.Bit5to6SelectedIndex = shortBit5to6Value;

             SetHexValue();
        }

        private void SetHexValue()
        {
            m_h1ByteEditionControl.TitleLabelText = string.Format(
                "{0}   ({1} {2})",
                LanguageResources.VkbTitleH1Byte,
                LanguageResources.VkbTitleHex,
                MaskTree.GetString());        
        }

        #endregion

        #region Private Methods

        private void RegisterToControlEvents()
        {
            m_h1ByteEditionControl.Bit5to6SelectedIndexChanged +=
                m_h1ByteEditionControl_Bit5to6SelectedIndexChanged;

            m_h1ByteEntryTextInputForm.DefaultValueClick +=
                m_h1ByteEntryTextInputForm_DefaultValueClick;
        }

        private void FillViewSelectionLists()
        {
            FillBit5to6ComboBox();
        }

        private void FillBit5to6ComboBox()
        {
            var bit5To6StringList = new List<string>();
            bit5To6StringList.Clear();
            // Entry order must match the two-bit value each entry shows, since indices and bit
            // values are exchanged without lookup.
            bit5To6StringList.Add("00");
            bit5To6StringList.Add("01");
            bit5To6StringList.Add("10");
            bit5To6StringList.Add("11");
            m_h1ByteEditionControl.Bit5to6StringList = bit5To6StringList;
        }

        private void ConvertComboBoxSelectionToHexValue()
        {
            string h1Value = MaskTree.GetString();

            int hexValue = int.Parse(h1Value, NumberStyles.HexNumber);

            // The selected index is passed as the new bits, with width 8 and positions 4 and 5,
            // which are the same positions SetValue reads from the padded string.
            int newHexValue =
                BinaryStringConverterHelper.ReplaceBitsInIntegerValue(hexValue, 8, m_h1ByteEditionControl.Bit5to6SelectedIndex, 4, 5);

            // X2 keeps the result as two uppercase digits, so 10 becomes "0A", the form SetValue
            // parses.
            string newH1HexValue = string.Format("{0:X2}", newHexValue);
            
            MaskTree.SetString(newH1HexValue);

            SetHexValue();
        }

        private void m_h1ByteEditionControl_Bit5to6SelectedIndexChanged(object sender, EventArgs e)
        {
            ConvertComboBoxSelectionToHexValue();
        }      

        private void m_h1ByteEntryTextInputForm_DefaultValueClick(object sender, EventArgs e)
        {
            // Reuses the full decode path, so the mask tree and the selector both follow the
            // default.
            SetValue(m_h1ByteTextInputSettings.DefaultValue);
        }       
    
        #endregion
    }
}
