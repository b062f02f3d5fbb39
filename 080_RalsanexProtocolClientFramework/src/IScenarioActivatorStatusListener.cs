namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the notifications received from the scenario activator.
    /// </summary>
    public interface IScenarioActivatorStatusListener
    {
        /// <summary>
        /// Called when a scenario change begins.
        /// </summary>
        void OnBeginScenarioChange();

        /// <summary>
        /// Called when the scenario activation type changed.
        /// </summary>
        void OnScenarioActivationTypeChanged();

        /// <summary>
        /// Called when a scenario change ends.
        /// </summary>
        void OnEndScenarioChange();
    }
}
