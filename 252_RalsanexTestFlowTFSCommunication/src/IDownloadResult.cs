/*
 * Declares a download outcome that exposes only the read-only IsFileDownloaded flag.
 */
namespace Ralsanex.TestFlow.TFSCommunication
{
    public interface IDownloadResult
    {
        bool IsFileDownloaded { get;}
    }
}
