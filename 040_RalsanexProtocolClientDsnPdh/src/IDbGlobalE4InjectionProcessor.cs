using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Global injection processor of the E4 layer.
    /// </summary>
    public interface IDbGlobalE4InjectionProcessor : IDbGlobalBaseInjectionProcessor<IDbGlobalE4InjectionDependenciesModelProvider>
    {
    }
}
