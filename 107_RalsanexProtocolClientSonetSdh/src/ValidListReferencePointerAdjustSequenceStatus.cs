/*
 * A list of valid pointer-adjustment sequence statuses that maps four PointerSequenceStatus values
 * to localized display strings. Entries are added in the order cool down, initialization,
 * sequence, static pointer.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal class ValidListReferencePointerAdjustSequenceStatus : ValidListReference<PointerSequenceStatus>
    {
        public ValidListReferencePointerAdjustSequenceStatus()
        {
            Add(PointerSequenceStatus.CoolDown, Properties.LanguageResources.PtrAdjStatusCoolDown);
            Add(PointerSequenceStatus.Initialization, Properties.LanguageResources.PtrAdjStatusInitialization);
            Add(PointerSequenceStatus.Sequence, Properties.LanguageResources.PtrAdjStatusSequence);
            Add(PointerSequenceStatus.StaticPointer, Properties.LanguageResources.PtrAdjStatusStaticPointer);
        }
    }
}
