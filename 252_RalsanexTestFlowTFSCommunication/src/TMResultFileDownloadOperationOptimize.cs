/*
 * Downloads a test result to disk with as few requests as it can. One search call returns hits
 * that already carry a download link, brief and measurement; Download picks the first processed
 * hit and streams its link straight into FilePath. When that hit has no link, DownloadResult falls
 * back to the result-file lookup and link request. If the result has no files, it instead writes
 * the hit's brief and measurement as JSON to JsonFilePath. Errors from GetResponse surface as
 * WebException.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;
using System.Net;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public class TMResultFileDownloadOperationOptimize : IFileDownloadOperation
    {
        /// <summary>
        /// True only when a file was written from a 200 response or the JSON fallback was saved;
        /// with no processed hit, it returns false without further requests.
        /// </summary>
        public IDownloadResult Download(ITFSCommunicationInput downloadInput, string token)
        {
            string resultIDForDown = string.Empty;
            string downloadLink = string.Empty;
            // Collects the brief and measurement from the chosen hit for the JSON fallback; both
            // stay null if there is no processed hit.
            var objJsonMeasurementAndBrief = new JsonMeasurementAndBrief();
            var url = string.Format(TmUrlConstants.DownloadResultFileSearchUrl(downloadInput.ServerList[ServerNames.TestResultManagement]), downloadInput.File.ObjectUniqueIdentifier);
            var searchResponse = GetDownloadResponseNew(url, token);
            if (searchResponse.Results.Length > 0)
            {
                // A hit with a null status is skipped; hits before the first match are still
                // checked.
                SearchResultWithDownloadLink searchResult = searchResponse.Results.FirstOrDefault(s => s.ResultFileStatus?.ToLower() == "processed");

                if (searchResult != null)
                {
                    // The id is kept even when a link exists, but it is only used when the link is
                    // empty.
                    resultIDForDown = searchResult.Resultid;
                    downloadLink = searchResult.DownloadLink;
                    objJsonMeasurementAndBrief.Brief = searchResult.Brief;
                    objJsonMeasurementAndBrief.Measurement = searchResult.Measurement;
                }
            }

            // A non-empty link on the hit takes priority, so the result id is not used in that
            // case.
            if (!string.IsNullOrEmpty(downloadLink))
            {
                return new DownloadResult(DownloadFile(downloadInput, downloadLink) == HttpStatusCode.OK);
            }
            else
            {
                // With no processed hit, resultIDForDown stays empty and there is nothing to fetch.
                if (string.IsNullOrEmpty(resultIDForDown))
                {
                    return new DownloadResult(false);
                }
                // A processed hit without a link falls back to the lookup by result id.
                return new DownloadResult(DownloadResult(downloadInput, resultIDForDown, token, objJsonMeasurementAndBrief) == HttpStatusCode.OK);
            }
        }

        /// <summary>
        /// Fetches the result's file list; with at least one file, it requests a link for the first
        /// one. With none, it writes the JSON fallback and returns OK if that worked; if saving
        /// fails, it still requests a link, with an empty file id and name.
        /// </summary>
        private HttpStatusCode DownloadResult(ITFSCommunicationInput downloadInput, string resultId, string token, JsonMeasurementAndBrief objJsonMeasurementAndBrief)
        {
            var fileId = string.Empty;
            var fileName = string.Empty;

            var url = string.Format(TmUrlConstants.DownloadResultFileInfoUrl(downloadInput.ServerList[ServerNames.TestResultManagement]), resultId);
            var fileResponse = GetResultFilesResponse(url, token);
            if (fileResponse.Length > 0)
            {
                fileId = fileResponse[0].Fileid;
                fileName = fileResponse[0].Name;
            }

            else
            {
                if (IsJsonFileSaved(downloadInput, objJsonMeasurementAndBrief))
                {
                    return HttpStatusCode.OK;
                }
            }

            // The placeholders are the result id, file id and file name in that order.
            url = string.Format(TmUrlConstants.DownloadResultFileUrl(downloadInput.ServerList[ServerNames.TestResultManagement]), resultId, fileId, fileName);

            return DownloadResultFile(downloadInput, url, token);
        }

        private HttpStatusCode DownloadResultFile(ITFSCommunicationInput downloadInput, string url, string token)
        {
            // Asks for a link as JSON, then DownloadFile fetches it; a non-200 reply or a missing
            // stream leaves the default DownloadLinkResponse, whose Link is passed on.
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
            // Uses a 15000 ms timeout and no keep-alive; the content type is set even on GET.
            var webRequest = (HttpWebRequest)WebRequest.Create(url);
            webRequest.Method = method;
            webRequest.Timeout = 15000;
            webRequest.KeepAlive = false;
            webRequest.AllowWriteStreamBuffering = true;
            webRequest.ContentType = contentType;

            // Skipped for an empty token, which is how DownloadFile fetches the link without the
            // bearer header.
            if (!string.IsNullOrEmpty(token))
            {
                webRequest.Headers["Authorization"] = $"{TmUrlConstants.Bearer} {token}";
            }

            return webRequest;
        }

        //Downloads the documnets from given url.
        private HttpStatusCode DownloadFile(ITFSCommunicationInput downloadInput, string downloadLink)
        {
            // Returns the link GET's status; FilePath is created or truncated only on a 200 reply
            // and filled in 4096-byte chunks until Read returns 0.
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
        private SearchResponseWithDownloadLink GetDownloadResponseNew(string url, string token)
        {
            // Returns the parsed hits, or null unless a 200 response with a stream parses to a
            // non-null object.
            SearchResponseWithDownloadLink s3DownloadResponse = null;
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
                            var response = JsonConvert.DeserializeObject<SearchResponseWithDownloadLink>(readStream.ReadToEnd());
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

        private ResultFileInfo[] GetResultFilesResponse(string url, string token)
        {
            // Null in the same cases: a non-200 status, a null stream or a JSON null body.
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
        /// Creates or overwrites JsonFilePath and writes the object with default serializer
        /// settings, giving {"brief":...,"measurement":...}, with null where a part is missing. Any
        /// exception, such as one from a bad path or denied access, is swallowed and reported as
        /// false.
        /// </summary>
        public bool IsJsonFileSaved(ITFSCommunicationInput downloadInput, JsonMeasurementAndBrief objJsonMeasurementAndBrief)
        {
            bool res = false;
            try
            {
                using (StreamWriter file = File.CreateText(downloadInput.JsonFilePath))
                {
                    JsonSerializer serializer = new JsonSerializer();
                    serializer.Serialize(file, objJsonMeasurementAndBrief);

                    res = true;
                }
            }
            catch (Exception)
            {
            }
            return res;
        }
    }
}
