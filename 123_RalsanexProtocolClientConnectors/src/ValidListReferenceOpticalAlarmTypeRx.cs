/*
 * Builds the Rx optical alarm list with two entries, Frequency and Los, each captioned from
 * LanguageResources; Los shares its caption resource with the Tx electrical Los alarm.
 */
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Client.Connectors.Properties;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Connectors
{

    public class ValidListReferenceOpticalAlarmTypeRx : ValidListReference<OpticalAlarmTypeRx>
    {
        public ValidListReferenceOpticalAlarmTypeRx()
        {
            Add(OpticalAlarmTypeRx.Frequency, LanguageResources.ConnectorRxAlarmFrequency);
            Add(OpticalAlarmTypeRx.Los, LanguageResources.ConnectorRxAlarrmLos);
        }
    }
}
