namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Objects that manages the activation of scenarios implement this interface.
    /// </summary>
    public interface IScenarioActivationModel
    {
        /// <summary>
        /// Enable scenario activation capabilities through a given scenario activation controller.
        /// </summary>
        /// <param name="activationController">The activation controller to be use to control the scenario activation.</param>
        void EnableActivation(IScenarioActivationController activationController);

        /// <summary>
        /// Disable scenario activation capabilities.
        /// </summary>
        void DisableActivation();
    }
}
