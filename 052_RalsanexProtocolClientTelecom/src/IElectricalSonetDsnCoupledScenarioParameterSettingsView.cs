/*
 * Internal view contract for the electrical variant of the coupled SONET/DSn scenario parameter
 * settings. It adds a coupled electrical interface configuration control view to the shared
 * SONET/DSn, telecom scenario and application view contracts.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal interface IElectricalSonetDsnCoupledScenarioParameterSettingsView : ISonetDsnCoupledScenarioParameterSettingsView,
                                                                     ITelecomScenarioParameterSettingsView,
                                                                     IApplicationViewContent
    {
        ICoupledElectricalInterfaceConfigurationControlView CoupledElectricalInterfaceConfigurationControlView { get; }
    }
}
