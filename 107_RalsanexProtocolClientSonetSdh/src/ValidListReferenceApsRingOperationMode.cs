/*
 * Builds the list of ring APS operation modes for the selected line standard, pairing eight
 * ApsRingOperationMode values with display text. The constructor reads the SonetSdhMode argument
 * once, chooses the Sonet or Sdh resource set, and adds the entries through the inherited Add
 * method. Both sets cover the same two-fiber and four-fiber modes in the same order; only the
 * wording differs.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// string format
    /// </summary>
    internal class ValidListReferenceApsRingOperationMode :
        ValidListReference<ApsRingOperationMode>
    {

        /// <summary>
        /// The mode is used only during construction and is not kept, so a later change of standard
        /// needs a new instance to get the other text.
        /// </summary>
        public ValidListReferenceApsRingOperationMode(SonetSdhMode sonetSdhMode)
        {
            // Only SonetSdhMode.Sonet takes this branch; every other mode value gets the
            // Sdh-prefixed resources below.
            if (sonetSdhMode == SonetSdhMode.Sonet)
            {
                Add(ApsRingOperationMode.TwoFiberUnidirectional, LanguageResources.SonetApsRingOperationMode_0);
                Add(ApsRingOperationMode.TwoFiberUnidirectionalWithSwitchMessages, LanguageResources.SonetApsRingOperationMode_1);
                Add(ApsRingOperationMode.TwoFiberBiDirectionalPortSwitching, LanguageResources.SonetApsRingOperationMode_2);
                Add(ApsRingOperationMode.TwoFiberBiDirectionalPortSwitchingWithSwitchMessages, LanguageResources.SonetApsRingOperationMode_3);
                Add(ApsRingOperationMode.FourFiberBiDirectionalPortSwitching, LanguageResources.SonetApsRingOperationMode_4);
                Add(ApsRingOperationMode.FourFiberBiDirectionalPortSwitchingWithKBytesRelayMode, LanguageResources.SonetApsRingOperationMode_5);
                Add(ApsRingOperationMode.FourFiberBiDirectionalRingSpanSwitching, LanguageResources.SonetApsRingOperationMode_6);
                Add(ApsRingOperationMode.FourFiberBiDirectionalRingSpanSwitchingWithKBytesRelayMode, LanguageResources.SonetApsRingOperationMode_7);
            }
            else
            {
                // Mirrors the Sonet branch value for value, with suffix _0 to _7 following the
                // same order. For example, FourFiberBiDirectionalPortSwitching gets suffix 4 in
                // both branches. Keep the two branches aligned when editing.
                Add(ApsRingOperationMode.TwoFiberUnidirectional, LanguageResources.SdhApsRingOperationMode_0);
                Add(ApsRingOperationMode.TwoFiberUnidirectionalWithSwitchMessages, LanguageResources.SdhApsRingOperationMode_1);
                Add(ApsRingOperationMode.TwoFiberBiDirectionalPortSwitching, LanguageResources.SdhApsRingOperationMode_2);
                Add(ApsRingOperationMode.TwoFiberBiDirectionalPortSwitchingWithSwitchMessages, LanguageResources.SdhApsRingOperationMode_3);
                Add(ApsRingOperationMode.FourFiberBiDirectionalPortSwitching, LanguageResources.SdhApsRingOperationMode_4);
                Add(ApsRingOperationMode.FourFiberBiDirectionalPortSwitchingWithKBytesRelayMode, LanguageResources.SdhApsRingOperationMode_5);
                Add(ApsRingOperationMode.FourFiberBiDirectionalRingSpanSwitching, LanguageResources.SdhApsRingOperationMode_6);
                Add(ApsRingOperationMode.FourFiberBiDirectionalRingSpanSwitchingWithKBytesRelayMode, LanguageResources.SdhApsRingOperationMode_7);
            }
        }
    }
}
