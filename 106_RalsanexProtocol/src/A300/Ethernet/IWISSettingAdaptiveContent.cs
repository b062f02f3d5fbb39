/*
 * Adaptive content dependency reporting whether WIS is available.
 */
using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public interface IWISSettingAdaptiveContent : IAdaptiveContentDependency
    {
        bool WisAvailable { get; }
    }
}
