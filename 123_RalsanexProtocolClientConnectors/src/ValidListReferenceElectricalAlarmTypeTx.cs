/*
 * Builds the Tx electrical alarm list, which holds one entry: Los, captioned with the
 * ConnectorRxAlarrmLos resource.
 */
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Client.Connectors.Properties;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Connectors
{
    public class ValidListReferenceElectricalAlarmTypeTx : ValidListReference<ElectricalAlarmTypeTx>
    {
        public ValidListReferenceElectricalAlarmTypeTx()
        {
            Add(ElectricalAlarmTypeTx.Los, LanguageResources.ConnectorRxAlarrmLos);
        }
    }
}
