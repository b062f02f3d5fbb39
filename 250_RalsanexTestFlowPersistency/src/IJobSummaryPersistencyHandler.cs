/*
 * Contract for the job summary store, extending IJobBinder. It creates the summary database, reads
 * summaries in full or filtered by skipped job ids and a last-updated value, saves them, and
 * updates or deletes summary entities or whole summaries by job id.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using System;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.Persistency
{
    internal interface IJobSummaryPersistencyHandler : IJobBinder
    {
        void CreateJobSummaryDatabase();
        IEnumerable<IJobSummary> ReadJobSummary();
        IEnumerable<IJobSummary> ReadJobSummary(IList<Guid> skipJobs, long lastUpdated);
        bool SaveJobSummary();
        bool UpdateJobEntity(ISynchroObject jobEntity);
        bool UpdateJobEntity<T>(IEnumerable<T> jobEntity) where T : ISynchroObject;
        bool DeleteJobEntity(ISynchroObject jobEntity, bool keepWithFlag);
        void DeleteJobEntity<T>(IEnumerable<T> jobEntities, bool keepWithFlag) where T : ISynchroObject;
        bool DeleteJobSummary(Guid jobId, bool keepWithFlag);
    }
}
