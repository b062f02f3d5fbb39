using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    // Declared nowhere; written from DbGlobalLopTcmInjectionProcessor and its callers (the feature installer).
    public interface IDbGlobalLopTcmInjectionProcessor : IDbGlobalBaseInjectionProcessor<IDbGlobalLopTcmInjectionDependenciesModelProvider>
    {
    }
}
