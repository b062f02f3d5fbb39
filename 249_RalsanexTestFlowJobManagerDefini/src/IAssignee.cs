/*
 * A user assigned to a job, who also carries an Operator Guid.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface IAssignee : IUser
    {
        Guid Operator { get; }
    }
}
