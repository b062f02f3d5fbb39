/*
 * Narrow contract with one getter-only dependencies controller whose generic argument is
 * IDbPersistencyBasedScenarioMountingProcessorModelProvider; the two sibling access interfaces
 * differ only in that argument.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.ModelServices;

    public interface IApplicationScenarioDbModelProcessorDependenciesControllerAccess
    {
        IDbModelProcessorDependenciesController<IDbPersistencyBasedScenarioMountingProcessorModelProvider> DbScenarioMountingDependenciesController { get; }
    }
}
