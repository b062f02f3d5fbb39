using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    // Declared nowhere; written from its implementers and callers in this part.
    public interface IDbScenarioMountingProcessor : IDbObjectProcessor, IMountable
    {
    }

    // The generic form its processors implement, typed by their model provider; they are model
    // processors (DbScenarioMountingProcessor), so their dependencies are handed in through it.
    public interface IDbScenarioMountingProcessor<T> : IDbScenarioMountingProcessor, Ralsanex.Protocol.Application.ModelServices.IDbModelProcessorDependenciesController<T> where T : IDbScenarioMountingProcessorModelProvider
    {
    }
}
