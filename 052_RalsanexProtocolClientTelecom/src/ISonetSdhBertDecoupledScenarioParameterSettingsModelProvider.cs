/*
 * Scenario parameter model provider for a decoupled BERT scenario, where each direction has its
 * own providers: separate Rx and Tx HOP/LOP interface providers and separate Tx and Rx connector
 * setup providers, next to the inherited pattern provider.
 */
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.SonetSdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface ISonetSdhBertDecoupledScenarioParameterSettingsModelProvider :
        ITelecomScenarioParameterSettingsModelProvider
    {
        IHopLopRxInterfaceConfigurationModelProvider HopLopRxInterfaceConfigurationModelProvider { get; }
        IHopLopTxInterfaceConfigurationModelProvider HopLopTxInterfaceConfigurationModelProvider { get; }
        IConnectorTxSetupModelProvider TxConnectorModelProvider { get; }
        IConnectorRxSetupModelProvider RxConnectorModelProvider { get; }
    }
}
