/*
 * Supplies the Hop performance monitoring view with two ISinglePortEpmsAppControlModelProvider
 * instances, one for G828 and one for M2101, plus the receive setup model's IModelID.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.PerformanceMonitoring;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IHopPerformanceMonitoringModelProvider : IModelProvider
    {
        ISinglePortEpmsAppControlModelProvider HopEpmsG828IsmModelProvider { get; }

        ISinglePortEpmsAppControlModelProvider HopEpmsM2101IsmModelProvider { get; }

        IModelID SonetSdhSetupRxID { get; }
    }
}
