/*
 * Writes a byte array to a file path after two checks through IoHelper on the file's directory:
 * write permission, then room for the content length. Failing either check throws rather than
 * returning false, so true is the only value ever returned.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.Properties;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    /// <summary>
    /// Provides static functionalities associated with reports
    /// </summary>
    public static class ApplicationReports
    {
        /// <summary>
        /// Saves the file.
        /// </summary>
        /// <param name="fileContent">Content of the file.</param>
        /// <param name="fileName">Name of the file.</param>
        public static bool SaveFile(byte[] fileContent, string fileName)
        {
            var directoryName = Path.GetDirectoryName(fileName);
            if (IoHelper.HasWritePermissionOnDir(directoryName))
            {
                if (IoHelper.CheckAvailableSize(directoryName, fileContent.Length,
                    out var occupiedSpaceInMB, out var occupiedSpaceB))
                {
                    Save(fileContent, fileName);
                }
                else
                {
                    // The two sizes the space check reports fill the format placeholders of the
                    // resource message.
                    throw new SpaceNotAvailableException(string.Format(
                        Resources.Message_NotEnoughSpaceAvailable,
                        occupiedSpaceInMB,occupiedSpaceB));
                }
            }
            else
            {
                throw new UnauthorizedAccessException();
            }

            return true;
        }

        private static void Save(byte[] fileContent, string fileName)
        {
            // FileMode.Create replaces an existing file of that name or creates a new one, and the
            // using block closes the stream even if Write throws.
            using (var fileStream = new FileStream(fileName, FileMode.Create))
            {
                fileStream.Write(fileContent, 0, fileContent.Length);
            }
        }
    }
}
