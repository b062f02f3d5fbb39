namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Tells whether the current user may go on with creating a test.
    /// </summary>
    public interface ICreateTestValidator : IUserOperationValidator
    {
    }
}
