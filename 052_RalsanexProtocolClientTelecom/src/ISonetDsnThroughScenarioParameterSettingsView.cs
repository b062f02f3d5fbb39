/*
 * Internal view for the SONET/DSN through scenario. It exposes HOP/LOP, framing and
 * through-interface control views; each view type is one that a creator in the interface page
 * presenter factories accepts.
 */
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.SonetSdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal interface ISonetDsnThroughScenarioParameterSettingsView : ITelecomScenarioParameterSettingsView
    {
        IHopLopInterfaceConfigurationControlView HopLopControlView { get; }
        IFramingConfigurationControlView FramingControlView { get; }
		IThroughInterfaceConfigurationControlView ThroughInterfaceConfigurationControlView { get; }
    }
}
