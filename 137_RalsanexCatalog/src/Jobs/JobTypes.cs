using System;

namespace Ralsanex.Catalog.Jobs
{
    /// <summary>
    /// Completion status of a task.
    /// </summary>
    public enum CompletionStatus
    {
        /// <summary>
        /// The task has been completed.
        /// </summary>
        Completed = 0,
        /// <summary>
        /// The task has been aborted.
        /// </summary>
        Aborted = 1,
        /// <summary>
        /// The task has not been done.
        /// </summary>
        NotDone = 2,
        /// <summary>
        /// The task is in progress.
        /// </summary>
        InProgress = 3
    }

    /// <summary>
    /// Result structure kept for a job.
    /// </summary>
    [Flags]
    public enum JobResult : uint
    {
        /// <summary>
        /// No result.
        /// </summary>
        None = 0u,
        /// <summary>
        /// Native result file.
        /// </summary>
        NativeResult = 1u,
        /// <summary>
        /// Report file.
        /// </summary>
        Report = 2u,
        /// <summary>
        /// Metadata.
        /// </summary>
        MetaData = 4u,
        /// <summary>
        /// All results.
        /// </summary>
        All = 4294967295u
    }

    /// <summary>
    /// State of a job.
    /// </summary>
    public enum JobState
    {
        /// <summary>
        /// The job is being edited.
        /// </summary>
        Editing = 0,
        /// <summary>
        /// The job has been published.
        /// </summary>
        Published = 1,
        /// <summary>
        /// The job has been completed.
        /// </summary>
        Completed = 2
    }

    /// <summary>
    /// Test verdict.
    /// </summary>
    public enum Verdict
    {
        /// <summary>
        /// Pass verdict.
        /// </summary>
        Pass = 0,
        /// <summary>
        /// Fail verdict.
        /// </summary>
        Fail = 1,
        /// <summary>
        /// Not applicable.
        /// </summary>
        NA = 2,
        /// <summary>
        /// Unknown verdict.
        /// </summary>
        Unknown = 3,
        /// <summary>
        /// Pass with risk verdict.
        /// </summary>
        PassWithRisk = 4
    }
}
