using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Global injection processor of the E3 layer.
    /// </summary>
    public interface IDbGlobalE3InjectionProcessor : IDbGlobalBaseInjectionProcessor<IDbGlobalE3InjectionDependenciesModelProvider>
    {
    }
}
