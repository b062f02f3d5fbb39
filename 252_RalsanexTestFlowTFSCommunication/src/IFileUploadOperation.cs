/*
 * Declares the upload call; TMResultFileUploadOperation implements it and sends the token as a
 * bearer credential.
 */
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public interface IFileUploadOperation
    {
        IUploadResult Upload(ITFSCommunicationInput uploadInput, string serverSessionToken);
    }
}
