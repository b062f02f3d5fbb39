using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    // Declared nowhere; written from DbGlobalLopTu3InjectionProcessor and its callers (the feature installer).
    public interface IDbGlobalLopTu3InjectionProcessor : IDbGlobalBaseInjectionProcessor<IDbGlobalLopTu3InjectionDependenciesModelProvider>
    {
    }
}
