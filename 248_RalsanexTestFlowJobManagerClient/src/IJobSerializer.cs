/*
 * Internal counterpart of the entity serializer, taking any enumerable plus an explicit entity
 * type for updates as well as deletions.
 */
using System;
using System.Collections.Generic;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal interface IJobSerializer
    {
        string SerializeSyncEntityForUpdate<T>(IEnumerable<T> syncEntities, Type type) where T : ISynchroObject;
        string SerializeSyncEntityForDelete(IEnumerable<System.Guid> syncEntities, Type entityType);
    }
}
