/*
 * Declares local storage for a job and its entities, with success reported as bools. Saves can
 * keep history, and deletions can keep entities with a flag. BeginSave and EndSave bracket a save,
 * and two calls mark the job or its entities as synced to the server.
 */
using System;
using System.Collections.Generic;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.JobManager.Client
{
    public interface ILocalPersistencyWriter
    {
        IJob Job { get; }

        bool Save(IJob job);

        bool BeginSave(IJob job);

        void DeleteInTransitJob();

        bool EndSave();

        bool SaveEntity<T>(T entity, bool keepHistory, out T historyEntity) where T : ISynchroObject;

        bool SaveEntity<T>(IEnumerable<T> entities, bool keepHistory) where T : ISynchroObject;

        bool DeleteJobEntity<T>(T entity, bool keepWithFlag) where T : ISynchroObject;

        bool DeleteJobEntity<T>(IEnumerable<T> entities, bool keepWithFlag) where T : ISynchroObject;

        bool DeleteJob(Guid jobId);

        bool JobSyncedToServer();

        void EntitySyncedToServer<T>(IEnumerable<T> eChangeEntity) where T : ISynchroObject;
    }
}
