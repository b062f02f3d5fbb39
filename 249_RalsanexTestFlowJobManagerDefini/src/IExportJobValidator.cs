namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Tells whether the current user may go on with exporting a job.
    /// </summary>
    public interface IExportJobValidator : IUserOperationValidator
    {
    }
}
