using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    // Declared nowhere; written from its implementers and callers in this part. Its processor
    // (DbScenarioManagerAvailibilityProcessor) takes its models through the dependencies controller.
    public interface IDbScenarioManagerAvailibilityProcessor : IDbObjectProcessor,
        Ralsanex.Protocol.Application.ModelServices.IDbModelProcessorDependenciesController<IScenarioManagerAvailibilityProcessorModelProvider>
    {
    }
}
