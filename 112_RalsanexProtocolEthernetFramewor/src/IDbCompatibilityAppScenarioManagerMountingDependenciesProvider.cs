using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    // Declared nowhere; the dependencies of DbCompatibilityAppScenarioManagerMountingProcessor, which its publisher
    // (CompatibilityAppScenarioManagerPresentationModelPublisher) provides.
    public interface IDbCompatibilityAppScenarioManagerMountingDependenciesProvider : IDbScenarioManagerMountingDependenciesProvider
    {
    }
}
