/*
 * A job attachment file that adds a logical name and a size to IFile.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface IAttachmentFile : IFile
    {
        string FileLogicalName { get; }
        long FileSize { get; }
    }
}
