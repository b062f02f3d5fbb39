using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonResources = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    /// <summary>
    /// File system checks shared by the program's save, export and import paths: write
    /// permission, free space, existing files, and the shared documents folders.
    /// </summary>
    public static class IoHelper
    {
        /// <summary>
        /// The user-files folder under shared documents: the company folder for 64-bit installs and
        /// for PC or FTB-1 platforms, the program's own folder otherwise; Personal when it is missing.
        /// </summary>
        public static string GetUserFilePath(bool isFr64Bit, bool onPcOrFtb1)
        {
            string sharedDocsPath = GetSharedDocsFolder();
            if (!string.IsNullOrEmpty(sharedDocsPath))
            {
                string userFilesFolder = Path.Combine(sharedDocsPath, isFr64Bit || onPcOrFtb1 ? "DORLEREX\\User Files" : "FastReporter3\\User Files");
                if (Directory.Exists(userFilesFolder))
                {
                    return userFilesFolder;
                }
            }

            return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        /// <summary>
        /// The shared (common) documents folder.
        /// </summary>
        public static string GetSharedDocsFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
        }

        /// <summary>
        /// Whether a file can be written in the directory of the path (the path itself when it is a
        /// directory): a probe file is created and removed.
        /// </summary>
        public static bool HasWritePermissionOnDir(string path)
        {
            try
            {
                string directory = Directory.Exists(path) ? path : Path.GetDirectoryName(path);
                if (string.IsNullOrEmpty(directory) || !Directory.Exists(directory))
                {
                    return false;
                }

                string probe = Path.Combine(directory, Path.GetRandomFileName());
                using (File.Create(probe, 1, FileOptions.DeleteOnClose))
                {
                }

                return true;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            catch (IOException)
            {
                return false;
            }
        }

        /// <summary>
        /// Free bytes on the drive holding the path.
        /// </summary>
        public static long GetFreeSpaceOnDriveInBytes(string path)
        {
            string root = Path.GetPathRoot(Path.GetFullPath(path));
            return new DriveInfo(string.IsNullOrEmpty(root) ? "/" : root).AvailableFreeSpace;
        }

        /// <summary>
        /// The total size of the files that exist among the paths.
        /// </summary>
        public static long GetTotalSizeInBytes(List<string> filePaths)
        {
            return filePaths.Where(File.Exists).Sum(p => new FileInfo(p).Length);
        }

        /// <summary>
        /// Whether the drive of the directory has room for the bytes asked; the size asked is
        /// handed back in MB and bytes for the message.
        /// </summary>
        public static bool CheckAvailableSize(string directoryName, long requiredBytes, out double requiredSpaceInMB, out long requiredSpaceInBytes)
        {
            requiredSpaceInBytes = requiredBytes;
            requiredSpaceInMB = Math.Round(requiredBytes / (1024.0 * 1024.0), 2);
            return GetFreeSpaceOnDriveInBytes(directoryName) >= requiredBytes;
        }

        /// <summary>
        /// Whether the drive of the path has room for a save (at least 1 MB free); otherwise the
        /// user is told and false is returned.
        /// </summary>
        public static bool ValidateSpaceBeforeSaveAsOperation(IWin32Window owner, string path)
        {
            const long minimumBytes = 1024 * 1024;
            if (GetFreeSpaceOnDriveInBytes(path) >= minimumBytes)
            {
                return true;
            }

            MessageBox.Show(owner, string.Format(CultureInfo.CurrentCulture, CommonResources.Message_NotEnoughSpaceAvailable, 1, minimumBytes),
                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        /// <summary>
        /// Whether the file exists and is to be kept: when asked to, the user chooses to replace
        /// it (false) or to keep it (true).
        /// </summary>
        public static bool IsFileAlreadyExists(string filePath, bool askToReplace, IWin32Window owner)
        {
            if (!File.Exists(filePath))
            {
                return false;
            }

            if (!askToReplace)
            {
                return true;
            }

            var answer = MessageBox.Show(owner, string.Format(CultureInfo.CurrentCulture, CommonResources.FileAlreadyExists, filePath),
                Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            return answer != DialogResult.Yes;
        }
    }
}
