/*
 * Model provider that also exposes, read-only, the model ID for pattern SDT injection.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Pattern
{
    public interface IServiceDisruptionMonitoringAdaptiveContentModelProvider : IModelProvider
    {
        IModelID PatternSdtInjectionID { get; }
    }
}
