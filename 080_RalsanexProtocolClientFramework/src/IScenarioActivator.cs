namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Offers the required API to access the scenario activator instance.
    /// </summary>
    internal interface IScenarioActivator : IScenarioActivatorStatus, IScenarioActivationController
    {
        /// <summary>
        /// Sets the default scenario manager for the scenario activator.
        /// </summary>
        IDefaultScenarioManager DefaultScenarioManager { set; }

        /// <summary>
        /// Enables the scenario activator.
        /// </summary>
        /// <param name="scenarioActivationModel">The scenario activation model to enable the activation capabilities</param>
        void Enable(IScenarioActivationModel scenarioActivationModel);

        /// <summary>
        /// Disables the scenario activator.
        /// </summary>
        void Disable();
    }
}
