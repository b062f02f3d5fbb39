using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Offers an API to access the scenario activator status.
    /// </summary>
    public interface IScenarioActivatorStatus
    {
        /// <summary>
        /// Gets scenario currently activated.
        /// </summary>
        OrganizationID CurrentlyActivatedScenario { get; }

        /// <summary>
        /// Gets the current activation type.
        /// </summary>
        ScenarioActivationType CurrentActivationType { get; }

        /// <summary>
        /// Registers a listener for the scenario activator notifications.
        /// </summary>
        /// <param name="listener">the listener to register</param>
        void RegisterForNotifications(IScenarioActivatorStatusListener listener);

        /// <summary>
        /// Unregisters a listener from the scenario activator notifications.
        /// </summary>
        /// <param name="listener">the listener to unregister</param>
        void UnregisterFromNotifications(IScenarioActivatorStatusListener listener);
    }
}
