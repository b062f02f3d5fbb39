/*
 * Checks that a job is finished: it passes only when the job summary reports zero undone tests.
 */
namespace Ralsanex.TestFlow.JobManager.Client
{
    using Ralsanex.TestFlow.JobManager.Definitions;

    public class AllTestMustBeDoneExecutor : Definitions.IConstraintExecutor
    {
        private readonly IJobInternal m_job;
        public AllTestMustBeDoneExecutor(Ralsanex.TestFlow.JobManager.Definitions.IJob job)
        {
            // The explicit cast throws InvalidCastException if the job does not implement
            // IJobInternal.
            m_job = (IJobInternal)job;
        }

        public bool Execute()
        {
            return m_job.GetJobSummary().UndoneTests == 0;
        }
    }
}
