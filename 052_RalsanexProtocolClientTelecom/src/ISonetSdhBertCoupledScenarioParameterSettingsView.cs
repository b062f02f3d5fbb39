/*
 * Internal view for the coupled scenario, with one HOP/LOP control view rather than separate Tx
 * and Rx views, plus a coupled frequency view.
 */
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.SonetSdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal interface ISonetSdhBertCoupledScenarioParameterSettingsView : ITelecomScenarioParameterSettingsView
    {
        IHopLopInterfaceConfigurationControlView HopLopControlView { get; }
        ICoupledFrequencyView FrequencyControlView { get; }
    }
}
