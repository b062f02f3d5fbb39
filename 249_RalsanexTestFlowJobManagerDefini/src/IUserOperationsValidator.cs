namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// A group of operation validators, one per kind of user action.
    /// </summary>
    public interface IUserOperationsValidator
    {
    }
}
