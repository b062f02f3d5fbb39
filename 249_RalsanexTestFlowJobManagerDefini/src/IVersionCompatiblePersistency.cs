namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// This interface decides wheather to keep history or not.
    /// </summary>
    public interface IVersionCompatiblePersistency
    {
        /// <summary>
        /// This method gets the version of the synchro object.
        /// </summary>
        /// <typeparam name="T">This must be Synchro object.</typeparam>
        /// <param name="jobEntity">This gets the job entity</param>
        string GetVersionCompatibleJson<T>(T jobEntity)
            where T : ISynchroObject;
        /// <summary>
        /// This method indentifies the process of storing the job enitity in the Synchro object.
        /// </summary>
        /// <typeparam name="T">This must be Synchro object</typeparam>
        /// <param name="jobEntity">This parameter gets the job entity</param>
        /// <param name="serverJobEntityJson">This parameter gets the job entity json</param>
        /// <param name="keepHistory">This parameter get the history.</param>
        bool PersistJobEntity<T>(T jobEntity, string serverJobEntityJson, bool keepHistory) where T : ISynchroObject;
    }
}
