/*
 * Wraps one single-port EPMS provider for section/RS performance monitoring.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using global::Ralsanex.Protocol.Client.Framework.Types;
    using global::Ralsanex.Protocol.Client.PerformanceMonitoring;

    public interface ISectionRsPerformanceMonitoringModelProvider : IModelProvider
    {
        ISinglePortEpmsAppControlModelProvider SectionRsEpmsG829IsmModelProvider { get; }
    }
}
