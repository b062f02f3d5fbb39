/*
 * Holds the same four counts as CompletionCount, but with lowercase property names, for
 * ICompletionStatus.
 */
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public class CompletionStatus : ICompletionStatus
    {
        public int pass { get; set; }
        public int fail { get; set; }
        public int done { get; set; }
        public int notdone { get; set; }
    }
}
