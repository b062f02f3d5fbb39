namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Tells whether the current user may go on with deleting a job.
    /// </summary>
    public interface IDeleteJobValidator : IUserOperationValidator
    {
    }
}
