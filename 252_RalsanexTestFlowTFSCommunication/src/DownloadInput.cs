/*
 * Identifies a file to download by job id, test id and attachment description.
 */
using System;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public class DownloadInput : IDownloadInput
    {
        public Guid JobId { get; set; }

        public Guid TestId { get; set; }

        public IAttachmentFile File { get; set; }
    }
}
