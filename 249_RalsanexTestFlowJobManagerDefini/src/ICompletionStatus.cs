/*
 * The same four test counters as ICompletionCount, under lower-case member names.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface ICompletionStatus
    {
         int done { get; set; }
         int fail { get; set; }
         int notdone { get; set; }
         int pass { get; set; }
    }
}
