/*
 * View for Line Ms performance monitoring, with G829 and M2101 controls matching
 * ILineMsPerformanceMonitoringModelProvider.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.PerformanceMonitoring;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface ILineMsPerformanceMonitoringView : IApplicationViewContent
    {
        ISinglePortEpmsAppControlView G829IsmControl { get; }

        ISinglePortEpmsAppControlView M2101IsmControl { get; }
    }
}
