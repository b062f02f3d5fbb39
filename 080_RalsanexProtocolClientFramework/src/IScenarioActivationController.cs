using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the controls to be used by objects that access the scenario activator.
    /// </summary>
    public interface IScenarioActivationController
    {
        /// <summary>
        /// Order the scenario activator to begin a scenario change.
        /// </summary>
        void BeginScenarioChange();

        /// <summary>
        /// Order the scenario activator to activation of a given scenario.
        /// </summary>
        /// <param name="scenarioIdToActivate">The identifier of the scenario to activate</param>
        void ActivateScenario(OrganizationID scenarioIdToActivate);

        /// <summary>
        /// Order the scenario activator to end a scenario change.
        /// </summary>
        void EndScenarioChange();
    }
}
