namespace Ralsanex.Common.Mobile.Interactives.File
{
    /// <summary>
    /// Writes files in the app's temporary and documents folders and returns their paths.
    /// </summary>
    public interface IFileManager
    {
        string CreateTemporaryFile(string fileName);
        string CreateTemporaryFile(string fileName, string text);
        string CreateTemporaryFile(string fileName, byte[] bytes);
        string CreateDocumentsFile(string fileName, string text, string subPath = "");
        string CreateDocumentsFile(string fileName, byte[] bytes, string subPath = "");
        void ClearTemporaryFolder();
    }
}
