/*
 * Uploads a result file to the TM server by one of three paths, which Upload picks from FilePath
 * and JsonFilePath. When both paths name the same file, UploadJsonFile posts its Measurement and
 * Brief inline and stops there. Otherwise the code first gets a result entry and a file slot. It
 * uses GetUploadLink for this, or GetJsonUploadLink's search-or-create steps when there is a
 * separate JSON file, and then UploadFileUsingMultiPart PUTs the raw file bytes to the returned
 * Link. Result metadata and the result search both use input.File.ObjectUniqueIdentifier as the
 * result id, and all instances share one static logger. HTTP error statuses throw WebException
 * from GetResponse, and nothing in this class catches it.
 */
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Ralsanex.TestFlow.JobManager.Definitions.BasicTypeDefintions;
using Ralsanex.TestFlow.JobManager.Definitions;
using System;
using System.IO;

namespace Ralsanex.TestFlow.TFSCommunication
{
    /// <summary>
    /// Result entry reference: Id is the result id that later goes into the files URLs, and Type
    /// holds the status text when SearchResultEntries builds it.
    /// </summary>
    class JsonIdTokenResponse
    {
        public string Id { get; set; }
        public string Type { get; set; }
    }
    /// <summary>
    /// File slot returned by the server: Link is the target that UploadFileUsingMultiPart PUTs the
    /// bytes to. By default Json.NET matches these names to response keys case-insensitively.
    /// </summary>
    class IdTokenResponse
    {
        public string Fileid { get; set; }
        public string Link { get; set; }
    }

    public class TMResultFileUploadOperation : IFileUploadOperation
    {
        /// <summary>
        /// Static, and every constructor call overwrites it, so the most recently built instance
        /// decides the logger that all instances and the static helpers write to.
        /// </summary>
        private static ILogger m_logger;

        public TMResultFileUploadOperation(ILogger logger)
        {
            m_logger = logger;
        }

        /// <summary>
        /// IsFileUploaded stays false unless the chosen path confirms success; Result and Exception
        /// are never set here.
        /// </summary>
        public IUploadResult Upload(ITFSCommunicationInput uploadInput, string token)
        {
            var uploadResult = new UploadResult();
            // A missing FilePath returns the not-uploaded result without sending any request.
            if (File.Exists(uploadInput.FilePath))
            {
                IdTokenResponse response = null;
                // This is an ordinal string comparison. The same file written with different case,
                // or as a relative path, falls through to the two-step JSON branch.
                if (!string.IsNullOrEmpty(uploadInput.JsonFilePath) && File.Exists(uploadInput.JsonFilePath) && uploadInput.FilePath == uploadInput.JsonFilePath)
                {
                    // The JSON file is itself the result, so its contents are posted inline and no
                    // PUT follows, whatever the outcome.
                    if (UploadJsonFile(uploadInput, token))
                        uploadResult.IsFileUploaded = true;

                    return uploadResult;
                }
                else if (!string.IsNullOrEmpty(uploadInput.JsonFilePath) && File.Exists(uploadInput.JsonFilePath))
                {
                    response = GetJsonUploadLink(uploadInput, token);
                }
                else
                {
                    response = GetUploadLink(uploadInput, token);
                }
                // A null response or an empty Link leaves IsFileUploaded false, and no PUT is
                // sent.
                if (response != null && !string.IsNullOrEmpty(response.Link))
                {
                    var prepareAttachmentStatusCode = UploadFileUsingMultiPart(response, uploadInput.FilePath);
                    // Only 200 OK counts; error statuses throw WebException inside
                    // UploadFileUsingMultiPart and never reach this check.
                    if (prepareAttachmentStatusCode == HttpStatusCode.OK)
                        uploadResult.IsFileUploaded = true;
                }
            }
            return uploadResult;
        }

        /// <summary>
        /// Creates a new result that holds only metadata and returns the server's Fileid and Link.
        /// It returns null for a null FilePath, for any success status other than 200, or for an
        /// empty response stream.
        /// </summary>
        private static IdTokenResponse GetUploadLink(ITFSCommunicationInput input, string token)
        {
            if (input.FilePath != null)
            {
                // Path.GetExtension keeps only the last dot part: "run.tar.gz" gives ".gz", and
                // then "gz" for the type query. A file with no extension gives an empty type.
                var extension = Path.GetExtension(input.FilePath).Replace(".", string.Empty);

                var request = (HttpWebRequest)WebRequest.Create(string.Format(TmUrlConstants.UploadResultFileUrl(input.ServerList[ServerNames.TMServer]), extension));
                request.ContentType = "application/x-www-form-urlencoded";
                request.Method = "POST";
                request.SendChunked = true;
                request.AllowWriteStreamBuffering = true;
                request.KeepAlive = false;
                // The header is the scheme word plus the token, e.g. "bearer abc" for token "abc".
                // Unlike SetupHttpRequest, this sends the header even when the token is empty.
                request.Headers["Authorization"] = string.Format("{0} {1}", TmUrlConstants.Bearer, token);
                m_logger.Debug("TFSOperations: ", "GetUploadLink:ResultId:" + input.File.ObjectUniqueIdentifier.ToString() + " TestId: " + input.TestId.ToString() + " File: " + input.File.FileName);
                // ResultId is the attachment's ObjectUniqueIdentifier, the same value
                // SearchResultEntries later filters on to find this result.
                var uploadResultFileInput = new UploadResultFile
                {
                    Metadata = new Metadata
                    {
                        JobId = input.JobId.ToString(),
                        TestId = input.TestId.ToString(),
                        ResultId = input.File.ObjectUniqueIdentifier.ToString()
                    },
                };

                // The body must be fully written before GetResponse; SendChunked lets it stream
                // without ContentLength being set first.
                using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    var json = JsonConvert.SerializeObject(uploadResultFileInput);
                    streamWriter.Write(json);
                    streamWriter.Flush();
                    streamWriter.Close();
                }

                using (var httpResponse = request.GetResponse() as HttpWebResponse)
                {
                    if (httpResponse != null && httpResponse.StatusCode == HttpStatusCode.OK)
                    {
                        // The reply is decoded as ASCII, so any non-ASCII byte in the link or file
                        // id arrives as '?'.
                        var encoding = ASCIIEncoding.ASCII;
                        using (Stream stream = httpResponse.GetResponseStream())
                        {
                            if (stream != null)
                            {
                                using (var reader = new StreamReader(stream, encoding))
                                {
                                    // Any 200 body is deserialized. A JSON null yields a null
                                    // response, which Upload treats like a missing Link.
                                    var responseResult = JsonConvert.DeserializeObject<IdTokenResponse>(reader.ReadToEnd());
                                    m_logger.Debug("TFSOperations: ", "GetUploadLink:Exit****:" + input.File.ObjectUniqueIdentifier.ToString() + " TestId: " + input.TestId.ToString() + " File: " + input.File.FileName);
                                    return responseResult;
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// Reuses a processed result for this ObjectUniqueIdentifier, or creates one from the JSON
        /// file. It then reuses that result's first stored file through PATCH, or registers a new
        /// file through POST; the returned Link is what Upload PUTs to. If the create step returns
        /// null, this method returns null.
        /// </summary>
        private IdTokenResponse GetJsonUploadLink(ITFSCommunicationInput input, string token)
        {
            if (!string.IsNullOrEmpty(input.JsonFilePath))
            {
                //1st: Check if there is a test result entry on TestManager for it.
                var jsonResponse = SearchResultEntries(input, token);

                if (jsonResponse == null)
                {
                    //2nd: Get response by creating a json result file
                    jsonResponse = GetJsonIdTokenResponse(input, token);
                    if (jsonResponse == null)
                        return null;
                }

                //3rd: Search on TestManager if result file created previously
                var tMResponse = SearchTMResultEntries(input, token, jsonResponse);
                if (tMResponse == null)
                {
                    //4th: Get response with this data for uploading the results. store: Fileid, uplink
                    tMResponse = GetIdTokenResponse(input, token, jsonResponse);
                }
                // This is null only when the file POST also returned null; a PATCH that returns
                // null falls back to that POST.
                return tMResponse;
            }

            return null;
        }

        /// <summary>
        /// Looks up results whose metadata resultid equals the attachment's ObjectUniqueIdentifier.
        /// It returns the last one whose status reads "processed" in any letter case, as its Id
        /// plus status. It returns null when none qualify or the reply is not 200.
        /// </summary>
        private JsonIdTokenResponse SearchResultEntries(ITFSCommunicationInput input, string token)
        {
            // Search for result
            var searchJsonResultUrl = string.Format(TmUrlConstants.ResultFileSearchUrl(input.ServerList[ServerNames.TMServer]), input.File.ObjectUniqueIdentifier.ToString());
            // Built through SetupHttpRequest, so this GET times out after 15 seconds. The inline
            // POST and PATCH requests keep HttpWebRequest's 100-second default.
            var searchJsonResultReq = SetupHttpRequest("GET", searchJsonResultUrl, token, "application/json");
            using (var searchJsonResultResp = (HttpWebResponse)searchJsonResultReq.GetResponse())
            {
                if (searchJsonResultResp.StatusCode == HttpStatusCode.OK)
                {
                    using (Stream jsonResultDataStream = searchJsonResultResp.GetResponseStream())
                    {
                        if (jsonResultDataStream != null)
                        {
                            var jsonResultResponse = new StreamReader(jsonResultDataStream).ReadToEnd();
                            var jsonSearchDataResult = JsonConvert.DeserializeObject<SearchResponseData>(jsonResultResponse);

                            if (jsonSearchDataResult != null && jsonSearchDataResult.Results.Length > 0)
                            {
                                // Server order decides which match wins: statuses [processed,
                                // pending, PROCESSED] pick the third entry. A null status never
                                // matches, because ?. yields null.
                                var processedResult = jsonSearchDataResult.Results.LastOrDefault(s => s.ResultFileStatus?.ToLower() == "processed");
                                if (processedResult != null)
                                {
                                    m_logger.Debug("SearchResultEntries: ", "GetUploadLink:Exit****: ResultId - " + processedResult.Resultid + " " + processedResult.ResultFileStatus);

                                    return new JsonIdTokenResponse { Id  = processedResult.Resultid, Type = processedResult.ResultFileStatus };
                                }
                            }
                        }
                    }
                }
                searchJsonResultResp.Close();
            }

            return null;
        }

        /// <summary>
        /// Lists the files stored under the given result and, if there are any, PATCHes the first
        /// one to get a fresh Link. It returns null when the list is missing or empty, so the
        /// caller POSTs a new file.
        /// </summary>
        private IdTokenResponse SearchTMResultEntries(ITFSCommunicationInput input, string token, JsonIdTokenResponse jsonIdToken)
        {
            var fileId = string.Empty;
            var name = string.Empty;
            var resultId = jsonIdToken.Id;

            // resultId is the Id of the found or newly created result, so this URL lists that
            // result's files.
            var searchResultFileInfoAtTMUrl = string.Format(TmUrlConstants.DownloadResultFileInfoUrl(input.ServerList[ServerNames.TMServer]), resultId);
            var resultFileInfos = GetResultFilesResponse(searchResultFileInfoAtTMUrl, token);
            if (resultFileInfos != null && resultFileInfos.Length > 0)
            {
                // Only the first listed file is reused and later entries are ignored; the name is
                // read only for the log line.
                fileId = resultFileInfos[0].Fileid;
                name = resultFileInfos[0].Name;

                m_logger.Debug("SearchTMResultEntries: ", "GetUploadLink:Exit****: FileId - " + fileId + " " + name);

                return UpdateTMResult(input, token, resultId, fileId);
            }

            return null;
        }

        /// <summary>
        /// Returns null on a non-200 status, a null stream or a JSON null body, and an empty array
        /// when the server lists no files; the caller treats both cases the same way.
        /// </summary>
        private ResultFileInfo[] GetResultFilesResponse(string url, string token)
        {
            ResultFileInfo[] ret = null;
            var request = SetupHttpRequest("GET", url, token, "application/json");

            using (var response = (HttpWebResponse)request.GetResponse())
            {
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    using (Stream jsonDataStream = response.GetResponseStream())
                    {
                        if (jsonDataStream != null)
                        {
                            var jsonResponse = new StreamReader(jsonDataStream).ReadToEnd();
                            var jsonData = JsonConvert.DeserializeObject<ResultFileInfo[]>(jsonResponse);
                            if (jsonData != null)
                            {
                                ret = jsonData;
                            }
                        }
                    }
                }
                response.Close();
            }

            return ret;
        }

        /// <summary>
        /// Registers a new file under the result jsonIdToken.Id with a POST and returns its Fileid
        /// and Link on 200 OK, otherwise null.
        /// </summary>
        private static IdTokenResponse GetIdTokenResponse(ITFSCommunicationInput input, string token, JsonIdTokenResponse jsonIdToken)
        {
            if (!string.IsNullOrEmpty(input.FilePath))
            {
                var request = (HttpWebRequest)WebRequest.Create(string.Format(TmUrlConstants.UploadResultFileInfoUrl(input.ServerList[ServerNames.TMServer]), jsonIdToken.Id));
                request.ContentType = "application/x-www-form-urlencoded";
                request.Method = "POST";
                request.SendChunked = true;
                request.AllowWriteStreamBuffering = true;
                request.KeepAlive = false;
                request.Headers["Authorization"] = string.Format("{0} {1}", TmUrlConstants.Bearer, token);

                using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    // The body is the bare file name as text, not a JSON document.
                    streamWriter.Write(input.File.FileName);
                    streamWriter.Flush();
                    streamWriter.Close();
                }


                using (var httpResponse = request.GetResponse() as HttpWebResponse)
                {
                    if (httpResponse != null && httpResponse.StatusCode == HttpStatusCode.OK)
                    {
                        var encoding = ASCIIEncoding.ASCII;


                        using (Stream stream = httpResponse.GetResponseStream())
                        {
                            if (stream != null)
                            {
                                using (var reader = new StreamReader(stream, encoding))
                                {
                                    var responseResult = JsonConvert.DeserializeObject<IdTokenResponse>(reader.ReadToEnd());
                                    m_logger.Debug("GetIdTokenResponse: ", "GetUploadLink:Exit****:" + input.File.ObjectUniqueIdentifier.ToString() + " TestId: " + input.TestId.ToString() + " File: " + input.File.FileName);
                                    return responseResult;
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Creates a result from a separate JSON file: metadata keyed by ObjectUniqueIdentifier, an
        /// empty Measurement, and the whole file parsed as Brief. The type query comes from
        /// FilePath's extension, not from the JSON file's.
        /// </summary>
        private static JsonIdTokenResponse GetJsonIdTokenResponse(ITFSCommunicationInput input, string token)
        {
            var extension = Path.GetExtension(input.FilePath).Replace(".", string.Empty);

            var request = (HttpWebRequest)WebRequest.Create(string.Format(TmUrlConstants.UploadResultFileUrl(input.ServerList[ServerNames.TMServer]), extension));
            request.ContentType = "application/x-www-form-urlencoded";
            request.Method = "POST";
            request.SendChunked = true;
            request.AllowWriteStreamBuffering = true;
            request.KeepAlive = false;
            request.Headers["Authorization"] = string.Format("{0} {1}", TmUrlConstants.Bearer, token);
            m_logger.Debug("GetJsonIdTokenResponse: ", "GetUploadLink:ResultId:" + input.File.ObjectUniqueIdentifier.ToString() + " TestId: " + input.TestId.ToString() + " File: " + input.File.FileName);

            var uploadResultFileInput = new UploadJsonResultFile
            {
                Metadata = new Metadata
                {
                    JobId = input.JobId.ToString(),
                    TestId = input.TestId.ToString(),
                    ResultId = input.File.ObjectUniqueIdentifier.ToString()
                },
                Measurement = new Measurement(),
                Brief = GetJson(input.JsonFilePath)
            };

            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
                var json = JsonConvert.SerializeObject(uploadResultFileInput);
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }

            using (var httpResponse = request.GetResponse() as HttpWebResponse)
            {
                // Only 201 Created is accepted; the Id it returns becomes the result id for the
                // file search and file POST that follow.
                if (httpResponse != null && httpResponse.StatusCode == HttpStatusCode.Created)
                {
                    var encoding = ASCIIEncoding.ASCII;
                    using (Stream stream = httpResponse.GetResponseStream())
                    {
                        if (stream != null)
                        {
                            using (var reader = new StreamReader(stream, encoding))
                            {
                                var responseResult = JsonConvert.DeserializeObject<JsonIdTokenResponse>(reader.ReadToEnd());
                                return responseResult;
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// PATCHes the existing file fileId of result resultId with the file name, and returns the
        /// refreshed Fileid and Link on 200 OK, otherwise null.
        /// </summary>
        private static IdTokenResponse UpdateTMResult(ITFSCommunicationInput input, string token, string resultId, string fileId)
        {
            if (!string.IsNullOrEmpty(input.FilePath))
            {
                // With resultId "r1" and fileId "f1", the template gives the server URL followed
                // by /api/results/r1/files/f1.
                var request = (HttpWebRequest)WebRequest.Create(string.Format(TmUrlConstants.PatchUploadResultFileInfoUrl(input.ServerList[ServerNames.TMServer]), resultId, fileId));
                request.ContentType = "application/x-www-form-urlencoded";
                request.Method = "PATCH";
                request.SendChunked = true;
                request.AllowWriteStreamBuffering = true;
                request.KeepAlive = false;
                request.Headers["Authorization"] = string.Format("{0} {1}", TmUrlConstants.Bearer, token);

                using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    streamWriter.Write(input.File.FileName);
                    streamWriter.Flush();
                    streamWriter.Close();
                }

                using (var httpResponse = request.GetResponse() as HttpWebResponse)
                {
                    if (httpResponse != null && httpResponse.StatusCode == HttpStatusCode.OK)
                    {
                        var encoding = ASCIIEncoding.ASCII;

                        using (Stream stream = httpResponse.GetResponseStream())
                        {
                            if (stream != null)
                            {
                                using (var reader = new StreamReader(stream, encoding))
                                {
                                    var responseResult = JsonConvert.DeserializeObject<IdTokenResponse>(reader.ReadToEnd());
                                    m_logger.Debug("UpdateTMResult Patch: ", "GetUploadLink:Exit****:" + responseResult.Fileid + " " + responseResult.Link);
                                    return responseResult;
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Shared setup for the GET searches: a 15000 ms timeout, no keep-alive, and a bearer
        /// Authorization header.
        /// </summary>
        private HttpWebRequest SetupHttpRequest(string method, string url, string token, string contentType)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.Timeout = 15000;
            request.KeepAlive = false;
            request.AllowWriteStreamBuffering = true;
            request.ContentType = contentType;

            // A null or empty token sends the request with no Authorization header at all.
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers["Authorization"] = string.Format("{0} {1}", TmUrlConstants.Bearer, token);
            }

            return request;
        }

        private static JObject GetJson(string jsonFilePath)
        {
            var serializer = new JsonSerializer();
            // The reader is disposed after reading, so the file handle is released before the
            // method returns.
            JObject measurementAndBrief;
            using (var jsonTextReader = new JsonTextReader(new StreamReader(jsonFilePath)))
            {
                // Reads the whole document into a JObject so GetJsonIdTokenResponse can embed it
                // unchanged as Brief.
                measurementAndBrief = serializer.Deserialize<JObject>(jsonTextReader);
            }

            return measurementAndBrief;
        }

        /// <summary>
        /// Binds the JSON file to JsonMeasurementAndBrief for UploadJsonFile. Under Json.NET's
        /// default settings, properties with no matching member are dropped.
        /// </summary>
        private static JsonMeasurementAndBrief GetJsonMeasurementAndBrief(string jsonFilePath)
        {
            var serializer = new JsonSerializer();
            JsonMeasurementAndBrief measurementAndBrief;
            using (var jsonTextReader = new JsonTextReader(new StreamReader(jsonFilePath)))
            {
                measurementAndBrief = serializer.Deserialize<JsonMeasurementAndBrief>(jsonTextReader);
            }

            return measurementAndBrief;
        }

        /// <summary>
        /// PUTs the file's raw bytes as one body to the Link, with no Authorization header, and
        /// returns the status. An empty Link returns OK without sending anything, a case Upload
        /// already filters out.
        /// </summary>
        private static HttpStatusCode UploadFileUsingMultiPart(IdTokenResponse prepareAttachmentResult, string filePath)
        {
            var uploadstatus = HttpStatusCode.OK;
            m_logger.Debug("TFSOperations: ", "UploadFileUsingMultiPart:Enter:" + filePath);

            if (!String.IsNullOrEmpty(prepareAttachmentResult.Link))
            {
                var request = (HttpWebRequest)WebRequest.Create(prepareAttachmentResult.Link);
                request.Method = "PUT";
                request.AllowWriteStreamBuffering = true;
                request.KeepAlive = false;

                // FileShare.Read lets other readers open the file during the upload but blocks
                // writers, so the length sent as ContentLength stays accurate.
                using (var fileStream = new FileStream(@filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    request.ContentLength = fileStream.Length;

                    using (var writeStream = request.GetRequestStream())
                    {
                        // Copies the file in 4096-byte chunks. A 10000-byte file takes reads of
                        // 4096, 4096 and 1808 bytes, and the loop ends when Read returns 0.
                        var readBuffSize = 4096;
                        var readBuffer = new byte[readBuffSize];
                        var bytesRead = 0;

                        while ((bytesRead = fileStream.Read(readBuffer, 0, readBuffSize)) > 0)
                        {
                            writeStream.Write(readBuffer, 0, bytesRead);
                        }
                    }
                }

                // 4xx and 5xx statuses throw WebException here instead of being returned.
                using (var httpResponse = (HttpWebResponse)request.GetResponse())
                {
                    uploadstatus = httpResponse.StatusCode;
                }

                return uploadstatus;
            }
            return uploadstatus;
        }

        /// <summary>
        /// Used when the JSON file is the result itself. It posts metadata plus the file's
        /// Measurement and Brief in one request, and returns true only on 201 Created with a
        /// response stream; the body is not read.
        /// </summary>
        private static bool UploadJsonFile(ITFSCommunicationInput input, string token)
        {
            var extension = Path.GetExtension(input.FilePath).Replace(".", string.Empty);

            // FilePath equals JsonFilePath on this path, so the type is that file's extension,
            // e.g. "json" for results.json.
            var request = (HttpWebRequest)WebRequest.Create(string.Format(TmUrlConstants.UploadResultFileUrl(input.ServerList[ServerNames.TMServer]), extension));
            request.ContentType = "application/x-www-form-urlencoded";
            request.Method = "POST";
            request.SendChunked = true;
            request.AllowWriteStreamBuffering = true;
            request.KeepAlive = false;
            request.Headers["Authorization"] = string.Format("{0} {1}", TmUrlConstants.Bearer, token);
            m_logger.Debug("GetJsonIdTokenResponse: ", "GetUploadLink:ResultId:" + input.File.ObjectUniqueIdentifier.ToString() + " TestId: " + input.TestId.ToString() + " File: " + input.File.FileName);

            var measurementAndBrief = GetJsonMeasurementAndBrief(input.JsonFilePath);
            // Measurement and Brief come straight from the file's own members, whereas
            // GetJsonIdTokenResponse wraps the whole file as Brief.
            var uploadResultFileInput = new UploadJsonResult
            {
                Metadata = new Metadata
                {
                    JobId = input.JobId.ToString(),
                    TestId = input.TestId.ToString(),
                    ResultId = input.File.ObjectUniqueIdentifier.ToString()
                },
                Measurement = measurementAndBrief.Measurement,
                Brief = measurementAndBrief.Brief
            };

            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
                var json = JsonConvert.SerializeObject(uploadResultFileInput);
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }

            using (var httpResponse = request.GetResponse() as HttpWebResponse)
            {
                if (httpResponse != null && httpResponse.StatusCode == HttpStatusCode.Created)
                {
                    var encoding = ASCIIEncoding.ASCII;
                    using (Stream stream = httpResponse.GetResponseStream())
                    {
                        if (stream != null)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }
}
