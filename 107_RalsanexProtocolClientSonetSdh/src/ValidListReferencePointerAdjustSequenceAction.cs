/*
 * A list of valid pointer-adjustment sequence actions that pairs Increment and then Decrement with
 * their localized display strings.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal class ValidListReferencePointerAdjustSequenceAction : ValidListReference<PointerAction>
    {
        public ValidListReferencePointerAdjustSequenceAction()
        {
            Add(PointerAction.Increment, Properties.LanguageResources.PtrAdjIncrement);
            Add(PointerAction.Decrement, Properties.LanguageResources.PtrAdjDecrement);
        }
    }
}
