/*
 * Contract for persisting one whole job: saving it in full or basic form, reading it back as an
 * IJob, deleting it, renaming its database, updating or deleting single entities or batches, and
 * recording server sync for the job or for changed entities.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.Persistency
{
    internal interface IJobPersistencyHandler
    {
        bool SaveJob();
        bool SaveBasicJob();
        void DeleteInTransitJob();
        IJob ReadJob();
        bool UpdateJobEntity<T>(T jobEntity, bool keepHistory, out T historyEntity) where T : ISynchroObject;
        bool UpdateJobEntity<T>(IEnumerable<T> jobEntities, string entityJson, bool keepHistory) where T : ISynchroObject;
        bool DeleteJobEntity<T>(T jobEntity, bool keepWithFlag) where T : ISynchroObject;
        bool DeleteJobEntity<T>(IEnumerable<T> jobEntities, bool keepWithFlag) where T : ISynchroObject;
        bool DeleteJob();
        bool RenameDatabase();
        bool JobSyncedToServer();
        void EntitySyncedToServer<T>(IEnumerable<T> changeEntity) where T : ISynchroObject;
    }
}
