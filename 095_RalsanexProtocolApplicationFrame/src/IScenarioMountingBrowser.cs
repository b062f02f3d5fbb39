/*
 * Narrow browser exposing only a getter-only IDbScenarioMountingProcessor, the counterpart of
 * IScenarioManagerMountingBrowser.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.Core;

    public interface IScenarioMountingBrowser
    {
        IDbScenarioMountingProcessor DbScenarioMountingProcessor { get; }
    }
}
