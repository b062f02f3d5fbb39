/*
 * Mutable summary of a server job, with member names in lowercase as they stand. It holds
 * attachment and comment counts, category, company, customer, operators, completion, creation and
 * due dates, a test-started flag and offsets.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// This interface returns all the job summary.
    /// </summary>
    public interface IServerJobSummary
    {
        /// <summary>
        /// Nullable, so a missing count stays distinct from zero.
        /// </summary>
        int? attachment{ get; set; }
        string category{ get; set; }
        int? comment{ get; set; }
        string company{ get; set; }
        ICompletionStatus completion{ get; set; }
        ICompletionCount completionCount{ get; set; }
        ICreatedOn createdOn{ get; set; }
        string customer{ get; set; }
        bool isTestExecutionStarted { get; set; }
        string job{ get; set; }
        string jobId{ get; set; }
        string operatorA{ get; set; }
        string operatorB{ get; set; }
        IDueDate dueDate{ get; set; }
        int jobOffset { get; set; }
        int testOffset { get; set; }
    }
}
