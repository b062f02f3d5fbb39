/*
 * Ties an entity to a test through its TestId.
 */
using System;
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface ITestEntity
    {
        Guid TestId { get; }
    }
}
