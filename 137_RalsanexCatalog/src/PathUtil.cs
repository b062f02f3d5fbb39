using System;
using System.IO;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Helper methods for path related operations.
    /// </summary>
    public static class PathUtil
    {
        /// <summary>
        /// Normalize a file path string to a well-known format.
        /// </summary>
        /// <param name="filePath">The path to normalize.</param>
        /// <param name="fileExt">The required file extension appropriate for the path.</param>
        /// <returns>The normalized path.</returns>
        public static string NormalizeFilePath(string filePath, string fileExt)
        {
            if (!string.IsNullOrEmpty(filePath))
            {
                // Trailing dots are removed first, so "report." with "txt" becomes "report.txt"
                // rather than "report..txt".
                filePath = filePath.TrimEnd(new char[] { '.' });

                if (fileExt != null)
                {
                    fileExt = fileExt.TrimEnd(new char[] { '.' });

                    // A null or empty extension, or one made only of dots, leaves the path
                    // unchanged apart from trimming.
                    if (fileExt != string.Empty)
                    {
                        if (!fileExt.StartsWith("."))
                        {
                            fileExt = "." + fileExt;
                        }

                        // The comparison ignores case, so "A.TXT" already counts as ending in
                        // ".txt".
                        if (!filePath.EndsWith(fileExt, StringComparison.OrdinalIgnoreCase))
                        {
                            filePath += fileExt;
                        }
                    }
                }
            }

            return (filePath);
        }

        /// <summary>
        /// This method copies a directory to another directory
        /// <param name="sourceDirName">source directory</param>
        /// <param name="destDirName">destination directory</param>
        /// <param name="copySubDirs">copy also subdirectories</param>
        /// </summary>
        public static bool DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            // Get the subdirectories for the specified directory.
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);

            if (dir.Exists)
            {
                // The subfolder list is read before the destination is created, so copying a
                // folder into one of its own subfolders does not descend into the new copy.
                DirectoryInfo[] dirs = dir.GetDirectories();
                // If the destination directory doesn't exist, create it. 
                if (!Directory.Exists(destDirName))
                    Directory.CreateDirectory(destDirName);

                // Get the files in the directory and copy them to the new location.
                FileInfo[] files = dir.GetFiles();
                foreach (FileInfo file in files)
                {
                    string temppath = Path.Combine(destDirName, file.Name);
                    // Existing files at the destination are overwritten.
                    file.CopyTo(temppath, true);
                }

                // If copying subdirectories, copy them and their contents to new location. 
                if (copySubDirs)
                {
                    foreach (DirectoryInfo subdir in dirs)
                    {
                        string temppath = Path.Combine(destDirName, subdir.Name);
                        DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                    }
                }
                return true;
            }
            else
            {
                // A missing source folder returns false rather than throwing; other input and
                // output errors still throw.
                return false;
            }
        }
    }
}
