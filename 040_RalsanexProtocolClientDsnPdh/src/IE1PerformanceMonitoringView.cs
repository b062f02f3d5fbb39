/*
 * View counterpart with one single-port EPMS control for G826 ISM and one for M2100 ISM, matching
 * the two providers of IE1PerformanceMonitoringModelProvider.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.PerformanceMonitoring;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE1PerformanceMonitoringView : IApplicationViewContent
    {  
        #region Properties - Public

        ISinglePortEpmsAppControlView G826IsmControl { get; }
        ISinglePortEpmsAppControlView M2100IsmControl { get; }
        
        #endregion
    }
}
