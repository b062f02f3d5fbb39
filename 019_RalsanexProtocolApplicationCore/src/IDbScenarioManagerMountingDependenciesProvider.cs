using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the modelprovider granting access to the dependencies required to configure a scenario manager mounting based instance.
    /// </summary>
    public interface IDbScenarioManagerMountingDependenciesProvider : IModelProvider
    {
        /// <summary>
        /// Gets the default implementation of the IDbScenarioMountingProcessor.
        /// </summary>
        IDbScenarioMountingProcessor DefaultDbScenarioMountingProcessor { get; }

        /// <summary>
        /// Gets the ISelectionModelListenerRegistrationManager that evaluate the selection candidates for the mounted scenario.
        /// </summary>
        ISelectionModelListenerRegistration ScenarioManagerSelectionModelListenerRegistration { get; }
    }
}
