/*
 * Declares removal of one synchronized entity from a given job.
 */
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal interface IJobEntityDeletion
    {
        void DeleteJobEntity(Job job, ISynchroObject syncEntity);
    }
}
