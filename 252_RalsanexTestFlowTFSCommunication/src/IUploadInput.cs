/*
 * Declares the same job id, test id and attachment file trio as IDownloadInput; UploadInput
 * implements it.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using Ralsanex.TestFlow.JobManager.Definitions.BasicTypeDefintions;
using System;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public interface IUploadInput
    {
        Guid JobId { get; set; }

        Guid TestId { get; set; }

        IAttachmentFile File { get; set; }
    }
}
