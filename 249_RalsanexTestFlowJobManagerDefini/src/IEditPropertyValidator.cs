namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Tells whether the current user may go on with editing a job property.
    /// </summary>
    public interface IEditPropertyValidator : IUserOperationValidator
    {
    }
}
