/*
 * Uploads a local file as a job attachment in two HTTP steps. Upload checks that the file exists.
 * PrepareAttachmentFile then POSTs the file name and size as JSON to the URL from GetUploadUrl and
 * deserialises the S3Response. UploadFileUsingMultiPart PUTs the file's bytes to the first
 * presigned URL in that response. Server result codes listed in UploadErrorCode are raised as
 * exceptions, while other failures just leave IsFileUploaded false. GetUploadUrl is the override
 * point, so a subclass can target another endpoint and reuse the rest.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Ralsanex.TestFlow.JobManager.Definitions;
using Ralsanex.TestFlow.QM.ServerCommunication.Entities;
using Newtonsoft.Json;

#endregion

namespace Ralsanex.TestFlow.TFSCommunication
{
    public class AttachmentFileUploadOperation : IFileUploadOperation
    {
        public const string FileSizeExceeds = "FILESIZE_EXCEEDS";
        public const string InvalidFileExtension = "INVALID_EXTENSION";
        public const string FileExists ="FILE_EXISTS";

        /// <summary>
        /// Only these two codes abort the upload by throwing. FILE_EXISTS is declared but not in
        /// this list, so a first result with that code falls through to the status and PUT checks.
        /// </summary>
        private static readonly List<string> UploadErrorCode = new List<string>() { FileSizeExceeds, InvalidFileExtension };

        /// <summary>
        /// A null input, or a FilePath that does not exist, returns a fresh UploadResult without
        /// sending any request.
        /// </summary>
        public IUploadResult Upload(ITFSCommunicationInput uploadInput, string serverSessionToken)
        {
            UploadResult uploadResult = new UploadResult();

            if (uploadInput != null && File.Exists(uploadInput.FilePath))
            {
                S3Response prepareAttachmentResult = PrepareAttachmentFile(uploadInput, serverSessionToken);

                // check if any errors
                if (prepareAttachmentResult != null && prepareAttachmentResult.DataInfo.Results != null && prepareAttachmentResult.DataInfo.Results.Any() && UploadErrorCode.Contains(prepareAttachmentResult.DataInfo.Results[0].Code))
                {
                    // Only the first result's code is checked. For example, a Results[0].Code of
                    // FILESIZE_EXCEEDS throws an Exception whose message is that code, and the PUT
                    // is never sent.
                    throw new Exception(prepareAttachmentResult.DataInfo.Results[0].Code);
                }

                // A null prepare result leaves the upload result unsuccessful.
                if (prepareAttachmentResult != null && prepareAttachmentResult.DataInfo.Status.Code == 200 &&
                    UploadFileUsingMultiPart(prepareAttachmentResult, uploadInput.FilePath, serverSessionToken) == HttpStatusCode.OK)
                {
                    uploadResult.Result = prepareAttachmentResult.DataInfo.Results;
                    uploadResult.IsFileUploaded = true;
                }
            }

            return uploadResult;
        }

        /// <summary>
        /// Requests the upload location from the server
        /// </summary>
        /// <returns>Returns S3Response</returns>
        private S3Response PrepareAttachmentFile(ITFSCommunicationInput input, string serverSessionToken)
        {
            var request = (HttpWebRequest)WebRequest.Create(GetUploadUrl(input));

            request.ContentType = "application/json";

            request.Method = "POST";

            // Chunked transfer encoding sends the JSON body without a Content-Length for this
            // POST.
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
                                                    FileName = input.File.FileName,
                                                    FileSize=input.FileSize
                                                }
                                        }
                        };

            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
                // Only the array is serialised, so the body is a JSON array holding one element
                // rather than an object with a Files member.
                var serializedString = JsonConvert.SerializeObject(files.Files);

                streamWriter.Write(serializedString);

                streamWriter.Flush();

                streamWriter.Close();
            }

            // A WebException from an error status propagates. A response that is not 200, or has
            // no stream, falls through to the null return.
            using (var response = request.GetResponse() as HttpWebResponse)
            {
                if (response != null && response.StatusCode == HttpStatusCode.OK)
                {
                    // UTF-8 decoding keeps non-ASCII characters such as those in file names in the
                    // reply.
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

        /// <summary>
        /// Get upload Url for the input
        /// Derived classes may override this to return another upload URL
        /// </summary>
        protected virtual string GetUploadUrl(ITFSCommunicationInput input)
        {
            return String.Format(TFSUrlConstants.UploadJobAttachmentFileUrl(input.ServerList[ServerNames.ExecutionUploadDownload]), input.JobId);
        }

        private static HttpStatusCode UploadFileUsingMultiPart(S3Response prepareAttachmentResult, string filePath, string serverSessionToken)
        {
            HttpStatusCode statusCode = HttpStatusCode.OK;

            // With null or empty Results no PUT is sent and the initial OK is returned, so Upload
            // still marks the file uploaded with a null Result.
            if (prepareAttachmentResult.DataInfo.Results != null && prepareAttachmentResult.DataInfo.Results.Length > 0)
            {
                
                var request = (HttpWebRequest)WebRequest.Create(prepareAttachmentResult.DataInfo.Results[0].PresignedUrl);

                request.Method = "PUT";
                
                request.ContentType = "multipart/form-data";
                
                request.AllowWriteStreamBuffering = true;

                request.KeepAlive = false;

                // FileShare.Read keeps other writers out while the file is open, so the
                // ContentLength taken from its length matches the bytes copied. ContentLength must
                // be set before GetRequestStream is called.
                using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    request.ContentLength = fileStream.Length;

                    using (var requestStream = request.GetRequestStream())
                    {
                        var buffer = new byte[4096];

                        int bytesRead;

                        while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            requestStream.Write(buffer, 0, bytesRead);
                        }
                    }
                }

                // The response is requested only after the request stream is disposed, which
                // completes the body. Its status becomes the method's result.
                using (var webResponse = (HttpWebResponse) request.GetResponse())
                {
                    statusCode = webResponse.StatusCode;
                }
            }

            return statusCode;
        }       
    }
}
