namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Tells whether the current user may go on with commenting a job.
    /// </summary>
    public interface IJobCommentValidator : IUserOperationValidator
    {
    }
}
