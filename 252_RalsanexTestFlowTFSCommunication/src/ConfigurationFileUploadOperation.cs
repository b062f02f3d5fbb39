/*
 * Uploads a configuration file. Upload stores the job id and input in fields, asks
 * PrepareAttachment for an S3Response, and PUTs the file to the first presigned URL in it. The
 * file is read from the executing assembly's directory joined with File.FileName, not from
 * uploadInput.FilePath. On a 200 reply, the server's results are copied into the returned
 * UploadResult.
 */
using System;
using System.IO;
using System.Net;
using Ralsanex.TestFlow.JobManager.Definitions;
using Ralsanex.TestFlow.QM.ServerCommunication.Entities;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public partial class ConfigurationFileUploadOperation : IFileUploadOperation
    {
        private readonly FilesToUpload m_filesToUpload;

        /// <summary>
        /// Set on each Upload call, so a shared instance holds the id of the last job uploaded.
        /// </summary>
        private Guid m_jobId;

        public ConfigurationFileUploadOperation()
        {
            m_filesToUpload = new FilesToUpload();
        }

        /// <summary>
        /// upload the config file to the amazon server
        /// the amazon location is based on the result of S3 call.
        /// </summary>
        /// <returns>The upload result.</returns>
        public IUploadResult Upload(ITFSCommunicationInput uploadInput, string serverSessionToken)
        {
            IUploadResult uploadResult = new UploadResult();

            m_jobId = uploadInput.JobId;
            m_uploadInput = uploadInput;

            var s3Result = PrepareAttachment(m_jobId, serverSessionToken);

            string path = Path.Combine(CommonUtils.GetExecutingDirectoryName(), uploadInput.File.FileName);

            // A null s3Result skips the PUT and returns an UploadResult with no Result set.
            if (s3Result != null && UploadFileUsingMultiPart(s3Result, path, serverSessionToken) == HttpStatusCode.OK)
            {
                uploadResult.Result = s3Result.DataInfo.Results;
            }

            return uploadResult;
        }

        private HttpStatusCode UploadFileUsingMultiPart(S3Response prepareAttachmentResult, string filePath, string serverSessionToken)
        {
            // Indexes Results[0] directly, so the response must carry at least one result.
            var request = (HttpWebRequest)WebRequest.Create(prepareAttachmentResult.DataInfo.Results[0].PresignedUrl);

            request.Method = "PUT";
            request.ContentType = "multipart/form-data";
            request.AllowWriteStreamBuffering = true;

            // No ContentLength is set, so with AllowWriteStreamBuffering the whole file is
            // buffered in memory before it is sent.
            using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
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

            HttpStatusCode statusCode;

            using (var webResponse = (HttpWebResponse)request.GetResponse())
            {
                statusCode = webResponse.StatusCode;
            }

            return statusCode;
        }
    }
}
