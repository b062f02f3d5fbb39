/*
 * Dual-port Ds1 performance-monitoring dependencies. It provides one dual-port EPMS model provider
 * for G826 and another for M2100, plus the layer-and-mapping caption processor.
 */
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDs1DualPortPerformanceMonitoringModelProvider :  IModelProvider
    {
        IDualPortEpmsAppControlModelProvider Ds1DualPortEpmsG826IsmModelProvider { get; }

        IDualPortEpmsAppControlModelProvider Ds1DualPortEpmsM2100IsmModelProvider { get; }

        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor { get; }
    }
}
