/*
 * Adaptive content dependency reporting a single running status flag.
 */
using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public interface IRunningStatusSettingAdaptiveContent : IAdaptiveContentDependency 
    {
        bool RunningStatus { get; }
    }
}
