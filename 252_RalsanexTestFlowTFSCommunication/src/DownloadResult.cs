/*
 * Carries one flag, set by the constructor, telling whether a file download succeeded.
 */
namespace Ralsanex.TestFlow.TFSCommunication
{
    public class DownloadResult : IDownloadResult
    {
        public DownloadResult(bool isFileDownloaded)
        {
            IsFileDownloaded = isFileDownloaded;
        }

        public bool IsFileDownloaded { get; set; }
    }
}
