/*
 * Uploads a file that belongs to a test result. Upload checks that the file exists.
 * PrepareResultFileAttachment POSTs the file name as JSON to the result-upload URL for the job and
 * test, then deserialises the S3Response. UploadFileUsingMultiPart PUTs the file's bytes to the
 * first presigned URL. IsFileUploaded becomes true only when the reply's status code is 200 and
 * the PUT returns OK. No result codes are turned into exceptions, and no file size is sent.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Ralsanex.TestFlow.JobManager.Definitions;
using Ralsanex.TestFlow.QM.ServerCommunication.Entities;
using Newtonsoft.Json;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public class ResultFileUploadOperation : IFileUploadOperation
    {
        /// <summary>
        /// A null input, or a missing file at FilePath, returns an UploadResult with nothing set
        /// and sends no request.
        /// </summary>
        public IUploadResult Upload(ITFSCommunicationInput uploadInput, string serverSessionToken)
        {
            UploadResult uploadResult = new UploadResult();

            if (uploadInput != null && File.Exists(uploadInput.FilePath))
            {
                S3Response prepareResultAttachmentResult = PrepareResultFileAttachment(uploadInput, serverSessionToken);

                // PrepareResultFileAttachment may return null, which counts as a failed upload.
                if (prepareResultAttachmentResult != null &&
                    prepareResultAttachmentResult.DataInfo.Status.Code == 200 &&
                    UploadFileUsingMultiPart(prepareResultAttachmentResult, uploadInput.FilePath, serverSessionToken) == HttpStatusCode.OK)
                {
                    uploadResult.Result = prepareResultAttachmentResult.DataInfo.Results;
                    uploadResult.IsFileUploaded = true;
                }
            }

            return uploadResult;
        }

        private static S3Response PrepareResultFileAttachment(ITFSCommunicationInput input, string serverSessionToken)
        {
            // The URL template takes the job id as {0} and the test id as {1}.
            var request = (HttpWebRequest)WebRequest.Create(String.Format(TFSUrlConstants.UploadResultFileUrl(input.ServerList[ServerNames.ExecutionUploadDownload]), input.JobId, input.TestId));

            request.ContentType = "application/json";

            request.Method = "POST";

            // Chunked transfer encoding lets the JSON be written without a Content-Length.
            request.SendChunked = true;

            request.AllowWriteStreamBuffering = true;

            request.KeepAlive = false;

            request.Headers["TFS_AUTH_TOKEN"] = serverSessionToken;

            FilesToUpload files;

            files = new FilesToUpload()
                        {
                            Files = new[]
                                        {
                                            new UploadFile
                                                {
                                                    FileName = input.File.FileName
                                                }
                                        }
                        };

            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
                // Serialises only the array, so the server receives a JSON array holding one
                // UploadFile that carries just FileName.
                var serializedString = JsonConvert.SerializeObject(files.Files);

                streamWriter.Write(serializedString);

                streamWriter.Flush();

                streamWriter.Close();
            }

            // Error statuses make GetResponse throw a WebException. A non-200 success status or a
            // null stream returns null instead.
            using (var response = request.GetResponse() as HttpWebResponse)
            {
                if (response != null && response.StatusCode == HttpStatusCode.OK)
                {
                    // The response is decoded as UTF-8.
                    var encoder = Encoding.UTF8;

                    using (var responseStream = response.GetResponseStream())
                    {
                        if (responseStream != null)
                        {
                            using (var jsonReader = new StreamReader(responseStream, encoder))
                            {
                                string responseText = jsonReader.ReadToEnd();

                                return JsonConvert.DeserializeObject<S3Response>(responseText);
                            }
                        }
                    }
                }
            }

            return null;
        }


        private static HttpStatusCode UploadFileUsingMultiPart(S3Response prepareAttachmentResult, string filePath, string serverSessionToken)
        {
            HttpStatusCode statusCode = HttpStatusCode.OK;

            // With null or empty Results nothing is sent and OK is returned, so Upload reports
            // success with a null Result.
            if (prepareAttachmentResult.DataInfo.Results != null && prepareAttachmentResult.DataInfo.Results.Length > 0)
            {
                var request = (HttpWebRequest) WebRequest.Create(prepareAttachmentResult.DataInfo.Results[0].PresignedUrl);

                request.Method = "PUT";
                
                request.ContentType = "multipart/form-data";
                
                request.AllowWriteStreamBuffering = true;

                request.KeepAlive = false;

                using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // Set from the file length before GetRequestStream, which is the last point it
                    // can be changed. FileShare.Read stops other writers from resizing the file
                    // during the copy.
                    request.ContentLength = fileStream.Length;

                    using (var requestStream = request.GetRequestStream())
                    {
                        var buffer = new byte[4096];

                        int bytesRead;

                        // Copies 4096-byte chunks. For example, a 9000-byte file goes out as 4096,
                        // 4096 and 808 bytes.
                        while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            requestStream.Write(buffer, 0, bytesRead);
                        }
                    }
                }

                // The status comes from the reply after the request stream is closed, which ends
                // the body.
                using (var webResponse = (HttpWebResponse)request.GetResponse())
                {
                    statusCode = webResponse.StatusCode;
                }
            }

            return statusCode;
        }
    }
}
