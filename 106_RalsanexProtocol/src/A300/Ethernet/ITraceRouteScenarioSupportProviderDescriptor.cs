using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Descriptor of the TraceRoute scenario (TraceRouteScenarioSupportProviderDescriptor), handed to TraceRouteScenarioSupportProvider.
    /// </summary>
    internal interface ITraceRouteScenarioSupportProviderDescriptor : IScenarioSupportProviderDescriptor
    {
    }
}
