/*
 * Every IJobSummary property gets a set-only counterpart here that hides the public getter, so
 * code inside the assembly can fill in a summary while callers outside see it read-only; the two
 * methods are not redeclared.
 */
using System.Collections.Generic;
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    internal interface IJobSummaryInternal : IJobSummary
    {
        new Guid JobId { set; }
        new string CreatorApp { set; }
        new JobCategory JobCategory { set; }
        new bool IsSynced { set; }
        new List<IGeneralProperty> GeneralProperties { set; }
        new int PassTests { set; }
        new int FailTests { set; }
        new int UnknownTests { set; }
        new int UndoneTests { set; }
        new bool IsCommentsAvailable { set; }
        new long LastUpdated { set; }
        new JobType JobType { set; }
        new JobSummaryState JobSummaryState { set; }
        new bool IsDeleted { set; }
        new bool IsAttachmentAvailable { set; }
    }
}
