using System;
using System.IO;
using System.Linq;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public class CommonUtils
    {
        public static readonly string TestResultFolder = "TestResults";
        public static readonly string ConfigurationsFolder = "Configurations";
        public static readonly string AttachmentsFolder = "Attachments";
        public static readonly string TestAttachmentsFolder = "TestAttachments";
        public static readonly string TempFolder = "Temp";

        /// <summary>
        /// Get Test Result File Path
        /// </summary>
        /// <param name="fileName"> File Name</param>
        /// <param name="localPath"> Local Folder Path</param>
        /// <param name="jobId">Job Id</param>
        /// <returns>File Path</returns>
        public static string GetTestResultFilePath(string fileName, string localPath, string jobId)
        {
            string filePath = string.Empty;
            try
            {
                // Folder layout is <localPath>/<jobId>/TestResults. Path.Combine throws on null or
                // invalid path characters, which the catch turns into an empty return.
                string path = Path.Combine(Path.Combine(localPath, jobId), TestResultFolder);

                if (!string.IsNullOrEmpty(fileName))
                {
                    // Only the last path segment is kept, so "C:\src\log.txt" resolves to
                    // "<localPath>\<jobId>\TestResults\log.txt".
                    var fName = Path.GetFileName(fileName);
                    filePath = Path.Combine(path, fName);
                }
            }
            catch (Exception)
            {
            }
            return filePath;
        }

        /// <summary>
        /// Get Test Result Folder Path
        /// </summary>
        /// <param name="localPath"> Local Folder Path</param>
        /// <param name="jobId">Job Id</param>
        /// <returns>Folder Path</returns>
        public static string GetTestResultFolderPath(string localPath, string jobId)
        {
            // Returns an empty string instead of throwing when localPath or jobId is null or holds
            // invalid characters.
            string path = string.Empty;
            try
            {
                path = Path.Combine(Path.Combine(localPath, jobId), TestResultFolder);
            }
            catch (Exception)
            {
            }
            return path;
        }

        /// <summary>
        /// Create Test Result Folder
        /// </summary>
        /// <param name="localPath">Local Folder Path</param>
        /// <param name="jobId">Job Id</param>
        public static bool CreateTestResultFolder(string localPath, string jobId)
        {
            try
            {
                // An empty path from a failed combine makes CreateDirectory throw, so the method
                // reports false.
                string path = GetTestResultFolderPath(localPath, jobId);

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Get the file and copy it to the Test Results directory
        /// </summary>
        /// <param name="fileName">fileName</param>
        /// <param name="localPath">localPath</param>
        /// <param name="sourceFilePath">sourceFilePath</param>
        /// <param name="jobId">jobId</param>
        public static void CopyFileToTestResultsFolder(string fileName, string localPath, string sourceFilePath, string jobId)
        {
            try
            {
                // Unlike the path getters, fileName is used as given here, so a relative name with
                // folders lands in a subfolder that is not created.
                string folderpath = Path.Combine(Path.Combine(localPath, jobId), TestResultFolder);
                string destinationFilePath = Path.Combine(folderpath, fileName);
                if (!Directory.Exists(folderpath))
                {
                    Directory.CreateDirectory(folderpath);
                }

                // Copying a file onto itself throws, so the copy is skipped when source and
                // destination match as plain strings. Any failure is swallowed and the caller gets
                // no signal.
                if (sourceFilePath != destinationFilePath)
                {
                    File.Copy(sourceFilePath, destinationFilePath, true);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Get Configuration Folder Path
        /// </summary>
        /// <param name="localPath"></param>
        /// <param name="jobId"></param>
        /// <returns>Folder Path</returns>
        public static string GetConfigurationFolderPath(string localPath, string jobId)
        {
            string filePath = string.Empty;
            try
            {
                // An empty string is returned only when Path.Combine throws.
                return Path.Combine(Path.Combine(localPath, jobId), ConfigurationsFolder);
            }
            catch (Exception)
            {
            }
            return filePath;
        }

        /// <summary>
        /// Get Folder Path
        /// </summary>
        /// <param name="localPath"></param>
        /// <param name="jobId"></param>
        /// <param name="folderName"></param>      
        /// <returns>Folder Path</returns>
        private static string GetFolderPath(string localPath, string jobId, string folderName)
        {
            string folderPath = string.Empty;
            try
            {
                // Shared by the configuration and attachment helpers so every job folder follows
                // <localPath>/<jobId>/<folderName>.
                return Path.Combine(Path.Combine(localPath, jobId), folderName);
            }
            catch (Exception)
            {
            }

            return folderPath;
        }

        /// <summary>
        /// Get Configuration File Path
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="localPath"></param>
        /// <param name="jobId"></param>
        /// <returns>Configuration File Path</returns>
        public static string GetConfigurationFilePath(string fileName, string localPath, string jobId)
        {
            string filePath = string.Empty;
            try
            {
                string folderpath = GetFolderPath(localPath, jobId, ConfigurationsFolder);

                if (!string.IsNullOrEmpty(fileName))
                {
                    // The directory part of fileName is dropped so the file always sits directly
                    // in the Configurations folder.
                    var fName = Path.GetFileName(fileName);
                    filePath = Path.Combine(folderpath, fName);
                }
            }
            catch (Exception)
            {
            }

            return filePath;
        }

        /// <summary>
        /// Get Attachment File Path in local directory
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="localPath"></param>
        /// <param name="jobId"></param>
        /// <returns>Attachment File Path</returns>
        public static string GetAttachmentFilePath(string fileName, string localPath, string jobId)
        {
            string filePath = string.Empty;
            try
            {
                string folderpath = GetFolderPath(localPath, jobId, AttachmentsFolder);

                if (!string.IsNullOrEmpty(fileName))
                {
                    // Same rule as the configuration path: only the file name is kept, placed
                    // under Attachments.
                    var fName = Path.GetFileName(fileName);
                    filePath = Path.Combine(folderpath, fName);
                }
            }
            catch (Exception)
            {
            }

            return filePath;
        }

        /// <summary>
        /// Create Configuration Folder
        /// </summary>
        /// <param name="localPath"></param>
        /// <param name="jobId"></param>
        public static bool CreateConfigurationFolder(string localPath, string jobId)
        {
            // Returns false on any IO or path failure rather than throwing.
            return CreateFolder(localPath, jobId, ConfigurationsFolder);
        }

        /// <summary>
        /// Create Folder
        /// </summary>
        /// <param name="localPath"></param>
        /// <param name="jobId"></param>
        /// <param name="folder"></param>
        private static bool CreateFolder(string localPath, string jobId, string folder)
        {
            try
            {
                // CreateDirectory is a no-op on an existing folder, so the Exists check only
                // avoids a redundant call.
                string folderPath = GetFolderPath(localPath, jobId, folder);

                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Create Attachment Folder
        /// </summary>
        /// <param name="localPath"></param>
        /// <param name="jobId"></param>
        public static bool CreateAttachmentFolder(string localPath, string jobId)
        {
            return CreateFolder(localPath, jobId, AttachmentsFolder);
        }

        /// <summary>
        /// Create Test Attachment Folder
        /// </summary>
        /// <param name="localPath"></param>
        /// <param name="jobId"></param>
        /// <param name="testId"></param>
        public static bool CreateTestAttachmentFolder(string localPath, string jobId, string testId)
        {
            try
            {
                // Test attachments nest one level deeper:
                // <localPath>/<jobId>/TestAttachments/<testId>.
                string path = GetTestAttachmentFolderPath(localPath, jobId, testId);

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Get Test Attachment File Path
        /// </summary>
        /// <param name="fileName">File Name</param>
        /// <param name="localPath">Local Folder Path</param>
        /// <param name="jobId">Job Id</param>
        /// <param name="testId">Test Id</param>
        /// <returns>File Path</returns>
        public static string GetTestAttachmentFilePath(string fileName, string localPath, string jobId, string testId)
        {
            string filePath = string.Empty;
            try
            {
                // Null or empty fileName yields an empty string before any folder path is built.
                if (string.IsNullOrEmpty(fileName))
                    return string.Empty;
                var path = GetTestAttachmentFolderPath(localPath, jobId, testId);

                var fName = Path.GetFileName(fileName);
                filePath = Path.Combine(path, fName);
            }
            catch (Exception)
            {
            }
            return filePath;
        }

        /// <summary>
        /// Clean Up Older Directories
        /// </summary>
        /// <param name="directoryPath"></param>
        /// <param name="noOfDirectoriesToSkip"></param>
        public static void CleanUpOlderDirectories(string directoryPath, int noOfDirectoriesToSkip)
        {
            try
            {
                if (Directory.Exists(directoryPath))
                {
                    // Newest folders by last write time are kept. With 5 subfolders and
                    // noOfDirectoriesToSkip 2, the 3 oldest are processed. A value of 0 or less
                    // processes every folder.
                    var parentDirectories = new DirectoryInfo(directoryPath).GetDirectories().OrderByDescending(x => x.LastWriteTime).Skip(noOfDirectoriesToSkip);
                    foreach (DirectoryInfo parentDir in parentDirectories)
                    {
                        // The folder is deleted only after all its contents were removed; a
                        // partial failure leaves it in place.
                        if (parentDir.Empty())
                        {
                            try
                            {
                                // Non-recursive Delete throws if something new appeared after
                                // emptying; the error is ignored so the loop continues with the
                                // next folder.
                                parentDir.Delete();
                            }
                            catch
                            {
                                //do nothing
                            }
                        }
                    }
                }
            }
            catch
            {
                //do nothing
            }
        }

        /// <summary>
        /// Get Test Attachment folder path
        /// </summary>
        /// <param name="localPath"></param>
        /// <param name="jobId"></param>
        /// <param name="testId"></param>
        /// <returns>Test Attachment folder path</returns>
        public static string GetTestAttachmentFolderPath(string localPath, string jobId, string testId)
        {
            string filePath = string.Empty;
            try
            {
                // testId is appended last, giving one attachment folder per test inside the job.
                filePath = Path.Combine(Path.Combine(Path.Combine(localPath, jobId), TestAttachmentsFolder), testId);
            }
            catch (Exception)
            {
            }
            return filePath;
        }
    }
}
