/*
 * Wraps one single-port EPMS control view for section/RS performance monitoring.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using global::Ralsanex.Protocol.Application.FrameworkTypes;
    using global::Ralsanex.Protocol.Client.PerformanceMonitoring;

    public interface ISectionRsPerformanceMonitoringView : IApplicationViewContent
    {
        ISinglePortEpmsAppControlView G829IsmControl { get; }
    }
}
