/*
 * A dual-port Ds1 monitoring view with G826 and M2100 controls, matching the two dual-port EPMS
 * model providers.
 */
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDs1DualPortPerformanceMonitoringView : IApplicationViewContent
    {
        IDualPortEpmsAppControlView G826IsmControl { get;}

        IDualPortEpmsAppControlView M2100IsmControl { get; }
    }
}
