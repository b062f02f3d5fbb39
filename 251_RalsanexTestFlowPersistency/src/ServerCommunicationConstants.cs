/*
 * Builds the queue service URLs for one job: each method joins the server base URL with a fixed
 * "/queue/v1/jobs/{jobId}/..." path for a publish, consume, download or upload step. The consume
 * and download-data builders also append the given key/value pairs as a query string.
 */
using System.Collections.Generic;

namespace Ralsanex.TestFlow.Persistency
{
    internal static class ServerCommunicationConstants
    {
        internal static string PublishJobUrl(string serverUrl, string jobId)
        {
            // serverUrl is concatenated into the format string before formatting, and only the
            // "{0}" placeholder is filled with jobId; a trailing slash on serverUrl is kept, which
            // gives "//queue" in the result.
            return string.Format( serverUrl + "/queue/v1/jobs/{0}/publish/job", jobId);
        }

        internal static string PublishTestUrl(string serverUrl, string jobId)
        {
            return string.Format( serverUrl + "/queue/v1/jobs/{0}/publish/test", jobId);
        }

        internal static string ConsumeJobUrl(string serverUrl, string jobId, List<KeyValuePair<string, string>> parameters)
        {
            var url = string.Format( serverUrl + "/queue/v1/jobs/{0}/consume/job", jobId);
            var par = "?";
            // Each pair is written as key=value followed by "&", with keys and values added as
            // given. For [("startIndex","0"),("count","10")] the URL ends
            // "consume/job?startIndex=0&count=10&", and an empty list leaves only "?".
            foreach (KeyValuePair<string, string> p in parameters)
            {
                par = par + p.Key + "=" + p.Value + "&";
            }

            url = url + par;
            return url;
        }

        internal static string ConsumeTestUrl(string serverUrl, string jobId, List<KeyValuePair<string, string>> parameters)
        {
            var url = string.Format( serverUrl + "/queue/v1/jobs/{0}/consume/test", jobId);
            var par = "?";
            foreach (KeyValuePair<string, string> p in parameters)
            {
                par = par + p.Key + "=" + p.Value + "&";
            }

            url = url + par;
            return url;
        }

        internal static string DownloadJobInitUrl(string serverUrl, string jobId)
        {
            return string.Format( serverUrl + "/queue/v1/jobs/{0}/download/init", jobId);
        }

        internal static string DownloadJobDataUrl(string serverUrl, string jobId, List<KeyValuePair<string, string>> parameters)
        {
            // Same query building as the consume URLs, so this URL also always ends in "?" or "&".
            var url = string.Format( serverUrl + "/queue/v1/jobs/{0}/download/data", jobId);
            var par = "?";
            foreach (KeyValuePair<string, string> p in parameters)
            {
                par = par + p.Key + "=" + p.Value + "&";
            }

            url = url + par;
            return url;
        }
        internal static string DownloadJobCompleteUrl(string serverUrl, string jobId)
        {
            return string.Format( serverUrl + "/queue/v1/jobs/{0}/download/complete", jobId);
        }

        internal static string UploadNewJobUrl(string serverUrl, string jobId)
        {
            return string.Format(serverUrl + "/queue/v1/jobs/{0}/upload/data", jobId);
        }

        internal static string UploadNewJobInitUrl(string serverUrl, string jobId)
        {
            return string.Format(serverUrl + "/queue/v1/jobs/{0}/upload/init", jobId);
        }

        internal static string UploadNewJobCompleteUrl(string serverUrl, string jobId)
        {
            return string.Format(serverUrl + "/queue/v1/jobs/{0}/upload/complete", jobId);
        }
    }
}
