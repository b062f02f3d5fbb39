namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Provides if the persistency is based on local or server persistency.
    /// </summary>
    public enum PersistencyTarget
    {
        /// <summary>
        /// Persistency is only on Local target
        /// </summary>
        OnlyLocal,

        /// <summary>
        /// Persistency is only on server target
        /// </summary>
        OnlyServer,

        /// <summary>
        /// Persistency is processed on both Local and Server at the same time
        /// </summary>
        Both
    }
}
