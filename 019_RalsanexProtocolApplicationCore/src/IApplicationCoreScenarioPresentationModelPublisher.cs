namespace Ralsanex.Protocol.Application.Core
{
    // Declared nowhere; written from its implementers and callers in this part.
    internal interface IApplicationCoreScenarioPresentationModelPublisher : IApplicationCorePresentationModelPublisher, IDbUnitSelectionModelDependenciesProvider, IDbMountedScenarioFinderConfiguratorDependenciesModelProvider, IScenarioActivationTypeAdaptiveContentModelProvider
    {
    }
}
