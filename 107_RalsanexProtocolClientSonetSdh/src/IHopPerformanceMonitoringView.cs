/*
 * View for Hop performance monitoring, holding the G828 and M2101 ISinglePortEpmsAppControlView
 * controls that match the two providers in IHopPerformanceMonitoringModelProvider.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.PerformanceMonitoring;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IHopPerformanceMonitoringView : IApplicationViewContent
    {
        ISinglePortEpmsAppControlView G828IsmControl { get; }

        ISinglePortEpmsAppControlView M2101IsmControl { get; }
    }
}
