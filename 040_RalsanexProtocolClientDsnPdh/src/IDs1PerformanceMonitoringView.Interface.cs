/*
 * A single-port Ds1 monitoring view with G826 and M2100 controls, the single-port counterpart of
 * the dual-port Ds1 view.
 */
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDs1PerformanceMonitoringView : IApplicationViewContent
    {
        ISinglePortEpmsAppControlView G826IsmControl { get; }

        ISinglePortEpmsAppControlView M2100IsmControl { get; }
    }
}
