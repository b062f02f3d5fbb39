/*
 * Groups per-operation validators for job creation, deletion, property editing, comments,
 * duplication and export, on top of the members inherited from IUserOperationsValidator.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface IJobOperationsValidator : IUserOperationsValidator
    {
        IJobCreateValidator JobCreateValidator { get; }
        IDeleteJobValidator DeleteJobValidator { get; }
        IEditPropertyValidator EditPropertyValidator { get; }
        IJobCommentValidator JobCommentValidator { get; }
        IDuplicateJobValidator DuplicateJobValidator { get; }
        IExportJobValidator ExportJobValidator { get; }
        
    }
}
