namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Tells whether the current user may go on with downloading a job from the server.
    /// </summary>
    public interface IDownloadJobValidator : IUserOperationValidator
    {
    }
}
