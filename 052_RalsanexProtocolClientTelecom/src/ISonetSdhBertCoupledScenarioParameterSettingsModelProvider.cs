/*
 * Scenario parameter model provider for a coupled BERT scenario. It adds a coupled HOP/LOP
 * interface provider and a single transmit-receive connector provider to the inherited pattern
 * provider.
 */
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.SonetSdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface ISonetSdhBertCoupledScenarioParameterSettingsModelProvider :
        ITelecomScenarioParameterSettingsModelProvider
    {
        IHopLopCoupledInterfaceConfigurationModelProvider HopLopCoupledInterfaceConfigurationModelProvider { get; }
        IConnectorTxRxSetupModelProvider ConnectorModelProvider { get; }
    }
}
