using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;


namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Ordered list of pointer sequences offered to the user, each paired with its localized label;
    /// the order of Add calls is the order shown.
    /// </summary>
    class ValidListReferencePointerAdjustSequenceType : Ralsanex.Protocol.Application.ModelServices.ValidListReference<PointerSequenceId>
    {
        public ValidListReferencePointerAdjustSequenceType()
        {
            // The "no adjustment" entry comes first so that it is the first choice in the list.
            Add(PointerSequenceId.PtrSeqSeqNoPointerAdjustment, LanguageResources.PtrAdjNone);
            Add(PointerSequenceId.PtrSeqOppositePolaritySinglePointerAdjustment, LanguageResources.PtrAdjSinglePointerOppositePolarity);
            Add(PointerSequenceId.PtrSeqNpointerPlusDoublePointerAdjustmentGroup, LanguageResources.PtrAdjRegularPointerPlusDouble);
            Add(PointerSequenceId.PtrSeqNpointerPlusMissingPointerAdjustmentGroup, LanguageResources.PtrAdjRegularPointerPlusMissing);
            Add(PointerSequenceId.PtrSeqDoublePointerAdjustmentSetOppositePolarity, LanguageResources.PtrAdjDoublePointerOppositePolarity);
            Add(PointerSequenceId.PtrSeqSingleAdjustment, LanguageResources.PtrAdjSinglePointerAdjustment);
            Add(PointerSequenceId.PtrSeqBurstAdjustment, LanguageResources.PtrAdjBurstPointerAdjustment);
            Add(PointerSequenceId.PtrSeqTransientModePhase, LanguageResources.PtrAdjPhaseTransient);
            // Periodic entries come in groups of three per period: plain, with an added
            // adjustment, and with cancelled adjustments, matching the Add/Cancel numbers in each
            // identifier.
            Add(PointerSequenceId.PtrSeqPeriodic87Dot3Add0Cancel0, LanguageResources.PtrAdjPeriodic873);
            Add(PointerSequenceId.PtrSeqPeriodic87Dot3Add1Cancel0, LanguageResources.PtrAdjPeriodic873WithAdd);
            Add(PointerSequenceId.PtrSeqPeriodic87Dot3Add0Cancel2, LanguageResources.PtrAdjPeriodic873WithCancel);
            Add(PointerSequenceId.PtrSeqPeriodicContinous0Add0Cancel0, LanguageResources.PtrAdjPeriodicContinuous);
            Add(PointerSequenceId.PtrSeqPeriodicContinous0Add1Cancel0, LanguageResources.PtrAdjPeriodicContinuousWithAdd);
            Add(PointerSequenceId.PtrSeqPeriodicContinous0Add0Cancel2, LanguageResources.PtrAdjPeriodicContinuousWithCancel);
            Add(PointerSequenceId.PtrSeqPeriodic26Dot1Add0Cancel0, LanguageResources.PtrAdjPeriodic261);
            Add(PointerSequenceId.PtrSeqPeriodic26Dot1Add1Cancel0, LanguageResources.PtrAdjPeriodic261WithAdd);
            Add(PointerSequenceId.PtrSeqPeriodic26Dot1Add0Cancel2, LanguageResources.PtrAdjPeriodic261WithCancel);
        }
    }
}
