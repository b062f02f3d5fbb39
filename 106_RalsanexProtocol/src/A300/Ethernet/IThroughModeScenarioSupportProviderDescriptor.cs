using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Descriptor of the ThroughMode scenario (ThroughModeScenarioSupportProviderDescriptor), handed to ThroughModeScenarioSupportProvider.
    /// </summary>
    internal interface IThroughModeScenarioSupportProviderDescriptor : IScenarioSupportProviderDescriptor
    {
    }
}
