/*
 * Downloads a test result's input file to disk through a chain of GET requests. Download searches
 * results by the file's unique identifier, looks up the files of the first hit, asks for a
 * download link for the first file, and streams that link's body into FilePath. SetupHttpRequest
 * builds every request with the bearer token except the final link fetch.
 * HttpWebRequest.GetResponse throws WebException for error statuses, so those surface as
 * exceptions rather than as a false result.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public class TMResultFileDownloadOperation : IFileDownloadOperation
    {
        /// <summary>
        /// Returns a failed result without downloading when the first file's type is not exactly
        /// "input"; otherwise the result is true only if the final link GET answered 200.
        /// </summary>
        public IDownloadResult Download(ITFSCommunicationInput downloadInput, string token)
        {
            var url = string.Format(TmUrlConstants.DownloadResultFileSearchUrl(downloadInput.ServerList[ServerNames.TestResultManagement]), downloadInput.File.ObjectUniqueIdentifier);
            var searchResponse = GetDownloadResponse(url, token);

            // With no search hits, resultId stays empty and the file info request is still sent
            // with an empty id.
            string resultId = string.Empty;
            if (searchResponse.Results.Length > 0)
            {
                resultId = searchResponse.Results[0].Resultid;
            }

            url = string.Format(TmUrlConstants.DownloadResultFileInfoUrl(downloadInput.ServerList[ServerNames.TestResultManagement]), resultId);
            var res = GetResultFilesResponse(url, token);

            // These stay empty when the result has no files, which makes the type check below
            // fail.
            string fileId = string.Empty;
            string fileName = string.Empty;
            string fileType = string.Empty;
            if (res.Length > 0)
            {
                resultId = searchResponse.Results[0].Resultid;
                fileId = res[0].Fileid;
                fileName = res[0].Name;
                fileType = res[0].ResultType;
            }

            // string.Equals is ordinal and case-sensitive, so "Input" is rejected.
            if (!string.Equals(fileType, "input"))
                return new DownloadResult(false);

            // The template takes the result id, file id and file name in that order.
            url = string.Format(TmUrlConstants.DownloadResultFileUrl(downloadInput.ServerList[ServerNames.TestResultManagement]), resultId, fileId, fileName);
            return new DownloadResult(DownloadResultFile(downloadInput, url, token) == HttpStatusCode.OK);
        }

        /// <summary>
        /// Requests for result download onto disk.
        /// </summary>
        private HttpStatusCode DownloadResultFile(ITFSCommunicationInput downloadInput, string url, string token)
        {
            // Works in two steps: this GET returns JSON holding a link, then DownloadFile fetches
            // that link. If the status is not 200 or there is no stream, the default
            // DownloadLinkResponse is kept and its Link is passed on as is.
            HttpWebRequest webRequest = SetupHttpRequest("GET", url, token, "application/json");
            var downloadLinkResponse = new DownloadLinkResponse();
            using (HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse())
            {
                if (webResponse.StatusCode == HttpStatusCode.OK)
                {
                    using (Stream dataStream = webResponse.GetResponseStream())
                    {
                        if (dataStream != null)
                        {
                            downloadLinkResponse = JsonConvert.DeserializeObject<DownloadLinkResponse>(new StreamReader(dataStream).ReadToEnd());
                        }
                    }
                }
                webResponse.Close();
            }

            return DownloadFile(downloadInput, downloadLinkResponse.Link);
        }

        private HttpWebRequest SetupHttpRequest(string method, string url, string token, string contentType)
        {
            // The timeout is 15000 ms; keep-alive is off, so each request opens its own
            // connection.
            var webRequest = (HttpWebRequest)WebRequest.Create(url);
            webRequest.Method = method;
            webRequest.Timeout = 15000;
            webRequest.KeepAlive = false;
            webRequest.AllowWriteStreamBuffering = true;
            webRequest.ContentType = contentType;

            // An empty token adds no Authorization header; DownloadFile relies on this to fetch
            // the link without one.
            if (!string.IsNullOrEmpty(token))
            {
                webRequest.Headers["Authorization"] = $"{TmUrlConstants.Bearer} {token}";
            }

            return webRequest;
        }

        //Downloads the documnets from given url.
        private HttpStatusCode DownloadFile(ITFSCommunicationInput downloadInput, string downloadLink)
        {
            // Returns the link GET's status. FileMode.Create creates or truncates FilePath only on
            // a 200 reply; otherwise the file is left untouched. The body is copied in 4096-byte
            // chunks until Read returns 0; for instance, 10000 bytes may be read as 4096, 4096 and
            // 1808.
            HttpStatusCode downloadStatus;
            var webRequest = SetupHttpRequest("GET", downloadLink, string.Empty, "application/json");
            using (HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse())
            {
                downloadStatus = webResponse.StatusCode;
                if (webResponse.StatusCode == HttpStatusCode.OK)
                {
                    using (Stream file = File.Open(downloadInput.FilePath, FileMode.Create, FileAccess.Write))
                    {
                        using (Stream dataStream = webResponse.GetResponseStream())
                        {
                            if (dataStream != null)
                            {
                                Byte[] buffer = new Byte[4096];

                                int bytesRead;
                                while ((bytesRead = dataStream.Read(buffer, 0, buffer.Length)) > 0)
                                {
                                    file.Write(buffer, 0, bytesRead);
                                }
                            }
                        }
                    }
                }

                webResponse.Close();
            }

            return downloadStatus;
        }

        /// <summary>
        /// Returns the parsed file list, or null when the status is not 200, the stream is null or
        /// the body is JSON null.
        /// </summary>
        private ResultFileInfo[] GetResultFilesResponse(string url, string token)
        {
            ResultFileInfo[] resultsFileInfo = null;
            HttpWebRequest webRequest = SetupHttpRequest("GET", url, token, "application/json");
            using (HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse())
            {
                if (webResponse.StatusCode == HttpStatusCode.OK)
                {
                    using (Stream dataStream = webResponse.GetResponseStream())
                    {
                        if (dataStream != null)
                        {
                            StreamReader readStream = new StreamReader(dataStream);
                            var results = JsonConvert.DeserializeObject<ResultFileInfo[]>(readStream.ReadToEnd());
                            if (results != null)
                            {
                                resultsFileInfo = results;
                            }
                        }
                    }
                }
                webResponse.Close();
            }

            return resultsFileInfo;
        }

        /// <summary>
        /// Follows the same pattern for the search call: null unless a 200 response parses to a
        /// non-null object.
        /// </summary>
        private SearchResponseData GetDownloadResponse(string url, string token)
        {
            SearchResponseData s3DownloadResponse = null;
            HttpWebRequest webRequest = SetupHttpRequest("GET", url, token, "application/json");
            using (HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse())
            {
                if (webResponse.StatusCode == HttpStatusCode.OK)
                {
                    using (Stream dataStream = webResponse.GetResponseStream())
                    {
                        if (dataStream != null)
                        {
                            StreamReader readStream = new StreamReader(dataStream);
                            var response = JsonConvert.DeserializeObject<SearchResponseData>(readStream.ReadToEnd());
                            if (response != null)
                            {
                                s3DownloadResponse = response;
                            }
                        }
                    }
                }
                webResponse.Close();
            }

            return s3DownloadResponse;
        }
    }
}
