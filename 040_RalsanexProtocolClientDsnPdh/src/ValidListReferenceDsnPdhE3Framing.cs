/*
 * Builds the public list of E3 framing choices: Framed and Unframed, each paired with its
 * localized caption from the language resources.
 */
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class ValidListReferenceDsnPdhE3Framing : Application.ModelServices.ValidListReference<E3Framing>
    {
        public ValidListReferenceDsnPdhE3Framing()
            :
            base()
        {
            Add(E3Framing.Framed, Properties.LanguageResources.E3FramingFramed);
            Add(E3Framing.Unframed, Properties.LanguageResources.E3FramingUnframed);
        }
    }
}
