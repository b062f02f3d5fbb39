using System;
using Ralsanex.Protocol.Application.ModelServices;
using SignalLabelEnum = Ralsanex.Protocol.Instrument.TFSonetSdhTypes.PathSignalLabel;
using Properties = Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Lists the expected high-order path signal label values that can be selected, each paired
    /// with a display text from the language resources. Which texts are used depends on the framing
    /// mode passed to the constructor.
    /// </summary>
    internal class ValidListReferencePathSignalLabelExpected : ValidListReference<SignalLabelEnum>
    {
        /// <summary>
        /// Only the Sonet and Sdh modes add entries. Any other mode leaves the list empty, so
        /// callers that look up a value in it will find nothing.
        /// </summary>
        public ValidListReferencePathSignalLabelExpected(SonetSdhMode sonetSdhMode)
        {
            // Both branches add the same twenty values in the same order, and only the resource
            // family differs. A value added to one branch and not the other would be selectable in
            // one mode only.
            if (sonetSdhMode.Equals(SonetSdhMode.Sonet))
            {
                // The order of these calls sets the order of the list, which is ascending by
                // value. The enum suffix is decimal and the resource suffix is hex, so for example
                // Eq_18 pairs with 0x12 and Eq_207 with 0xCF. Values 7 to 17 and 29 to 31 are not
                // offered.
                Add(SignalLabelEnum.Eq_1,    Properties.LanguageResources.SonetTxHOP_C2_0x01);
                Add(SignalLabelEnum.Eq_2,    Properties.LanguageResources.SonetTxHOP_C2_0x02);
                Add(SignalLabelEnum.Eq_3,    Properties.LanguageResources.SonetTxHOP_C2_0x03);
                Add(SignalLabelEnum.Eq_4,    Properties.LanguageResources.SonetTxHOP_C2_0x04);
                Add(SignalLabelEnum.Eq_5,    Properties.LanguageResources.SonetTxHOP_C2_0x05);
                Add(SignalLabelEnum.Eq_6,    Properties.LanguageResources.SonetTxHOP_C2_0x06);
                Add(SignalLabelEnum.Eq_18,   Properties.LanguageResources.SonetTxHOP_C2_0x12);
                Add(SignalLabelEnum.Eq_19,   Properties.LanguageResources.SonetTxHOP_C2_0x13);
                Add(SignalLabelEnum.Eq_20,   Properties.LanguageResources.SonetTxHOP_C2_0x14);
                Add(SignalLabelEnum.Eq_21,   Properties.LanguageResources.SonetTxHOP_C2_0x15);
                Add(SignalLabelEnum.Eq_22,   Properties.LanguageResources.SonetTxHOP_C2_0x16);
                Add(SignalLabelEnum.Eq_23,   Properties.LanguageResources.SonetTxHOP_C2_0x17);
                Add(SignalLabelEnum.Eq_24,   Properties.LanguageResources.SonetTxHOP_C2_0x18);
                Add(SignalLabelEnum.Eq_25,   Properties.LanguageResources.SonetTxHOP_C2_0x19);
                Add(SignalLabelEnum.Eq_26,   Properties.LanguageResources.SonetTxHOP_C2_0x1A);
                Add(SignalLabelEnum.Eq_27,   Properties.LanguageResources.SonetTxHOP_C2_0x1B);
                Add(SignalLabelEnum.Eq_28,   Properties.LanguageResources.SonetTxHOP_C2_0x1C);
                Add(SignalLabelEnum.Eq_32,   Properties.LanguageResources.SonetTxHOP_C2_0x20);
                Add(SignalLabelEnum.Eq_207,  Properties.LanguageResources.SonetTxHOP_C2_0xCF);
                Add(SignalLabelEnum.Eq_254,  Properties.LanguageResources.SonetTxHOP_C2_0xFE);
            }
            else if (sonetSdhMode.Equals(SonetSdhMode.Sdh))
            {
                // This branch mirrors the Sonet one value for value, drawing on the Sdh resource
                // texts.
                Add(SignalLabelEnum.Eq_1,    Properties.LanguageResources.SdhTxHOP_C2_0x01    );
                Add(SignalLabelEnum.Eq_2,    Properties.LanguageResources.SdhTxHOP_C2_0x02    );
                Add(SignalLabelEnum.Eq_3,    Properties.LanguageResources.SdhTxHOP_C2_0x03    );
                Add(SignalLabelEnum.Eq_4,    Properties.LanguageResources.SdhTxHOP_C2_0x04    );
                Add(SignalLabelEnum.Eq_5,    Properties.LanguageResources.SdhTxHOP_C2_0x05    );
                Add(SignalLabelEnum.Eq_6,    Properties.LanguageResources.SdhTxHOP_C2_0x06    );
                Add(SignalLabelEnum.Eq_18,   Properties.LanguageResources.SdhTxHOP_C2_0x12    );
                Add(SignalLabelEnum.Eq_19,   Properties.LanguageResources.SdhTxHOP_C2_0x13    );
                Add(SignalLabelEnum.Eq_20,   Properties.LanguageResources.SdhTxHOP_C2_0x14    );
                Add(SignalLabelEnum.Eq_21,   Properties.LanguageResources.SdhTxHOP_C2_0x15    );
                Add(SignalLabelEnum.Eq_22,   Properties.LanguageResources.SdhTxHOP_C2_0x16    );
                Add(SignalLabelEnum.Eq_23,   Properties.LanguageResources.SdhTxHOP_C2_0x17    );
                Add(SignalLabelEnum.Eq_24,   Properties.LanguageResources.SdhTxHOP_C2_0x18    );
                Add(SignalLabelEnum.Eq_25,   Properties.LanguageResources.SdhTxHOP_C2_0x19    );
                Add(SignalLabelEnum.Eq_26,   Properties.LanguageResources.SdhTxHOP_C2_0x1A    );
                Add(SignalLabelEnum.Eq_27,   Properties.LanguageResources.SdhTxHOP_C2_0x1B    );
                Add(SignalLabelEnum.Eq_28,   Properties.LanguageResources.SdhTxHOP_C2_0x1C    );
                Add(SignalLabelEnum.Eq_32,   Properties.LanguageResources.SdhTxHOP_C2_0x20    );
                Add(SignalLabelEnum.Eq_207,  Properties.LanguageResources.SdhTxHOP_C2_0xCF    );
                Add(SignalLabelEnum.Eq_254,  Properties.LanguageResources.SdhTxHOP_C2_0xFE    );                
            }
        }
    }
}
