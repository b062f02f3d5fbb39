/*
 * Builds the Tx electrical error list for a given interface type; it always holds two entries, Cv
 * and Exz.
 */
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Client.Connectors.Properties;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Connectors
{
    public class ValidListReferenceElectricalErrorTypeTx : ValidListReference<ElectricalErrorTypeTx>
    {
        public ValidListReferenceElectricalErrorTypeTx(InterfaceType interfaceType)
        {
            // For Ds3, Ds1 and Sts1e the Cv entry takes the BPV caption; every other interface
            // type gets the Cv caption.
            if (interfaceType == InterfaceType.Ds3 || interfaceType == InterfaceType.Ds1 || interfaceType == InterfaceType.Sts1e)
            {
                Add(ElectricalErrorTypeTx.Cv, LanguageResources.ConnectorTxErrorBPV);
            }
            else
            {
                Add(ElectricalErrorTypeTx.Cv, LanguageResources.ConnectorTxErrorCv);
            }

            Add(ElectricalErrorTypeTx.Exz, LanguageResources.ConnectorTxErrorExz);
        }
    }
}
