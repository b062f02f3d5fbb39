/*
 * Builds the list of valid DS3 alarm types by registering five enum values, each with a localized
 * caption from the language resources. All entries are added in the constructor, and nothing in
 * this class adds or removes any afterwards.
 */
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    internal class ValidListReferenceDs3AlarmType : Application.ModelServices.ValidListReference<Ds3AlarmType>
    {
        public ValidListReferenceDs3AlarmType()
            :
            base()
        {
            Add(Ds3AlarmType.Ais, Properties.LanguageResources.Ds3AlarmTypeAis);
            Add(Ds3AlarmType.FrameMismatch, Properties.LanguageResources.Ds3AlarmTypeFrameMismatch);
            Add(Ds3AlarmType.Idle, Properties.LanguageResources.Ds3AlarmTypeIdle);
            Add(Ds3AlarmType.Oof, Properties.LanguageResources.Ds3AlarmTypeOof);
            Add(Ds3AlarmType.Rdi, Properties.LanguageResources.Ds3AlarmTypeRdi);
        }
    }
}
