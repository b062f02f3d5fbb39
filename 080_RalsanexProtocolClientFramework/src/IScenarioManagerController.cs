using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines an API used to control the scenarios of a scenario manager.
    /// </summary>
    internal interface IScenarioManagerController : IInitializable
    {
        /// <summary>
        /// Activates the specified scenario.
        /// </summary>
        /// <param name="scenarioToActivate">the identifier of the scenario to activate</param>
        void Activate(OrganizationID scenarioToActivate);

        /// <summary>
        /// Deactivates the specified scenario.
        /// </summary>
        /// <param name="scenarioToDeactivate">the identifier of the scenario to deactivate</param>
        void Deactivate(OrganizationID scenarioToDeactivate);
    }
}
