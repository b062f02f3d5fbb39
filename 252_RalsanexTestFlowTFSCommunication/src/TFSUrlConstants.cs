/*
 * Builds job manager endpoint templates by appending a fixed path to the server URL; call sites
 * fill the numbered placeholders with string.Format. serverUrl is concatenated as is, so a
 * trailing slash yields a double slash. Example: UploadTestAttachmentFileUrl("S") formatted with
 * job 7 and test 3 gives S/jobmanager/v1/jobs/7/test/3/attachments/uploadurl.
 */
namespace Ralsanex.TestFlow.TFSCommunication
{
    public static class TFSUrlConstants
    {
        internal static string DownloadResultFileUrl(string serverUrl)
        {
            // Four placeholders: the job and test in the path, then the two query values, which
            // are inserted without URL encoding.
            return serverUrl + "/jobmanager/v1/jobs/{0}/test/{1}/result/downloadurl?fileDownloadName={2}&fileName={3}";
        }

        internal static string UploadResultFileUrl(string serverUrl)
        {
            return serverUrl + "/jobmanager/v1/jobs/{0}/test/{1}/result/uploadurl";
        }

        internal static string DownloadConfigurationFileUrl(string serverUrl)
        {
            return serverUrl + "/jobmanager/v1/jobs/{0}/testconfigurations/{1}/downloadurl";
        }

        internal static string DownloadAttachmentFileUrl(string serverUrl)
        {
            return serverUrl + "/jobmanager/v1/jobs/{0}/attachments/{1}/downloadurl";
        }

        internal static string DownloadTestAttachmentFileUrl(string serverUrl)
        {
            return serverUrl + "/jobmanager/v1/jobs/{0}/test/{1}/attachments/{2}/downloadurl";
        }

        internal static string UploadTestAttachmentFileUrl(string serverUrl)
        {
            return serverUrl + "/jobmanager/v1/jobs/{0}/test/{1}/attachments/uploadurl";
        }

        internal static string UploadJobAttachmentFileUrl(string serverUrl)
        {
            return serverUrl + "/jobmanager/v1/jobs/{0}/attachments/uploadurl";
        }
    }
}
