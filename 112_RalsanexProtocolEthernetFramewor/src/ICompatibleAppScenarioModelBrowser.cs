/*
 * Model browser that exposes the scenario manager availability processor through three typed
 * facets. The type of ScenarioManagerAvailibilityProcessor itself extends the
 * dependencies-controller type that ScenarioManagerAvailibilityProcessorDependenciesController
 * returns.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    public interface ICompatibleAppScenarioModelBrowser : IModelBrowser
    {
        IDbApplicationScenarioManagerAvailibilityProcessor<ICompatibilityAppScenarioManagerAvailibilityProcessorModelProvider> ApplicationScenarioManagerAvailibilityProcessorDependenciesController { get; }
        IDbCompatibilityAppScenarioManagerAvailibilityProcessor ScenarioManagerAvailibilityProcessor { get; }
        IDbModelProcessorDependenciesController<IScenarioManagerAvailibilityProcessorModelProvider> ScenarioManagerAvailibilityProcessorDependenciesController { get; }
    }
}
