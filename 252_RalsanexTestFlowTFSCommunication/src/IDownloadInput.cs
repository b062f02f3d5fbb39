/*
 * Declares settable job and test identifiers together with the single attachment file they
 * concern.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using Ralsanex.TestFlow.JobManager.Definitions.BasicTypeDefintions;
using System;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public interface IDownloadInput
    {
        Guid JobId { get; set; }

        Guid TestId { get; set; }

        IAttachmentFile File { get; set; }
    }
}
