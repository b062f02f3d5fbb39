/*
 * Single-port Ds3 performance-monitoring dependencies. It provides one single-port EPMS model
 * provider each for G826 and M2100, plus the layer-and-mapping caption processor.
 */
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDs3PerformanceMonitoringModelProvider : IModelProvider
    {
        ISinglePortEpmsAppControlModelProvider Ds3EpmsG826IsmModelProvider { get; }

        ISinglePortEpmsAppControlModelProvider Ds3EpmsM2100IsmModelProvider { get; }

        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor {get;}
    }
}
