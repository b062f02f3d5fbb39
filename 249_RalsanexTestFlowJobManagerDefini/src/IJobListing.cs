/*
 * Lists job summaries, either all of them or given a list of job Guids to skip and a lastUpdated
 * long.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface IJobListing
    {
        IEnumerable<IJobSummary> GetJobSummaryList();
        IEnumerable<IJobSummary> GetJobSummaryList(IList<Guid> skipThisJobList, long lastUpdated);
    }
}
