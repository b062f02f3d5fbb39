using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    // Declared nowhere; written from its implementer (CompatibleAppScenarioPresentationModelPublisher): the model
    // providers it implements and hands to the processors it connects, and the page model provider 106's pop-ups take.
    public interface ICompatibleAppScenarioPresentationModelPublisher : IBaseApplicationScenarioPresentationModelPublisher,
        ICompatibleAppScenarioPresentationModelProvider, IPageModelProvider, IDbProtocolInstrumentBasedScenarioMountingProcessorModelProvider,
        IProtocolInstrumentServicesModelProvider, IScenarioManagerAvailibilityProcessorModelProvider,
        ICompatibilityAppScenarioManagerAvailibilityProcessorModelProvider
    {
    }
}
