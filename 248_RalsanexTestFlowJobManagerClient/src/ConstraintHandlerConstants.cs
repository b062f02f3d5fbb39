/*
 * Holds three constraint executors, each casting the job to IJobInternal when constructed.
 * NoConstraintExecuter always passes. The other two read the job summary at each Execute call and
 * pass only when it reports zero failed or zero unknown tests.
 */
namespace Ralsanex.TestFlow.JobManager.Client
{
    public class NoConstraintExecuter : Definitions.IConstraintExecutor
    {
        private readonly Ralsanex.TestFlow.JobManager.Definitions.IJobInternal m_job;
        public NoConstraintExecuter(Ralsanex.TestFlow.JobManager.Definitions.IJob job)
        {
            m_job = (Ralsanex.TestFlow.JobManager.Definitions.IJobInternal)job;
        }

        public bool Execute()
        {
            // Returns true whatever the state of the job, so this constraint never blocks.
            return true;
        }
    }

    public class NoTestIsFailExecutor : Definitions.IConstraintExecutor
    {
        private readonly Ralsanex.TestFlow.JobManager.Definitions.IJobInternal m_job;
        public NoTestIsFailExecutor(Ralsanex.TestFlow.JobManager.Definitions.IJob job)
        {
            m_job = (Ralsanex.TestFlow.JobManager.Definitions.IJobInternal)job;
        }

        public bool Execute()
        {
            // Any nonzero count fails the check: FailTests = 2 gives 2 == 0, which is false.
            return m_job.GetJobSummary().FailTests == 0;
        }
    }

    public class NoTestIsUnknownExecutor : Definitions.IConstraintExecutor
    {
        private readonly Ralsanex.TestFlow.JobManager.Definitions.IJobInternal m_job;
        public NoTestIsUnknownExecutor(Ralsanex.TestFlow.JobManager.Definitions.IJob job)
        {
            m_job = (Ralsanex.TestFlow.JobManager.Definitions.IJobInternal)job;
        }

        public bool Execute()
        {
            // The summary is fetched on every call, so the result reflects unknown tests as they
            // stand when Execute runs.
            return m_job.GetJobSummary().UnknownTests == 0;
        }
    }
}
