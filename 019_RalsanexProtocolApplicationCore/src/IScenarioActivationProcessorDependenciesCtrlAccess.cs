/*
 * Gives read-only access to the dependencies controller of the application scenario activation
 * processor.
 */
using Ralsanex.Protocol.Application.ModelServices;



namespace Ralsanex.Protocol.Application.Core

{
    public interface IScenarioActivationProcessorDependenciesCtrlAccess

    {

        IDbModelProcessorDependenciesController<IDbApplicationScenarioActivationProcessorDependenciesProvider>

			DbApplicationScenarioActivationProcessorDependenciesProvider { get; }

    }

}
