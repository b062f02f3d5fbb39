using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.TFSCommunication
{
    /// <summary>
    /// Asks the server where the job's configuration file goes, as the attachment upload does.
    /// </summary>
    public partial class ConfigurationFileUploadOperation
    {
        private ITFSCommunicationInput m_uploadInput;

        private S3Response PrepareAttachment(Guid jobId, string serverSessionToken)
        {
            var url = string.Format(m_uploadInput.ServerList[ServerNames.ExecutionUploadDownload] + "/jobmanager/v1/jobs/{0}/testconfigurations/uploadurl", jobId);
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json";
            request.Method = "POST";
            request.KeepAlive = false;
            request.Headers["TFS_AUTH_TOKEN"] = serverSessionToken;

            m_filesToUpload.Files = new[] { new UploadFile { FileName = m_uploadInput.File.FileName, FileSize = m_uploadInput.FileSize } };
            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
                streamWriter.Write(JsonConvert.SerializeObject(m_filesToUpload.Files));
            }

            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return response.StatusCode == HttpStatusCode.OK ? JsonConvert.DeserializeObject<S3Response>(reader.ReadToEnd()) : null;
            }
        }
    }
}
