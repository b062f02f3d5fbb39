/*
 * Adaptive content that reports, read-only, whether service disruption monitoring is on.
 */
using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Client.Pattern
{
    public interface IServiceDisruptionMonitoringAdaptiveContent: IAdaptiveContent
    {
        bool IsServiceDisruptionMonitoring { get; }    
    }
}
