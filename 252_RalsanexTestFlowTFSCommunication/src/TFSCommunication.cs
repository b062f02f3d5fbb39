/*
 * Bundles one download operation and one upload operation behind ITFSCommunication, so callers
 * reach both through a single object.
 */
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.TFSCommunication
{
    /// <summary>
    /// Used for Upload, Download operations.
    /// </summary>
    public class TFSCommunication : ITFSCommunication
    {
        /// <summary>
        /// Each operation is stored exactly as passed, null included; the private setters keep them
        /// fixed after construction.
        /// </summary>
        public TFSCommunication(IFileDownloadOperation fileDownloadOperation, IFileUploadOperation fileUploadOperation)
        {
            FileDownloadOperation = fileDownloadOperation;
            FileUploadOperation = fileUploadOperation;
        }

        public IFileDownloadOperation FileDownloadOperation { get; private set; }

        public IFileUploadOperation FileUploadOperation { get; private set; }
    }
}
