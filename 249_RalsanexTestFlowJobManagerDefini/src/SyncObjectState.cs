namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Defines the various syncronised states of a synchronised object.
    /// </summary>
    public static class SyncObjectState
    {
        /// <summary>
        /// The state where a synchronised object is in sync with the
        /// object that defines it's schema on the server.
        /// </summary>
        public const byte Synced = 0;
        /// <summary>
        /// The state where a synchronised object is not in sync with
        /// the object that defines it's schema on the server.
        /// </summary>
        public const byte Dirty = 1;

        /// <summary>
        /// Gets a value indicating whether the synchroObject is
        /// in the <see cref="SyncObjectState.Dirty"/> state.
        /// </summary>
        /// <param name="synchroObject">The sync object.</param>
        /// <returns>
        /// A value indicating whether the synchroObject is
        /// in the <see cref="SyncObjectState.Dirty"/> state.
        /// </returns>
        public static bool IsDirty(this ISynchroObject synchroObject)
            => synchroObject.State == SyncObjectState.Dirty;

        /// <summary>
        /// Gets a value indicating whether the synchroObject is
        /// in the <see cref="SyncObjectState.Synced"/> state.
        /// </summary>
        /// <param name="synchroObject">The sync object.</param>
        /// <returns>
        /// A value indicating whether the synchroObject is
        /// in the <see cref="SyncObjectState.Synced"/> state.
        /// </returns>
        public static bool IsSynced(this ISynchroObject synchroObject)
            => synchroObject.State == SyncObjectState.Synced;
    }
}
