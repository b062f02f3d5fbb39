namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Client.Framework;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;

    public interface IApplicationScenarioManagerModelContainer : IBaseApplicationScenarioManagerModelContainer, IUnitSelectionModelBrowser
    {
        ICandidateModelAvailabilityModelContainer CandidateModelAvailabilityModelContainer { get; }
        IApplicationDbCandidateTestProcessor DbCandidateTestTemplateProcessor { get; }
        IDbApplicationScenarioManagerAvailibilityProcessor<IApplicationScenarioManagerAvailibilityProcessorModelProvider> ApplicationScenarioManagerAvailibilityProcessorDependenciesController { get; }
        IDbModelProcessorDependenciesController<IScenarioManagerAvailibilityProcessorModelProvider> ScenarioManagerAvailibilityProcessorDependenciesController { get; }
        IClientSaveAndLoadProcessor ClientSaveAndLoadOperation { get; }
        IDbDefaultScenarioMountingProcessor DbDefaultScenarioMountingProcessor { get; }
    }
}
