/*
 * Mutable counters for passed, failed, done and not-done tests.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface ICompletionCount
    {
         int Pass { get; set; }
         int Fail { get; set; }
         int Done { get; set; }
         int NotDone { get; set; }
    }
}
