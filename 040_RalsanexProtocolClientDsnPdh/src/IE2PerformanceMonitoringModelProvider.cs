/*
 * Gives the E2 performance monitoring page two single-port Epms app control model providers, one
 * for G826 ISM and one for M2100 ISM, plus the layer-and-mapping globalization processor.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.PerformanceMonitoring;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE2PerformanceMonitoringModelProvider : IModelProvider
    {
        ISinglePortEpmsAppControlModelProvider E2EpmsG826IsmModelProvider
        {
            get;
        }

        ISinglePortEpmsAppControlModelProvider E2EpmsM2100IsmModelProvider
        {
            get;
        }

        IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor
        {
            get;
        }
    }
}
