using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// A attachment that belongs to one test.
    /// </summary>
    public interface ITestAttachmentFile : IAttachmentFile
    {
        Guid TestId { get; }
    }
}
