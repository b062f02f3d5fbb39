/*
 * Builds the list of expected VT signal labels for a SonetSdhMode, pairing each of six label
 * values, _0x01 to _0x06, with a localized string. Sonet and Sdh register the same keys in the
 * same order and differ only in their resource set; any other mode adds nothing.
 */
using System;
using Ralsanex.Protocol.Application.ModelServices;
using SignalLabelEnum = Ralsanex.Protocol.Instrument.TFSonetSdhTypes.VtSignalLabel;
using Properties = Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal class ValidListReferenceVtSignalLabelExpected : ValidListReference<SignalLabelEnum>
    {
        public ValidListReferenceVtSignalLabelExpected(SonetSdhMode sonetSdhMode)
        {
            // Sonet uses the SonetTxLOP_V5 strings, and each resource suffix matches its key.
            if (sonetSdhMode.Equals(SonetSdhMode.Sonet))
            {
                Add(SignalLabelEnum._0x01,    Properties.LanguageResources.SonetTxLOP_V5_0x01);
                Add(SignalLabelEnum._0x02,    Properties.LanguageResources.SonetTxLOP_V5_0x02);
                Add(SignalLabelEnum._0x03,    Properties.LanguageResources.SonetTxLOP_V5_0x03);
                Add(SignalLabelEnum._0x04,    Properties.LanguageResources.SonetTxLOP_V5_0x04);
                Add(SignalLabelEnum._0x05,    Properties.LanguageResources.SonetTxLOP_V5_0x05);
                Add(SignalLabelEnum._0x06,    Properties.LanguageResources.SonetTxLOP_V5_0x06);
            }
            else if (sonetSdhMode.Equals(SonetSdhMode.Sdh))
            {
                // Sdh takes the SdhTxLOP_V5 strings for the same six keys, so either mode yields
                // six entries.
                Add(SignalLabelEnum._0x01,   Properties.LanguageResources.SdhTxLOP_V5_0x01   );
                Add(SignalLabelEnum._0x02,   Properties.LanguageResources.SdhTxLOP_V5_0x02   );
                Add(SignalLabelEnum._0x03,   Properties.LanguageResources.SdhTxLOP_V5_0x03   );
                Add(SignalLabelEnum._0x04,   Properties.LanguageResources.SdhTxLOP_V5_0x04   );
                Add(SignalLabelEnum._0x05,   Properties.LanguageResources.SdhTxLOP_V5_0x05   );
                Add(SignalLabelEnum._0x06,   Properties.LanguageResources.SdhTxLOP_V5_0x06   );
            }
        }
    }
}
