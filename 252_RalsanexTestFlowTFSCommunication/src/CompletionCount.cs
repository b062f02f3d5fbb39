/*
 * Holds four counters for pass, fail, done and not-done outcomes behind ICompletionCount.
 */
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public class CompletionCount : ICompletionCount
    {
        public int Pass { get; set; }

        public int Fail { get; set; }

        public int Done { get; set; }

        public int NotDone { get; set; }
    }
}
