/*
 * Reuses AttachmentFileDownloadOperation unchanged under a name for test attachments.
 */
namespace Ralsanex.TestFlow.TFSCommunication
{
    public class TestAttachmentFileDownloadOperation : AttachmentFileDownloadOperation
    {
    }
}
