/*
 * Writes bytes or UTF-8 text to files and can empty the temporary area, while platform subclasses
 * supply the two base folders. Each temporary file lands in its own randomly named folder under
 * the temporary path, and documents files go into an optional subfolder of the documents path.
 * Both routes end in CreateFile, which returns the full path written. ClearTemporaryFolder removes
 * the folders and files those temporary calls leave behind.
 */
using System;
using System.IO;
using System.Text;
using Xamarin.Forms.Internals;

namespace Ralsanex.Common.Mobile.Interactives.File
{
    public abstract class FileManager : IFileManager
    {
        #region Create files

        public string CreateTemporaryFile(string fileName)
        {
            var path = GetRandomTemporaryDirectoryPath();
            return CreateFile(fileName, path, new byte[]{});
        }

        public string CreateTemporaryFile(string fileName, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            var path = GetRandomTemporaryDirectoryPath();
            return CreateFile(fileName, path, bytes);
        }

        public string CreateTemporaryFile(string fileName, byte[] bytes)
        {
            var path = GetRandomTemporaryDirectoryPath();
            return CreateFile(fileName, path, bytes);
        }

        public string CreateDocumentsFile(string fileName, string text, string subPath = "")
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            var path = GetSubDocumentsDirectoryPath(subPath);
            return CreateFile(fileName, path, bytes);
        }

        public string CreateDocumentsFile(string fileName, byte[] bytes, string subPath = "")
        {
            var path = GetSubDocumentsDirectoryPath(subPath);
            return CreateFile(fileName, path, bytes);
        }

        private string GetSubDocumentsDirectoryPath(string subPath)
        {
            // An empty subPath leaves the documents path unchanged.
            return Path.Combine(GetDocumentsDirectoryPath(), subPath);
        }

        private static string CreateFile(string fileName, string directoryPath, byte[] bytes)
        {
            // Creating a folder that already exists does nothing, so repeated writes to one
            // documents subfolder work, and a file with the same name there is overwritten.
            Directory.CreateDirectory(directoryPath);
            var sanitizedFileName = SanitizeFileName(fileName);
            var filePath = Path.Combine(directoryPath, sanitizedFileName);
            System.IO.File.WriteAllBytes(filePath, bytes);
            return filePath;
        }

        private static string SanitizeFileName(string fileName)
        {
            char[] invalids = { '<', '>', ':', '"', '/', '\\', '|', '?', '*' };
            // Each invalid character becomes one underscore, so "a/b:c.txt" gives "a_b_c.txt" and
            // "a<>b" gives "a__b".
            return String.Join("_", fileName.Split(invalids));
        }

        private string GetRandomTemporaryDirectoryPath()
        {
            var temporaryDirectory = GetTemporaryDirectoryPath();
            var randomExportFolderName = GetRandomDirectoryName();
            return Path.Combine(temporaryDirectory, randomExportFolderName);
        }

        private static string GetRandomDirectoryName()
        {
            var randomFileName = Path.GetRandomFileName();
            // GetRandomFileName returns an eight-character name with a three-character extension,
            // and dropping the extension leaves the folder name.
            return Path.GetFileNameWithoutExtension(randomFileName);
        }

        protected abstract string GetTemporaryDirectoryPath();

        protected abstract string GetDocumentsDirectoryPath();
        #endregion

        #region Clear temporary folder

        public void ClearTemporaryFolder()
        {
            // Only the folder's contents are removed, so the temporary folder itself stays, and
            // subfolders are deleted with everything inside them.
            var folder = new DirectoryInfo(GetTemporaryDirectoryPath());
            if (folder.Exists)
            {
                folder.EnumerateFiles()
                    .ForEach(file => file.Delete());
                folder.EnumerateDirectories()
                    .ForEach(directory => directory.Delete(true));
            }
        }
        #endregion
    }
}
