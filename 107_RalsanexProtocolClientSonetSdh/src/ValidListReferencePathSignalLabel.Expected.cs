/*
 * Builds the list of expected path signal labels offered for a given SonetSdhMode, pairing each
 * label value with its localized display string from LanguageResources. Only the constructor fills
 * the list, through the inherited Add, and it picks the Sonet or Sdh resource strings by mode.
 * Both branches register the same twenty keys in the same order, so only the display text differs
 * between modes.
 */
using System;
using Ralsanex.Protocol.Application.ModelServices;
using SignalLabelEnum = Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel;
using Properties = Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// The entries depend on the mode given at construction and nothing here reads the mode again
    /// later, so a different mode needs a new instance.
    /// </summary>
    internal class ValidListReferencePathSignalLabelExpected : ValidListReference<SignalLabelEnum>
    {
        public ValidListReferencePathSignalLabelExpected(SonetSdhMode sonetSdhMode)
        {
            // Equals compares the enum values; a mode that is neither Sonet nor Sdh matches no
            // branch and leaves the list empty.
            if (sonetSdhMode.Equals(SonetSdhMode.Sonet))
            {
                // Sonet entries use the SonetTxHOP_C2 resource set, and the key matches the
                // resource suffix on every line, for example _0x01 pairs with SonetTxHOP_C2_0x01.
                Add(SignalLabelEnum._0x01,    Properties.LanguageResources.SonetTxHOP_C2_0x01);
                Add(SignalLabelEnum._0x02,    Properties.LanguageResources.SonetTxHOP_C2_0x02);
                Add(SignalLabelEnum._0x03,    Properties.LanguageResources.SonetTxHOP_C2_0x03);
                Add(SignalLabelEnum._0x04,    Properties.LanguageResources.SonetTxHOP_C2_0x04);
                Add(SignalLabelEnum._0x05,    Properties.LanguageResources.SonetTxHOP_C2_0x05);
                Add(SignalLabelEnum._0x06,    Properties.LanguageResources.SonetTxHOP_C2_0x06);
                // The run jumps from _0x06 to _0x12, so labels between them are not offered in
                // this list.
                Add(SignalLabelEnum._0x12,   Properties.LanguageResources.SonetTxHOP_C2_0x12);
                Add(SignalLabelEnum._0x13,   Properties.LanguageResources.SonetTxHOP_C2_0x13);
                Add(SignalLabelEnum._0x14,   Properties.LanguageResources.SonetTxHOP_C2_0x14);
                Add(SignalLabelEnum._0x15,   Properties.LanguageResources.SonetTxHOP_C2_0x15);
                Add(SignalLabelEnum._0x16,   Properties.LanguageResources.SonetTxHOP_C2_0x16);
                Add(SignalLabelEnum._0x17,   Properties.LanguageResources.SonetTxHOP_C2_0x17);
                Add(SignalLabelEnum._0x18,   Properties.LanguageResources.SonetTxHOP_C2_0x18);
                Add(SignalLabelEnum._0x19,   Properties.LanguageResources.SonetTxHOP_C2_0x19);
                Add(SignalLabelEnum._0x1A,   Properties.LanguageResources.SonetTxHOP_C2_0x1A);
                Add(SignalLabelEnum._0x1B,   Properties.LanguageResources.SonetTxHOP_C2_0x1B);
                Add(SignalLabelEnum._0x1C,   Properties.LanguageResources.SonetTxHOP_C2_0x1C);
                // After _0x20 only _0xCF and _0xFE follow, which makes twenty entries in total.
                Add(SignalLabelEnum._0x20,   Properties.LanguageResources.SonetTxHOP_C2_0x20);
                Add(SignalLabelEnum._0xCF,  Properties.LanguageResources.SonetTxHOP_C2_0xCF);
                Add(SignalLabelEnum._0xFE,  Properties.LanguageResources.SonetTxHOP_C2_0xFE);
            }
            else if (sonetSdhMode.Equals(SonetSdhMode.Sdh))
            {
                // Sdh entries mirror the Sonet ones key for key but take their text from the
                // SdhTxHOP_C2 resources.
                Add(SignalLabelEnum._0x01,    Properties.LanguageResources.SdhTxHOP_C2_0x01    );
                Add(SignalLabelEnum._0x02,    Properties.LanguageResources.SdhTxHOP_C2_0x02    );
                Add(SignalLabelEnum._0x03,    Properties.LanguageResources.SdhTxHOP_C2_0x03    );
                Add(SignalLabelEnum._0x04,    Properties.LanguageResources.SdhTxHOP_C2_0x04    );
                Add(SignalLabelEnum._0x05,    Properties.LanguageResources.SdhTxHOP_C2_0x05    );
                Add(SignalLabelEnum._0x06,    Properties.LanguageResources.SdhTxHOP_C2_0x06    );
                Add(SignalLabelEnum._0x12,   Properties.LanguageResources.SdhTxHOP_C2_0x12    );
                Add(SignalLabelEnum._0x13,   Properties.LanguageResources.SdhTxHOP_C2_0x13    );
                Add(SignalLabelEnum._0x14,   Properties.LanguageResources.SdhTxHOP_C2_0x14    );
                Add(SignalLabelEnum._0x15,   Properties.LanguageResources.SdhTxHOP_C2_0x15    );
                Add(SignalLabelEnum._0x16,   Properties.LanguageResources.SdhTxHOP_C2_0x16    );
                Add(SignalLabelEnum._0x17,   Properties.LanguageResources.SdhTxHOP_C2_0x17    );
                Add(SignalLabelEnum._0x18,   Properties.LanguageResources.SdhTxHOP_C2_0x18    );
                Add(SignalLabelEnum._0x19,   Properties.LanguageResources.SdhTxHOP_C2_0x19    );
                Add(SignalLabelEnum._0x1A,   Properties.LanguageResources.SdhTxHOP_C2_0x1A    );
                Add(SignalLabelEnum._0x1B,   Properties.LanguageResources.SdhTxHOP_C2_0x1B    );
                Add(SignalLabelEnum._0x1C,   Properties.LanguageResources.SdhTxHOP_C2_0x1C    );
                Add(SignalLabelEnum._0x20,   Properties.LanguageResources.SdhTxHOP_C2_0x20    );
                Add(SignalLabelEnum._0xCF,  Properties.LanguageResources.SdhTxHOP_C2_0xCF    );
                // This is the last of the twenty Sdh entries; adding a key here without adding it
                // to the Sonet branch would make the two modes offer different labels.
                Add(SignalLabelEnum._0xFE,  Properties.LanguageResources.SdhTxHOP_C2_0xFE    );                
            }
        }
    }
}
