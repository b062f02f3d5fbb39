using System.Net;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.TFSCommunication
{
    /// <summary>
    /// The public entry of the configuration file download: asks the server for the file's link, then fetches the file.
    /// </summary>
    public partial class ConfigurationFileDownloadOperation
    {
        public IDownloadResult Download(ITFSCommunicationInput downloadInput, string serverSessionToken)
        {
            var url = string.Format(TFSUrlConstants.DownloadConfigurationFileUrl(downloadInput.ServerList[ServerNames.ExecutionUploadDownload]), downloadInput.JobId, downloadInput.File.ObjectUniqueIdentifier);

            var downloadResponse = GetS3DownloadResponse(url, serverSessionToken);

            if (downloadResponse == null)
            {
                return new DownloadResult(false);
            }

            return new DownloadResult(DownloadConfigurationFile(downloadResponse, downloadInput, serverSessionToken) == HttpStatusCode.OK);
        }
    }
}
