/*
 * Loads a job by its Guid; no result is returned.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface IJobLoader
    {
        void LoadJob(Guid jobId);
    }
}
