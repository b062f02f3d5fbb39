/*
 * Supplies the Lop performance monitoring page with two ISinglePortEpmsAppControlModelProvider
 * instances, one for G828 and one for M2101, plus the setup identifier.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.PerformanceMonitoring;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface ILopPerformanceMonitoringModelProvider : IModelProvider
    {
        ISinglePortEpmsAppControlModelProvider LopEpmsG828IsmModelProvider { get; }
        ISinglePortEpmsAppControlModelProvider LopEpmsM2101IsmModelProvider { get; }

        IModelID SonetSdhSetupRxID { get; }
    }
}
