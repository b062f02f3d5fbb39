/*
 * Points attachment uploads at the test-level endpoint by overriding only the URL.
 */
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public class TestAttachmentFileUploadOperation : AttachmentFileUploadOperation
    {
        /// <summary>
        /// Returns url based on the input given.
        /// </summary>
        protected override string GetUploadUrl(ITFSCommunicationInput input)
        {
            // Uses the TFSServer entry; for example, server S, job 7 and test 3 give
            // S/jobmanager/v1/jobs/7/test/3/attachments/uploadurl.
            return string.Format(TFSUrlConstants.UploadTestAttachmentFileUrl(input.ServerList[ServerNames.TFSServer]), input.JobId, input.TestId);
        }
    }
}
