using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.Connectors
{
    // Declared nowhere; written from DbGlobalOptConnInjectionProcessor, as 018's IDbGlobalPatternInjectionProcessor.
    public interface IDbGlobalOptConnInjectionProcessor : IDbGlobalBaseInjectionProcessor<IDbGlobalOptConnInjectionDependenciesModelProvider>
    {

    }
}
