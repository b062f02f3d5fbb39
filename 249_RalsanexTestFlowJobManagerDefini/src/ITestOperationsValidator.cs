namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// This interface defines the validation for create test, update test and test comments.
    /// </summary>
    public interface ITestOperationsValidator : IUserOperationsValidator
    {
        /// <summary>
        /// Groups the validators for creating, deleting and commenting on tests.
        /// </summary>
        ICreateTestValidator CreateTestValidator { get; }

        IDeleteTestValidator DeleteTestValidator { get; }

        ITestCommentValidator TestCommentValidator { get; }       
    }
}
