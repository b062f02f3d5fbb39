/*
 * Through-mode PDH settings view that adds a single physical interface configuration view.
 */
namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IPdhThroughScenarioParameterSettingsView : IDsnPdhBertThroughScenarioParameterSettingsView
    {
        IThroughPdhPhysicalInterfaceConfigurationControlView PhysicalInterfaceConfigurationView { get; }
    }
}
