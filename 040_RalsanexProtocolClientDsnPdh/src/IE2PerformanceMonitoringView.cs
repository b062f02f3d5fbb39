/*
 * View contract for the E2 performance monitoring page, exposing one single-port Epms app control
 * view for G826 ISM and one for M2100 ISM.
 */
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE2PerformanceMonitoringView : IApplicationViewContent
    {
        ISinglePortEpmsAppControlView G826IsmControl
        {
            get;
        }

        ISinglePortEpmsAppControlView M2100IsmControl
        {
            get;
        }
    }
}
