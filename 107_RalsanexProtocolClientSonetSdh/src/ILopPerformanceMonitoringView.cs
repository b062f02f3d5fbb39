/*
 * View side of the performance monitoring pair: one ISinglePortEpmsAppControlView each for G828
 * and M2101, matching the two providers in ILopPerformanceMonitoringModelProvider.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.PerformanceMonitoring;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface ILopPerformanceMonitoringView : IApplicationViewContent
    {
        ISinglePortEpmsAppControlView G828IsmControl { get; }
        ISinglePortEpmsAppControlView M2101IsmControl { get; }
    }
}
