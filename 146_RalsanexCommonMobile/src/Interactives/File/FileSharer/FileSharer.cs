/*
 * Hands files to the platform share sheet through Xamarin.Essentials, using the chooser message as
 * the request title. ShareFile first has the file manager write the bytes to a temporary file,
 * then shares that path.
 */
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;

namespace Ralsanex.Common.Mobile.Interactives.File.FileSharer
{
    public class FileSharer : IFileSharer
    {
        private readonly IFileManager _fileManager;

        public FileSharer(IFileManager fileManager)
        {
            _fileManager = fileManager;
        }

        public void ShareFile(string fileName, byte[] fileData, string chooserMessage)
        {
            ShareLocalFile(_fileManager.CreateTemporaryFile(fileName, fileData), chooserMessage);
        }

        public void ShareLocalFile(string localFilePath, string chooserMessage)
        {
            Share.RequestAsync(new ShareFileRequest(chooserMessage, new ShareFile(localFilePath)));
        }

        public void ShareLocalFiles(IEnumerable<string> localFilePaths, string chooserMessage)
        {
            // Each path becomes one entry in a single multi-file request.
            Share.RequestAsync(new ShareMultipleFilesRequest(chooserMessage, localFilePaths.Select(filePath => new ShareFile(filePath))));
        }
    }
}
