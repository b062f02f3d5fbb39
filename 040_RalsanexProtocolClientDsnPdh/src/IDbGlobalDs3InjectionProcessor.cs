using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Global injection processor of the Ds3 layer.
    /// </summary>
    public interface IDbGlobalDs3InjectionProcessor : IDbGlobalBaseInjectionProcessor<IDbGlobalDs3InjectionDependenciesModelProvider>
    {
    }
}
