/*
 * Entry point for one job: exposes the job, its operations and per-test operations, the
 * synchronization state and configuration, a logger, the constraint executors and collected
 * exceptions. It raises events for updates, syncing to the server, entity and job deletion,
 * download completion, readiness, constraint failures, exceptions, category changes and result
 * upload progress.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using System;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface IJobManager
    {
        event EventHandler<JobEntityChangeEventArg<ISynchroObject>> JobUpdated;
        event EventHandler<EventArgs<bool>> JobSyncedToServer;
        event EventHandler<EventArgs<List<ISynchroObject>>> JobEntityDeleted;
        event EventHandler<JobDownloadCompletedEventArgs> OnJobComplete;
        event EventHandler<EventArgs<bool>> JobReady;
        event EventHandler<ConstraintFailEventArgs> ConstraintFail;
        event EventHandler<ExceptionEventArgs<Exception>> OnException;
        event EventHandler<EventArgs<bool>> JobDeleted;
        event EventHandler<JobCategoryChangeEventArgs> JobCategoryChanged;
        event EventHandler<JobResultUploadProgressEventArgs> JobResultUploadProgress;
        IJobOperations JobOperations { get; }
        IJob Job { get; }
        /// <summary>
        /// Read-only here; IJobInternal holds a settable HasValidJob.
        /// </summary>
        bool IsJobDownloadCompleted { get; }
        bool HasValidJob { get; }
        SynchroState SynchroState { get; }
        ILogger Logger { get; }
        IConstraintContainer ConstraintContainer { get; }
        IEnumerable<Exception> Exceptions { get; }
        ISynchroConfiguration SynchroConfiguration { get; }
        /// <summary>
        /// Per-test operations are looked up by test Guid instead of being held in a property.
        /// </summary>
        ITestOperations GetTestOperationsFor(Guid testId);
        void RefreshAccessToken(string serverSessionToken, string iamToken);
        void UpdateJobAccessTime();
        void UpdateUserName(string firstName, string lastName);
    }
}
