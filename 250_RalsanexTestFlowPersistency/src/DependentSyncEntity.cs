/*
 * Pairs an ISynchroObject entity with its owner's guid; the configuration-file ReadAll returns
 * these so callers can regroup files by owner.
 */
using System;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.Persistency
{
    struct DependentSyncEntity<T> where T : ISynchroObject
    {
        public DependentSyncEntity(Guid dependentGuid, T entity) : this()
        {
            DependentGuid = dependentGuid;
            Entity = entity;
        }

        public Guid DependentGuid { get; private set; }

        public T Entity { get; private set; }
    }
}
