using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    // Declared nowhere; written from DbGlobalHopTcmInjectionProcessor and its callers (the feature installer).
    public interface IDbGlobalHopTcmInjectionProcessor : IDbGlobalBaseInjectionProcessor<IDbGlobalHopTcmInjectionDependenciesModelProvider>
    {
    }
}
