/*
 * Passes saving and deletion of a job and its entities on to an injected IPersistencyLocal, and
 * remembers the last job given to Save or BeginSave in Job. DeleteInTransitJob removes that
 * remembered job, so it has no effect until Save or BeginSave has run. BeginSave and EndSave
 * bracket a save through SaveBegin and SaveEnd and always return true. The other methods return
 * the store's own result.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using System;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal class LocalPersistencyWriter : ILocalPersistencyWriter, IDisposable
    {
        private readonly IPersistencyLocal m_persistencyLocal;

        public IJob Job
        {
            private set;
            get;
        }

        public LocalPersistencyWriter(ILogger logger, IPersistencyLocal persistencyLocal)
        {
            m_persistencyLocal = persistencyLocal;
        }

        public bool Save(IJob job)
        {
            // Job is assigned before the store call, so it holds this job even when saving fails
            // or throws.
            Job = job;
            return m_persistencyLocal.Save(job);
        }

        public bool BeginSave(IJob job)
        {
            Job = job;
            // Any result of SaveBegin is ignored; EndSave is expected to follow to close the save.
            m_persistencyLocal.SaveBegin(job);
            return true;
        }

        public void DeleteInTransitJob()
        {
            // The guard skips the store call when no job has been saved yet, and Job keeps its
            // value after the deletion.
            if(Job != null)
                m_persistencyLocal.DeleteInTransitJob(Job);
        }

        public bool EndSave()
        {
            m_persistencyLocal.SaveEnd();
            return true;
        }

        public bool SaveEntity<T>(T entity, bool keepHistory, out T historyEntity) where T : ISynchroObject
        {
            return m_persistencyLocal.SaveEntity(entity, keepHistory, out historyEntity);
        }

        public bool SaveEntity<T>(IEnumerable<T> entities, bool keepHistory) where T : ISynchroObject
        {
            return m_persistencyLocal.SaveEntity(entities, keepHistory);
        }

        #region Implementing IDisposable
        private bool m_disposedValue = false; // To detect redundant calls

        protected virtual void Dispose(bool disposing)
        {
            if (!m_disposedValue)
            {
                m_disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion


        public bool DeleteJobEntity<T>(T entity, bool keepWithFlag) where T : ISynchroObject
        {
            return m_persistencyLocal.DeleteJobEntity(entity, keepWithFlag);

        }

        public bool DeleteJobEntity<T>(IEnumerable<T> entities, bool keepWithFlag) where T : ISynchroObject
        {
            return m_persistencyLocal.DeleteJobEntity(entities, keepWithFlag);
        }

        public bool DeleteJob(System.Guid jobId)
        {
            // The second argument is always false here, so callers of this method cannot choose
            // the store's alternative behaviour.
            return m_persistencyLocal.DeleteJob(jobId, false);
        }

        public bool JobSyncedToServer()
        {
            return m_persistencyLocal.JobSyncedToServer();
        }

        public void EntitySyncedToServer<T>(IEnumerable<T> changeEntity) where T : ISynchroObject
        {
            m_persistencyLocal.EntitySyncedToServer(changeEntity);
        }
    }
}
