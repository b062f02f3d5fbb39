/*
 * Copies a job's configuration or attachment file from a source path to a destination path,
 * returning a bool; copyable through ICopy of its own type.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface IJobFileCopyUtility : ICopy<IJobFileCopyUtility>
    {
        bool CopyConfigFile(IConfigurationFile jobEntity, string sourceFilePath, string destinationPath);
        bool CopyAttachmentFile(IAttachmentFile jobEntity, string sourceFilePath, string destinationPath);
    }
}
