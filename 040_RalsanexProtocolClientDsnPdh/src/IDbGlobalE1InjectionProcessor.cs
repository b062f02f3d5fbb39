using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Global injection processor of the E1 layer.
    /// </summary>
    public interface IDbGlobalE1InjectionProcessor : IDbGlobalBaseInjectionProcessor<IDbGlobalE1InjectionDependenciesModelProvider>
    {
    }
}
