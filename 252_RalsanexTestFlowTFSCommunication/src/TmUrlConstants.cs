/*
 * Builds REST URL templates by appending a fixed path to the TM server base URL; callers then fill
 * the {0}, {1} and {2} placeholders with string.Format. The base is concatenated directly, so a
 * base ending in "/" gives "//" in the path.
 */
namespace Ralsanex.TestFlow.TFSCommunication
{
    public static class TmUrlConstants
    {
        internal static string DownloadResultFileUrl(string serverUrl)
        {
            return serverUrl + @"/api/results/{0}/files/{1}/link?name={2}";
        }

        internal static string ResultFileSearchUrl(string serverUrl)
        {
            // The {0} result id goes into the $filter unquoted, and $select trims replies to
            // resultid and status.
            return serverUrl + @"/api/results?$filter=metadata/resultid eq {0}&$select=resultid,status";
        }

        internal static string DownloadResultFileSearchUrl(string serverUrl)
        {
            return serverUrl + @"/api/results?$filter=metadata/resultid eq {0}&$select=resultid,status,downlink,brief,measurement";
        }

        internal static string DownloadResultFileInfoUrl(string serverUrl)
        {
            return serverUrl + @"/api/results/{0}/files";
        }

        internal static string UploadResultFileUrl(string serverUrl)
        {
            return serverUrl + @"/api/results?type={0}";
        }

        internal static string UploadResultFileInfoUrl(string serverUrl)
        {
            return serverUrl + @"/api/results/{0}/files";
        }

        internal static string PatchUploadResultFileInfoUrl(string serverUrl)
        {
            return serverUrl + @"/api/results/{0}/files/{1}";
        }

        /// <summary>
        /// Scheme word placed before the token in the Authorization headers that
        /// TMResultFileUploadOperation builds.
        /// </summary>
        internal static string Bearer = "bearer";
    }
}
