using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    // Declared nowhere; written from DbGlobalRsInjectionProcessor and its callers (the feature installer).
    public interface IDbGlobalRsInjectionProcessor : IDbGlobalBaseInjectionProcessor<IDbGlobalRsInjectionDependenciesModelProvider>
    {
    }
}
