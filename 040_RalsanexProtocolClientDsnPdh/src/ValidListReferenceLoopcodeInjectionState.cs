/*
 * Maps each loop code injection state to a localized status caption. The mapping is not
 * one-to-one: ConfirmingLoopUp and ConfirmingLoopDown both show ConfirmingCaption, so while
 * confirming, the caption alone cannot tell the loop direction. The injecting, failing and
 * succeeding states each have a direction-specific caption.
 */
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class ValidListReferenceLoopcodeInjectionState : Application.ModelServices.ValidListReference<LoopcodeInjectionState>
    {
        public ValidListReferenceLoopcodeInjectionState()
            :
            base()
        {
            Add(LoopcodeInjectionState.Aborting, Properties.LanguageResources.AbortingCaption);
            Add(LoopcodeInjectionState.ConfirmingLoopUp, Properties.LanguageResources.ConfirmingCaption);
            Add(LoopcodeInjectionState.ConfirmingLoopDown, Properties.LanguageResources.ConfirmingCaption);
            Add(LoopcodeInjectionState.FailingLoopDown, Properties.LanguageResources.LoopDownFailedCaption);
            Add(LoopcodeInjectionState.FailingLoopUp, Properties.LanguageResources.LoopUpFailedCaption);
            Add(LoopcodeInjectionState.InjectingLoopDown, Properties.LanguageResources.SendingLoopDownCaption);
            Add(LoopcodeInjectionState.InjectingLoopUp, Properties.LanguageResources.SendingLoopUpCaption);
            // Pending is shown with the validating caption rather than one named after the state.
            Add(LoopcodeInjectionState.Pending, Properties.LanguageResources.ValidatingCaption);
            Add(LoopcodeInjectionState.SucceedingLoopDown, Properties.LanguageResources.LoopDownPassedCaption);
            Add(LoopcodeInjectionState.SucceedingLoopUp, Properties.LanguageResources.LoopUpPassedCaption);
        }
    }
}
