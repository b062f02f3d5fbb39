/*
 * Builds lookup tables from the 16 sync status codes to localized decoded-message text, choosing
 * the SDH or SONET wording once at construction. Each code is registered twice: in the base class
 * by its SyncStatusMessage value, and in a local dictionary keyed by its four-character binary
 * string, so callers can decode from either form. GetEnumFromIndex maps a position back to a code
 * by walking the base class's ReferenceList.
 */
using System;
using System.Runtime;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh {
    public class ValidListReferenceSyncStatusMessage : ValidListReference<SyncStatusMessage> {
        /// <summary>
        /// Keyed by the four-bit binary spelling of each code. It is filled only by the
        /// constructor, which adds each key once, so Dictionary.Add never meets a duplicate key.
        /// </summary>
        private Dictionary<string, string> m_stringReferenceList = new Dictionary<string, string>();
        public ValidListReferenceSyncStatusMessage(SonetSdhMode sonetSdhMode) {
            // Only Sdh selects the SDH texts; every other mode value falls to the else branch and
            // gets the SONET texts.
            if (sonetSdhMode == SonetSdhMode.Sdh) {
                // The enum value and the binary-string key for the same code both point at the
                // same resource string, so the two tables always agree on text.
                base.Add(SyncStatusMessage._0, LanguageResources.SdhS1DecodedMessage_0);
                base.Add(SyncStatusMessage._1, LanguageResources.SdhS1DecodedMessage_1);
                base.Add(SyncStatusMessage._2, LanguageResources.SdhS1DecodedMessage_2);
                base.Add(SyncStatusMessage._3, LanguageResources.SdhS1DecodedMessage_3);
                base.Add(SyncStatusMessage._4, LanguageResources.SdhS1DecodedMessage_4);
                base.Add(SyncStatusMessage._5, LanguageResources.SdhS1DecodedMessage_5);
                base.Add(SyncStatusMessage._6, LanguageResources.SdhS1DecodedMessage_6);
                base.Add(SyncStatusMessage._7, LanguageResources.SdhS1DecodedMessage_7);
                base.Add(SyncStatusMessage._8, LanguageResources.SdhS1DecodedMessage_8);
                base.Add(SyncStatusMessage._9, LanguageResources.SdhS1DecodedMessage_9);
                base.Add(SyncStatusMessage._10, LanguageResources.SdhS1DecodedMessage_10);
                base.Add(SyncStatusMessage._11, LanguageResources.SdhS1DecodedMessage_11);
                base.Add(SyncStatusMessage._12, LanguageResources.SdhS1DecodedMessage_12);
                base.Add(SyncStatusMessage._13, LanguageResources.SdhS1DecodedMessage_13);
                base.Add(SyncStatusMessage._14, LanguageResources.SdhS1DecodedMessage_14);
                base.Add(SyncStatusMessage._15, LanguageResources.SdhS1DecodedMessage_15);

                // Each key is the code's number written in four binary digits, most significant
                // bit first. For example, "1010" is 8 + 2 = 10, so it maps to the text for _10.
                m_stringReferenceList.Add("0000", LanguageResources.SdhS1DecodedMessage_0);
                m_stringReferenceList.Add("0001", LanguageResources.SdhS1DecodedMessage_1);
                m_stringReferenceList.Add("0010", LanguageResources.SdhS1DecodedMessage_2);
                m_stringReferenceList.Add("0011", LanguageResources.SdhS1DecodedMessage_3);
                m_stringReferenceList.Add("0100", LanguageResources.SdhS1DecodedMessage_4);
                m_stringReferenceList.Add("0101", LanguageResources.SdhS1DecodedMessage_5);
                m_stringReferenceList.Add("0110", LanguageResources.SdhS1DecodedMessage_6);
                m_stringReferenceList.Add("0111", LanguageResources.SdhS1DecodedMessage_7);
                m_stringReferenceList.Add("1000", LanguageResources.SdhS1DecodedMessage_8);
                m_stringReferenceList.Add("1001", LanguageResources.SdhS1DecodedMessage_9);
                m_stringReferenceList.Add("1010", LanguageResources.SdhS1DecodedMessage_10);
                m_stringReferenceList.Add("1011", LanguageResources.SdhS1DecodedMessage_11);
                m_stringReferenceList.Add("1100", LanguageResources.SdhS1DecodedMessage_12);
                m_stringReferenceList.Add("1101", LanguageResources.SdhS1DecodedMessage_13);
                m_stringReferenceList.Add("1110", LanguageResources.SdhS1DecodedMessage_14);
                m_stringReferenceList.Add("1111", LanguageResources.SdhS1DecodedMessage_15);

            } else /* SonetSdhMode.Sonet */ {
                // This branch mirrors the SDH branch code for code, differing only in which
                // resource strings are used.
                base.Add(SyncStatusMessage._0, LanguageResources.SonetS1DecodedMessage_0);
                base.Add(SyncStatusMessage._1, LanguageResources.SonetS1DecodedMessage_1);
                base.Add(SyncStatusMessage._2, LanguageResources.SonetS1DecodedMessage_2);
                base.Add(SyncStatusMessage._3, LanguageResources.SonetS1DecodedMessage_3);
                base.Add(SyncStatusMessage._4, LanguageResources.SonetS1DecodedMessage_4);
                base.Add(SyncStatusMessage._5, LanguageResources.SonetS1DecodedMessage_5);
                base.Add(SyncStatusMessage._6, LanguageResources.SonetS1DecodedMessage_6);
                base.Add(SyncStatusMessage._7, LanguageResources.SonetS1DecodedMessage_7);
                base.Add(SyncStatusMessage._8, LanguageResources.SonetS1DecodedMessage_8);
                base.Add(SyncStatusMessage._9, LanguageResources.SonetS1DecodedMessage_9);
                base.Add(SyncStatusMessage._10, LanguageResources.SonetS1DecodedMessage_10);
                base.Add(SyncStatusMessage._11, LanguageResources.SonetS1DecodedMessage_11);
                base.Add(SyncStatusMessage._12, LanguageResources.SonetS1DecodedMessage_12);
                base.Add(SyncStatusMessage._13, LanguageResources.SonetS1DecodedMessage_13);
                base.Add(SyncStatusMessage._14, LanguageResources.SonetS1DecodedMessage_14);
                base.Add(SyncStatusMessage._15, LanguageResources.SonetS1DecodedMessage_15);

                // Same binary-key scheme as the SDH table. For example, "0011" is 2 + 1 = 3 and
                // maps to the text for _3.
                m_stringReferenceList.Add("0000", LanguageResources.SonetS1DecodedMessage_0);
                m_stringReferenceList.Add("0001", LanguageResources.SonetS1DecodedMessage_1);
                m_stringReferenceList.Add("0010", LanguageResources.SonetS1DecodedMessage_2);
                m_stringReferenceList.Add("0011", LanguageResources.SonetS1DecodedMessage_3);
                m_stringReferenceList.Add("0100", LanguageResources.SonetS1DecodedMessage_4);
                m_stringReferenceList.Add("0101", LanguageResources.SonetS1DecodedMessage_5);
                m_stringReferenceList.Add("0110", LanguageResources.SonetS1DecodedMessage_6);
                m_stringReferenceList.Add("0111", LanguageResources.SonetS1DecodedMessage_7);
                m_stringReferenceList.Add("1000", LanguageResources.SonetS1DecodedMessage_8);
                m_stringReferenceList.Add("1001", LanguageResources.SonetS1DecodedMessage_9);
                m_stringReferenceList.Add("1010", LanguageResources.SonetS1DecodedMessage_10);
                m_stringReferenceList.Add("1011", LanguageResources.SonetS1DecodedMessage_11);
                m_stringReferenceList.Add("1100", LanguageResources.SonetS1DecodedMessage_12);
                m_stringReferenceList.Add("1101", LanguageResources.SonetS1DecodedMessage_13);
                m_stringReferenceList.Add("1110", LanguageResources.SonetS1DecodedMessage_14);
                m_stringReferenceList.Add("1111", LanguageResources.SonetS1DecodedMessage_15);
            }
        }

        /// <summary>
        /// Returns the field itself, not a copy, so any change a caller makes to this dictionary is
        /// seen by every other user of this instance.
        /// </summary>
        public Dictionary<string, string> StringReferenceList {
            get { return m_stringReferenceList; }
        }

        /// <summary>
        /// Finds the code by counting entries as ReferenceList enumerates them until the counter
        /// equals index. For example, index 2 skips two entries and returns the key of the third.
        /// The result follows ReferenceList's enumeration order, so it matches the constructor's
        /// order only if that collection enumerates in insertion order.
        /// </summary>
        public SyncStatusMessage GetEnumFromIndex(int index) {
            int testIndex = 0;
            foreach (KeyValuePair<SyncStatusMessage, string> syncStatusMessageRef in base.ReferenceList) {
                // A negative index or one at or past the entry count never matches here, so the
                // loop ends without returning.
                if (testIndex == index)
                    return syncStatusMessageRef.Key;
                testIndex++;
            }
           
            // Reached only when no entry matched the index.
            Guard.Throw(new Exception("Invalid Sync Status Message index."));

            // C# requires every path to return a value, and the compiler cannot tell whether
            // Guard.Throw returns. If it does return, the caller gets the enum's default value.
            return default(SyncStatusMessage);
        }
    }

}
