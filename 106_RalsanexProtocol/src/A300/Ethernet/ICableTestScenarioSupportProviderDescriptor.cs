using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Descriptor of the CableTest scenario (CableTestScenarioSupportProviderDescriptor), handed to CableTestScenarioSupportProvider.
    /// </summary>
    internal interface ICableTestScenarioSupportProviderDescriptor : IScenarioSupportProviderDescriptor
    {
    }
}
