using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Descriptor of the EtherSam scenario (EtherSamScenarioSupportProviderDescriptor), handed to EtherSamScenarioSupportProvider.
    /// </summary>
    internal interface IEtherSamScenarioSupportProviderDescriptor : IScenarioSupportProviderDescriptor
    {
    }
}
