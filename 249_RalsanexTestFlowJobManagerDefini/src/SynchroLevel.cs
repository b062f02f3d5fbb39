namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Defines the various synchronisation priorities.
    /// </summary>
    public enum SynchroLevel
    {
        /// <summary>
        /// No synchronisation priority.
        /// </summary>
        None,
        /// <summary>
        /// Once-off synchronisation.
        /// </summary>
        Once,
        /// <summary>
        /// Forever synchronisation.
        /// </summary>
        Forever,
    }
}
