using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    /// <summary>
    /// This interface provides the DbScenarioManagerMounting's ModelProcessorDependenciesController
    /// </summary>
    public interface ICompatibilityAppScenarioManagerDbModelProcessorDependenciesCtrlAccess
    {
        /// <summary>
        /// The DbScenarioManagerMounting's ModelProcessorDependenciesController.
        /// </summary>
        IDbModelProcessorDependenciesController<IDbCompatibilityAppScenarioManagerMountingDependenciesProvider> DbScenarioManagerMountingDependenciesController { get; }
    }
}
