using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    // Declared nowhere; written from DbGlobalHopInjectionProcessor and its callers (the feature installer).
    public interface IDbGlobalHopInjectionProcessor : IDbGlobalBaseInjectionProcessor<IDbGlobalHopInjectionDependenciesModelProvider>
    {
    }
}
