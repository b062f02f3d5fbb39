/*
 * Contract for persisting ISynchroObject entities keyed by a dependent entity's Guid. Every read,
 * update, save and delete takes that Guid, and each write reports a bool.
 */
using Ralsanex.TestFlow.JobManager.Definitions;
using System;
using System.Collections.Generic;


namespace Ralsanex.TestFlow.Persistency
{
    internal interface IDependentJobEntityPersistencyHandler<T> : IPersistencyHandler where T : ISynchroObject
    {
        List<T> Read(Guid dependentEntityUniqueId);
        bool UpdateJobEntity(T jobEntity, Guid dependentEntityUniqueId, bool keepHistory);
        bool SaveJobEntity(IEnumerable<T> jobEntity, Guid dependentEntityUniqueId, bool keepHistory);
        bool DeleteJobEntity(Guid dependentEntityUniqueId);
    }
}
