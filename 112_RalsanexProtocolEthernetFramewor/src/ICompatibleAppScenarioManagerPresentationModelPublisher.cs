using Ralsanex.Protocol.Application.Framework;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    // Declared nowhere; written from its implementer (CompatibilityAppScenarioManagerPresentationModelPublisher).
    public interface ICompatibleAppScenarioManagerPresentationModelPublisher : IBaseApplicationScenarioManagerPresentationModelPublisher
    {
    }
}
