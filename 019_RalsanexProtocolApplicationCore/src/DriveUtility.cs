/*
 * Static helpers for the media-selection screens: they turn drive lists into display text, read
 * file size and read-only state, open files in an external viewer and gather files by a list of
 * extensions. They also pick a working directory, choosing between the selected removable drive
 * and an internal flash directory. Failures in opening or gathering files are shown in a
 * keypad-navigable message box, after any open boxes are closed, and are not thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Application.Core.Properties;

namespace Ralsanex.Protocol.Application.Core
{
    public static class DriveUtility
    {
        public const string HTML_FILE_EXTENSION = "html";

        public const string PDF_FILE_EXTENSION = "pdf";

        public const string TXT_FILE_EXTENSION = "txt";

        public const string JPG_FILE_EXTENSION = "jpg";

        public const string GIF_FILE_EXTENSION = "gif";

        public const string BMP_FILE_EXTENSION = "bmp";

        public const string PNG_FILE_EXTENSION = "png";

        public const string CONFIGURATION_DIRECTORY = "Configuration";

        public const string CONFIGURATION_FILE_EXTENSION = "cfgt";

        public const string IMAGES_DIRECTORY = "Images";

        public const string REPORTS_DIRECTORY = "Reports";  

        /// <summary>
        /// Creates a list of the drive names to be shown on the list boxes and front panel
        /// </summary>
        /// <returns>Returns drives names</returns>
        public static IList<string> GetMediaSelectorList(List<DriveDetails> drives)
        {
            // Keeps the order of the drives; an empty list gives an empty result.
            return drives.Select(driveDetails => driveDetails.Text).ToList();
        }

        //Gets the removable drive text to be shown on the ListBox and front panel
        public static string GetRemovableDriveText(DriveInfo driveInfo)
        {
            return LanguageResources.RemovableDiskUsb + " " + driveInfo.Name;
        }

        public static bool IsFileReadOnly(string fileName)
        {
            FileInfo fileInfo = new FileInfo(fileName);
            return fileInfo.IsReadOnly;
        }

        public static long GetFileSize(string filePath)
        {
            // A missing file yields 0, the same as an empty file, so size alone cannot tell the
            // two apart.
            if (File.Exists(filePath))
            {
                FileInfo fi = new FileInfo(filePath);
                long fileSize = fi.Length;

                return fileSize;
            }

            return 0;
        }

        public static void OpenFile(string fullFileName)
        {
            if (File.Exists(fullFileName))
            {
                // Disposing the Process object at the end of the using block releases only this
                // handle; the started viewer keeps running.
                using (Process fileViewer = new Process {StartInfo = {FileName = fullFileName, WindowStyle = ProcessWindowStyle.Maximized}})
                {
                    fileViewer.Start();
                }
            }
            else
            {
                // Closes any message box already open, so the not-found error is the only one
                // showing.
                MessageBox.CloseAll();
                MessageBox.ShowWithKeypadNavigation(LanguageResources.FileNotFound, LanguageResources.CannotOpenFile, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Splits searchPatterns on the separator and searches the top level once per extension,
        /// e.g. "pdf;txt" with ';' searches "*.pdf" then "*.txt" and appends the results in that
        /// order.
        /// </summary>
        public static FileInfo[] GetFiles(DirectoryInfo dir, string searchPatterns, params char[] separator)
        {
            ArrayList filesList = new ArrayList();
            string[] splitPatterns = searchPatterns.Split(separator);
            try
            {
                foreach (string ext in splitPatterns)
                {
                    // Skips the empty segments that doubled or trailing separators produce. An
                    // extension listed twice adds its files twice.
                    if (ext.Length != 0)
                    {
                        filesList.AddRange(dir.GetFiles(string.Format("{0}{1}", "*.", ext), SearchOption.TopDirectoryOnly));
                    }
                }
            }
            catch (Exception ex)
            {
                // Files found before the failure stay in filesList, so the returned array can be
                // partial.
                Guard.Warn(ex);
                MessageBox.CloseAll();
                MessageBox.ShowWithKeypadNavigation(LanguageResources.ErrorWhileGettingFile, LanguageResources.ErrorOccurredTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
            return (FileInfo[])filesList.ToArray(typeof(FileInfo));
        }

        /// <summary>
        /// Uses the selected drive's root only while that drive is removable and its root still
        /// exists. A USB stick pulled out after selection, or any non-removable selection, falls
        /// back to internalFlashDirectory.
        /// </summary>
        public static DirectoryInfo GetCurrentDriveDirectoryInfo(IDbDriveDetailsModel currentSelectedDrive, string internalFlashDirectory)
        {
            DirectoryInfo dir;
            //Check if usb drive is not removed
            if (currentSelectedDrive.DriveType.Value == DriveType.Removable && Directory.Exists(currentSelectedDrive.RootDirectoryFullName.Value))
            {
                dir = new DirectoryInfo(currentSelectedDrive.RootDirectoryFullName.Value);
            }
            else
            {
                dir = new DirectoryInfo(internalFlashDirectory);
            }
            return dir;
        }
    }
}
