/*
 * Builds the list of accepted pointer sequence IDs for pointer adjustment and pairs each one with
 * its localized display text from the language resources. The constructor is the only code, and it
 * adds all seventeen entries, from None through the periodic 261 variants.
 */
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;


namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Specialises ValidListReference for PointerSequenceId and adds nothing beyond the
    /// constructor.
    /// </summary>
    class ValidListReferencePointerAdjustSequenceType : Ralsanex.Protocol.Application.ModelServices.ValidListReference<PointerSequenceId>
    {
        /// <summary>
        /// Each Add pairs one enum value with one resource string, so a PointerSequenceId value
        /// that is not added here is not part of this list.
        /// </summary>
        public ValidListReferencePointerAdjustSequenceType()
        {
            Add(PointerSequenceId.None, LanguageResources.PtrAdjNone);
            Add(PointerSequenceId.SinglePointerOppositePolarity, LanguageResources.PtrAdjSinglePointerOppositePolarity);
            Add(PointerSequenceId.RegularPointerPlusDouble, LanguageResources.PtrAdjRegularPointerPlusDouble);
            Add(PointerSequenceId.RegularPointerPlusMissing, LanguageResources.PtrAdjRegularPointerPlusMissing);
            Add(PointerSequenceId.DoublePointerOppositePolarity, LanguageResources.PtrAdjDoublePointerOppositePolarity);
            Add(PointerSequenceId.SinglePointerAdjustment, LanguageResources.PtrAdjSinglePointerAdjustment);
            Add(PointerSequenceId.BurstPointerAdjustment, LanguageResources.PtrAdjBurstPointerAdjustment);
            Add(PointerSequenceId.PhaseTransient, LanguageResources.PtrAdjPhaseTransient);
            Add(PointerSequenceId.Periodic873, LanguageResources.PtrAdjPeriodic873);
            Add(PointerSequenceId.Periodic873WithAdd, LanguageResources.PtrAdjPeriodic873WithAdd);
            Add(PointerSequenceId.Periodic873WithCancel, LanguageResources.PtrAdjPeriodic873WithCancel);
            Add(PointerSequenceId.PeriodicContinuous, LanguageResources.PtrAdjPeriodicContinuous);
            Add(PointerSequenceId.PeriodicContinuousWithAdd, LanguageResources.PtrAdjPeriodicContinuousWithAdd);
            Add(PointerSequenceId.PeriodicContinuousWithCancel, LanguageResources.PtrAdjPeriodicContinuousWithCancel);
            Add(PointerSequenceId.Periodic261, LanguageResources.PtrAdjPeriodic261);
            Add(PointerSequenceId.Periodic261WithAdd, LanguageResources.PtrAdjPeriodic261WithAdd);
            Add(PointerSequenceId.Periodic261WithCancel, LanguageResources.PtrAdjPeriodic261WithCancel);
        }
    }
}
