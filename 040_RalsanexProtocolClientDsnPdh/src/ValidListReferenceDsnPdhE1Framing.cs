/*
 * Builds the public list of E1 framing choices: the Pcm30 and Pcm31 variants, each with and
 * without Crc4, plus Unframed, each paired with a localized caption. Unlike the DS1 and DS3 lists,
 * this class is public.
 */
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class ValidListReferenceDsnPdhE1Framing : Application.ModelServices.ValidListReference<E1Framing>
    {
        public ValidListReferenceDsnPdhE1Framing()
            :
            base()
        {
            Add(E1Framing.Pcm30, Properties.LanguageResources.E1FramingPcm30);
            Add(E1Framing.Pcm30Crc4, Properties.LanguageResources.E1FramingPcm30Crc4);
            Add(E1Framing.Pcm31, Properties.LanguageResources.E1FramingPcm31);
            Add(E1Framing.Pcm31Crc4, Properties.LanguageResources.E1FramingPcm31Crc4);
            Add(E1Framing.Unframed, Properties.LanguageResources.E1FramingUnframed);
        }
    }
}
