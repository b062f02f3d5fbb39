namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Version string lets older and newer object schemas be told apart.
    /// </summary>
    public interface IVersionSynchroObject
    {
        /// <summary>
        /// This property is used for the backward compatibility
        /// </summary>
        string Version { get; }
    }
}
