/*
 * Fetches a configuration file with two HTTP GETs. GetS3DownloadResponse requests a server URL
 * with the session token, deserialises an S3ConfigDownloadResponseData envelope and returns its
 * Data. DownloadConfigurationFile then requests Result.DownloadUrl from that object, streams the
 * body into downloadInput.FilePath and returns the HTTP status. The two methods share no fields,
 * so the first one's result must be passed to the second.
 */
using System;
using System.IO;
using System.Net;
using Ralsanex.TestFlow.JobManager.Definitions;
using Ralsanex.TestFlow.QM.ServerCommunication.Entities;
using Newtonsoft.Json;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public partial class ConfigurationFileDownloadOperation : IFileDownloadOperation
    {
        private HttpStatusCode DownloadConfigurationFile(S3ConfigDownloadResponse s3ConfigDownloadResponse, ITFSCommunicationInput downloadInput, string serverSessionToken)
        {
            // Only Timeout (15 s) is set. With no ReadWriteTimeout, body reads use the
            // HttpWebRequest default.
            var request = (HttpWebRequest)WebRequest.Create(new Uri(s3ConfigDownloadResponse.Result.DownloadUrl));
            request.Method = "GET";
            request.Timeout = 15000;
            request.KeepAlive = false;
            request.AllowWriteStreamBuffering = true;
            ((WebRequest)request).Headers["TFS_AUTH_TOKEN"] = serverSessionToken;

            HttpStatusCode statusCode;

            // Error statuses such as 404 make GetResponse throw a WebException, which is not
            // caught here.
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                statusCode = response.StatusCode;

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // FileMode.Create replaces any existing file. A 200 reply with a null stream
                    // leaves an empty file behind.
                    using (var fileStream = File.Open(downloadInput.FilePath, FileMode.Create, FileAccess.Write))
                    {
                        using (var responseStream = response.GetResponseStream())
                        {
                            if (responseStream != null)
                            {
                                var buffer = new byte[4096];

                                int bytesRead;

                                // Copies in 4096-byte chunks until Read returns 0. For example, a
                                // 5000-byte body is written as 4096 and then 904 bytes.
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
        /// Returns null if the status is not 200 or the body deserialises to null; Download checks
        /// for it.
        /// </summary>
        private S3ConfigDownloadResponse GetS3DownloadResponse(string url, string serverSessionToken)
        {
            S3ConfigDownloadResponse s3ConfigDownloadResponse = null;

            var request = (HttpWebRequest)WebRequest.Create(url);

            request.Method = "GET";
            request.Timeout = 15000;
            request.KeepAlive = false;
            request.AllowWriteStreamBuffering = true;
            ((WebRequest)request).Headers["TFS_AUTH_TOKEN"] = serverSessionToken;


            using (var response = (HttpWebResponse)request.GetResponse())
            {                
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    using (var responseStream = response.GetResponseStream())
                    {
                        if (responseStream != null)
                        {
                            // Reads the whole body into one string before parsing. It is decoded
                            // as UTF-8 unless a byte order mark indicates otherwise.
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
