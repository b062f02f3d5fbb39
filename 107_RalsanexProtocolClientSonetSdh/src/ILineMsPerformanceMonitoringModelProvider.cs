/*
 * Supplies Line Ms performance monitoring with G829 and M2101
 * ISinglePortEpmsAppControlModelProvider instances. Unlike the Hop variant, it carries no setup
 * model ID.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.PerformanceMonitoring;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface ILineMsPerformanceMonitoringModelProvider : IModelProvider
    {
        ISinglePortEpmsAppControlModelProvider LineMsEpmsG829IsmModelProvider { get; }

        ISinglePortEpmsAppControlModelProvider LineMsEpmsM2101IsmModelProvider { get; }
    }
}
