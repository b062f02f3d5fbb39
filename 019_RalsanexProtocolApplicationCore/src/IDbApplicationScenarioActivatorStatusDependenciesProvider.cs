using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the provider of the dependencies needed by the scenario activator status.
    /// </summary>
    internal interface IDbApplicationScenarioActivatorStatusDependenciesProvider : IModelProvider
    {
        /// <summary>
        /// Gets the operation of the active unit monitor.
        /// </summary>
        IDbActiveUnitMonitorProcessor ActiveUnitMonitorOperation { get; }
    }
}
