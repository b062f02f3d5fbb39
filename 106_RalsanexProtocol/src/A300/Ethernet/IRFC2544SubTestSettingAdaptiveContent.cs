/*
 * Adaptive content dependency that reports whether RFC2544 sub-tests are available.
 */
using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public interface IRFC2544SubTestSettingAdaptiveContent : IAdaptiveContentDependency
    {
        bool SubTestsAvailable { get; }
    }
}
