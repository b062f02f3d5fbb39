namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Client.Framework;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Application.FrameworkTypes;

    public interface IApplicationScenarioManagerPresentationModelPublisher : IBaseApplicationScenarioManagerPresentationModelPublisher,
        IDbScenarioManagerMountingDependenciesProvider, IDbPersistencyBasedScenarioManagerMountingDependenciesProvider,
        IDbSaveAndLoadProcessorDependenciesProvider, IApplicationDbCandidateTestProcessorDependenciesProvider,
        IScenarioManagerAvailibilityProcessorModelProvider, IApplicationScenarioManagerAvailibilityProcessorModelProvider,
        ICandidateModelAvailabilityAdaptiveContentModelProvider
    {
    }
}
