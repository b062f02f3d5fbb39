/*
 * Declares reading a job by id from local storage, along with the job currently held.
 */
using System;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal interface ILocalPersistencyReader
    {
        IJob Job { get; }

        IJob Read(Guid jobId);
    }
}
