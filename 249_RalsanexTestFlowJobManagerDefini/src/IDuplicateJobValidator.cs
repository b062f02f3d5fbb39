namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Tells whether the current user may go on with duplicating a job.
    /// </summary>
    public interface IDuplicateJobValidator : IUserOperationValidator
    {
    }
}
