using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    // Declared nowhere; written from its implementers and callers in this part.
    public interface IDbScenarioMountingProcessor : IDbObjectProcessor, IMountable
    {
    }

    // The generic form its processors implement, typed by their model provider.
    public interface IDbScenarioMountingProcessor<T> : IDbScenarioMountingProcessor where T : IDbScenarioMountingProcessorModelProvider
    {
    }
}
