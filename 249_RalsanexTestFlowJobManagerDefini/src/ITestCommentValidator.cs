namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Tells whether the current user may go on with commenting a test.
    /// </summary>
    public interface ITestCommentValidator : IUserOperationValidator
    {
    }
}
