using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Descriptor of the Rfc2544 scenario (Rfc2544ScenarioSupportProviderDescriptor), handed to Rfc2544ScenarioSupportProvider.
    /// </summary>
    internal interface IRfc2544ScenarioSupportProviderDescriptor : IScenarioSupportProviderDescriptor
    {
    }
}
