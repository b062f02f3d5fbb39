using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the class providing informations about the current status of the scenario activator.
    /// </summary>
    public interface IDbApplicationScenarioActivatorStatus : IDbObject
    {
        /// <summary>
        /// Provides the current activated scenario.
        /// Never null.
        /// </summary>
        IDbData<OrganizationID> CurrentlyActivatedScenario { get; }

        /// <summary>
        /// Provide a boolean indicating if there is a running scenario activation process.
        /// </summary>
        IDbData<bool> IsScenarioChanging { get; }

        /// <summary>
        /// Provides the last performed activation type.
        /// </summary>
        IDbData<ScenarioActivationType> CurrentActivationType { get; }
    }
}
