using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// A user comment that belongs to one test.
    /// </summary>
    public interface ITestUserComment : IUserComment
    {
        Guid TestId { get; }
    }
}
