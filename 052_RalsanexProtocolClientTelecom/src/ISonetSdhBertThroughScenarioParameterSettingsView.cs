/*
 * Internal view for the through BERT scenario, exposing a through-interface configuration view and
 * a single receive HOP/LOP view.
 */
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.SonetSdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal interface ISonetSdhBertThroughScenarioParameterSettingsView : ITelecomScenarioParameterSettingsView
    {
        IThroughInterfaceConfigurationControlView ThroughInterfaceConfigurationControlView { get; }
        IHopLopInterfaceConfigurationControlView RxHopLopControlView { get; }
    }
}
