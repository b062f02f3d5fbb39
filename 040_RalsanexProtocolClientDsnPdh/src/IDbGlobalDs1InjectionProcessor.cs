using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Global injection processor of the Ds1 layer.
    /// </summary>
    public interface IDbGlobalDs1InjectionProcessor : IDbGlobalBaseInjectionProcessor<IDbGlobalDs1InjectionDependenciesModelProvider>
    {
    }
}
