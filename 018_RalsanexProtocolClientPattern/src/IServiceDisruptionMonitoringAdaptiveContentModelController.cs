using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Client.Pattern
{
    // Declared nowhere; written from ServiceDisruptionMonitoringAdaptiveContent.
    public interface IServiceDisruptionMonitoringAdaptiveContentModelController : IAdaptiveContentModelController<IServiceDisruptionMonitoringAdaptiveContent>
    {
    }
}
