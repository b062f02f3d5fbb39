/*
 * Builds the public list of E2 framing choices, which has only two entries, Framed and Unframed,
 * each paired with a localized caption.
 */
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class ValidListReferenceDsnPdhE2Framing : Application.ModelServices.ValidListReference<E2Framing>
    {
        public ValidListReferenceDsnPdhE2Framing()
            :
            base()
        {
            Add(E2Framing.Framed, Properties.LanguageResources.E2FramingFramed);
            Add(E2Framing.Unframed, Properties.LanguageResources.E2FramingUnframed);
        }
    }
}
