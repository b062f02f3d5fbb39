/*
 * Declares the through-mode BERT settings model providers: a combined TxRx connector provider, but
 * only a receive-side DSn/PDH setup provider.
 */
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IDsnPdhBertThroughScenarioParameterSettingsModelProvider: ITelecomScenarioParameterSettingsModelProvider, IModelProvider
    {
        IConnectorTxRxSetupModelProvider ConnectorModelProvider { get; }

        IDsnPdhRxSetupModelProvider DsnPdhModelProvider { get; }
    }
}
