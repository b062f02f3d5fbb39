/*
 * Turns file-save problems into a FileSaveStatus and a user message built from resource format
 * strings. IsDirectoryExists checks the target folder before a save. HandleIoException sorts an
 * exception caught during a save, and for access errors it calls
 * GetMessageForUnauthorizedException, which picks a message by looking at the file on disk.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Ralsanex.FastReporter.Common.Properties;

namespace Ralsanex.FastReporter.Common.UI.Controls.Services
{
    public static class IoOperations
    {
        /// <summary>
        /// When the folder exists, it returns true with Successful and an empty message.
        /// </summary>
        public static bool IsDirectoryExists(string fileFullName, out string message, out FileSaveStatus ret)
        {
            message = string.Empty;
            ret = FileSaveStatus.Successful;

            if (Directory.Exists(Path.GetDirectoryName(fileFullName)))
            {
                return true;
            }

            ret = FileSaveStatus.DirectoryNotFoundException;
            message = string.Format(Resources.Message_NoFoundDirectoryOrRemovableDisk, Path.GetDirectoryName(fileFullName));
            return false;
        }

        public static FileSaveStatus HandleIoException(Exception exception, string fileFullName, out string message)
        {
            string fileName = Path.GetFileName(fileFullName);

            // The order of these checks matters: DirectoryNotFoundException and
            // FileNotFoundException derive from IOException, so testing IOException first would
            // give them the disk-full message.
            if (exception is DirectoryNotFoundException)
            {
                message = string.Format(Resources.Message_NoFoundDirectoryOrRemovableDisk, Path.GetDirectoryName(fileFullName));
                return FileSaveStatus.DirectoryNotFoundException;
            }
            if (exception is FileNotFoundException)
            {
                message = string.Format(Resources.Message_NoFoundFile, fileName);
                return FileSaveStatus.FileNotFoundException;
            }
            if (exception is IOException)
            {
                message = string.Format(Resources.Message_DiskFull, Path.GetDirectoryName(fileFullName));
                return FileSaveStatus.IoException;
            }
            // A COMException is reported the same way as an IOException, with the disk-full
            // message and IoException status.
            if (exception is COMException)
            {
                message = string.Format(Resources.Message_DiskFull, Path.GetDirectoryName(fileFullName));
                return FileSaveStatus.IoException;
            }
            if (exception is UnauthorizedAccessException)
            {
                message = GetMessageForUnauthorizedException(fileFullName);
                return FileSaveStatus.UnauthorizedAccessException;
            }
            // Any other exception gets a generic save-failure message and the Exception status.
            message = string.Format(Resources.Message_FailtoSaveFile, Path.GetFileName(fileFullName));
            return FileSaveStatus.Exception;
        }

        private static string GetMessageForUnauthorizedException(string fileFullName)
        {
            // If no file exists at the path, the access problem is blamed on the folder.
            if (!File.Exists(fileFullName))
            {
                return string.Format(Resources.Message_FailToAccessPath, Path.GetDirectoryName(fileFullName));
            }
            // An existing read-only file gets its own message; any other access failure gets the
            // generic save failure plus an access-denied line.
            if ((File.GetAttributes(fileFullName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                return string.Format(Resources.Message_ReadOnlyFileWithName, Path.GetFileName(fileFullName));
            }
            string accessDeniedString = Resources.Message_FailToAccessFileForSave;

            return String.Format(Resources.Message_FailtoSaveFile, Path.GetFileName(fileFullName)) + Environment.NewLine + accessDeniedString;
        }
    }
}
