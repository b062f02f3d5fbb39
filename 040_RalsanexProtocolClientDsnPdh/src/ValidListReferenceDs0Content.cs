/*
 * The constructor maps each Ds0Content value to fixed English display text.
 * ValidListReferenceDs0PayloadContent maps the same enum to localized resource strings instead.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    internal class ValidListReferenceDs0Content : ValidListReference<Ds0Content>
    {
        public ValidListReferenceDs0Content()
             : base()
        {
            this.Add(Ds0Content.None, "None");
            this.Add(Ds0Content.Pattern, "Pattern");
            this.Add(Ds0Content.Idle, "Idle");
            this.Add(Ds0Content.Tone, "Tone");
        }
    }
}
