/*
 * Exposes the file download and upload operations as read-only properties.
 */
namespace Ralsanex.TestFlow.TFSCommunication
{
    public interface ITFSCommunication
    {
        IFileDownloadOperation FileDownloadOperation { get; }
        IFileUploadOperation FileUploadOperation { get; }
    }
}
