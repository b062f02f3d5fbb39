using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Global injection processor of the E2 layer.
    /// </summary>
    public interface IDbGlobalE2InjectionProcessor : IDbGlobalBaseInjectionProcessor<IDbGlobalE2InjectionDependenciesModelProvider>
    {
    }
}
