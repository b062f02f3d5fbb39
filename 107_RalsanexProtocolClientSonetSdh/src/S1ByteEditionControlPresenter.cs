/*
 * Shows an S1 byte as a two-digit hexadecimal string in the shared MaskTree, split into two
 * four-bit halves, each chosen from a sixteen-entry selector. The first hex digit drives the bits
 * 1-4 selector and the second drives the bits 5-8 selector. The bits 5-8 labels come from Sonet or
 * Sdh resource messages, depending on the settings' network type. The constructor fills both
 * lists, decodes the current string into two indices, and subscribes to events last. A change in
 * either selector rebuilds the whole string from both indices. The default-value button decodes
 * the settings' default. Both paths refresh the title with the current hex text.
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


    internal class S1ByteEditionControlPresenter : EditionControlPresenter
    {
        private readonly S1ByteValueEditionControl m_s1ByteEditionControl;
        private readonly IS1ByteTextInputSettings m_s1ByteTextInputSettings;
        private readonly S1ByteEntryTextInputForm m_s1ByteEntryTextInputForm;

        public S1ByteEditionControlPresenter(MaskTree maskTree,
                                              S1ByteValueEditionControl editionControl,
                                              IS1ByteTextInputSettings s1ByteInputSettings,
                                              S1ByteEntryTextInputForm s1ByteEntryTextInputForm)
            : base(maskTree, editionControl, s1ByteInputSettings)
        {
            Guard.ThrowIfParamNull(
                editionControl,
                "editionControl");
            Guard.ThrowIfParamNull(
                s1ByteInputSettings,
                "s1ByteInputSettings");
            Guard.ThrowIfParamNull(
                s1ByteEntryTextInputForm,
                "s1ByteEntryTextInputForm");

            m_s1ByteEditionControl = editionControl;
            m_s1ByteTextInputSettings = s1ByteInputSettings;
            m_s1ByteEntryTextInputForm = s1ByteEntryTextInputForm;

            // Both lists must exist before SetValue assigns indices into them.
            FillViewSelectionLists();

            SetValue(MaskTree.GetString());

            // Handlers are attached after the first SetValue, so its two index assignments cannot
            // trigger ConvertComboBoxSelectionToHexValue while the presenter is being built.
            RegisterToControlEvents();
        }

        #region Public Methods

        /// <summary>
        /// The text needs at least two characters, each a hexadecimal digit. Extra characters are
        /// stored in the mask tree but not decoded. Example: "2F" selects index 2 ("0010") for bits
        /// 1-4 and index 15 (the "(1111)" entry) for bits 5-8.
        /// </summary>
        public void SetValue(string textValue)
        {
            MaskTree.SetString(textValue);

            short bits1to4Value = Int16.Parse(textValue.Substring(0, 1), NumberStyles.HexNumber);
            short bits5to8Value = Int16.Parse(textValue.Substring(1, 1), NumberStyles.HexNumber);

            // Each digit's value is used directly as the index, because every list holds its
            // sixteen entries in ascending four-bit order.
            m_s1ByteEditionControl.Bit1to4SelectedIndex = bits1to4Value;
            m_s1ByteEditionControl.Bit5to8SelectedIndex = bits5to8Value; 

            SetHexValue();
        }

        private void SetHexValue()
        {
            m_s1ByteEditionControl.TitleLabelText = string.Format(
                "{0}   ({1} {2})",
                LanguageResources.VkbTitleS1Byte,
                LanguageResources.VkbTitleHex,
                MaskTree.GetString());        
        }

        #endregion

        #region Private Methods

        private void RegisterToControlEvents()
        {
            m_s1ByteEditionControl.Bit1to4SelectedIndexChanged +=
                m_s1ByteEditionControl_Bit1to4SelectedIndexChanged;

            m_s1ByteEditionControl.Bit5to8SelectedIndexChanged +=
                m_s1ByteEditionControl_Bit5to8SelectedIndexChanged;

            m_s1ByteEntryTextInputForm.DefaultValueClick +=
                m_s1ByteEntryTextInputForm_DefaultValueClick;
        }

        private void FillViewSelectionLists()
        {
            FillBit1to4ComboBox();
            // Only the Sonet and Sdh modes fill the bits 5-8 list; any other NetworkType value
            // assigns no list to that selector here.
            switch (m_s1ByteTextInputSettings.NetworkType)
            {
                case SonetSdhMode.Sonet:
                    FillBit5to8SonetComboBox();
                    break;

                case SonetSdhMode.Sdh:
                    FillBit5to8SdhComboBox();
                    break;
            }
        }

        /// <summary>
        /// Entry n is n written as four binary digits, so list position and nibble value coincide.
        /// </summary>
        private void FillBit1to4ComboBox()
        {
            var bit1To4StringList = new List<string>();
            bit1To4StringList.Clear();
            bit1To4StringList.Add("0000");
            bit1To4StringList.Add("0001");
            bit1To4StringList.Add("0010");
            bit1To4StringList.Add("0011");
            bit1To4StringList.Add("0100");
            bit1To4StringList.Add("0101");
            bit1To4StringList.Add("0110");
            bit1To4StringList.Add("0111");
            bit1To4StringList.Add("1000");
            bit1To4StringList.Add("1001");
            bit1To4StringList.Add("1010");
            bit1To4StringList.Add("1011");
            bit1To4StringList.Add("1100");
            bit1To4StringList.Add("1101");
            bit1To4StringList.Add("1110");
            bit1To4StringList.Add("1111");
            m_s1ByteEditionControl.Bit1to4StringList = bit1To4StringList;
        }

        /// <summary>
        /// Each entry pairs a Sonet resource message with its four-bit code in parentheses. Entry n
        /// carries the code for n, so the selected index equals the nibble value.
        /// </summary>
        private void FillBit5to8SonetComboBox()
        {
            var bit5To8StringList = new List<string>();
            bit5To8StringList.Add(string.Format("{0} {1}", LanguageResources.SonetS1DecodedMessage_0, "(0000)"));
            bit5To8StringList.Add(string.Format("{0} {1}", LanguageResources.SonetS1DecodedMessage_1, "(0001)"));
            bit5To8StringList.Add(string.Format("{0} {1}", LanguageResources.SonetS1DecodedMessage_2, "(0010)"));
            bit5To8StringList.Add(string.Format("{0} {1}", LanguageResources.SonetS1DecodedMessage_3, "(0011)"));
            bit5To8StringList.Add(string.Format("{0} {1}", LanguageResources.SonetS1DecodedMessage_4, "(0100)"));
            bit5To8StringList.Add(string.Format("{0} {1}", LanguageResources.SonetS1DecodedMessage_5, "(0101)"));
            bit5To8StringList.Add(string.Format("{0} {1}", LanguageResources.SonetS1DecodedMessage_6, "(0110)"));
            bit5To8StringList.Add(string.Format("{0} {1}", LanguageResources.SonetS1DecodedMessage_7, "(0111)"));
            bit5To8StringList.Add(string.Format("{0} {1}", LanguageResources.SonetS1DecodedMessage_8, "(1000)"));
            bit5To8StringList.Add(string.Format("{0} {1}", LanguageResources.SonetS1DecodedMessage_9, "(1001)"));
            bit5To8StringList.Add(string.Format("{0} {1}", LanguageResources.SonetS1DecodedMessage_10, "(1010)"));
            bit5To8StringList.Add(string.Format("{0} {1}", LanguageResources.SonetS1DecodedMessage_11, "(1011)"));
            bit5To8StringList.Add(string.Format("{0} {1}", LanguageResources.SonetS1DecodedMessage_12, "(1100)"));
            bit5To8StringList.Add(string.Format("{0} {1}", LanguageResources.SonetS1DecodedMessage_13, "(1101)"));
            bit5To8StringList.Add(string.Format("{0} {1}", LanguageResources.SonetS1DecodedMessage_14, "(1110)"));
            bit5To8StringList.Add(string.Format("{0} {1}", LanguageResources.SonetS1DecodedMessage_15, "(1111)"));
            m_s1ByteEditionControl.Bit5to8StringList = bit5To8StringList;
        }

        /// <summary>
        /// Same layout as the Sonet list but with Sdh resource messages. Only the labels differ, so
        /// the mapping from index to nibble is the same in both modes.
        /// </summary>
        private void FillBit5to8SdhComboBox()
        {
            var bit5To8StringList = new List<string>();
            bit5To8StringList.Add(string.Format("{0} {1}", LanguageResources.SdhS1DecodedMessage_0, "(0000)"));
            bit5To8StringList.Add(string.Format("{0} {1}", LanguageResources.SdhS1DecodedMessage_1, "(0001)"));
            bit5To8StringList.Add(string.Format("{0} {1}", LanguageResources.SdhS1DecodedMessage_2, "(0010)"));
            bit5To8StringList.Add(string.Format("{0} {1}", LanguageResources.SdhS1DecodedMessage_3, "(0011)"));
            bit5To8StringList.Add(string.Format("{0} {1}", LanguageResources.SdhS1DecodedMessage_4, "(0100)"));
            bit5To8StringList.Add(string.Format("{0} {1}", LanguageResources.SdhS1DecodedMessage_5, "(0101)"));
            bit5To8StringList.Add(string.Format("{0} {1}", LanguageResources.SdhS1DecodedMessage_6, "(0110)"));
            bit5To8StringList.Add(string.Format("{0} {1}", LanguageResources.SdhS1DecodedMessage_7, "(0111)"));
            bit5To8StringList.Add(string.Format("{0} {1}", LanguageResources.SdhS1DecodedMessage_8, "(1000)"));
            bit5To8StringList.Add(string.Format("{0} {1}", LanguageResources.SdhS1DecodedMessage_9, "(1001)"));
            bit5To8StringList.Add(string.Format("{0} {1}", LanguageResources.SdhS1DecodedMessage_10, "(1010)"));
            bit5To8StringList.Add(string.Format("{0} {1}", LanguageResources.SdhS1DecodedMessage_11, "(1011)"));
            bit5To8StringList.Add(string.Format("{0} {1}", LanguageResources.SdhS1DecodedMessage_12, "(1100)"));
            bit5To8StringList.Add(string.Format("{0} {1}", LanguageResources.SdhS1DecodedMessage_13, "(1101)"));
            bit5To8StringList.Add(string.Format("{0} {1}", LanguageResources.SdhS1DecodedMessage_14, "(1110)"));
            bit5To8StringList.Add(string.Format("{0} {1}", LanguageResources.SdhS1DecodedMessage_15, "(1111)"));
            m_s1ByteEditionControl.Bit5to8StringList = bit5To8StringList;
        }

        private void ConvertComboBoxSelectionToHexValue()
        {
            // {0:X} writes an index from 0 to 15 as one uppercase hex digit, so joining both
            // halves gives two characters; indices 10 and 3 give "A3".
            string bits1to4Value = string.Format("{0:X}", m_s1ByteEditionControl.Bit1to4SelectedIndex);;
            string bits5to8Value = string.Format("{0:X}", m_s1ByteEditionControl.Bit5to8SelectedIndex);;

            // The whole value is replaced from the two selectors, so any character past the second
            // that SetValue had stored is not kept.
            MaskTree.SetString(string.Format("{0}{1}", bits1to4Value, bits5to8Value));

            SetHexValue();
        }

        private void m_s1ByteEditionControl_Bit5to8SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both selectors share one rebuild path because the stored value depends on both
            // indices at once.
            ConvertComboBoxSelectionToHexValue();
        }

        private void m_s1ByteEditionControl_Bit1to4SelectedIndexChanged(object sender, EventArgs e)
        {
            ConvertComboBoxSelectionToHexValue();
        }

        private void m_s1ByteEntryTextInputForm_DefaultValueClick(object sender, EventArgs e)
        {
            // Goes through SetValue so the default is both stored and reflected in the two
            // selectors.
            SetValue(m_s1ByteTextInputSettings.DefaultValue);
        }       
    
        #endregion
    }
}
