namespace Ralsanex.TestFlow.JobManager.Client
{
    using System.IO;
    using Definitions;

    /// <summary>
    /// Copies a job's configuration and attachment files into the job's folder on disk, under the file's own name.
    /// </summary>
    public sealed class JobFileCopyUtility : IJobFileCopyUtility
    {
        public bool CopyConfigFile(IConfigurationFile jobEntity, string sourceFilePath, string destinationPath)
        {
            return CopyFile(jobEntity, sourceFilePath, destinationPath);
        }

        public bool CopyAttachmentFile(IAttachmentFile jobEntity, string sourceFilePath, string destinationPath)
        {
            return CopyFile(jobEntity, sourceFilePath, destinationPath);
        }

        public IJobFileCopyUtility Copy()
        {
            return new JobFileCopyUtility();
        }

        private static bool CopyFile(IFile jobEntity, string sourceFilePath, string destinationPath)
        {
            if (string.IsNullOrEmpty(sourceFilePath) || !File.Exists(sourceFilePath))
            {
                return false;
            }

            Directory.CreateDirectory(destinationPath);
            var destinationFile = Path.Combine(destinationPath, Path.GetFileName(jobEntity.FileName));
            if (Path.GetFullPath(sourceFilePath) != Path.GetFullPath(destinationFile))
            {
                File.Copy(sourceFilePath, destinationFile, true);
            }

            return true;
        }
    }
}
