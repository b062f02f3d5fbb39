/*
 * Builds the list of valid DS1 alarm types by pairing each of the three enum values below with its
 * localized caption from the language resources.
 */
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    internal class ValidListReferenceDs1AlarmType : Application.ModelServices.ValidListReference<Ds1AlarmType>
    {
        public ValidListReferenceDs1AlarmType()
            :
            base()
        {
            Add(Ds1AlarmType.Ais, Properties.LanguageResources.Ds1AlarmTypeAis);
            Add(Ds1AlarmType.Oof, Properties.LanguageResources.Ds1AlarmTypeOof);
            Add(Ds1AlarmType.Rai, Properties.LanguageResources.Ds1AlarmTypeRai);
        }
    }
}
