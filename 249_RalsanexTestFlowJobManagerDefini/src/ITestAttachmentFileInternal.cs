/*
 * Combines the internal attachment and synchro setters and adds a setter for the test id.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    internal interface ITestAttachmentFileInternal : ITestAttachmentFile, IAttachmentFileInternal, ISynchroObjectInternal
    {
        new Guid TestId { set; }
    }
}
