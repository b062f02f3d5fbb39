/*
 * Narrow browser exposing only a getter-only IDbScenarioManagerMountingProcessor.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.Core;

    public interface IScenarioManagerMountingBrowser
    {
        IDbScenarioManagerMountingProcessor DbScenarioManagerMountingProcessor { get; }
    }
}
