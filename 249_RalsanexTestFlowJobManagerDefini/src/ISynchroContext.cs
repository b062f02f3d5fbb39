namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Defines the Begin and End of Synchro
    /// This is used to lock the all services which are doing synchro task
    /// </summary>
    interface ISynchroContext
    {
        /// <summary>
        /// Returns false when synchronization could not be entered; then skip EndSynchronization.
        /// </summary>
        bool BeginSynchronization();

        /// <summary>
        /// Call only after a successful BeginSynchronization to release the lock.
        /// </summary>
        void EndSynchronization();
    }

    /// <summary>
    /// Defines asynchrounous Begin and End of Synchro
    /// This is used to lock the all services which are doing synchro task using asynchronous
    /// only then BeginSynchronization and EndSynchronization are called.
    /// </summary>
    interface ISynchroContextAsync
    {
        /// <summary>
        /// Asynchronous counterpart of the synchro lock, for asynchronous operations.
        /// </summary>
        bool BeginAsyncSynchronization();

        /// <summary>
        /// Pair with a successful BeginAsyncSynchronization.
        /// </summary>
        void EndAsyncSynchronization();
    }
}
