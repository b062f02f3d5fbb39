/*
 * View counterpart of the dual-port provider, with one dual-port EPMS control for G826 ISM and one
 * for M2100 ISM.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.PerformanceMonitoring;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE1DualPortPerformanceMonitoringView : IApplicationViewContent
    {
        #region Properties - Public

        IDualPortEpmsAppControlView G826IsmControl { get; }

        IDualPortEpmsAppControlView M2100IsmControl { get; }

        #endregion
    }
}
