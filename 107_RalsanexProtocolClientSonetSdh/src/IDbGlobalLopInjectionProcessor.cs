using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    // Declared nowhere; written from DbGlobalLopInjectionProcessor and its callers (the feature installer).
    public interface IDbGlobalLopInjectionProcessor : IDbGlobalBaseInjectionProcessor<IDbGlobalLopInjectionDependenciesModelProvider>
    {
    }
}
