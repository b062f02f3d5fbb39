/*
 * Internal write side of IAssignee: the new set-only Operator hides the read-only public one.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    internal interface IAssigneeInternal : IAssignee, IUserInternal, IUserBasicInformationInternal, ISynchroObjectInternal
    {
        new Guid Operator { set; }
    }
}
