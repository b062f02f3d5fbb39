/*
 * The constructor maps the four E0Content values to fixed English display text.
 * ValidListReferenceE0PayloadContent maps the same enum to localized resource strings.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    internal class ValidListReferenceE0Content : ValidListReference<E0Content>
    {
        public ValidListReferenceE0Content()
             : base()
        {
            this.Add(E0Content.None, "None");
            this.Add(E0Content.Pattern, "Pattern");
            this.Add(E0Content.Idle, "Idle");
            this.Add(E0Content.Tone, "Tone");
        }
    }
}
