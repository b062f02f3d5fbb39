namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Describes the type of the current scenario activation.
    /// </summary>
    public enum ScenarioActivationType
    {
        /// <summary>
        /// No activation in progress.
        /// </summary>
        None = 0,

        /// <summary>
        /// A scenario is being activated.
        /// </summary>
        Activating = 1,

        /// <summary>
        /// A scenario is being reactivated.
        /// </summary>
        Reactivating = 2,
    }
}
