/*
 * Declares creating job managers from a job id or a job, optionally for a given user, and
 * releasing one job or all of them.
 */
using System;
using Ralsanex.TestFlow.JobManager.Client;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    internal interface IJobManagerFactory
    {
        IJobManager Create(Guid jobId);
        IJobManager Create(Guid jobId, IUser user);
        IJobManager Create(IJob job);
        IJobManager Create(IJob job, IUser user);

        bool CanReleaseConfiguration { get; }
        void Release(Guid jobId);
        void Release();
    }
}
