/*
 * The constructor maps the four E0Content values to localized captions drawn from generic resource
 * names. Idle is added first here, and ValidListReferenceE0Content maps the same enum to fixed
 * English text.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    internal class ValidListReferenceE0PayloadContent : ValidListReference<E0Content>
    {
        public ValidListReferenceE0PayloadContent()
             : base()
        {
            this.Add(E0Content.Idle, LanguageResources.Idle);
            this.Add(E0Content.None, LanguageResources.None);
            this.Add(E0Content.Pattern, LanguageResources.Pattern);
            this.Add(E0Content.Tone, LanguageResources.Tone);
        }
    }
}
