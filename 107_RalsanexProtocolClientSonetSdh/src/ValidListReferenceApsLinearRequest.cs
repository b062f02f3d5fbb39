/*
 * Builds the list of linear APS request choices, pairing sixteen ApsLinearRequest values with
 * localized display text. The constructor adds all entries through the inherited Add method and
 * takes no input, so every instance holds the same list.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// string format
    /// </summary>
    internal class ValidListReferenceApsLinearRequest :
        ValidListReference<ApsLinearRequest>
    {

        /// <summary>
        /// The resource suffixes 0 to 15 follow the order of these Add calls, not the member names.
        /// ClearSwitchCommand, added first, gets ApsLinearRequest_0, and Do_Not_Revert, added last,
        /// gets ApsLinearRequest_15. A value inserted in the middle shifts the suffix pattern.
        /// </summary>
        public ValidListReferenceApsLinearRequest()
        {
            Add(ApsLinearRequest.ClearSwitchCommand, LanguageResources.ApsLinearRequest_0);
            Add(ApsLinearRequest.ForcedSwitchChannel, LanguageResources.ApsLinearRequest_1);
            Add(ApsLinearRequest.ForcedSwitchPort, LanguageResources.ApsLinearRequest_2);
            Add(ApsLinearRequest.LockoutOfProtection, LanguageResources.ApsLinearRequest_3);
            Add(ApsLinearRequest.ManualSwitchChannel, LanguageResources.ApsLinearRequest_4);
            Add(ApsLinearRequest.ManualSwitchPort, LanguageResources.ApsLinearRequest_5);
            Add(ApsLinearRequest.NoRequest, LanguageResources.ApsLinearRequest_6);
            Add(ApsLinearRequest.ReverseRequest, LanguageResources.ApsLinearRequest_7);
            Add(ApsLinearRequest.SFChannel, LanguageResources.ApsLinearRequest_8);
            Add(ApsLinearRequest.SFPort, LanguageResources.ApsLinearRequest_9);
            Add(ApsLinearRequest.SignalDegradeChannelOrRevertive, LanguageResources.ApsLinearRequest_10);
            Add(ApsLinearRequest.SignalDegradePort, LanguageResources.ApsLinearRequest_11);
            Add(ApsLinearRequest.SignalFailPort, LanguageResources.ApsLinearRequest_12);
            Add(ApsLinearRequest.SignalFailPortHoldOff, LanguageResources.ApsLinearRequest_13);
            Add(ApsLinearRequest.WaitToRestoreState, LanguageResources.ApsLinearRequest_14);
            Add(ApsLinearRequest.Do_Not_Revert, LanguageResources.ApsLinearRequest_15);
        }
    }
}
