/*
 * Local job store: reads a job by Guid, saves it whole or between SaveBegin and SaveEnd, saves and
 * deletes single entities or sequences of them, deletes jobs and in-transit jobs, and marks the
 * job or entities as synced to the server.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface IPersistencyLocal : IPersistency
    {
        IJob Job { get; }
        IJob Read(Guid jobId);
        bool Save(IJob job);
        bool SaveBegin(IJob job);
        void DeleteInTransitJob(IJob job);
        bool SaveEnd();
        /// <summary>
        /// The single-entity overload hands back a history entity through the out parameter; the
        /// sequence overload has no such output.
        /// </summary>
        bool SaveEntity<T>(T jobEntity, bool keepHistory, out T historyEntity) where T : ISynchroObject;
        bool SaveEntity<T>(IEnumerable<T> jobEntities, bool keepHistory) where T : ISynchroObject;
        bool DeleteJobEntity<T>(T jobEntity, bool keepWithFlag) where T : ISynchroObject;
        bool DeleteJobEntity<T>(IEnumerable<T> jobEntities, bool keepWithFlag) where T : ISynchroObject;
        bool JobSyncedToServer();
        bool DeleteJob(Guid jobId, bool keepWithFlag);
        void EntitySyncedToServer<T>(IEnumerable<T> changeEntity) where T : ISynchroObject;

    }
}
