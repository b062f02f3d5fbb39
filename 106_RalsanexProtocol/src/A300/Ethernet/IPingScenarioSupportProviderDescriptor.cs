using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Descriptor of the Ping scenario (PingScenarioSupportProviderDescriptor), handed to PingScenarioSupportProvider.
    /// </summary>
    internal interface IPingScenarioSupportProviderDescriptor : IScenarioSupportProviderDescriptor
    {
    }
}
