using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.Connectors
{
    // Declared nowhere; written from DbGlobalElecConnInjectionProcessor, as 018's IDbGlobalPatternInjectionProcessor.
    public interface IDbGlobalElecConnInjectionProcessor : IDbGlobalBaseInjectionProcessor<IDbGlobalElecConnInjectionDependenciesModelProvider>
    {

    }
}
