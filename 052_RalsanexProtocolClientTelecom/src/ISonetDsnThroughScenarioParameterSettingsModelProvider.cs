/*
 * Scenario parameter model provider for a SONET/DSN through scenario. It adds connector, DSN/PDH
 * transmit-receive and receive-only HOP/LOP interface model providers to the inherited pattern
 * provider.
 */
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.SonetSdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface ISonetDsnThroughScenarioParameterSettingsModelProvider :
        ITelecomScenarioParameterSettingsModelProvider
    {
        IConnectorTxRxSetupModelProvider ConnectorModelProvider { get; }
        IDsnPdhTxRxSetupModelProvider DsnPdhModelProvider { get; }
        IHopLopRxInterfaceConfigurationModelProvider HopLopRxInterfaceModelProvider { get; }
    }
}
