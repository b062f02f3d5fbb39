/*
 * Declares the model providers for decoupled BERT settings. Receive and transmit each get their
 * own connector provider and their own DSn/PDH setup provider instead of one combined provider.
 */
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IDsnPdhBertDecoupledScenarioParameterSettingsModelProvider : ITelecomScenarioParameterSettingsModelProvider, IModelProvider
    {
        IConnectorRxSetupModelProvider RxConnectorModelProvider { get; }
        IConnectorTxSetupModelProvider TxConnectorModelProvider { get; }

        IDsnPdhRxSetupModelProvider RxDsnPdhModelProvider { get; }
        IDsnPdhTxSetupModelProvider TxDsnPdhModelProvider { get; }
    }
}
