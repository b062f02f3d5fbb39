/*
 * Decoupled counterpart of the coupled settings provider. Connector and DsnPdh setup are split
 * into separate Tx and Rx providers, four in all, instead of combined Tx/Rx ones.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface ISonetDsnDecoupledScenarioParameterSettingsModelProvider : ITelecomScenarioParameterSettingsModelProvider, IModelProvider
    {
        IConnectorTxSetupModelProvider TxConnectorModelProvider { get; }
        IConnectorRxSetupModelProvider RxConnectorModelProvider { get; }
        IDsnPdhRxSetupModelProvider RxDsnPdhModelProvider { get; }
        IDsnPdhTxSetupModelProvider TxDsnPdhModelProvider { get; }
    }
}
