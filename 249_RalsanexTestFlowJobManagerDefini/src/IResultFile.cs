namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// A test result file.
    /// </summary>
    public interface IResultFile : IFile
    {
        new IResultFile Copy();
    }
}
