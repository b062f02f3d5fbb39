using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Descriptor of the Bert scenario (BertScenarioSupportProviderDescriptor), handed to BertScenarioSupportProvider.
    /// </summary>
    internal interface IBertScenarioSupportProviderDescriptor : IScenarioSupportProviderDescriptor
    {
    }
}
