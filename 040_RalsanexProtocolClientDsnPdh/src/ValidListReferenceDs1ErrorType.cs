/*
 * Builds the list of valid DS1 error types by pairing Crc6, Oof and Fbit with localized captions.
 * The class is internal, so only this assembly can construct it.
 */
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    internal class ValidListReferenceDs1ErrorType : Application.ModelServices.ValidListReference<Ds1ErrorType>
    {
        public ValidListReferenceDs1ErrorType()
            :
            base()
        {
            Add(Ds1ErrorType.Crc6, Properties.LanguageResources.Ds1ErrorTypeCrc6);
            Add(Ds1ErrorType.Oof, Properties.LanguageResources.Ds1ErrorTypeOof);
            Add(Ds1ErrorType.Fbit, Properties.LanguageResources.Ds1ErrorTypeFBit);
        }
    }
}
