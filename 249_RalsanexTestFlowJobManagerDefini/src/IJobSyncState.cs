namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Represents a type that has knowledge of the local and remote updates and state changes
    /// that have previously been captured and are yet to be processed.
    /// </summary>
    public interface IJobSyncState
    {
        /// <summary>
        /// Gets the local job offset.
        /// </summary>
        /// <value>The local job offset.</value>
        long LocalJobOffset { get; }

        /// <summary>
        /// Gets the local test offset.
        /// </summary>
        /// <value>The local test offset.</value>
        long LocalTestOffset { get; }

        /// <summary>
        /// Gets a value indicating the number of processed changes. This is incremented
        /// everytime an entry is yield from the result of <see cref="ISyncStateManager.IterateLocalJobChanges()"/>
        /// and <see cref="ISyncStateManager.IterateLocalTestChanges()"/>.
        /// </summary>
        long QueueProcessCounter { get; }

        /// <summary>
        /// Sets the offsets of the server for local representation.
        /// </summary>
        /// <param name="jobOffset">The job offset.</param>
        /// <param name="testOffset">The test offset.</param>
        void SetServerOffsets(long jobOffset, long testOffset);

        /// <summary>
        /// Sets the local offsets.
        /// </summary>
        /// <param name="jobOffset">The job offset.</param>
        /// <param name="testOffset">The test offset.</param>
        /// <param name="queueProcessCounter">An ID used to control overarching actions in relation
        /// to repeated runs of the sync jobs queue.</param>
        void SetLocalOffsets(long? jobOffset, long? testOffset, long? queueProcessCounter);

        /// <summary>
        /// Synchronizes the job and test offsets to the server offsets.
        /// Ensures that no updates ARE pending.
        /// </summary>
        void SyncToServerOffsets();

        /// <summary>
        /// Gets a value indicating whether there are ANY local test updates pending.
        /// </summary>
        bool TestUpdatesAvailable { get; }

        /// <summary>
        /// Gets a value indicating whether there are ANY local job updates pending.
        /// </summary>
        bool JobUpdatesAvailable { get; }

        /// <summary>
        /// Ensures that no job updates get effected.
        /// </summary>
        void StallJobUpdates();

        /// <summary>
        /// Ensures that no test updates get effected.
        /// </summary>
        void StallTestUpdates();

        /// <summary>
        /// Ensures that updates are effected.
        /// </summary>
        void UnStallUpdates();

        /// <summary>
        /// Gets a value indicating whether updates are permitted to be effected.
        /// </summary>
        bool Stalled { get; }
    }
}
