using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    // Declared nowhere; written from its implementers and callers (095, 112).
    public interface IDbScenarioManagerMountingProcessor : IDbObjectProcessor
    {
    }

    // The generic form its processors implement, typed by their dependencies provider; they are
    // model processors (DbScenarioManagerMountingProcessor), so their dependencies come through it.
    public interface IDbScenarioManagerMountingProcessor<T> : IDbScenarioManagerMountingProcessor, ISelectionModelListener,
        Ralsanex.Protocol.Application.ModelServices.IDbModelProcessorDependenciesController<T>
        where T : IDbScenarioManagerMountingDependenciesProvider
    {
    }
}
