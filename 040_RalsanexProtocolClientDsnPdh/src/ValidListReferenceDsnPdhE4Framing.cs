/*
 * Builds the public list of E4 framing choices, holding just Framed and Unframed, each with a
 * localized caption from the language resources.
 */
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class ValidListReferenceDsnPdhE4Framing : Application.ModelServices.ValidListReference<E4Framing>
    {
        public ValidListReferenceDsnPdhE4Framing()
            :
            base()
        {
            Add(E4Framing.Framed, Properties.LanguageResources.E4FramingFramed);
            Add(E4Framing.Unframed, Properties.LanguageResources.E4FramingUnframed);
        }
    }
}
