namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Tells whether the current user may go on with uploading a job to the server.
    /// </summary>
    public interface IUploadJobValidator : IUserOperationValidator
    {
    }
}
