using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Descriptor of the FrameAnalyzer scenario (FrameAnalyzerScenarioSupportProviderDescriptor), handed to FrameAnalyzerScenarioSupportProvider.
    /// </summary>
    internal interface IFrameAnalyzerScenarioSupportProviderDescriptor : IScenarioSupportProviderDescriptor
    {
    }
}
