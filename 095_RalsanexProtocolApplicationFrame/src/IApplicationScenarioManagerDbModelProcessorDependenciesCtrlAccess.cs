/*
 * Narrow contract with one getter-only dependencies controller whose generic argument is
 * IDbPersistencyBasedScenarioManagerMountingDependenciesProvider, following the same
 * single-controller pattern as its siblings.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.ModelServices;

    public interface IApplicationScenarioManagerDbModelProcessorDependenciesCtrlAccess
    {
        IDbModelProcessorDependenciesController<IDbPersistencyBasedScenarioManagerMountingDependenciesProvider> DbScenarioManagerMountingDependenciesController { get; }
    }
}
