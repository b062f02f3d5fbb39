using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    // Declared nowhere; written from its implementers and callers in this part.
    internal interface IDbMountedScenarioFinderConfiguratorProcessor : IDbObjectProcessor, IDbModelProcessorDependenciesController<IDbMountedScenarioFinderConfiguratorDependenciesModelProvider>
    {
    }
}
