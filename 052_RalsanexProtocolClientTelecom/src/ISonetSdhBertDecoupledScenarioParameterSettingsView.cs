/*
 * Internal view for the decoupled scenario, with Rx and Tx interface configuration views and two
 * HOP/LOP views of one type, told apart only by their names, matching the split providers of the
 * decoupled model provider.
 */
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.SonetSdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal interface ISonetSdhBertDecoupledScenarioParameterSettingsView : ITelecomScenarioParameterSettingsView
    {
        IRxInterfaceConfigurationControlView RxInterfaceConfigurationControlView { get; }
        ITxInterfaceConfigurationControlView TxInterfaceConfigurationControlView { get; }
        IHopLopInterfaceConfigurationControlView TxHopLopControlView { get; }
        IHopLopInterfaceConfigurationControlView RxHopLopControlView { get; }
    }
}
