/*
 * Downloads a file attached to a test result with two HTTP GETs. Download fills the result-file
 * URL template and calls GetDownloadResponse, which unwraps the S3DownloadResponseData envelope.
 * DownloadResultFile then fetches Result.DownloadUrl and streams the body into
 * downloadInput.FilePath. Success requires a non-null first response and a 200 from the second
 * request.
 */
#region

using System;
using System.IO;
using System.Net;
using Ralsanex.TestFlow.JobManager.Definitions;
using Ralsanex.TestFlow.QM.ServerCommunication.Entities;
using Newtonsoft.Json;

#endregion

namespace Ralsanex.TestFlow.TFSCommunication
{
    public class ResultFileDownloadOperation : IFileDownloadOperation
    {
        public IDownloadResult Download(ITFSCommunicationInput downloadInput, string serverSessionToken)
        {
            // The template arguments are the job id, the test id and the file name twice, so
            // placeholders {2} and {3} both receive File.FileName.
            var s3Url = string.Format(TFSUrlConstants.DownloadResultFileUrl(downloadInput.ServerList[ServerNames.ExecutionUploadDownload]), downloadInput.JobId, downloadInput.TestId, downloadInput.File.FileName, downloadInput.File.FileName);

            var downloadResponse = GetDownloadResponse(s3Url, serverSessionToken);

            // A null link response from GetDownloadResponse gives a false result.
            if (downloadResponse == null)
            {
                return new DownloadResult(false);
            }

            // Only 200 counts as success. Any other non-error status gives a false result, while
            // error statuses surface as a WebException from GetResponse.
            return new DownloadResult(DownloadResultFile(downloadResponse, downloadInput, serverSessionToken) == HttpStatusCode.OK);
        }

        private HttpStatusCode DownloadResultFile(S3DownloadResponse downloadResponse, ITFSCommunicationInput downloadInput, string serverSessionToken)
        {
            // Timeout of 15 s limits the wait for the response. No ReadWriteTimeout is set, so
            // body reads use the default.
            var request = (HttpWebRequest)WebRequest.Create(new Uri(downloadResponse.Result.DownloadUrl));
            request.Method = "GET";
            request.Timeout = 15000;
            request.KeepAlive = false;
            request.AllowWriteStreamBuffering = true;
            ((WebRequest)request).Headers["TFS_AUTH_TOKEN"] = serverSessionToken;

            HttpStatusCode statusCode;

            using (var response = (HttpWebResponse)request.GetResponse())
            {
                statusCode = response.StatusCode;

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // FileMode.Create overwrites an existing file. The file is created before the
                    // stream is checked, so a null stream leaves it empty.
                    using (var fileStream = File.Open(downloadInput.FilePath, FileMode.Create, FileAccess.Write))
                    {
                        using (var responseStream = response.GetResponseStream())
                        {
                            if (responseStream != null)
                            {
                                var buffer = new byte[4096];

                                int bytesRead;

                                // Copies 4096 bytes at a time until Read returns 0. A 4096-byte
                                // body needs one full read and then a final read of 0.
                                while ((bytesRead = responseStream.Read(buffer, 0, buffer.Length)) > 0)
                                {
                                    fileStream.Write(buffer, 0, bytesRead);
                                }
                            }
                        }
                    }
                }

                response.Close();
            }

            return statusCode;
        }

        private S3DownloadResponse GetDownloadResponse(string url, string serverSessionToken)
        {
            S3DownloadResponse s3DownloadResponse = null;

            var request = (HttpWebRequest)WebRequest.Create(url);

            request.Method = "GET";
            request.Timeout = 15000;
            request.KeepAlive = false;
            request.AllowWriteStreamBuffering = true;
            ((WebRequest)request).Headers["TFS_AUTH_TOKEN"] = serverSessionToken;


            using (var response = (HttpWebResponse)request.GetResponse())
            {
                // A non-200 success status leaves s3DownloadResponse null, which Download turns
                // into a false result.
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    using (var responseStream = response.GetResponseStream())
                    {
                        if (responseStream != null)
                        {
                            var result = new StreamReader(responseStream).ReadToEnd();

                            // A body of JSON null deserialises to null, which also yields a null
                            // return.
                            var obj = JsonConvert.DeserializeObject<S3DownloadResponseData>(result);

                            if (obj != null)
                            {
                                s3DownloadResponse = obj.Data;
                            }
                        }
                    }
                }

                response.Close();
            }

            return s3DownloadResponse;
        }
    }
}
