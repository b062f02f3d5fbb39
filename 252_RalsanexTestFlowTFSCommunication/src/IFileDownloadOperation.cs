/*
 * Declares one download call that takes a communication input and a session token.
 */
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public interface IFileDownloadOperation
    {
        IDownloadResult Download(ITFSCommunicationInput downloadInput, string serverSessionToken);
    }
}
