/*
 * Model browser joining IGlobalInjectionModelBrowser and IModelBrowser, adding getter-only access
 * to an availability container, a candidate-test processor, two availability members, a client
 * save-and-load processor and a nested test-case browser.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Client.TestCaseHandler;

    public interface IApplicationScenarioManagerModelBrowser : IGlobalInjectionModelBrowser, IModelBrowser
    {
        ICandidateModelAvailabilityModelContainer CandidateModelAvailabilityModelContainer { get; }
        IApplicationDbCandidateTestProcessor DbCandidateTestTemplateProcessor { get; }

        /// <summary>
        /// Its type is an IDbApplicationScenarioManagerAvailibilityProcessor, not an
        /// IDbModelProcessorDependenciesController like the next member, and the two take different
        /// provider interfaces.
        /// </summary>
        IDbApplicationScenarioManagerAvailibilityProcessor<IApplicationScenarioManagerAvailibilityProcessorModelProvider>
            ApplicationScenarioManagerAvailibilityProcessorDependenciesController { get; }

        IDbModelProcessorDependenciesController<IScenarioManagerAvailibilityProcessorModelProvider> ScenarioManagerAvailibilityProcessorDependenciesController { get; }

        IClientSaveAndLoadProcessor ClientSaveAndLoadOperation { get; }

        ITestCaseHandlerModelBrowser TestCaseHandlerModelBrowser { get; }
    }
}
