/*
 * Exposes a job-summary operation through a property that only this class can set.
 */
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public class TFSJobSummaryCommunication
    {
        public IJobSummaryOperation JobSummaryOperation { get; private set; }
    }
}
