/*
 * Builds the list of valid DS3 error types by pairing Cbit, Febe, Fbit and Pbit with localized
 * captions. Like the DS1 and DS3 alarm lists, the class is internal to this assembly.
 */
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    internal class ValidListReferenceDs3ErrorType : Application.ModelServices.ValidListReference<Ds3ErrorType>
    {
        public ValidListReferenceDs3ErrorType()
            :
            base()
        {
            Add(Ds3ErrorType.Cbit, Properties.LanguageResources.Ds3ErrorTypeCBit);
            Add(Ds3ErrorType.Febe, Properties.LanguageResources.Ds3ErrorTypeFebe);
            Add(Ds3ErrorType.Fbit, Properties.LanguageResources.Ds3ErrorTypeFBit);
            Add(Ds3ErrorType.Pbit, Properties.LanguageResources.Ds3ErrorTypePBit);
        }
    }
}
