using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    // Declared nowhere; written from DbGlobalMsInjectionProcessor and its callers (the feature installer).
    public interface IDbGlobalMsInjectionProcessor : IDbGlobalBaseInjectionProcessor<IDbGlobalMsInjectionDependenciesModelProvider>
    {
    }
}
