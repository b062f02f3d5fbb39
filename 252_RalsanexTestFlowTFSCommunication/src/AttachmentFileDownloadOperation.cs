/*
 * Downloads a job attachment in two HTTP steps. Download fills the attachment URL template with
 * the job id and the file's unique identifier. GetS3DownloadResponse sends a GET to that URL with
 * the session token and unwraps the JSON envelope's Data. DownloadAttachmentFile then sends a GET
 * to the DownloadUrl from that result and streams the body into downloadInput.FilePath. Download
 * reports success only when the first step yields a response and the second returns 200. No state
 * is kept between calls, and each step builds its own request.
 */
using System;
using System.IO;
using System.Net;
using Ralsanex.TestFlow.JobManager.Definitions;
using Ralsanex.TestFlow.QM.ServerCommunication.Entities;
using Newtonsoft.Json;

namespace Ralsanex.TestFlow.TFSCommunication
{
    /// <summary>
    /// This class is specific to Attachment operation. Attachments are not related to any test execution.
    /// </summary>
    public class AttachmentFileDownloadOperation : IFileDownloadOperation
    {
        /// <summary>
        /// Virtual, so a subclass can replace the whole two-step flow. A WebException from either
        /// request is not caught here and reaches the caller.
        /// </summary>
        public virtual IDownloadResult Download(ITFSCommunicationInput downloadInput, string serverSessionToken)
        {
            var s3Url = string.Format(TFSUrlConstants.DownloadAttachmentFileUrl(downloadInput.ServerList[ServerNames.ExecutionUploadDownload]), downloadInput.JobId, downloadInput.File.ObjectUniqueIdentifier);            

            var downloadResponse = GetS3DownloadResponse(s3Url, serverSessionToken);

            if (downloadResponse == null)
            {
                return new DownloadResult(false);
            }

            return new DownloadResult(DownloadAttachmentFile(downloadResponse, downloadInput, serverSessionToken) == HttpStatusCode.OK);
        }

        internal HttpStatusCode DownloadAttachmentFile(S3ConfigDownloadResponse s3ConfigDownloadResponse, ITFSCommunicationInput downloadInput, string serverSessionToken)
        {
            // Result.DownloadUrl must be an absolute URI, or new Uri throws UriFormatException.
            var request = (HttpWebRequest)WebRequest.Create(new Uri(s3ConfigDownloadResponse.Result.DownloadUrl));
            request.Method = "GET";
            // Timeout (15 s) limits the wait for the response. ReadWriteTimeout (60 s) limits each
            // read of the body stream.
            request.Timeout = 15000;
            request.KeepAlive = false;
            request.AllowWriteStreamBuffering = true;
            request.ReadWriteTimeout = 60000;
            ((WebRequest)request).Headers["TFS_AUTH_TOKEN"] = serverSessionToken;

            HttpStatusCode statusCode;

            // HttpWebRequest.GetResponse throws a WebException for error statuses such as 404 or
            // 500, so the 200 check below only separates 200 from other non-error statuses.
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                statusCode = response.StatusCode;

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // FileMode.Create truncates any existing file at FilePath. The file is created
                    // before the stream is checked, so a null response stream leaves it empty.
                    using (var fileStream = File.Open(downloadInput.FilePath, FileMode.Create, FileAccess.Write))
                    {
                        using (var responseStream = response.GetResponseStream())
                        {
                            if (responseStream != null)
                            {
                                var buffer = new byte[4096];

                                int bytesRead;

                                // Copies in 4096-byte chunks until Read returns 0. For example, a
                                // 10,000-byte body takes reads of 4096, 4096 and 1808 bytes.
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

        /// <summary>
        /// Returns null on a non-200 status or an empty JSON body; Download checks for it.
        /// </summary>
        internal S3ConfigDownloadResponse GetS3DownloadResponse(string url, string serverSessionToken)
        {
            S3ConfigDownloadResponse s3ConfigDownloadResponse = null;

            var request = (HttpWebRequest)WebRequest.Create(url);

            request.Method = "GET";
            request.Timeout = 15000;
            request.KeepAlive = false;
            request.AllowWriteStreamBuffering = true;
            request.ReadWriteTimeout = 50000;
            ((WebRequest)request).Headers["TFS_AUTH_TOKEN"] = serverSessionToken;


            using (var response = (HttpWebResponse)request.GetResponse())
            {
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    using (var responseStream = response.GetResponseStream())
                    {
                        if (responseStream != null)
                        {
                            var result = new StreamReader(responseStream).ReadToEnd();

                            var obj = JsonConvert.DeserializeObject<S3ConfigDownloadResponseData>(result);

                            if (obj != null)
                            {
                                s3ConfigDownloadResponse = obj.Data;
                            }
                        }
                    }
                }

                response.Close();
            }

            return s3ConfigDownloadResponse;
        }
        
    }
}
