using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Used to control the forceful cancellation of synchronisations.
    /// </summary>
    /// <seealso cref="ISyncStateManager.AcquireSyncControl"/>
    public interface ISyncControl
    {
        /// <summary>
        /// Occurs when any of the properties of the <see cref="ISyncControl"/> object has changed.
        /// </summary>
        event Action Changed;

        /// <summary>
        /// Gets a value indicating whether sync actions described through this
        /// <see cref="ISyncControl"/> instance may proceed in syncing the data that was cached
        /// at the time the instance had been aqcuired.
        /// </summary>
        bool CanSync { get; }

        /// <summary>
        /// Gets a value indicating whether sync actions described through this
        /// <see cref="ISyncControl"/> instance may proceed indefenitely.
        /// </summary>
        bool CanSyncForever { get; }

        /// <summary>
        /// Gets a value indicating whether this instance has been cancelled
        /// through it's provided cancellation methods.
        /// </summary>
        bool IsCancelled { get; }

        /// <summary>
        /// Gets a value indicating whether this sync instance is currently active.
        /// </summary>
        bool Active { get; set; }

        /// <summary>
        /// Gets or sets the synchronisation level.
        /// </summary>
        /// <value>The synchronisation level.</value>
        SynchroLevel SynchroLevel { get; set; }

        /// <summary>
        /// Causes the current thread or task to yield for the specified time period.
        /// </summary>
        /// <param name="msec">The number of milliseconds to wait.</param>
        bool Wait(int msec);
    }
}
