/*
 * Through BERT scenario parameter model provider that combines a receive-only HOP/LOP provider and
 * one transmit-receive connector provider with the inherited pattern provider.
 */
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.SonetSdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface ISonetSdhBertThroughScenarioParameterSettingsModelProvider :
        ITelecomScenarioParameterSettingsModelProvider
    {
        IHopLopRxInterfaceConfigurationModelProvider HopLopRxInterfaceConfigurationModelProvider { get; }
        IConnectorTxRxSetupModelProvider ConnectorTxRxSetupModelProvider { get; }
    }
}
