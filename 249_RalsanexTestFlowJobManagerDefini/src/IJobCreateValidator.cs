namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Tells whether the current user may go on with creating a job.
    /// </summary>
    public interface IJobCreateValidator : IUserOperationValidator
    {
    }
}
