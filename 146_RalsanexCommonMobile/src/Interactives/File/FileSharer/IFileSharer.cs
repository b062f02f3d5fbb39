using System.Collections.Generic;

namespace Ralsanex.Common.Mobile.Interactives.File.FileSharer
{
    public interface IFileSharer
    {
        void ShareFile(string fileName, byte[] fileData, string chooserMessage);
        void ShareLocalFile(string localFilePath, string chooserMessage);
        void ShareLocalFiles(IEnumerable<string> localFilePaths, string chooserMessage);
    }
}
