/*
 * The constructor maps the four Ds0Content values to localized captions taken from E0-prefixed
 * resource entries. It covers the same enum that ValidListReferenceDs0Content maps to fixed
 * English text.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    internal class ValidListReferenceDs0PayloadContent : ValidListReference<Ds0Content>
    {
        public ValidListReferenceDs0PayloadContent()
             : base()
        {
            this.Add(Ds0Content.None, LanguageResources.E0Ds0ContentNone);
            this.Add(Ds0Content.Pattern, LanguageResources.E0Ds0ContentPattern);
            this.Add(Ds0Content.Idle, LanguageResources.E0Ds0ContentIdle);
            this.Add(Ds0Content.Tone, LanguageResources.E0Ds0ContentTone);
        }
    }
}
