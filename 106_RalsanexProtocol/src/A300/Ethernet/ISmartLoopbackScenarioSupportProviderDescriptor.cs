using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Descriptor of the SmartLoopback scenario (SmartLoopbackScenarioSupportProviderDescriptor), handed to SmartLoopbackScenarioSupportProvider.
    /// </summary>
    internal interface ISmartLoopbackScenarioSupportProviderDescriptor : IScenarioSupportProviderDescriptor
    {
    }
}
