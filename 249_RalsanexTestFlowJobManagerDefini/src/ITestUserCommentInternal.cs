/*
 * Internal user comment that also lets its test id be set.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    internal interface ITestUserCommentInternal : ITestUserComment, IUserCommentInternal
    {
        new Guid TestId { set; }
    }
}
