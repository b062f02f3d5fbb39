/*
 * Plain settable implementation of IUploadInput; it stores the job id, test id and attachment file
 * without any checks.
 */
using System;
using Ralsanex.TestFlow.JobManager.Definitions;
using Ralsanex.TestFlow.JobManager.Definitions.BasicTypeDefintions;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public class UploadInput : IUploadInput
    {
        public Guid JobId { get; set; }

        public Guid TestId { get; set; }

        public IAttachmentFile File { get; set; }
    }
}
