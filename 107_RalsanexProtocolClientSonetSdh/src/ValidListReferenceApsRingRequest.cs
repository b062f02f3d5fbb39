/*
 * Builds the list of ring APS request choices, pairing sixteen ApsRingRequest values, covering
 * east and west variants of several requests, with localized text. The constructor adds every
 * entry through the inherited Add method and takes no input.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// string format
    /// </summary>
    internal class ValidListReferenceApsRingRequest :
        ValidListReference<ApsRingRequest>
    {

        /// <summary>
        /// The resource suffixes 0 to 15 follow the order of these Add calls, which mostly pairs
        /// East before West. For example, ForcedSwitchEast gets ApsRingRequest_4 and
        /// ForcedSwitchWest gets ApsRingRequest_5, while WaitToRestoreState, added last, gets
        /// ApsRingRequest_15.
        /// </summary>
        public ValidListReferenceApsRingRequest()
        {
            Add(ApsRingRequest.ClearSwitchCommand, LanguageResources.ApsRingRequest_0);
            Add(ApsRingRequest.ExerciseRingSwitch, LanguageResources.ApsRingRequest_1);
            Add(ApsRingRequest.FDEast, LanguageResources.ApsRingRequest_2);
            Add(ApsRingRequest.FDEwest, LanguageResources.ApsRingRequest_3);
            Add(ApsRingRequest.ForcedSwitchEast, LanguageResources.ApsRingRequest_4);
            Add(ApsRingRequest.ForcedSwitchWest, LanguageResources.ApsRingRequest_5);
            Add(ApsRingRequest.LockoutOfProtection, LanguageResources.ApsRingRequest_6);
            Add(ApsRingRequest.ManualSwitchEast, LanguageResources.ApsRingRequest_7);
            Add(ApsRingRequest.ManualSwitchWest, LanguageResources.ApsRingRequest_8);
            Add(ApsRingRequest.NoRequest, LanguageResources.ApsRingRequest_9);
            Add(ApsRingRequest.ReverseRequest, LanguageResources.ApsRingRequest_10);
            Add(ApsRingRequest.SFEast, LanguageResources.ApsRingRequest_11);
            Add(ApsRingRequest.SFWest, LanguageResources.ApsRingRequest_12);
            Add(ApsRingRequest.SignalDegradeEast, LanguageResources.ApsRingRequest_13);
            Add(ApsRingRequest.SignalDegradeWest, LanguageResources.ApsRingRequest_14);
            Add(ApsRingRequest.WaitToRestoreState, LanguageResources.ApsRingRequest_15);
        }
    }
}
