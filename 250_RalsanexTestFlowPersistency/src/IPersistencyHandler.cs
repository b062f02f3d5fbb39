/*
 * Base contract shared by entity handlers: creating the backing table, updating one entity or a
 * batch under a dependent Guid, deleting with an option to keep a flagged row, and recording
 * server sync.
 */
using System;
using System.Collections.Generic;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.Persistency
{
    internal interface IPersistencyHandler
    {
        bool AddTable();
        bool UpdateJobEntity(ISynchroObject jobEntity,Guid dependentEntityUniqueId, bool keepHistory, out ISynchroObject historyEntity);
        bool UpdateJobEntity(IEnumerable<ISynchroObject> jobEntity, Guid dependentEntityUniqueId, bool keepHistory);
        bool DeleteJobEntity(ISynchroObject jobEntity,  bool keepWithFlag);
        bool JobSyncedToServer(IJob job);
        void EntitySyncedToServer<T>(IEnumerable<T> changeEntities) where T : ISynchroObject;
    }
}
