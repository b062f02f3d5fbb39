/*
 * Builds the list of VT signal label choices for the tester's mode in two forms. The inherited
 * collection pairs the eight `VtSignalLabel` members with localized texts, and a second dictionary
 * maps three-character bit strings to those same texts. Both are filled only in the constructor,
 * from the same resource entries in the same order, so a text can be found either by enum member
 * or by bit string. `StringReferenceList` exposes that dictionary directly.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// List of references of Vt Signal label in sonetsdh module
    /// </summary>
    internal class ValidListReferenceVtSignalLabel : ValidListReference<Instrument.TFSonetSdhTypes.VtSignalLabel>
    {
        /// <summary>
        /// List Reference 
        /// </summary>
        private readonly Dictionary<string, string> m_stringReferenceList = new Dictionary<string, string>();

        /// <summary>
        /// Constructor according to the sonetsdh mode
        /// </summary>
        /// <param name="sonetSdhMode">Mode of the tester</param>
        public ValidListReferenceVtSignalLabel(SonetSdhMode sonetSdhMode)
            : base()
        {
            // The mode is checked once. If it is neither Sonet nor Sdh, the constructor adds
            // nothing to either collection, and `StringReferenceList` stays an empty dictionary
            // rather than null.
            if (sonetSdhMode.Equals(SonetSdhMode.Sonet))
            {
                // The eight enum members `_0x00` to `_0x07` are added in order, each with the
                // `SonetTxLOP_V5_` text that has the same suffix.
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.VtSignalLabel._0x00, Properties.LanguageResources.SonetTxLOP_V5_0x00);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.VtSignalLabel._0x01, Properties.LanguageResources.SonetTxLOP_V5_0x01);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.VtSignalLabel._0x02, Properties.LanguageResources.SonetTxLOP_V5_0x02);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.VtSignalLabel._0x03, Properties.LanguageResources.SonetTxLOP_V5_0x03);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.VtSignalLabel._0x04, Properties.LanguageResources.SonetTxLOP_V5_0x04);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.VtSignalLabel._0x05, Properties.LanguageResources.SonetTxLOP_V5_0x05);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.VtSignalLabel._0x06, Properties.LanguageResources.SonetTxLOP_V5_0x06);
                // `_0x07` is the last member offered. The list stops at eight entries, the count
                // that three-bit strings can cover.
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.VtSignalLabel._0x07, Properties.LanguageResources.SonetTxLOP_V5_0x07);

                // The key is the three-digit binary form of the matching member's number, and it
                // maps to the very same text. For example, `_0x05` pairs with
                // `SonetTxLOP_V5_0x05`, and `"101"` (binary for 5) maps to that same resource. The
                // keys must be exactly three characters of `0` and `1`; a key like `"5"` or
                // `"0101"` would not be found.
                m_stringReferenceList.Add("000", Properties.LanguageResources.SonetTxLOP_V5_0x00);
                m_stringReferenceList.Add("001", Properties.LanguageResources.SonetTxLOP_V5_0x01);
                m_stringReferenceList.Add("010", Properties.LanguageResources.SonetTxLOP_V5_0x02);
                m_stringReferenceList.Add("011", Properties.LanguageResources.SonetTxLOP_V5_0x03);
                m_stringReferenceList.Add("100", Properties.LanguageResources.SonetTxLOP_V5_0x04);
                m_stringReferenceList.Add("101", Properties.LanguageResources.SonetTxLOP_V5_0x05);
                m_stringReferenceList.Add("110", Properties.LanguageResources.SonetTxLOP_V5_0x06);
                // `"111"` (binary 7) pairs with the text of `_0x07`. `Dictionary.Add` throws on a
                // duplicate key; each key is added once per constructor run, since only one branch
                // executes.
                m_stringReferenceList.Add("111", Properties.LanguageResources.SonetTxLOP_V5_0x07);
            }
            else if (sonetSdhMode.Equals(SonetSdhMode.Sdh))
            {
                // The Sdh branch adds the same eight members in the same order, paired with the
                // `SdhTxLOP_V5_` texts.
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.VtSignalLabel._0x00, Properties.LanguageResources.SdhTxLOP_V5_0x00);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.VtSignalLabel._0x01, Properties.LanguageResources.SdhTxLOP_V5_0x01);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.VtSignalLabel._0x02, Properties.LanguageResources.SdhTxLOP_V5_0x02);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.VtSignalLabel._0x03, Properties.LanguageResources.SdhTxLOP_V5_0x03);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.VtSignalLabel._0x04, Properties.LanguageResources.SdhTxLOP_V5_0x04);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.VtSignalLabel._0x05, Properties.LanguageResources.SdhTxLOP_V5_0x05);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.VtSignalLabel._0x06, Properties.LanguageResources.SdhTxLOP_V5_0x06);
                this.Add(Ralsanex.Protocol.Instrument.TFSonetSdhTypes.VtSignalLabel._0x07, Properties.LanguageResources.SdhTxLOP_V5_0x07);

                // The same eight bit-string keys are used, now mapping to the Sdh texts, so a
                // lookup of `"010"` returns `SdhTxLOP_V5_0x02` in this mode.
                m_stringReferenceList.Add("000", Properties.LanguageResources.SdhTxLOP_V5_0x00);
                m_stringReferenceList.Add("001", Properties.LanguageResources.SdhTxLOP_V5_0x01);
                m_stringReferenceList.Add("010", Properties.LanguageResources.SdhTxLOP_V5_0x02);
                m_stringReferenceList.Add("011", Properties.LanguageResources.SdhTxLOP_V5_0x03);
                m_stringReferenceList.Add("100", Properties.LanguageResources.SdhTxLOP_V5_0x04);
                m_stringReferenceList.Add("101", Properties.LanguageResources.SdhTxLOP_V5_0x05);
                m_stringReferenceList.Add("110", Properties.LanguageResources.SdhTxLOP_V5_0x06);
                // The Sdh dictionary also ends at `"111"`, matching `_0x07`. Any edit to the enum
                // entries above needs a matching key change here.
                m_stringReferenceList.Add("111", Properties.LanguageResources.SdhTxLOP_V5_0x07);
            }
        }

        /// <summary>
        /// Gets the string reference list.
        /// </summary>
        /// <value>The string reference list.</value>
        public Dictionary<string, string> StringReferenceList
        {
            // The property returns the field's own dictionary instance. Changes a caller makes to
            // it are seen by every later reader of this list.
            get { return m_stringReferenceList; }
        }
    }

}
